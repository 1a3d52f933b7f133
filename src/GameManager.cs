/*
 * Drives the main scene: it sets the singleton on Awake, shows heroes and the opening dialogue on
 * Start, picks a background by level and computes offline rewards. The leaving time is saved under
 * timeKey on pause, on quit or through GetTime. TimeSpan reads that time back on start and on
 * regaining focus to decide whether the offline collect button appears. HuoQuLiXianZiYuan turns
 * the elapsed minutes into experience, saves a new time and may schedule LiXianYiJi to damage the
 * demons with a hundredth of that reward. A TimeGetter.Instance.Time of -1 is treated throughout
 * as no clock available.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 原文件，数据集中管理
/// </summary>
public class GameManager : MonoBehaviour
{
    #region Unity中调用
    /// <summary>
    /// Set from the focus and pause callbacks; in this class it only decides whether
    /// OnApplicationPause saves the time.
    /// </summary>
    private bool isPaused;
    /// <summary>
    /// Clips handed to the random sound player when an offline reward is granted.
    /// </summary>
    [SerializeField] private AudioClip[] playerSound_DuiBai;

    //设置英雄背景图片
    Sprite beiJingSprite;
    [SerializeField] private Image beiJingImage;
    #endregion

    //魔王
    [SerializeField] private DemonsManager demons;
    public DemonsManager Demons { get { return demons; } }

    public ChongWuZhanDou XieDaiChongWuUI;

    #region 其他
    private int heroFuHuoID = 0;
    public int HeroFuHuoID { get { return heroFuHuoID; } set { heroFuHuoID = value; } }
    public static GameManager instance { get; private set; }
    #endregion

    //管理背景音乐
    MusicManager musicManager;

    GameCenterExample gameCenter;

    [SerializeField]
    GameObject duiBai01GO;

    [SerializeField]
    GameObject gongNengAnNiuGo;

    #region 离线奖励
    string timeKey = "LiXianJiangLi_Time_Key";

    /// <summary>
    /// Experience from the last offline reward; LiXianYiJi reads it and then resets it to 0.
    /// </summary>
    long timeJiangLi = 0;

    long timeDangQian = 0;
    long timeBaoCun = 0;
    /// <summary>
    /// 获取时间
    /// </summary>
    public void GetTime()
    {
        timeBaoCun = TimeGetter.Instance.Time;

        // A time of -1 means the clock is unavailable, so the previously saved value is kept
        // rather than overwritten.
        if (timeBaoCun != -1)
        {
            PlayerPrefs.SetString(timeKey, timeBaoCun.ToString());
        }
    }

    [SerializeField] GameObject liXianLiQuGO;

    private void TimeSpan()
    {
        timeDangQian = TimeGetter.Instance.Time;

        // When nothing was saved, the fixed default string is parsed instead; a non-numeric stored
        // string would make Convert.ToInt64 throw.
        timeBaoCun = Convert.ToInt64(PlayerPrefs.GetString(timeKey, "1500983977614"));

        PlayerDataModel.GetInstance().GetZhanDouLi();

        // The gap is divided by 1000 and then by 60 with integer division, giving whole minutes;
        // five minutes or less hides the collect button, while a gap of six minutes shows it.
        if ((((timeDangQian - timeBaoCun) / 1000) / 60) <= 5)
        {
            Debug.Log("时间太短！！！");

            liXianLiQuGO.SetActive(false);
        }
        else
        {
            liXianLiQuGO.SetActive(true);
        }
    }

    public void HuoQuLiXianZiYuan()
    {
        // Needs at least one hero and a working clock; timeBaoCun is whatever TimeSpan last loaded
        // or GetTime last set.
        if (demons.herosList.Count > 0 && TimeGetter.Instance.Time != -1)
        {
            liXianLiQuGO.SetActive(false);

            timeDangQian = TimeGetter.Instance.Time;

            // Offline time is capped at 24*60 = 1440 minutes, and dialogue 2 marks this capped
            // case.
            if (((timeDangQian - timeBaoCun) / 1000) / 60 > 24 * 60)
            {
                timeJiangLi = Convert.ToInt64((24 * 60) * PlayerDataModel.GetInstance().LoadLevel_Int * (PlayerDataModel.GetInstance().LevelNanDu + 1) * (long)PlayerDataModel.GetInstance().ZhanDouLi);

                MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_DuiBai);

                GameGUI.instance.LiXianDuiBai(2);
            }
            else
            {
                // The reward is minutes × LoadLevel_Int × (LevelNanDu + 1) × ZhanDouLi, e.g. 90
                // minutes at level 10, difficulty 1 and power 5 gives 90 × 10 × 2 × 5 = 9000.
                timeJiangLi = Convert.ToInt64((((timeDangQian - timeBaoCun) / 1000) / 60) * (PlayerDataModel.GetInstance().LoadLevel_Int) * (PlayerDataModel.GetInstance().LevelNanDu + 1) * (long)PlayerDataModel.GetInstance().ZhanDouLi);

                MusicManager.instance.RandomizeSfx_PlayerHit(playerSound_DuiBai);

                GameGUI.instance.LiXianDuiBai(1);
            }

            GameGUI.instance.SetTiShi("获得离线经验+" + PlayerDataModel.HumanReadableByteCount(timeJiangLi), 0.1f);
            PlayerDataModel.GetInstance().AddJingYan(timeJiangLi);

            // Saving the current time restarts the offline clock, so the same period cannot be
            // collected twice.
            GetTime();

            if (ShengMingShuDate.GetIntance().IsJiHuo)
            {
                // Invoke finds the method by its name string after 0.1 seconds, so renaming
                // LiXianYiJi would break this call without a compile error.
                Invoke("LiXianYiJi", 0.1f);
            }
        }
    }

    public void LiXianYiJi()
    {
        // Deals one hundredth of the reward as damage (9000 gives 90), then clears the reward so a
        // repeated call does nothing.
        if (timeJiangLi > 0)
        {
            demons.LiXianYiJi(timeJiangLi / 100);
            TiShiManager.Instens.SetTiShi("离线一击，对魔王造成了 \n" + PlayerDataModel.HumanReadableByteCount(timeJiangLi / 100) + " 点伤害");
            timeJiangLi = 0;
        }
    }

    /// <summary>
    /// 设置背景
    /// </summary>
    public void SetSenceBeiJing()
    {
        // Random.Range with ints excludes the upper bound, so level 20 or below picks 00 to 02,
        // and levels 21 to 34 pick 01 to 03.
        if (PlayerDataModel.GetInstance().LoadLevel_Int <= 20)
        {
            beiJingSprite = Resources.Load<Sprite>("BeiJingSprites/BeiJing_" + UnityEngine.Random.Range(0, 3).ToString("00"));
        }
        else if (PlayerDataModel.GetInstance().LoadLevel_Int > 20 && PlayerDataModel.GetInstance().LoadLevel_Int <= 34)
        {
            beiJingSprite = Resources.Load<Sprite>("BeiJingSprites/BeiJing_" + UnityEngine.Random.Range(1, 4).ToString("00"));
        }
        else if (PlayerDataModel.GetInstance().LoadLevel_Int > 34 && PlayerDataModel.GetInstance().LoadLevel_Int <= 49)
        {
            int type = UnityEngine.Random.Range(1, 5);
            // Index 3 becomes 4, so levels 35 to 49 draw 01, 02 or 04, with 04 twice as likely as
            // each other one.
            if (type == 3)
                type = 4;
            beiJingSprite = Resources.Load<Sprite>("BeiJingSprites/BeiJing_" + type.ToString("00"));
        }
        else if (PlayerDataModel.GetInstance().LoadLevel_Int > 49)
        {
            int type = UnityEngine.Random.Range(1, 5);
            // Indices 3 and 4 both become 6, so above level 49 the draw is 01, 02 or 06, with 06
            // chosen half the time.
            if (type == 3 || type == 4)
                type = 6;

            beiJingSprite = Resources.Load<Sprite>("BeiJingSprites/BeiJing_" + type.ToString("00"));
        }

        beiJingImage.GetComponent<Image>().sprite = beiJingSprite;
    }
    public Sprite BeiJingSprite { get { return beiJingSprite; } }
    #endregion

    private void Awake()
    {
        //获取单例
        instance = this;
    }

    /// <summary>
    /// 初始化英雄界面
    /// </summary>
    void Start()
    {
        Init();

        // Each hero object is shown only when the hero at the same index in HeroPool has a level
        // above 0; heroGO must not be longer than SuoYouHero.
        for (int i = 0; i < heroGO.Length; i++)
        {
            heroGO[i].SetActive(HeroPool.Instens.SuoYouHero[i].Level > 0);
        }

        // The opening dialogue is skipped once the player has tapped 40 times or owns the first
        // hero, and only in that case are the feature buttons switched on here.
        if (PlayerDataModel.GetInstance().TapCiShu >= 40 || HeroPool.Instens.SuoYouHero[0].Level > 0)
        {
            duiBai01GO.SetActive(false);

            gongNengAnNiuGo.SetActive(true);
        }
        else
        {
            duiBai01GO.SetActive(true);
        }

        // The offline check runs only for players who have tapped at least once.
        if (PlayerDataModel.GetInstance().TapCiShu > 0)
        {
            TimeSpan();
        }
    }

    /// <summary>
    /// 初始化方法，主要获得GameCenterExample组件
    /// </summary>
    private void Init()
    {
        if (gameCenter == null)
        {
            // If no object named GameCenterExample exists, Find returns null and GetComponent
            // throws.
            gameCenter = GameObject.Find("GameCenterExample").GetComponent<GameCenterExample>();
        }
    }

    #region 外部方法
    //将字符串转为long
    public long ZhuanHuan(string a)
    {
        long b = Convert.ToInt64(a);
        return b;
    }
    #endregion

    #region 暂停游戏
    //存储游戏的时间暂停和恢复
    private void OnApplicationFocus(bool hasFocus)
    {
        //暂停游戏
        isPaused = !hasFocus;

        // On regaining focus the collect button is re-evaluated, except while the demons are dead.
        if (hasFocus && !demons.isDead)
        {
            TimeSpan();
        }
    }
    private void OnApplicationPause(bool pauseStatus)
    {
        //暂停游戏
        isPaused = pauseStatus;

        // Saving on pause, together with OnApplicationQuit, gives TimeSpan a leaving time to
        // compare against.
        if (isPaused)
        {
            GetTime();
        }
    }
    private void OnApplicationQuit()
    {
        GetTime();
    }
    #endregion

    public void XiaoChuCunDang()
    {

        // Deletes every PlayerPrefs key, including timeKey and the storage mode key that
        // PlayerData reads.
        PlayerPrefs.DeleteAll();

    }


    #region 宠物 展示 备用了

    public GameObject[] heroGO;

    #endregion


}
