// Stand-in for the Vungle SDK: every placement is ready once initialised, every ad is watched in full (next frame).
using System;

public class AdFinishedEventArgs
{
    public bool WasCallToActionClicked { get; set; }
    public bool IsCompletedView { get; set; }
}

public static class Vungle
{
    public static event Action<string> onAdStartedEvent;
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;
    public static event Action<string, bool> adPlayableEvent;
    public static event Action<string> onLogEvent;
    public static event Action onInitializeEvent;

    public static void init(string appId, string[] placementIds)
    {
        GuangGaoWangLuo.DangQian.XiaYiZhen(() =>
        {
            onInitializeEvent?.Invoke();
            foreach (string id in placementIds) adPlayableEvent?.Invoke(id, true);
        });
    }

    /// <summary>
    /// Empty here; the Vungle plugin's setSoundEnabled turns ad sound on or off.
    /// </summary>
    public static void setSoundEnabled(bool isEnabled) { }

    public static void playAd(string placementId)
    {
        GuangGaoWangLuo.DangQian.XiaYiZhen(() =>
        {
            onAdStartedEvent?.Invoke(placementId);
            onAdFinishedEvent?.Invoke(placementId, new AdFinishedEventArgs { IsCompletedView = true });
        });
    }
}
