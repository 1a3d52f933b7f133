/*
 * Base gift pack. Each instance holds one code, an expiry, an amount and a claimed flag persisted
 * with ES2 under an encrypted key name. Load must run before SetLiBaoLingQu, because it builds
 * liBaoKey_New and reads the flag. The default SetLiBaoLingQu grants liBaoShuLiang diamonds, and
 * subclasses swap the reward while keeping its return rule: true when the code was handled
 * (including offline and refusal prompts), false when the code is not this pack's.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.Advertisements;

public class LiBaoClass : MonoBehaviour
{
    [SerializeField]
    protected int liBaoId;

    [SerializeField]
    protected string liBaoName;

    [SerializeField]
    protected int[] guoQiTime;    //过期时间

    [SerializeField]
    protected int liBaoShuLiang;

    [SerializeField]
    protected string liBaoDuiHuanMa;

    /// <summary>
    /// 0 means unclaimed and 1 means claimed. It is read by Load and set to 1 on each successful
    /// claim.
    /// </summary>
    protected int liBaoLingQu;

    const string LiBaoIV = "IV_KEY00";

    protected string liBaoKey_New;
    public virtual bool SetLiBaoLingQu(string duiHuanMa)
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
                // Refuses when the grant would push BaoShi above BaoShi_Max, for example 950 + 100
                // > 1000. Nothing is saved in that case.
                if (PlayerDataModel.GetInstance().BaoShi + liBaoShuLiang > PlayerDataModel.GetInstance().BaoShi_Max)
                {
                    TiShiManager.Instens.SetTiShi("您的钻石即将上限，请消耗一部分再来领取！");
                    return true;
                }

                liBaoLingQu = 1;
                ES2.Save(liBaoLingQu, liBaoKey_New);

                PlayerDataModel.GetInstance().AddZuanShi(liBaoShuLiang);
                TiShiManager.Instens.SetTiShi("获得" + liBaoName + "，钻石+" + liBaoShuLiang);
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


    public void Load()
    {
        // ToString("00") pads the id to two digits, so id 7 gives "LiBao_07LingQu_Key" before
        // encryption. A flag found only under that plain key is copied to the encrypted key, and
        // the plain key is deleted.
        liBaoKey_New = JiaMi.Encrypt_New("LiBao_" + liBaoId.ToString("00") + "LingQu_Key", LiBaoIV);
        if (ES2.Exists(liBaoKey_New))
        {
            liBaoLingQu = ES2.Load<int>(liBaoKey_New);
        }
        else if (ES2.Exists("LiBao_" + liBaoId.ToString("00") + "LingQu_Key"))
        {
            liBaoLingQu = ES2.Load<int>("LiBao_" + liBaoId.ToString("00") + "LingQu_Key");
            ES2.Save(liBaoLingQu, liBaoKey_New);
            ES2.Delete("LiBao_" + liBaoId.ToString("00") + "LingQu_Key");
        }
        else
        {
            liBaoLingQu = 0;
        }
    }
}
