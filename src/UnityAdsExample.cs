/*
 * Wraps UnityAdsHelper to show an ad. ShowAd pauses game time while an ad plays and sets it back
 * to 1 when the ad cannot be shown. The finish, skip and failure callbacks each restore time, and
 * finish and skip also grant the reward through AddGuangGao. The play count is read from
 * PlayerPrefs in Start.
 */
using UnityEngine;

/// <summary>  
/// 播放广告的实例  
/// </summary>  
public class UnityAdsExample : MonoBehaviour
{
    private int boFangCiShu =0;
    public int BoFangCiShu
    {
        get
        {
            return boFangCiShu;
        }
    }

    //游戏中心  
    GameCenterExample gameCenter;

    // Start is called before the first frame update
    void Start()
    {
        boFangCiShu = PlayerPrefs.GetInt("BoFangCiShu_Key",0);
    }

    public void ShowAd()
    {
        if (UnityAdsHelper.isSupported==false)
        {
            //点击广告后暂停游戏的目的就是防止误点击了广告
            //要是尝试显示广告但显示失败，就把游戏内时间的流动速率设置回去
            Time.timeScale = 1;
            return;
        }
        if (UnityAdsHelper.isInitialized == false)
        {
            //显示广告时，当不能初始化时
            Time.timeScale = 1;
            return;
        }
        // An ad is already playing, so time stays paused and no second ad is started.
        if (UnityAdsHelper.isShowing == true)
        {
            //显示广告时，已经在播放广告了
            Time.timeScale = 0;
            return;
        }

        //，正常情况下，用户点击广告播放按钮后，马上播放广告
        UnityAdsHelper.ShowAd(null, ShowAdFinish, ShowAdSkipped, ShowAdFailed);
        //尝试播放广告时，point是广告位ID，后面的是回调方法
        //在用户广告播放完毕的时间周期内，游戏第一次暂停
        Time.timeScale = 0;
    }


    public void ShowAdFinish()
    {
        //发送数据，获得物品
        PlayerDataModel.GetInstance().AddGuangGao();
        Debug.Log("获得物品");
        Time.timeScale = 1;
    }

    public void ShowAdSkipped()
    {
        //发送数据，获得物品
        PlayerDataModel.GetInstance().AddGuangGao();
        //认证成就  
        if (gameCenter != null)
        {
            // Reports progress as a percentage of 1120 plays; for example, 56 plays gives 5. It is
            // sent only when gameCenter is set.
            gameCenter.SubmitAchievements02(boFangCiShu/1120f*100f);
        }
        Debug.Log("跳过广告");
        Time.timeScale = 1;
    }

    public void ShowAdFailed()
    {
        Debug.Log("广告播放失败！");
        Time.timeScale = 1;
    }
}
