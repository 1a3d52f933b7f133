/*
 * Gift pack that, when the entered code matches, grants the configured pet through
 * ChongWuPool.ZhuBuChengGong instead of diamonds. It requires network time, an unexpired pack,
 * GuanKaLevel of at least 50 and no earlier claim. It returns true for any code while offline,
 * true when the code matched (even if the claim was refused), and false only when the code is not
 * this pack's.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class LiBaoChongWu : LiBaoClass
{
    [SerializeField]
    ChongWuClass chongWu;

    public override bool SetLiBaoLingQu(string duiHuanMa)
    {
        if (TimeGetter.Instance.Time == -1)
        {
            TiShiManager.Instens.SetCuoWuTiShi("请连接网络！！");
            return true;
        }

        if (duiHuanMa == liBaoDuiHuanMa)
        {
            if (TimeGetter.Instance.IsGuoQi(guoQiTime))
            {
                TiShiManager.Instens.SetCuoWuTiShi("兑换码已过期！！");
                return true;
            }

            if (PlayerDataModel.GetInstance().GuanKaLevel < 50)
            {
                TiShiManager.Instens.SetCuoWuTiShi("您还未解锁宠物系统，不能获得该礼包！");
                return true;
            }

            if (liBaoLingQu == 0)
            {
                // If BaoShi already exceeds BaoShi_Max, the Level_ZuoBi scene is loaded instead of
                // granting, and the pack stays unclaimed.
                if (PlayerDataModel.GetInstance().BaoShi > PlayerDataModel.GetInstance().BaoShi_Max)
                {
                    TiShiManager.Instens.SetTiShi("天降正义！！");
                    SceneManager.LoadScene("Level_ZuoBi");
                    return true;
                }

                // The claim is saved before the pet is granted.
                liBaoLingQu = 1;
                ES2.Save(liBaoLingQu, liBaoKey_New);

                ChongWuPool.Instens.ZhuBuChengGong(chongWu);
                TiShiManager.Instens.SetTiShi("获得" + liBaoName + "，得到 " + chongWu.CWName + " 宠物");
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("您已经领取过这个礼包了！！！");
                return true;
            }
            return true;
        }
        return false;
    }
}
