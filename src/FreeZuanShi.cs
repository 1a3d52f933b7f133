/*
 * Controls a free-reward button that gives 10 diamonds when freeID is 0 and 10 keys otherwise,
 * gated by an ES2-saved cooldown under an encrypted key and by a remaining-ad count. OnEnable
 * loads the next-allowed time and Start finds the ad components and the button label. Update then
 * calls TimeSpan every frame, which sets the label, interactability and guangGaoIsOK.
 * GuanKanGuangGao, the click handler, acts only when that flag is set: it saves a new cooldown,
 * shows or skips an ad depending on IsJiHuo, and grants the reward.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class FreeZuanShi : MonoBehaviour
{

    [SerializeField]
    private int freeID;
    private const int jiangLiShuLiang = 10;
    /// <summary>
    /// Uses the same unit as TimeGetter time; the label divides by 60 and 1000, so 300000 shows as
    /// 5 minutes.
    /// </summary>
    private const long jianGeTime = 300000;

    //--------------声明组件------------//

    //更改的内容
    public Text zuanShiShuText;

    //相关的组件及脚本
    private UnityAdsExample unityADS;
    private VungleADS vungleADS;
    public Button freenZuanShiButton;
    private Text buttonText;

    private bool guangGaoIsOK;

    private long time_BD;
    private long time_MuBiao;
    private string timeKey_New;

    private void GetTime()
    {
        // Saved before any ad is shown, so the cooldown persists across restarts and starts even
        // if the requested ad fails to play.
        time_MuBiao = TimeGetter.Instance.Time + jianGeTime;
        ES2.Save(time_MuBiao, timeKey_New);
    }

    public void TimeSpan()
    {
        time_BD = TimeGetter.Instance.Time;

        // A time of -1 disables the button before the ad count or the cooldown is checked.
        if (time_BD == -1)
        {
            buttonText.text = "网络异常";
            freenZuanShiButton.interactable = false;
            guangGaoIsOK = false;
        }
        else
        {//注意里层嵌套括号

            if (GuangGaoCiShu.GetIntance().GetGuangGaoShengYu() > 0)
            {  //广告次数有剩余

                if (ShengMingShuDate.GetIntance().IsJiHuo)
                {
                    //激活状态看广告获取钻石是要求
                    if (time_BD >= time_MuBiao)
                    {
                        //广告激活状态广告次数在剩余并且可以领取一次奖励
                        buttonText.text = freeID == 0 ? "获得钻石" : "获得钥匙";
                        freenZuanShiButton.interactable = true;
                        guangGaoIsOK = true;
                    }
                    else
                    {   //广告激活状态广告次数在剩余并且不可以领取奖励
                        // Integer division truncates: with 150000 left, 150000 / 60 = 2500, then /
                        // 1000 = 2, so the label reads 2 until less than 120000 remains.
                        buttonText.text = "稍等" + (time_MuBiao - time_BD) / 60 / 1000 + "分";
                        freenZuanShiButton.interactable = false;
                        guangGaoIsOK = false;
                    }
                }
                else
                {
                    //未激活状态广告次数在剩余
                    if (time_BD >= time_MuBiao)
                    {
                        //未激活状态广告次数在剩余并且可以领取一次奖励
                        buttonText.text = "观看视频";
                        freenZuanShiButton.interactable = true;
                        guangGaoIsOK = true;
                    }
                    else
                    {
                        //未激活状态广告次数在剩余并且不可以领取奖励
                        buttonText.text = "稍等" + (time_MuBiao - time_BD) / 60 / 1000 + "分";
                        freenZuanShiButton.interactable = false;
                        guangGaoIsOK = false;
                    }
                }

            }
            else
            { //广告次数用完
                buttonText.text = "广告用完";
                freenZuanShiButton.interactable = false;
                guangGaoIsOK = false;
            }
        }

    }

    private void Start()
    {
        zuanShiShuText.text = "+" + jiangLiShuLiang;
        if (unityADS == null)
        {
            unityADS = GameObject.Find("UnityADS").GetComponent<UnityAdsExample>();
        }
        if (vungleADS == null)
        {
            vungleADS = GameObject.Find("VungleADS").GetComponent<VungleADS>();
        }

        buttonText = freenZuanShiButton.transform.Find("Text").GetComponent<Text>();
    }

    private void OnEnable()
    {
        //freeID 为 0 时键名无后缀，否则加两位数字后缀（如 01）
        timeKey_New = JiaMi.Encrypt_New("Time_FreeZuanShi_Key" + (freeID == 0 ? string.Empty : freeID.ToString("00")), "CHANGEME");

        if (ES2.Exists(timeKey_New))
        {
            time_MuBiao = ES2.Load<long>(timeKey_New);
        }
        else
        {
            // This fixed fallback target is used when nothing is saved for this key, and TimeSpan
            // compares the current time against it.
            time_MuBiao = 1519150692315;
        }

    }


    private void Update()
    {
        TimeSpan();
    }

    public void GuanKanGuangGao()
    {
        if (guangGaoIsOK)
        {
            // The method returns here only when IsJiHuo is not set and neither the Unity Ads path
            // nor the Vungle path is ready. Because this happens before GetTime, the cooldown does
            // not start.
            if (!ShengMingShuDate.GetIntance().IsJiHuo && !Advertisement.IsReady() && !vungleADS.SDKIsOver)
            {
                TiShiManager.Instens.SetCuoWuTiShi("广告还没有准备好");
                return;
            }
            //记录下次可领取的时间
            GetTime();

            // 广告是否已经准备就绪
            if (!ShengMingShuDate.GetIntance().IsJiHuo)
            {
                if (Advertisement.IsReady())
                {
                    unityADS.ShowAd();
                }
                else if (vungleADS.SDKIsOver)
                {
                    vungleADS.DisplayInsentivizedAD();
                }
            }
            else
            {//如果解锁了，直接加上
                PlayerDataModel.GetInstance().AddGuangGao();
            }
            //进行奖励
            if (freeID == 0)
            {
                PlayerDataModel.GetInstance().AddZuanShi(jiangLiShuLiang);
                GuangGaoCiShu.GetIntance().AddCiShu();

                TiShiManager.Instens.SetTiShi("获得钻石+ " + jiangLiShuLiang + "颗");
            }
            else
            {
                PlayerDataModel.GetInstance().AddYaoShi(jiangLiShuLiang);
                GuangGaoCiShu.GetIntance().AddCiShu();

                TiShiManager.Instens.SetTiShi("获得盗贼钥匙+ " + jiangLiShuLiang + "枚");
            }
            // Clearing the flag blocks a repeat tap; from the next Update, TimeSpan sees the newly
            // saved target and keeps the button disabled until it passes.
            guangGaoIsOK=false;

        }
        else {

            TiShiManager.Instens.SetCuoWuTiShi("广告还没有准备好");
        }
    }

}
