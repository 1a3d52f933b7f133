// Stand-in for UnityAdsHelper (the Unity Ads helper script): each ad is watched in full, reported on the next frame.
using System;

public static class UnityAdsHelper
{
    public static bool isSupported => true;
    public static bool isInitialized => true;
    public static bool isShowing => GuangGaoWangLuo.DangQian.UnityBoFang;

    public static void ShowAd(string zoneID, Action handleFinished, Action handleSkipped, Action handleFailed)
    {
        GuangGaoWangLuo wangLuo = GuangGaoWangLuo.DangQian;
        wangLuo.UnityBoFang = true;
        wangLuo.XiaYiZhen(() =>
        {
            wangLuo.UnityBoFang = false;
            handleFinished?.Invoke();
        });
    }
}
