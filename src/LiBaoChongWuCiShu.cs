/*
 * Gift pack that grants liBaoShuLiang pet-capture chances through RemoveCiShu. It applies the same
 * network, code, expiry, GuanKaLevel 50 and claim-once checks as the pet pack.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.Advertisements;

public class LiBaoChongWuCiShu : LiBaoClass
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

            if (PlayerDataModel.GetInstance().GuanKaLevel < 50)
            {
                TiShiManager.Instens.SetCuoWuTiShi("您还未解锁宠物系统，不能获得该礼包！");
                return true;
            }

            if (liBaoLingQu == 0)
            {
                // Refuses when ZhuaCiShu plus the pack amount would pass ZhuaCiShuMax. For
                // example, 8 + 5 > 10 is refused. The pack then stays unclaimed and can be taken
                // later once the sum fits.
                if (ChongWuPool.Instens.ZhuaCiShu + liBaoShuLiang > ChongWuPool.Instens.ZhuaCiShuMax)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("您今天可抓捕的次数太多，消耗完再来领取吧！");
                    return true;
                }

                liBaoLingQu = 1;
                ES2.Save(liBaoLingQu, liBaoKey_New);

                ChongWuPool.Instens.RemoveCiShu(liBaoShuLiang);

                TiShiManager.Instens.SetTiShi("获得" + liBaoName + "，得到 " + liBaoShuLiang + "次抓捕宠物的机会");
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
