/*
 * Adds worker allocation for the lumber yard (ID 1) and the mine (ID 2) to the building panel.
 * Workers are drawn from the idle home population, read as RenKou_JiaYuan. AddYuanGong and
 * RemoveYuanGong work out a count through PlayerDataModel.PanDuanIntMin, pass it to the model's
 * add or remove method, and then refresh renKouFenPeiText. That label is refreshed only on Start,
 * add, remove and LevelUP, not every frame like the base labels.
 */
using UnityEngine;
using UnityEngine.UI;


public class ZiYuanUI_ShengChan : ZiYuanUI
{
    public Text renKouFenPeiText;


    /// <summary>
    /// 分配员工
    /// </summary>
    public void AddYuanGong(int a)
    {
        // With no idle population, an error is shown and the method returns before touching any
        // building.
        int i = ShengChanDataModel.GetInstance().RenKou_JiaYuan;
        if (i == 0)
        {
            TiShiManager.Instens.SetCuoWuTiShi("空闲人口不足！！");
            return;
        }

        switch (ziYuanID)
        {
            case 1:
                // Free slots are max minus assigned; for example, max 10 with 7 assigned leaves 3.
                int kuxiang1 = ShengChanDataModel.GetInstance().FaMuChangRenKong_Max - ShengChanDataModel.GetInstance().RenKou_FaMuChang;
                if (kuxiang1 == 0)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("宿舍人口已上限！！");
                }
                // The idle count, the free slots and the requested amount a go to PanDuanIntMin,
                // and its result is the number added.
                ShengChanDataModel.GetInstance().AddRenKou_FaMuChang(PlayerDataModel.GetInstance().PanDuanIntMin(i, kuxiang1, a));
                break;
            case 2:
                int kuxiang2 = ShengChanDataModel.GetInstance().KuangShiChangRenKouMax - ShengChanDataModel.GetInstance().RenKou_KuangShiChang;
                if (kuxiang2 == 0)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("宿舍人口已上限！！");
                }
                ShengChanDataModel.GetInstance().AddRenKou_KuangShi(PlayerDataModel.GetInstance().PanDuanIntMin(i, kuxiang2, a));
                break;
            default:
                break;
        }

        SetRenKouFenPei();
    }

    /// <summary>
    /// 减员
    /// </summary>
    public void RemoveYuanGong(int a)
    {
        switch (ziYuanID)
        {
            case 1:
                int b = ShengChanDataModel.GetInstance().RenKou_FaMuChang;
                // The current worker count and the request a go to PanDuanIntMin, and its result
                // is the number removed.
                ShengChanDataModel.GetInstance().RemoveRenKou_FaMuChang(PlayerDataModel.GetInstance().PanDuanIntMin(b, a));
                break;
            case 2:
                int c = ShengChanDataModel.GetInstance().RenKou_KuangShiChang;
                ShengChanDataModel.GetInstance().RemoveRenKou_KuangShi(PlayerDataModel.GetInstance().PanDuanIntMin(c, a));
                break;
            default:
                break;
        }

        SetRenKouFenPei();
    }

    public override void LevelUP()
    {
        base.LevelUP();
        // base.LevelUP refreshes only the base labels, so the allocation label is updated here.
        SetRenKouFenPei();
    }

    private void SetRenKouFenPei()
    {
        switch (ziYuanID)
        {
            case 1:
                renKouFenPeiText.text = ShengChanDataModel.GetInstance().RenKou_FaMuChang + "/" + ShengChanDataModel.GetInstance().FaMuChangRenKong_Max;
                // Red when the building is full and the max is positive: 5/5 shows red, while 0/0
                // stays white.
                renKouFenPeiText.color = (ShengChanDataModel.GetInstance().RenKou_FaMuChang >= ShengChanDataModel.GetInstance().FaMuChangRenKong_Max && ShengChanDataModel.GetInstance().FaMuChangRenKong_Max > 0) ? Color.red : Color.white;
                break;
            case 2:
                renKouFenPeiText.text = ShengChanDataModel.GetInstance().RenKou_KuangShiChang + "/" + ShengChanDataModel.GetInstance().KuangShiChangRenKouMax;
                renKouFenPeiText.color = (ShengChanDataModel.GetInstance().RenKou_KuangShiChang >= ShengChanDataModel.GetInstance().KuangShiChangRenKouMax && ShengChanDataModel.GetInstance().KuangShiChangRenKouMax > 0) ? Color.red : Color.white;
                break;
            default:
                break;
        }
    }
    private void Start()
    {
        SetRenKouFenPei();
    }
}
