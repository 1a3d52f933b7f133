/*
 * Runs a pet capture scene. Start loads the saved failure count and the mute setting, then
 * KaiShiZhuaPu picks a random catchable pet, configures HRController and plays the intro. Invoke
 * then chains the prompts. Realy starts a countdown into GameKaiShi, which starts the slider
 * pointer, and ZhiJieChengGong or TimeOver ends the round and leads to JieSuan. JieSuan animates
 * the success percentage from HRController.ChengGongLv, and JieGuo rolls the capture. ChengGong or
 * ShiBai then updates the saved failure count and rewards before the level-select scene loads.
 * Each step's timing rests on Invoke delays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class ChongWuManager : MonoBehaviour
{

    #region 声音变量

    /// <summary>
    /// 宠物猎捕_BGM
    /// 宠物猎捕_消息音
    /// 宠物猎捕_背景音乐表
    /// 宠物猎捕_亨好表
    /// 宠物猎捕_完美表
    /// 宠物猎捕_胜利表
    /// 宠物猎捕_失败表
    /// 宠物猎捕_逃跑表
    /// 宠物猎捕_点点表
    /// 宠物猎捕_心跳表
    /// </summary>
    /// 
    bool isStart = false;
    bool isJiSuan = false;

    /// <summary>
    /// Read from ObscuredPrefs "JingYin_Key". A value of 1 mutes both audio sources.
    /// </summary>
    int isJingYin;

    [SerializeField]
    AudioSource chongWuBGM;
    [SerializeField]
    AudioSource chongWuYinXiao;
    [SerializeField]
    AudioClip[] chongWuYinYue;
    [SerializeField]
    AudioClip henHao;
    [SerializeField]
    AudioClip wanMei;
    [SerializeField]
    AudioClip shengLi;
    [SerializeField]
    AudioClip shiBai;
    [SerializeField]
    AudioClip taoPao;
    [SerializeField]
    AudioClip timeDao;
    [SerializeField]
    AudioClip xinTiao;

    #endregion

    #region 宠物变量

    /// <summary>
    /// 要猎捕的宠物
    /// 宠物动画
    /// 宠物名字
    /// 宠物UI显示的名字
    /// 属性
    /// 宠物UI显示的属性
    /// 宠物血量
    /// 宠物尤要度
    /// </summary>
    private ChongWuClass chongWu;

    [SerializeField]
    Animator chongWuAnimation;

    string chongWuName;
    [SerializeField]
    Text chongWuNameText;

    ShuXing chongWuShuXing;
    [SerializeField]
    Text chongWuShuXingText;
    [SerializeField]
    Image chongWuShuXingImage;

    int chongWuHP;
    XiYouDu chongWuXiYouDu;

    Sprite chongWuSprite;
    [SerializeField]
    Image chongWuImage;
    #endregion

    #region 动画、UI变量
    [SerializeField]
    Animator animator;

    [SerializeField]
    GameObject zhuaBuUI;

    [SerializeField]
    GameObject xinShouTiShi;

    /// <summary>
    /// Holds the pet's HP, pointer speed and hot zone, and supplies ChengGongLv, the 0–100 success
    /// rate read at settlement.
    /// </summary>
    [SerializeField] HRController hRController;
    float speedMin;
    float speedMax;
    float hotRectMin;
    float hotRectMax;

    [SerializeField]
    Animator tiShiAnimator;
    [SerializeField]
    Text tiShi_Text;
    #endregion

    #region 动画、UI相关类变量
    [SerializeField]
    HRSlider hRSlider;
    #endregion

    #region 结算界面
    [SerializeField]
    GameObject jieSuanUI;
    [SerializeField]
    Text jieSuanText;
    #endregion

    /// <summary>
    /// 是否静音
    /// </summary>
    public int IsJingYin
    {
        get
        {
            return isJingYin;
        }
    }

    #region 开始狩猎
    /// <summary>
    /// jieSuanText must be reset to "0%" because JieSuan's tween parses the current text as its
    /// start value.
    /// </summary>
    public void KaiShiZhuaPu()
    {
        Init();

        jieSuanText.text = "0%";
        hRController.Init();

        chongWuAnimation.SetTrigger("ChongWu_KaiShi");

        animator.SetTrigger("ShuYe_ZhanKai");

        // ChongWuChuXian announces the pet 0.4 s from now, and the tutorial hint appears 1.7 s
        // after that.
        Invoke("ChongWuChuXian", 0.4f);
    }

    void ChongWuChuXian()
    {
        TiShiManager.Instens.SetTiShi("你发现了 " + chongWuName + "(" + chongWu.XiYouDu_String + ")");

        Invoke("IsJiaoXue", 1.7f);
    }

    void IsJiaoXue()
    {
        xinShouTiShi.SetActive(true);
    }

    public void CloseJiaoXue()
    {
        xinShouTiShi.SetActive(false);
    }


    #endregion

    #region 开始游戏
    /// <summary>
    /// "准备" shows now and "开始" 2.1 s later, and the pointer starts moving 1.5 s after that, 3.6 s
    /// in total.
    /// </summary>
    public void Realy()
    {
        TiShiManager.Instens.SetTiShi("准备!!");
        Invoke("GO", 2.1f);
    }

    void GO()
    {
        TiShiManager.Instens.SetTiShi("开始!!");
        Invoke("GameKaiShi", 1.5f);
    }

    #region 开始游戏==》
    void GameKaiShi()
    {
        zhuaBuUI.SetActive(true);
        hRSlider.ZhiZhenMove = true;
    }
    #endregion

    #endregion

    #region 游戏结束
    public void ZhiJieChengGong()
    {

        CloseChongWuBGM();

        PlayChongWuYinXiao(timeDao);

        hRSlider.ZhiZhenMove = false;

        TiShiManager.Instens.SetTiShi("非常棒！！");

        zhuaBuUI.SetActive(false);
        Invoke("JieSuan", 1.5f);
    }

    /// <summary>
    /// a == 1 shows the time-up message and any other value shows the pet-gave-up message. Both
    /// stop the pointer and fade the BGM.
    /// </summary>
    public void TimeOver(int a)
    {

        CloseChongWuBGM();

        PlayChongWuYinXiao(timeDao);

        hRSlider.ZhiZhenMove = false;

        if (a == 1)
        {
            TiShiManager.Instens.SetTiShi("时间到！！");
        }
        else
        {
            TiShiManager.Instens.SetTiShi("宠物已经对你伤透了心！！");
        }
        zhuaBuUI.SetActive(false);
        Invoke("JieSuan", 1.5f);
    }
    #endregion

    #region 结算
    void JieSuan()
    {
        jieSuanUI.SetActive(true);

        jieSuanUI.GetComponent<Animator>().SetTrigger("KaiShi");

        // A rate strictly between 0 and 100 tweens the label up over 1 s, then IsChengGong shakes
        // the panel and waits 3 s. Exactly 100 goes straight to JieGuo after 1 s, and any other
        // rate skips the tween.
        if (hRController.ChengGongLv() > 0 && hRController.ChengGongLv() < 100)
        {
            DOTween.To(() =>
            {
                // The getter drops the trailing "%" and parses the rest, so the text must stay in
                // the form "<int>%".
                return int.Parse(jieSuanText.text.Substring(0, jieSuanText.text.Length - 1));
            }, (v) =>
            {
                jieSuanText.text = v + "%";
            }, (hRController.ChengGongLv()), 1).OnComplete(IsChengGong);
        }
        else if (hRController.ChengGongLv() == 100)
        {
            jieSuanText.text = "100%";
            Invoke("JieGuo", 1f);
        }
        else
        {
            IsChengGong();
        }

    }

    void IsChengGong()
    {
        jieSuanUI.GetComponent<Animator>().SetTrigger("ZhenDong");
        Invoke("JieGuo", 3f);
    }
    #endregion

    #region 结果
    void JieGuo()
    {

        StopChongWuBGM();

        // Capture chance is ((rate - 50) * 2 + failures * 20) / 100 and applies only when rate is
        // above 50. Rate 70 with 1 prior failure gives (40 + 20) / 100 = 0.6. Rate 60 with 4
        // failures gives 1.0, and since Random.Range(0f, 1f) never exceeds 1 the capture is
        // certain.
        if (hRController.ChengGongLv() > 50 && UnityEngine.Random.Range(0f, 1f) <= ((hRController.ChengGongLv() - 50) * 2 + shiBaiCiShu * 20) / 100f)
        {
            PlayChongWuYinXiao(shengLi);
            jieSuanUI.GetComponent<Animator>().SetTrigger("ChengGong");
            Invoke("ChengGong", 1f);
        }
        else 
        {
            PlayChongWuYinXiao(taoPao);
            jieSuanUI.GetComponent<Animator>().SetTrigger("ShiBai");
            Invoke("ShiBai", 1f);
        }

    }
    #endregion

    #region 成功
    void ChengGong()
    {
        // The key is built from the same inputs as in Start, so the same ES2 entry is overwritten.
        // A success resets the count to 0.
        ShiBaiKey = JiaMi.Encrypt_New("ShiBaiCiShu_Key", MiMa);
        shiBaiCiShu = 0;
        ES2.Save<int>(shiBaiCiShu, ShiBaiKey);

        TiShiManager.Instens.SetTiShi("恭喜获得 " + chongWuName);

        chongWuAnimation.SetTrigger("ChongWu_CG");

        //进入背包
        ChongWuPool.Instens.ZhuBuChengGong(chongWu);

        // A narrow success (rate above 50 and at most 55) grants one 欧气.
        if (hRController.ChengGongLv() <= 55)
        {
            TiShiManager.Instens.SetTiShi("运气不错！获得：欧气+1");
            PlayerDataModel.GetInstance().AddOuQiShu(1);
        }

        Invoke("CloseChongWuSense", 1.5f);
    }
    #endregion

    #region 失败
    void ShiBai()
    {
        ShiBaiKey = JiaMi.Encrypt_New("ShiBaiCiShu_Key", MiMa);
        // Each escape increments the count and saves it, adding 20 points to the next capture
        // chance.
        shiBaiCiShu++;
        ES2.Save<int>(shiBaiCiShu, ShiBaiKey);

        TiShiManager.Instens.SetTiShi("很遗憾，宠物逃走了");

        chongWuAnimation.SetTrigger("ChongWu_SB");

        PlayerDataModel.GetInstance().AddChongWuShiBai();
        // A high-rate failure is compensated: from 90 up to but not including 95 gives one 非气, and
        // 95 or more gives two.
        if (hRController.ChengGongLv() >= 90)
        {
            if (hRController.ChengGongLv() >= 90 && hRController.ChengGongLv() < 95)
            {
                TiShiManager.Instens.SetTiShi("我太难了！获得：非气+1");
                PlayerDataModel.GetInstance().AddFeiQiShu(1);
            }
            else 
            {
                TiShiManager.Instens.SetTiShi("非酋附体！获得：非气+2");
                PlayerDataModel.GetInstance().AddFeiQiShu(2);

            }

        }

        Invoke("CloseChongWuSense", 1.5f);
    }
    #endregion

    /// <summary>
    /// Closes the curtain animation, then loads "Level_GuanKa" 1 s later.
    /// </summary>
    void CloseChongWuSense()
    {
        jieSuanUI.SetActive(false);

        isJiSuan = false;
        animator.SetTrigger("ShuYe_BiHe");

        Invoke("JinRuGuanKa", 1f);
    }

    void JinRuGuanKa()
    {
        SceneManager.LoadScene("Level_GuanKa");
    }


    int shiBaiCiShu = 0;
    string ShiBaiKey;

    // Use this for initialization
    const string MiMa = "PLACEHLD";
    void Start()
    {
        ShiBaiKey = JiaMi.Encrypt_New("ShiBaiCiShu_Key", MiMa);
        // When no saved value exists, the failure count starts at 0.
        if (ES2.Exists(ShiBaiKey))
        {
            shiBaiCiShu = ES2.Load<int>(ShiBaiKey);
        }
        else
        {
            shiBaiCiShu = 0;
        }


        // Keeps the screen awake during the scene.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        isJingYin = ObscuredPrefs.GetInt("JingYin_Key", 0);
        if (isJingYin == 1)
        {
            chongWuBGM.mute = true;
            chongWuYinXiao.mute = true;
        }
        else
        {
            chongWuBGM.mute = false;
            chongWuYinXiao.mute = false;

            // A random background track plays only when sound is not muted.
            chongWuBGM.clip = chongWuYinYue[UnityEngine.Random.Range(0, chongWuYinYue.Length)];
            chongWuBGM.Play();
        }

        KaiShiZhuaPu();
    }

    #region 宠物初始化

    void Init()
    {
        //入口
        chongWu = ChongWuPool.Instens.KeZhuaChongWu[UnityEngine.Random.Range(0, ChongWuPool.Instens.KeZhuaChongWu.Count)];

        if (chongWu != null)
        {
            chongWuName = chongWu.CWName;
            chongWuNameText.text = chongWuName + "(" +  chongWu.XiYouDu_String  + ")";
            chongWuHP = chongWu.Hp;

            chongWuImage.sprite = chongWu.JingLingTu;
            chongWuShuXingImage.sprite = chongWu.ShuXingSprite;
            chongWuShuXingText.text = chongWu.ShuXing_String;

            hRController.SetChongWuHP_Max(chongWuHP);

            // Pointer speed range and hot zone are fixed values, and only the HP comes from the
            // pet.
            hRController.SetSpeed(0.6f, 0.8f);
            hRController.SetHotRect(0.2f, 0.3f);


            // Colours the name by the rarity string. A string that matches no case keeps the
            // current colour.
            switch (chongWu.XiYouDu_String)
            {
                case "普通":
                    chongWuNameText.color = Color.white;
                    chongWuNameText.color = Color.white;
                    break;
                case "稀有":
                    chongWuNameText.color = new Color(0f, 0.5f, 1f);
                    chongWuNameText.color = new Color(0f, 0.5f, 1f);
                    break;
                case "史诗":
                    chongWuNameText.color = new Color(1f, 0f, 1f);
                    chongWuNameText.color = new Color(1f, 0f, 1f);
                    break;
                case "传说":
                    chongWuNameText.color = new Color(1f, 0.7f, 0f);
                    chongWuNameText.color = new Color(1f, 0.7f, 0f);
                    break;

            }
        }


    }



    #endregion

    #region 声音控制
    /// <summary>
    /// Public hooks that play feedback sounds through the effect source.
    /// </summary>
    public void HenHao()
    {
        PlayChongWuYinXiao(henHao);
    }

    public void HenBang()
    {
        PlayChongWuYinXiao(wanMei);
    }

    public void DiuShi()
    {
        PlayChongWuYinXiao(shiBai);
    }

    /// <summary>
    /// Effects share one AudioSource, so a new clip cuts off the one playing.
    /// </summary>
    void PlayChongWuYinXiao(AudioClip a)
    {
        chongWuYinXiao.clip = a;
        chongWuYinXiao.Play();
    }

    void PlayChongWuBGM()
    {
        chongWuBGM.clip = chongWuYinYue[UnityEngine.Random.Range(0, chongWuYinYue.Length)];

        chongWuBGM.Play();
    }

    void CloseChongWuBGM()
    {
        // Fades the volume to 0 over 1.5 s using DOTween. JieGuo later pauses the track through
        // StopChongWuBGM.
        chongWuBGM.DOFade(0, 1.5f);
    }

    public void XinTiaoSheng()
    {
        chongWuYinXiao.clip = xinTiao;
        chongWuYinXiao.Play();
    }

    void StopChongWuBGM()
    {
        if (chongWuBGM.isPlaying)
        {
            chongWuBGM.Pause();
        }

    }
    #endregion

}
