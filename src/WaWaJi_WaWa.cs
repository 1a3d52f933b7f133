/*
 * A claw-machine prize whose inspector ID picks the reward. When WaWaJi_ChuKou detects it and
 * calls HuoDe, ZhuaZhuWaWa counts the catch and grants the reward to the matching data model. It
 * returns a congratulation string, which HuoDe shows as a toast. The prize object is destroyed 1.5
 * seconds later.
 */
using UnityEngine;

public class WaWaJi_WaWa : MonoBehaviour {

    //娃娃ID
    [SerializeField]
    private int ID;
    /// <summary>
    /// IDs 0 to 12 map to rewards; any other ID grants nothing and yields "无".
    /// </summary>
    public int WaWaID
    {
        get
        {
            return ID;
        }
    }


    //娃娃名字
    private string waWaName;
    //获得数量
    private int shuLiang;

    private ShuXing shuXing;

    //抓娃娃
    public string ZhuaZhuWaWa()
    {
        // The catch counter goes up before the switch, so a catch with an unmapped ID is still
        // counted.
        PlayerDataModel.GetInstance().AddZhuaWaWaGeShu();

        switch (ID)
        {
            case 0:
                waWaName = "钻石";
                shuLiang = 15;
                PlayerDataModel.GetInstance().AddZuanShi(shuLiang);
                return "恭喜获得：" + waWaName + "+" + shuLiang;
            case 1:
                waWaName = "钥匙";
                shuLiang = 15;
                PlayerDataModel.GetInstance().AddYaoShi(shuLiang);
                return "恭喜获得：" + waWaName + "+" + shuLiang;
            case 2:
                waWaName = "宠物饲料";
                shuLiang = 5;
                PlayerDataModel.GetInstance().AddSiLiao(shuLiang);
                return "恭喜获得：" + waWaName + "+" + shuLiang;
            case 3:
                waWaName = "木材";
                shuLiang = 100000;
                ShengChanDataModel.GetInstance().AddMuCaiShuLiang(shuLiang);
                // Large amounts go through HumanReadableByteCount for display; small counts are
                // printed as plain numbers.
                return "恭喜获得：" + waWaName + "+" + PlayerDataModel.HumanReadableByteCount(shuLiang);
            case 4:
                waWaName = "矿石";
                shuLiang = 80000;
                ShengChanDataModel.GetInstance().AddKuangShiShuLiang(shuLiang);
                return "恭喜获得：" + waWaName + "+" + PlayerDataModel.HumanReadableByteCount(shuLiang);
            case 5:
                waWaName = "经验";
                shuLiang = 100000;
                PlayerDataModel.GetInstance().AddJingYan(shuLiang);
                return "恭喜获得：" + waWaName + "+" + PlayerDataModel.HumanReadableByteCount(shuLiang);
            case 6:
                // Random.Range with int bounds excludes the upper bound, so any index from 0 to
                // Count-1 can come up; an empty KeZhuaChongWu list would make index 0 out of
                // range.
                ChongWuClass ck = ChongWuPool.Instens.KeZhuaChongWu[Random.Range(0, ChongWuPool.Instens.KeZhuaChongWu.Count)];
                waWaName = ck.CWName;
                shuLiang = 1;

                //驯服宠物
                ChongWuPool.Instens.ZhuBuChengGong(ck);
                return "恭喜获得宠物：" + waWaName + "(" + ck.XiYouDu_String + ")";
            case 7:
                shuLiang = 1;
                // Range(0, 6) yields 0 to 5, and each value assigns both a name and an element, so
                // shuXing is always set before AddJinHuaShi.
                switch (Random.Range(0, 6))
                {
                    case 0:
                        waWaName = "水之石";
                        shuXing = ShuXing.Shui;
                        break;
                    case 1:
                        waWaName = "火之石";
                        shuXing = ShuXing.Huo;
                        break;
                    case 2:
                        waWaName = "风之石";
                        shuXing = ShuXing.Feng;
                        break;
                    case 3:
                        waWaName = "地之石";
                        shuXing = ShuXing.Di;
                        break;
                    case 4:
                        waWaName = "光之石";
                        shuXing = ShuXing.Guang;
                        break;
                    case 5:
                        waWaName = "暗之石";
                        shuXing = ShuXing.An;
                        break;
                }

                PlayerDataModel.GetInstance().AddJinHuaShi(shuXing, shuLiang);
                return "恭喜获得：" + waWaName + "+" + shuLiang;
            case 8:
                waWaName = "宝石碎片";
                shuLiang = 500;
                // The amount is cast to ulong because AddBaoShiSuiPian takes that type here.
                ShenQiBaoShiDateModel.Instens.AddBaoShiSuiPian((ulong)shuLiang);
                return "恭喜获得：" + waWaName + "+" + PlayerDataModel.HumanReadableByteCount(shuLiang);
            case 9:
                waWaName = "欧气";
                shuLiang = 1;
                PlayerDataModel.GetInstance().AddOuQiShu(shuLiang);
                return "恭喜获得：" + waWaName + "+" + shuLiang;
            case 10:
                waWaName = "非气";
                shuLiang = 1;
                PlayerDataModel.GetInstance().AddFeiQiShu(shuLiang);
                return "恭喜获得：" + waWaName + "+" + shuLiang;
            case 11:
                waWaName = "魔物碎片";
                shuLiang = 1;
                MoShiKuManager.Instens.AddMoWuSuiPian(shuLiang);
                return "恭喜获得：" + waWaName + "+" + shuLiang;
            case 12:
                ShenQiBaoShiClass baoShi =
                        ShenQiBaoShiDateModel.Instens.GetRandomBaoShi(4);
                // The display name is read before AddBaoShi, from the same gem that is then added.
                waWaName = ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi);
                shuLiang = 1;
                ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                return "恭喜获得：" + waWaName;


        }

        return "无";
    }

    public void HuoDe()
    {
        TiShiManager.Instens.SetTiShi(ZhuaZhuWaWa());
        // The delay lets the toast appear before the prize disappears; Invoke finds XiaoHui by
        // name.
        Invoke("XiaoHui", 1.5f);
    }
    private void XiaoHui()
    {
        // Destroys the whole prize GameObject, not just this component.
        Destroy(this.gameObject);
    }
    
}
