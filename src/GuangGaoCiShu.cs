/*
 * Counts the ads the player has watched against a cap of 20 plus ShengMingShuDate's GuangGaoMax,
 * held in a lazily created singleton. Load must run before use: it reads the count from ShuJuDate
 * in server mode or from ObscuredPrefs otherwise, then resets it once the stored reset time has
 * passed. AddCiShu increments and saves the count until the cap is reached.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// 根据数据存储类型更改存储方式
/// </summary>
public class GuangGaoCiShu
{

    //当前广告次数
    int guangGaoCiShu = 0;

    //广告次数上限
    const int guangGaoShangXian = 20;
    long chongZhiTime;
    public int GuangGaoDangQianCiShu { get { return guangGaoCiShu; } }
    public long ChongZhiTime { get { return chongZhiTime; } }

    private GuangGaoCiShu() { }
    public int GetGuangGaoShangXian()
    {
        return guangGaoShangXian + ShengMingShuDate.GetIntance().GuangGaoMax;
    }
    public int GetGuangGaoCiShu()
    {
        return guangGaoCiShu;
    }
    public bool AddCiShu()
    {
        // At the cap this call returns false even when the reset check clears the count, so only
        // the next call can succeed.
        if (guangGaoCiShu >= GetGuangGaoShangXian())
        {
            PanDuanChongZhi();
            return false;
        }
        guangGaoCiShu += 1;
        ObscuredPrefs.SetInt("GuanGaoCiShu_Key", guangGaoCiShu);
        return true;
    }
    public int GetGuangGaoShengYu()
    {
        // Remaining is the cap minus the watched count; with no bonus and 7 watched this gives 20
        // − 7 = 13.
        return GetGuangGaoShangXian() - GetGuangGaoCiShu();
    }

    //读取数据
    public void Load()
    {
        if (TimeGetter.Instance.Time == -1)
        {
            // Without a clock the count is set to the cap, so remaining is 0 and no ad can be
            // counted.
            guangGaoCiShu = GetGuangGaoShangXian();
        }
        else
        {
            guangGaoCiShu = (int)(PlayerData.GetInstance().DateLoadLeiXing ? ShuJuDate.Instance.TongJiDate.DangQianGuangGaoCiShu : (uint)ObscuredPrefs.GetInt("GuanGaoCiShu_Key", 0));

            PanDuanChongZhi();
        }
    }


    private void PanDuanChongZhi()
    {
        // A missing stored reset time reads as 0, so the first load with a working clock always
        // resets.
        chongZhiTime = (PlayerData.GetInstance().DateLoadLeiXing ? (long)ShuJuDate.Instance.TongJiDate.ChongZhiGuangGaoTime : ObscuredPrefs.GetLong("ChongZhiGuangGaoCiShu_Key_new_1", 0));

        if (TimeGetter.Instance.Time >= chongZhiTime)
        {
            ChongZhiCiShu();
        }

    }
    private void ChongZhiCiShu()
    {
        guangGaoCiShu = 0;
        ObscuredPrefs.SetInt("GuanGaoCiShu_Key", guangGaoCiShu);

        // The next reset moment comes from TimeGetter and is saved, so later checks compare
        // against it.
        chongZhiTime = TimeGetter.Instance.ChongZhiTime();
        ObscuredPrefs.SetLong("ChongZhiGuangGaoCiShu_Key_new_1", chongZhiTime);
    }

    #region 单例模式
    private static GuangGaoCiShu _instance;
    public static GuangGaoCiShu GetIntance()
    {
        if (_instance == null)
        {
            _instance = new GuangGaoCiShu();
        }
        return _instance;
    }
    #endregion
}
