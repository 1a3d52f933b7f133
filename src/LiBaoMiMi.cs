/*
 * Diamond pack that behaves like the base LiBaoClass, with the same checks and the BaoShi_Max cap.
 * It also calls AddMiMi after the diamonds are granted.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.Advertisements;

public class LiBaoMiMi : LiBaoClass
{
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

            if (liBaoLingQu == 0)
            {
                if (PlayerDataModel.GetInstance().BaoShi + liBaoShuLiang > PlayerDataModel.GetInstance().BaoShi_Max)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("您的钻石即将上限，请消耗一部分再来领取！");
                    return true;
                }

                liBaoLingQu = 1;
                ES2.Save(liBaoLingQu, liBaoKey_New);

                PlayerDataModel.GetInstance().AddZuanShi(liBaoShuLiang);
                TiShiManager.Instens.SetTiShi("获得" + liBaoName + "，钻石+" + liBaoShuLiang);

                // Reached only on a successful claim, after the flag is saved and the diamonds are
                // added.
                PlayerDataModel.GetInstance().AddMiMi();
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
