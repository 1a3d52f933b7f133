using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persists across scene loads, initialises Vungle with the three placement ids and mirrors which
/// placements can play.
/// </summary>
public class VungleADS : MonoBehaviour {

    private string appID;
    private string iosAppID = "YOUR_IOS_APP_ID"; //replace your iOS app id.
    private string androidAppID = "YOUR_ANDROID_APP_ID"; //replace your Android app id.


    private int guangGaoCiShu;

    public int GuangGaoCiShu {
        get { return guangGaoCiShu; }
    }

    /// <summary>
    /// The value is whether that placement has an ad ready. It starts false and only
    /// adPlayableEvent changes it.
    /// </summary>
    private Dictionary<string,bool> placements = new Dictionary<string, bool>{
        {"YOUR_PLACEMENT_ID_1", false},
        {"YOUR_PLACEMENT_ID_2", false},
        {"YOUR_PLACEMENT_ID_3", false}
    };  //Placement ids are required to show ads. Replace yours placement id.

    //获取观看广告次数
    private void AddGuangGaoCiShu()
    {
        PlayerDataModel.GetInstance().AddGuangGao();
    }

    private List<string> placementIdList;

    // Control availability in scene before ad is initialized
    private bool adInited = false;

    // Use this for initialization
    void Start() {
        // GuangGaoCiShu returns this stored value. AddGuangGaoCiShu counts views through
        // PlayerDataModel instead.
        guangGaoCiShu = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("GuanGaoCiShu_Key", 0);

        // Make this game object persist across scene loads
        DontDestroyOnLoad(gameObject);

        // Convert placement list
        placementIdList = new List<string>(placements.Keys);

        InitVungleADS();
    }

    public bool SDKIsOver;  //判断SDK是否初始化完成
    public bool placements01IsOver;  //判断placements01是否初始化完成
    public bool placements02IsOver;  //判断placements02是否初始化完成

    // Update is called once per frame
    void Update() {
        // Polled every frame so the three public flags always copy the current dictionary values.
        updateButtonState();
    }


    private void InitVungleADS()
    {
        string[] placementIds = new string[placements.Keys.Count];
        placements.Keys.CopyTo(placementIds, 0);

        //使用安卓广告ID
        appID = androidAppID;

        // Init SDK
        Vungle.init(appID, placementIds);

        //Register for events
        initializeEventHandlers();

        //关闭广告声音
        DisablieSound();
    }

    //初始化是否完成的判断
    private void updateButtonState()
    {
        // Each flag copies one placement's playable state. The indexes assume exactly three
        // placements.
        if (placements[placementIdList[0]])
        {
            SDKIsOver = true;
        }
        else
        {
            SDKIsOver = false;
        }

        if (placements[placementIdList[1]])
        {
            placements01IsOver = true;
        }
        else
        {
            placements01IsOver = false;
        }

        if (placements[placementIdList[2]])
        {
            placements02IsOver = true;
        }
        else
        {
            placements02IsOver = false;
        }
    }

    /// <summary>
    /// 关闭音乐播放
    /// </summary>
    private void DisablieSound()
    {
        Vungle.setSoundEnabled(false);
    }

    /// <summary>
    /// 播放非专业版广告
    /// </summary>
    public void DisplayAD()
    {



        if (!placements[placementIdList[0]])
        {
            return;
        }

        // Pauses the game for the ad. Only the onAdFinishedEvent handler sets timeScale back to 1.
        Time.timeScale = 0;

        Vungle.playAd(placementIdList[0]);

        // The view is counted when playback is requested, not when it finishes.
        AddGuangGaoCiShu();

    }

    /// <summary>
    /// 播放专业版广告
    /// </summary>
    public void DisplayInsentivizedAD()
    {
        // The same placement as DisplayAD, so the same play, pause and count.
        DisplayAD();
    }

    private void onAdStartedEvent()
    {
        Debug.Log("onAdStartedEvent");
    }

    private void adPlayableEvent(bool playable)
    {
        Debug.Log("adPlayableEvent: " + playable);
    }

    private void initializeEventHandlers()
    {

        //Listening events

        //Advert playback has started
        Vungle.onAdStartedEvent += (placementID) => {
            DebugLog("Ad " + placementID +
            " is starting!  Pause your game " +
            " animation or sound here.");
        };
        //Advert playback has finished
        Vungle.onAdFinishedEvent += (placementID, args) => {
            DebugLog("Ad finished - placementID " + placementID +
            ", was call to action clicked:" + args.WasCallToActionClicked +
            ", is completed view:" + args.IsCompletedView);

            // Resumes the time scale that DisplayAD or DisplayInsentivizedAD set to 0.
            Time.timeScale = 1;
        };
        //Advert availability has changed
        Vungle.adPlayableEvent += (placementID, adPlayable) => {
            DebugLog("Ad's playable state " +
            "has been changed! placementID " + placementID +
            ". Now: " + adPlayable);

            // The indexer setter also adds an entry for a placement id not in the initial
            // dictionary.
            placements[placementID] = adPlayable;
        };

        //For debug and tracking purposes, write native SDK logs to Console.
        Vungle.onLogEvent += (log) => {
            DebugLog("Log: " + log);
        };
        //Called if the SDK has been initialized
        Vungle.onInitializeEvent += () => {
            adInited = true;
            DebugLog("SDK initialized");
        };
    }

    private void DebugLog(string message)
    {
        // DateTime.Today carries no time of day, so each log line is stamped with the date only.
        Debug.Log("VungleUnitySample " + System.DateTime.Today + ": " + message);
    }
}
