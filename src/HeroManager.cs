/*
 * Runs one member of the party that fights the boss held by demonsManager. heroID 1–6 select a
 * hero's stats, attack style and two skills, and heroID 7 is the ShuiYuanSu variant that attacks
 * through ShuiYuanSuHit. Each frame, Update fills an attack bar that calls HitBoss, and for ids
 * 1–6 a skill bar that leads to ShiFangJiNeng. Boss damage arrives through BossHitHero and
 * HeroIsDead, and revival goes through HeroFuHuo, NoADFuHuo or FuHuoHuiFuHP. Debuffs start in
 * Buf_KaiShi, are timed in Update and end in Buf_JieShu, while KuangBao, LongHuQuan, WuDi and
 * ShengDun keep their own timers. Heroes share state through demonsManager.herosList and
 * deadHerosList, the six HeroManager references from heroGO, and pool singletons; Init, run from
 * OnEnable, resolves all of these before the other methods use them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using UnityEngine.Advertisements;

public class HeroManager : MonoBehaviour
{
    /// <summary>
    /// Looked up by object name in Init only while still null, so a scene assignment is kept. It
    /// opens the FuHuo dialog and shows the short hint messages.
    /// </summary>
    GameGUI gameGUI;  
    /// <summary>
    /// Init reassigns this from the Demons object on every activation. After that, every hit, skill
    /// and debuff reads the shared hero lists and boss state through it.
    /// </summary>
    [SerializeField]
    DemonsManager demonsManager;
    MusicManager musicManager;

    /// <summary>
    /// Both advert components are found by object name in Init when unset. HeroFuHuo uses unityADS
    /// when Advertisement.IsReady is true and vungleADS otherwise.
    /// </summary>
    UnityAdsExample unityADS;
    VungleADS vungleADS;
    Heros hero;
    /// <summary>
    /// The six party members in heroGO order, this hero included, resolved in Init. Hero02Hit reads
    /// their heroHP and heroHPMax fields directly to choose whom to heal.
    /// </summary>
    HeroManager hero01;
    HeroManager hero02;
    HeroManager hero03;
    HeroManager hero04;
    HeroManager hero05;
    HeroManager hero06;

    /// <summary>
    /// Init reads indices 0 to 5, so the array needs at least six entries, each carrying a
    /// HeroManager.
    /// </summary>
    public GameObject[] heroGO;

    Button myButton; 
    [SerializeField]
    GameObject jiNengButton01_GO;

    //音频信息
    public AudioClip healingSound01;
    public AudioClip hitSound;
    public AudioClip JiNengSound;
    public AudioClip[] playSound_Hit;
    public AudioClip[] playSound_JiNeng;
    public AudioClip[] playSound_ShouShang;
    public AudioClip playSound_SiWang;
    public AudioClip playSound_FuHuo;

    /// <summary>
    /// Objects that ZhaoHuanShuiYuanSu activates one at a time. Each carries its own HeroManager,
    /// on which ShuiYuanSuXiaoShi is called once all are active.
    /// </summary>
    [SerializeField]
    GameObject[] shuiYuanSuGO;
    //属性参数
    [SerializeField]
    int heroID;                        //ID编号
    int heroLevel;                      //英雄等级
    /// <summary>
    /// Level of this hero's own ShenQi entry, at index heroID - 1, set only in the heroID 1–6
    /// branch of GetHeroShuXing. A value of 5 or more unlocks the extra effects in the hit methods,
    /// and 1 or more makes OpenJiNengXuanZe show the choice panel.
    /// </summary>
    int shenQiLevel;

    long heroDamage;                   //英雄当前伤害
    long jiNengDamage;            //技能伤害
    long fuZhuangJiaCheng;               //服装增伤

    long heroHPMax;                     //最大血量
    long heroHP;                       //当前血量
    /// <summary>
    /// Base seconds between normal hits. Update fires HitBoss once i_GJ reaches heroDamageCD *
    /// damageCDBeiShu, so 2 s with a multiplier of 0.5 gives a hit every second.
    /// </summary>
    float heroDamageCD;                 //英雄伤害CD 时间
    /// <summary>
    /// Seconds for i_NQ to fill the skill bar. heroID 7 sets this to 1000 but never advances i_NQ.
    /// </summary>
    float heroNuQiCD;                   //英雄技能怒气CD时间
    float heroNuQiTiao_Float;           //给UI控制怒气条6个英雄自动开技能的机制
    /// <summary>
    /// Tested as Random.Range(0, 1000) &lt;= heroBaoJi * 1000 on integer rolls 0 to 999. For
    /// example, 0.05 passes on 0 to 50, which is 51 rolls in 1000.
    /// </summary>
    float heroBaoJi;                     //英雄暴击几率
    bool isBaoJi;                       //是否暴机
    /// <summary>
    /// Uses the same integer test in BossHitHero, and is ignored while heroIsSleep_Bool is set.
    /// </summary>
    float heroDuoShan;                  //躲闪几率
    /// <summary>
    /// Buf_KaiShi applies a debuff only when a 0–1 float roll is above this value, so 0.2 lets
    /// roughly 80% through and 0 lets nearly all through.
    /// </summary>
    float heroDuoShan_JiNeng;           //技能躲闪几率。

    [SerializeField]
    GameObject icon_Du_GO;             //对应BUFF图片
    /// <summary>
    /// Base for each ZhongDu tick. Update scales it by LoadLevel_Int and adds the stage's NanDu
    /// term before PlayerDataModel.BossHitHero converts the total.
    /// </summary>
    public long buf_Du_Damage;             //中毒每次伤害
    /// <summary>
    /// Elapsed time at which the next ZhongDu tick falls. Update adds 5 after each tick, and
    /// Buf_JieShu and the 30 s end put it back to 5.
    /// </summary>
    [SerializeField]
    float buf_Du_JianGe = 5f;         //中毒伤害间隔
    [SerializeField]
    GameObject TX_Du_GO;               //中毒特效
    Animator TX_Du_Animator;

    /// <summary>
    /// Base for the once-per-second damage while heroIsTunShi_Bool is set. It is scaled like
    /// buf_Du_Damage, except the NanDu term uses 20000 instead of 10000.
    /// </summary>
    public long buf_TunShi_Damage;       //吞噬怪物伤害
    [SerializeField]
    GameObject tunShi_TiShi_GO;
    [SerializeField]
    Text tunShi_TiShi_Text;
    /// <summary>
    /// Copy of the global PlayerDataModel.TapCiShu. Buf_KaiShi sets tunShi_TapMuBiao to the counter
    /// at the start plus tunShi_TapCiShu.
    /// </summary>
    long tunShi_TapDangQian;             //当前点击次数
    long tunShi_TapMuBiao;               //目标点击次数。
    /// <summary>
    /// For example, if TapCiShu is 135 when TunShi starts, the target becomes 155 and the hero is
    /// freed after 20 more counted taps.
    /// </summary>
    long tunShi_TapCiShu = 20;           //增加点击次数。
    [SerializeField]
    GameObject TX_TunShi_GO;             //吞噬特效
    Animator TX_TunShi_Animator;

    [SerializeField]
    GameObject icon_Sleep_GO;           //对应BUFF图片
    [SerializeField]
    GameObject TX_Sleep_GO;             //睡眠特效
    Animator TX_Sleep_Animator;

    [SerializeField]
    GameObject icon_HunLuan_GO;          //对应BUFF图片
    [SerializeField]
    GameObject TX_HunLuan_GO;            //混乱特效
    Animator TX_HunLuan_Animator;

    [SerializeField]
    GameObject icon_BingDong_GO;      //对应BUFF图片
    [SerializeField]
    GameObject TX_BingDong_GO;        //冰冻特效
    Animator TX_BingDong_Animator;
    /// <summary>
    /// Each tap in HeroHealing while heroIsBingDong_Bool subtracts one and plays the matching
    /// TX_PoBing stage. Buf_KaiShi and Buf_JieShu both put it back to 5.
    /// </summary>
    int bingDongHP = 5;                 //点5次解冻。

    public GameObject icon_KuangBao_GO;   //对应BUFF图片
    public GameObject TX_KuangBao_GO;     //狂暴特效
    Animator TX_KuangBao_Animator;
    public GameObject icon_LongHuQuan_GO;   //龙虎拳BUFF图片
    public GameObject TX_LongHuQuan_GO;     //对应BUFF图片。

    Animator TX_LongHuQuan_Animator;
    public GameObject icon_WuDi_GO;    //对应BUFF图片
    public GameObject TX_WuDi_GO;      //无敌特效
    Animator TX_WuDi_Animator;



    [SerializeField]
    GameObject TX_Buf_GO;              //对应BUFF状态特效
    Animator TX_Buf_Animator;

    Text buf_Text;
    Text buf_Miss_Text;    

    /// <summary>
    /// Set only by HeroIsDead and cleared by the three FuHuo methods. While true, the hero neither
    /// attacks nor charges its skill, and a tap opens the FuHuo offer instead of adding HP.
    /// </summary>
    public bool heroIsDead_Bool;
    public bool heroIsSleep_Bool;
    public bool heroIsZhongDu_Bool;
    public bool heroIsMiHuo_Bool;
    public bool heroIsHunLuan_Bool;
    public bool heroIsBingDong_Bool;
    public bool heroIsTunShi_Bool;

    public bool heroIsKuangBao_Bool;
    public bool heroIsLongHuQuan_Bool;
    public bool heroIsWuDi_Bool;

    /// <summary>
    /// Gate for the automatic skill trigger in Update. Update clears it once a full bar is handled.
    /// ShiFangJiNeng, the FuHuo methods, a dead boss state and the end of sleep, BingDong or TunShi
    /// set it again.
    /// </summary>
    bool jiNengIsOver;
    /// <summary>
    /// Kept equal to the OR of the five debuff flags by HeroIsDebuff, which runs after every
    /// Buf_KaiShi and Buf_JieShu. Hero 2 reads it on other heroes to pick a target for
    /// AllBufJieChu.
    /// </summary>
    public bool heroIsDebuff;
    /// <summary>
    /// Length of the automatic FuHuo countdown in Update. The ring shows i_FH / fuHuoTime, so with
    /// 10 s it is half full after 5 s.
    /// </summary>
    [SerializeField]
    float fuHuoTime;
    public Image fuHuoQuan_Image;
    [SerializeField]
    Button fuHuoButton;

    //神祈盾
    public bool isShengDun;
    /// <summary>
    /// Visual for ShengDun, driven through shengDunAnimator with the ChuXian, XiaoShi and PoSun
    /// triggers.
    /// </summary>
    public GameObject ShengDunGO;
    Animator shengDunAnimator;
    /// <summary>
    /// How long ShengDun lasts if no hit or debuff breaks it. Init sets it once: 20 s when
    /// ShenQi[4] is level 5 or more, otherwise 10 s.
    /// </summary>
    float shengDunTime;

    //头像和名字 
    private Sprite heroSprite;                      //头像
    [SerializeField]
    Image heroTouXiangImage;
    private Sprite heroTouXiang;                   //头像     

    /// <summary>
    /// Skill names shown when a skill fires, indexed by the 1-based skill number minus one. Skills
    /// 1 and 2 therefore need two entries.
    /// </summary>
    [SerializeField]
    string[] JiNengName;
    /// <summary>
    /// Copied from the hero data in GetHeroShuXing. A value of 1 or more makes Update cast that
    /// skill as soon as the bar fills; 0 leaves it waiting on jiNengButton01_GO.
    /// </summary>
    int jiNengXuanZe;
    //英雄技能UI
    public GameObject jiNengKuang;
    Animator jiNengKuangDongHua;
    Text jiNengKuangText;

    //英雄UI界面
    Image heroXueTiao_Image;
    Image heroGongJiTiao_Image;
    Image heroNuQiTiao_Image;
    Text levelText;
    Text damageText;          //受伤文本
    Text zhiLiaoText;          //吸血文本。
    Text HPText;               //血量文本

    //特效
    public GameObject TX_HuiFu;
    Animator TX_HuiFu_Animator;
    public GameObject TX_PuTong;
    Animator TX_PuTong_Animator;
    public GameObject TX_JiNeng;
    Animator TX_JiNeng_Animator;
    public GameObject TX_ShouShang;
    Animator TX_ShouShang_Animator;
    public GameObject TX_ZhiLiao;
    Animator TX_ZhiLiao_Animator;
    public GameObject heroNuQiKuang;
    /// <summary>
    /// Last pooled text object taken from Pool.Instens. Every popup reparents it under TX_Text,
    /// keeping local values, and then places it.
    /// </summary>
    private GameObject FuJi;

    Animator hero_GongJi_Animator;
    //小怪obj
    public GameObject demons;
    //UI画布obj
    public GameObject Canvas_GO;
    public GameObject TapHealingText_GO;
    public GameObject BossHitText_GO;
    public GameObject Hero01HitText_GO;
    public GameObject Hero01HitBaoJiText_GO;

    Canvas canvas;                    //用于偏移战斗数字的位置
    RectTransform rectTransform;

    //计时器
    float i_GJ;          //虚拟伤害CD   
    float i_NQ;          //虚拟技能CD            
    float i_SD;          //神祈盾计时器
    float i_FH;          //重生计时器
    float i_Buf_ZhongDu; //中毒计时器
    float a_Buf_ZhongDu; //中毒溢出计时器
    float i_Buf_Sleep;
    float i_Buf_HunLuan;
    float i_Buf_BingDong;
    float i_Buf_TunShi;
    float a_Buf_TunShi;

    //------------------卡牌效果----------------
    public GameObject UI_JiNengXuanZe;
    /// <summary>
    /// Seconds spent in KuangBao. UpDateKuangBao ends the effect at 10 s, and HeroKuangBao restarts
    /// it from 0.
    /// </summary>
    float kuangBaoTime;
    float b_LongHuQuanTime;
    /// <summary>
    /// LongHuQuan length in seconds. Init also reuses this value as shengDunTime when ShenQi[4] is
    /// level 5 or more.
    /// </summary>
    const float longHuQuanTime = 20f;
    float wuDiTime;

    List<GameObject> PlayerList_01 = new List<GameObject>();
    List<GameObject> PlayerList_03 = new List<GameObject>();
    List<GameObject> PlayerList_04 = new List<GameObject>();
    List<GameObject> PlayerList_05 = new List<GameObject>();
    List<GameObject> PlayerList_06 = new List<GameObject>();
    int jiNengID = 1;

    /// <summary>
    /// Rebuilt on each Hero02Hit with six HP ratios in heroGO order, so a list index matches the
    /// hero01…hero06 case in the heal switch.
    /// </summary>
    List<float> herosHP_List = new List<float>();
    List<GameObject> herosGO_List = new List<GameObject>();
    /// <summary>
    /// Rebuilt on each normal Hero05Hit from the heroes in herosList that are tagged Hero and have
    /// isShengDun false.
    /// </summary>
    List<GameObject> herosGO_NoShengDun = new List<GameObject>();

    /// <summary>
    /// Init has to run first: it computes heroHPMax through GetHeroShuXing and finds every UI part
    /// that SetTexts writes. Because OnEnable runs on every activation, a deactivated object such
    /// as a ShuiYuanSu from shuiYuanSuGO is rebuilt with full HP and registered again when
    /// reactivated.
    /// </summary>
    private void OnEnable()
    {
        Init();
        heroHP = heroHPMax;
        demonsManager.AddList(this.gameObject);
        SetTexts();
        GetHeroShuXing();
        SetHeroTouXiang();     
    }

    

    public int HeroLevel
    {
        get { return heroLevel; }
    }

    public long HeroHP
    {
        get { return heroHP; }
        set { heroHP = value; }
    }

    //伤害冷却倍数
    float damageCDBeiShu = 1f;
    /// <summary>
    /// Multiplier applied to heroDamageCD in Update, set from outside through SetDCDBeiShu. It
    /// starts at 1, and 0.5 halves the time between hits.
    /// </summary>
    public float DamageCDBeiShu
    {

            get { return damageCDBeiShu; }
        
    }
    public void SetDCDBeiShu(float b)
    {
        damageCDBeiShu = b;
    }

    /// <summary>
    /// Skill-bar fill as a 0–1 ratio. Update rewrites it every frame for heroID 1–6, so a value set
    /// from outside lasts only until the next frame.
    /// </summary>
    public float HeroNuQiTiao_Float
    {

        get { return heroNuQiTiao_Float;}
        set { heroNuQiTiao_Float = value; }

    }

    /// <summary>
    /// Damage multiplier for a hit that rolled isBaoJi. HeroLongHuQuan raises it to 30 ×
    /// TiShengBeiShu, and HeroLongHuQuanOver puts it back to 3.
    /// </summary>
    long baoJiBeiShu = 3;
    public Sprite HeroSprite
    {

        get { return heroSprite; }
        set { heroSprite = value; }
    }
    /// <summary>
    /// Button entry point for a tap on this hero. The result depends on its state, as laid out in
    /// HeroHealing.
    /// </summary>
    public void OnClick()
    {
        HeroHealing();
    }
    /// <summary>
    /// Resolves shared data and every scene reference that the rest of the class uses without null
    /// checks. Several lookups run only when the field is still unset, so a scene assignment wins.
    /// </summary>
    private void Init()
    {
        
        // Uses index heroID - 1, so heroID 1 reads SuoYouHero[0] and heroID 7 reads SuoYouHero[6].
        // The call below then fills the stats used by the rest of Init.
        hero = HeroPool.Instens.SuoYouHero[heroID - 1];
        GetHeroShuXing();            
        heroIsDead_Bool = false;
        fuHuoQuan_Image = fuHuoQuan_Image.gameObject.GetComponent<Image>();
        isShengDun = false;

        if (ZhuangBeiPool.Instens.ShenQi[4].ShenQiLevel >= 5)
        {
            shengDunTime = longHuQuanTime;
        }
        else
        {
            shengDunTime = 10f;
        }
        // Starts open so the first full skill bar can trigger.
        jiNengIsOver = true;

        // Starting value only; HeroJiNeng overwrites jiNengDamage with the damage of each skill
        // hit.
        jiNengDamage = heroDamage * heroLevel;

        jiNengKuangDongHua = jiNengKuang.GetComponent<Animator>();
        jiNengKuangText = jiNengKuang.transform.Find("Text").GetComponent<Text>();

        //英雄UI赋值初始化
        heroXueTiao_Image = transform.Find("XueTiao/HP").GetComponent<Image>();
        // A full bar at start gets green from SetImageColor; heroID 7 keeps the bar's own color.
        heroXueTiao_Image.fillAmount = 1;
        SetImageColor(heroXueTiao_Image);
        heroGongJiTiao_Image = transform.Find("GongJiTiao/GJ").GetComponent<Image>();
        heroGongJiTiao_Image.fillAmount = 0;

        heroNuQiTiao_Image = transform.Find("NuQiTiao/NQ").GetComponent<Image>();
        heroNuQiTiao_Image.fillAmount = 0;

        TX_Buf_Animator = TX_Buf_GO.GetComponent<Animator>();

        TX_Du_Animator = TX_Du_GO.GetComponent<Animator>();

        TX_Sleep_Animator = TX_Sleep_GO.GetComponent<Animator>();

        TX_HunLuan_Animator = TX_HunLuan_GO.GetComponent<Animator>();

        TX_BingDong_Animator = TX_BingDong_GO.GetComponent<Animator>();

        TX_TunShi_Animator = TX_TunShi_GO.GetComponent<Animator>();

        TX_KuangBao_Animator = TX_KuangBao_GO.GetComponent<Animator>();

        TX_LongHuQuan_Animator = TX_LongHuQuan_GO.GetComponent<Animator>();

        TX_WuDi_Animator = TX_WuDi_GO.GetComponent<Animator>();

        buf_Text = TX_Buf_GO.transform.Find("Text").GetComponent<Text>();
        buf_Miss_Text = TX_Buf_GO.transform.Find("Text_Miss").GetComponent<Text>();

        // Found under TouXiang/ShanGuang only when not assigned. It stays hidden until Update sees
        // a full skill bar.
        if (heroNuQiKuang == null)
        {
            heroNuQiKuang = transform.Find("TouXiang/ShanGuang").gameObject;

        }
        heroNuQiKuang.SetActive(false);

        // Each hero holds all six party members, including itself, so that Hero02Hit can compare
        // HP across the party.
        hero01 = heroGO[0].GetComponent<HeroManager>();
        hero02 = heroGO[1].GetComponent<HeroManager>();
        hero03 = heroGO[2].GetComponent<HeroManager>();
        hero04 = heroGO[3].GetComponent<HeroManager>();
        hero05 = heroGO[4].GetComponent<HeroManager>();
        hero06 = heroGO[5].GetComponent<HeroManager>();



        // These name lookups run only while the reference is null, and GameObject.Find returns
        // active objects only.
        if (gameGUI == null)
        {
            gameGUI = GameObject.Find("GameManager").GetComponent<GameGUI>();
        }
        if (unityADS == null)
        {
            unityADS = GameObject.Find("UnityADS").GetComponent<UnityAdsExample>();
        }
        if (vungleADS == null)
        {
            vungleADS = GameObject.Find("VungleADS").GetComponent<VungleADS>();
        }
        myButton = GetComponent<Button>();
        // FindGameObject keeps an assigned object and searches by name only when the field is
        // null.
        FindGameObject(ref Canvas_GO, "Canvas");
        FindGameObject(ref demons, "Demons");
        FindGameObject(ref jiNengButton01_GO, "JiNeng_Button01");
        jiNengButton01_GO.SetActive(false);


        // Always taken from demons, replacing whatever demonsManager held before.
        demonsManager = demons.GetComponent<DemonsManager>();

        canvas = Canvas_GO.GetComponent<Canvas>();
        rectTransform = Canvas_GO.transform as RectTransform;

        hero_GongJi_Animator = GetComponent<Animator>();

        TX_HuiFu_Animator = TX_HuiFu.GetComponent<Animator>();
        TX_PuTong_Animator = TX_PuTong.GetComponent<Animator>();
        TX_JiNeng_Animator = TX_JiNeng.GetComponent<Animator>();
        TX_ShouShang_Animator = TX_ShouShang.GetComponent<Animator>();
        TX_ZhiLiao_Animator = TX_ZhiLiao.GetComponent<Animator>();

        shengDunAnimator = ShengDunGO.GetComponent<Animator>();

        levelText = transform.Find("TouXiang/Level_Text").GetComponent<Text>();
        HPText = transform.Find("XueTiao/HP_Text").GetComponent<Text>();
        damageText = TX_ShouShang.transform.Find("Text").GetComponent<Text>();
        zhiLiaoText = TX_ZhiLiao.transform.Find("Text").GetComponent<Text>();
    }

    //获取英雄属性
    public void GetHeroShuXing()
    {
        // Reloads stats from the shared pools. It is called by OnEnable, Init, Update when the
        // skill bar fills, and at the start and end of KuangBao, so new levels take effect at
        // those points. heroID 7 derives its stats from hero 6's entries, and ids 1–6 copy theirs
        // from SuoYouHero[heroID - 1].
        if (heroID == 7)
        {
            // The level follows SuoYouHero[5]. A heroHPMax of 1 means any hit of 1 or more that
            // gets through BossHitHero kills it.
            heroLevel = HeroPool.Instens.SuoYouHero[5].Level;
            heroHPMax = 1;
            if (ZhuangBeiPool.Instens.ShenQi[5].ShenQiLevel >= 5)
            {
                // l comes from ShenQi[5], and a value of 1 counts as 0 in the factor 10 + l. So l
                // = 1 gives 10 and l = 3 gives 13.
                int l = ZhuangBeiPool.Instens.ShenQi[5].MSJiNeng[0].Array[1].TiShengBeiShu;
                // Example: heroLevel 10, HeroZhuangBeiDamageUp(6) 0, ShenQi level 5,
                // HeroPiFuJiaCheng(6) 1, l = 1 and chongWuDamageUp 0 give 10 × 6 × 1 × 10 = 600.
                // That is then multiplied by the three PlayerDataModel factors and truncated to
                // long.
                heroDamage = (long)((((heroLevel + ZhuangBeiPool.Instens.HeroZhuangBeiDamageUp(6)) * (ZhuangBeiPool.Instens.ShenQi[5].ShenQiLevel + 1) * ZhuangBeiPool.Instens.HeroPiFuJiaCheng(6) * (10 + (l == 1 ? 0 : l))) + ChongWuPool.Instens.chongWuDamageUp) * PlayerDataModel.GetInstance().LianJiJiaCheng * PlayerDataModel.GetInstance().XianJingJiaCheng * PlayerDataModel.GetInstance().BianYangJiaCheng);
            }
            else
            {
                // Below ShenQi level 5 the last factor is a flat 5. For example, level 10 with
                // ShenQi level 2 gives 10 × 3 × 1 × 5 = 150 before the PlayerDataModel factors.
                heroDamage = (long)((((heroLevel + ZhuangBeiPool.Instens.HeroZhuangBeiDamageUp(6)) * (ZhuangBeiPool.Instens.ShenQi[5].ShenQiLevel + 1) * ZhuangBeiPool.Instens.HeroPiFuJiaCheng(6) * 5) + ChongWuPool.Instens.chongWuDamageUp) * PlayerDataModel.GetInstance().LianJiJiaCheng * PlayerDataModel.GetInstance().XianJingJiaCheng * PlayerDataModel.GetInstance().BianYangJiaCheng);
            }
            heroSprite = HeroPool.Instens.SuoYouHero[6].ShengWuSprite[0];
            heroTouXiang = HeroPool.Instens.SuoYouHero[6].ShengWuTouXiang[0];

            // A null XieDaiChongWu turns each of its terms into 0. For example, SpeedUp 0.2 and
            // ZhanHouJiaCheng 1 give 2.5 × 0.8 × 1 = 2 s between hits.
            heroDamageCD = 2.5f * (1 - (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.SpeedUp)) * HeroPool.Instens.SuoYouHero[5].ZhanHouJiaCheng;                                   //英雄伤害CD 时间
            // Update advances i_NQ only for heroID 6 or less, so this value simply keeps the ready
            // check false for heroID 7.
            heroNuQiCD = 1000;                                                                                 //英雄技能怒气CD时间
            // Each chance is a base of 0.001 times (1 + the matching XieDaiChongWu value); for
            // example, BaoJiUp 1 gives 0.002.
            heroBaoJi = 0.001f * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.BaoJiUp));                   //英雄暴击几率
            heroDuoShan = 0.001f * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.DuoBiUp));
            heroDuoShan_JiNeng = 0.001f * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.SpellDuoBiUp));
        }
        else
        {
            //英雄属性初始化
            fuZhuangJiaCheng = ZhuangBeiPool.Instens.HeroPiFuJiaCheng(heroID);
            // Assigned again here so the copied stats come from the same entry that Init chose.
            hero = HeroPool.Instens.SuoYouHero[heroID - 1];


            heroLevel = hero.Level;                           //英雄等级
            heroSprite = hero.HeroSprite;                    //头像
            heroTouXiang = hero.HeroTouXiang;                //头像
            heroHPMax = hero.HpMax;                           //最大血量
            heroDamage = hero.Damage;                         //英雄当前伤害
            heroDamageCD = hero.DamageCD;                     //英雄伤害CD 时间
            heroNuQiCD = hero.SpellCD;                        //英雄技能怒气CD时间
            heroBaoJi = hero.BaoJi;                          //英雄暴机几率
            heroDuoShan = hero.DuoBi;                  //躲闪几率
            heroDuoShan_JiNeng = hero.SpellDuoBi;           //技能躲闪几率。
            jiNengXuanZe = hero.JiNengXuanZe;

            // Only the level is kept from the ShenQi entry; the hit and skill methods read the
            // rest straight from ZhuangBeiPool when needed.
            ShenQi s = ZhuangBeiPool.Instens.ShenQi[heroID - 1];
            shenQiLevel = s.ShenQiLevel;

        }
        SetHeroTouXiang();
    }

    /// <summary>
    /// heroTouXiangImage must be assigned in the scene, because Init does not look it up.
    /// </summary>
    public void SetHeroTouXiang()
    {
        heroTouXiangImage.sprite = heroTouXiang;
    }



    //设置进度条颜色
    private void SetImageColor(Image image)
    {
        // The color follows the fill amount: 0.8 and above is green, between 0.3 and 0.8 is orange
        // (1, 0.5, 0), and 0.3 and below is red. For example, 0.55 turns orange, and heroID 7 is
        // never recolored.
        if (heroID != 7)
        {
            if (image.fillAmount >= 0.8)
            {
                image.color = Color.green;
            }
            else if (image.fillAmount > 0.3 && image.fillAmount < 0.8)
            {
                image.color = new Color(1, 0.5f, 0, 1);
            }
            else if (image.fillAmount <= 0.3)
            {
                image.color = Color.red;
            }
        }      
    }

    //查找游戏对象
    private void FindGameObject(ref GameObject gameObject, string name)
    {
        // Leaves an assigned object untouched. Because GameObject.Find sees only active objects,
        // an inactive target stays null.
        if (gameObject == null)
        {
            gameObject = GameObject.Find(name);
        }
    }

    //关闭复活页面
    public void CloseFuHuo()
    {

    }

//--------------------------------------------
//英雄点击治疗函数
public void HeroHealing()
{

        // A tap does one of three things: offer FuHuo when dead, chip at BingDong when frozen, or
        // add HP at the tap position otherwise.
        if (heroIsDead_Bool)
        {
            // The FuHuo offer needs a remaining count above 0 from GuangGaoCiShu; otherwise only
            // the hint text is shown.
            if ( GuangGaoCiShu.GetIntance().GetGuangGaoShengYu() > 0)
            {

                gameGUI.OpenCloseUI(gameGUI.fuHuo);
                GameManager.instance.HeroFuHuoID = heroID;
                // The ID stored in GameManager decides which hero the shared fuHuoButton acts on.
                // This listener calls HeroFuHuo only while HeroFuHuoID still equals this heroID.
                fuHuoButton.onClick.AddListener(() => {
                    if (GameManager.instance.HeroFuHuoID == heroID)
                    {
                        HeroFuHuo();
                    }
                    else
                    {
                        return;
                    }
                });
            }
            else
            {
                gameGUI.SetTiShi_01("广告数量上限！", 0.1f);
            }

        }
        else if (heroIsBingDong_Bool)
        {
            // Five taps free the hero. The first tap takes 5 to 4 and plays TX_PoBing_01, and the
            // tap that reaches 0 plays TX_PoBing_05 and calls Buf_JieShu(4).
            bingDongHP--;
            switch (bingDongHP)
            {
                case 4:
                    TX_BingDong_Animator.SetTrigger("TX_PoBing_01");
                    break;
                case 3:
                    TX_BingDong_Animator.SetTrigger("TX_PoBing_02");
                    break;
                case 2:
                    TX_BingDong_Animator.SetTrigger("TX_PoBing_03");
                    break;
                case 1:
                    TX_BingDong_Animator.SetTrigger("TX_PoBing_04");
                    break;
                case 0:
                    TX_BingDong_Animator.SetTrigger("TX_PoBing_05");
                    break;
            }
            if (bingDongHP <= 0)
            {
                Buf_JieShu(4);
            }
        }
        else
        {
            Vector2 localPoint;

            // Converts the mouse position into canvas-local space. localPoint is an out value, so
            // it is assigned even when the call returns false.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.mousePosition, canvas.worldCamera, out localPoint))
            {
                rectTransform.anchoredPosition = localPoint;
            }

            Vector2 tXEffectPoint;
            // The effect lands within ±10 units of the tap, 700 units lower on z, while the number
            // popup sits 100 units above the tap.
            Vector3 tXVect3 = localPoint;
            tXVect3.x += UnityEngine.Random.Range(-10f, 10f);
            tXVect3.y += UnityEngine.Random.Range(-10f, 10f);
            tXVect3.z -= 700;

            RectTransform trans = TX_HuiFu.GetComponent<RectTransform>();

            trans.localPosition = tXVect3;
            TX_HuiFu_Animator.SetTrigger("TX_HuiFu");
            MusicManager.instance.PlaySingle_HuiFu_01(healingSound01);

            tXEffectPoint = localPoint;

            tXEffectPoint.y += 100;


            // Pooled text; ShuXingDemage shows the amount added, in green.
            FuJi = Pool.Instens.GetHealingText;
            Damage_Text demageFly = FuJi.GetComponent<Damage_HealingText>();
            demageFly.ShuXingDemage(Color.green, string.Empty, PlayerDataModel.GetInstance().TapLevel * 2 * PlayerDataModel.GetInstance().TapDamageBeiShu);

            FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
            FuJi.GetComponent<RectTransform>().localPosition = tXEffectPoint;


            // Amount per tap is TapLevel × 2 × TapDamageBeiShu. For example, level 10 with
            // multiplier 3 adds 60, and the result is capped at heroHPMax.
            heroHP += PlayerDataModel.GetInstance().TapLevel * 2 * PlayerDataModel.GetInstance().TapDamageBeiShu;
            if (heroHP > heroHPMax) { heroHP = heroHPMax; }
            SetTexts();
        }

}

//--------------------------------------------------
//英雄增加血量函数
public void HeroAddHP(long a)
{
    // Adds a to heroHP with sound, the ZhiLiao effect and a green popup at this hero's world
    // position. It is used by hero 2's hits and by AllHeroHP.
    MusicManager.instance.PlaySingle_HuiFu_01(healingSound01);
    Vector3 rectPoint = gameObject.GetComponent<RectTransform>().position;

    TX_ZhiLiao_Animator.SetTrigger("TX_ZhiLiao");



        FuJi = Pool.Instens.GetHerosDemageText;
        Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();
        demageFly.ShuXingDemage(Color.green, string.Empty, a);
        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
        FuJi.GetComponent<RectTransform>().position = rectPoint;

    
    // Clamped right after adding, so any amount over the missing HP is dropped.
    heroHP += a;
    if (heroHP > heroHPMax) { heroHP = heroHPMax; }
    SetTexts();
}
//--------------------------------------------------
//英雄增加血量函数(吸血文字)
public void HeroXiXue(long x)
{
    // Adds x like HeroAddHP, but labels the amount on zhiLiaoText with the 吸血 prefix instead of a
    // pooled popup.
    MusicManager.instance.PlaySingle_HuiFu_01(healingSound01);
    zhiLiaoText.text = "吸血:" + PlayerDataModel.HumanReadableByteCount(x);
    TX_ZhiLiao_Animator.SetTrigger("TX_ZhiLiao");
        
        heroHP += x;

    if (heroHP > heroHPMax) { heroHP = heroHPMax; }
    SetTexts();
}

//BOSS攻击命中英雄造成伤害
    public void BossHitHero(long damage)
    {

        // The checks run in order: death, then the dodge roll, WuDi, isShengDun and finally
        // damage. A dodged hit never uses up ShengDun, and WuDi keeps it intact. A hit on a dead
        // hero only calls demonsManager.RemoveList again.
        if (heroIsDead_Bool)
        {
            demonsManager.RemoveList(this.gameObject);
        }
        else if (UnityEngine.Random.Range(0, 1000) <= heroDuoShan * 1000 && !heroIsSleep_Bool)
        {
            // Dodge uses the same integer roll as heroBaoJi; for example, heroDuoShan 0.1 passes
            // on 0 to 100. A sleeping hero cannot dodge.
            buf_Miss_Text.text = "未命中";
            TX_Buf_Animator.SetTrigger("TX_Miss");
        }
        else if (heroIsWuDi_Bool)
        {
            buf_Miss_Text.text = "免疫";
            TX_Buf_Animator.SetTrigger("TX_Miss");
        }
        else if (isShengDun)
        {
            // ShengDun absorbs this whole hit and ends.
            ShengDunPoSun();
        }
        else
        {

            MusicManager.instance.RandomizeSfx_PlayerShouShang(playSound_ShouShang);
            // heroHP can drop below 0 here; HeroIsDead then sets it to 0 and handles the death.
            heroHP -= damage;
            if (heroIsSleep_Bool)
            {
                // Damage that lands ends sleep at once.
                Buf_JieShu(2);
            }
            SetTexts();
            damageText.text = PlayerDataModel.HumanReadableByteCount(damage);
            TX_ShouShang_Animator.SetTrigger("TX_ShouShang");

            // Runs after SetTexts so the death path can overwrite HPText with 0.
            HeroIsDead();
        }
    }

    /// <summary>
    /// 单体伤害百分比(填入1就是100%掉血。)
    /// </summary>
    /// <param name="f"></param>
    public void ShangHaiBaiFenBi(float f)
    {
        // f is a fraction of max HP; 0.25 of 8000 gives 2000, truncated to whole points. The value
        // goes through BossHitHero, so dodge, WuDi and ShengDun still apply.
        long shangHai = (long)(this.heroHPMax * f);
        BossHitHero(shangHai);
    }


//更新UI中的文本信息
public void SetTexts()
{

        // While dead, only the level text is refreshed; the HP bar and number stay as HeroIsDead
        // left them.
        if (heroIsDead_Bool)
        {
            levelText.text = "等级:" + heroLevel.ToString();
            
        }
        else
        {
            levelText.text = "等级:" + heroLevel.ToString();

            HPText.text = PlayerDataModel.HumanReadableByteCount(heroHP);

            float max = (float)heroHPMax;
            float current = (float)heroHP;
            // Ratio of current to max HP; 2500 of 10000 gives 0.25, which SetImageColor turns red.
            heroXueTiao_Image.fillAmount = current / max;
            SetImageColor(heroXueTiao_Image);

        }
    
}

    private void Update()
    {
        // The three card-effect timers run every frame, even while dead or while
        // demonsManager.isDead is set.
        UpDateKuangBao();
        UpDateLongHuQuan();
        UpDateWuDi();

        // i_SD counts up to shengDunTime while ShengDun is up. ShengDunPoSun also resets i_SD when
        // a hit or debuff breaks it early.
        if (isShengDun)
        {
            i_SD += Time.deltaTime;
            if (i_SD >= shengDunTime)
            {
                ShengDunXiaoShi();
                i_SD = 0;
            }

        }

        // Bars move only while demonsManager.isDead is false. The else branch below empties both
        // bars and reopens the skill trigger.
        if (!demonsManager.isDead)
        {

            // A dead hero's bars are held at empty and its skill frame and button stay hidden.
            if (heroIsDead_Bool)
            {
                heroGongJiTiao_Image.fillAmount = 0;
                i_GJ = 0;
                heroNuQiTiao_Image.fillAmount = 0;
                i_NQ = 0;
                heroNuQiKuang.SetActive(false);
                jiNengButton01_GO.SetActive(false);
            }
            else
            {
                // Sleep, BingDong and TunShi freeze the attack timer; the bar still redraws from
                // the frozen value.
                if (!heroIsSleep_Bool && !heroIsBingDong_Bool && !heroIsTunShi_Bool)
                {
                    i_GJ += Time.deltaTime;
                }
                heroGongJiTiao_Image.fillAmount = i_GJ / (heroDamageCD * damageCDBeiShu);

                

                // Only heroes 1–6 have a skill bar; heroID 7 keeps i_NQ at its last value.
                if (heroID <= 6)
                {
                    if (!heroIsSleep_Bool && !heroIsBingDong_Bool && !heroIsTunShi_Bool)
                    {
                        i_NQ += Time.deltaTime;
                    }
                    heroNuQiTiao_Float = i_NQ / heroNuQiCD;
                    heroNuQiTiao_Image.fillAmount = i_NQ / heroNuQiCD;



                }

                // When the attack timer reaches its limit, HitBoss fires and the timer restarts
                // from 0, dropping any overshoot. For example, with a 1 s interval and a 1.02 s
                // total, the next hit still needs a full second.
                if (i_GJ >= heroDamageCD * damageCDBeiShu)
                {
                    i_GJ = 0;
                    heroGongJiTiao_Image.fillAmount = 0;


                    HitBoss();
                }
                else
                {
                    // Checked only on frames with no normal hit, so the automatic trigger never
                    // fires in the same frame as HitBoss. jiNengIsOver keeps it from rerunning
                    // every frame while the bar stays full.
                    if (i_NQ >= heroNuQiCD && jiNengIsOver)
                    {
                        heroNuQiKuang.SetActive(true);
                        jiNengButton01_GO.SetActive(true);
                        jiNengIsOver = false;
                        // Stats are reloaded right before the skill, so it uses the current pool
                        // values.
                        GetHeroShuXing();


                        // With jiNengXuanZe 0 the skill waits for jiNengButton01_GO; ShiFangJiNeng
                        // resets i_NQ in either case.
                        if (jiNengXuanZe >= 1)
                        {
                            ShiFangJiNeng(jiNengXuanZe);
                        }
                    }

                }
            }
        }
        else
        {
            //怪物死亡，重置属性
            heroGongJiTiao_Image.fillAmount = 0;
            // All timers restart from zero so the next boss starts with empty bars.
            i_GJ = 0;
            heroNuQiTiao_Image.fillAmount = 0;
            i_NQ = 0;
            jiNengIsOver = true;
            heroNuQiKuang.SetActive(false);
            jiNengButton01_GO.SetActive(false);
            if (heroID == 7)
            {
                hero_GongJi_Animator.SetTrigger("SiWang");
            }
        }

        //角色死亡状态下的更新函数
        if (heroIsDead_Bool && !PlayerDataModel.GetInstance().IsGameOver)
        {
            // Automatic FuHuo: with fuHuoTime 10, the ring is half full at 5 s and NoADFuHuo runs
            // at 10 s, which also resets i_FH. The countdown pauses while
            // PlayerDataModel.IsGameOver is set.
            i_FH += Time.deltaTime;
            fuHuoQuan_Image.fillAmount = i_FH / fuHuoTime;
            if (i_FH >= fuHuoTime)
            {
                fuHuoQuan_Image.fillAmount = 1;
                NoADFuHuo();
            }
        }

        //BUF
        if (heroIsZhongDu_Bool)
        {
            // i_Buf_ZhongDu tracks the total duration, and a_Buf_ZhongDu is compared with the
            // growing tick threshold.
            i_Buf_ZhongDu += Time.deltaTime;
            a_Buf_ZhongDu += Time.deltaTime;
            // a_Buf_ZhongDu is not reset while buf_Du_JianGe grows by 5, so ticks fall at 5, 10,
            // 15, 20, 25 and 30 s. At 30 s the limit below ends ZhongDu in the same frame.
            if (a_Buf_ZhongDu >= this.buf_Du_JianGe)
            {
                // Each tick goes through BossHitHero, so dodge, WuDi and ShengDun can stop it and
                // it can kill. The base is buf_Du_Damage × LoadLevel_Int × 10 + NanDu × 10000 ×
                // LoadLevel_Int. For example, 5, 3 and 2 give 150 + 60000 = 60150 before
                // PlayerDataModel.BossHitHero, and LoadLevel_Int must be at least 1 to index
                // SuoYouBoss.
                BossHitHero(PlayerDataModel.GetInstance().BossHitHero(buf_Du_Damage * PlayerDataModel.GetInstance().LoadLevel_Int * 10 + BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 1].NanDu * 10000 * PlayerDataModel.GetInstance().LoadLevel_Int));
                this.buf_Du_JianGe += 5;
            }

            // ZhongDu lasts at most 30 s and ends on death, with all three of its values put back.
            if (i_Buf_ZhongDu >= 30 || heroIsDead_Bool)
            {
                a_Buf_ZhongDu = 0;
                i_Buf_ZhongDu = 0;
                buf_Du_JianGe = 5;
                Buf_JieShu(1);
                Debug.Log("中毒消失");
            }
        }

        if (heroIsSleep_Bool)
        {
            // Sleep, HunLuan and BingDong each end after 30 s or on death. Sleep also ends when
            // damage lands, and BingDong after five taps.
            i_Buf_Sleep += Time.deltaTime;
            if (i_Buf_Sleep >= 30 || heroIsDead_Bool)
            {
                i_Buf_Sleep = 0;
                Buf_JieShu(2);

            }

        }

        if (heroIsHunLuan_Bool)
        {
            i_Buf_HunLuan += Time.deltaTime;
            if (i_Buf_HunLuan >= 30 || heroIsDead_Bool)
            {
                i_Buf_HunLuan = 0;
                Buf_JieShu(3);
            }
        }

        if (heroIsBingDong_Bool)
        {
            i_Buf_BingDong += Time.deltaTime;
            if (i_Buf_BingDong >= 30 || heroIsDead_Bool)
            {
                i_Buf_BingDong = 0;

                Buf_JieShu(4);
            }
        }

        if (heroIsTunShi_Bool)
        {
            // TunShi deals a hit through BossHitHero once per second, using NanDu × 20000 ×
            // LoadLevel_Int in its base.
            i_Buf_TunShi += Time.deltaTime;
            a_Buf_TunShi += Time.deltaTime;
            if (a_Buf_TunShi >= 1f)
            {
                BossHitHero(PlayerDataModel.GetInstance().BossHitHero(buf_TunShi_Damage * PlayerDataModel.GetInstance().LoadLevel_Int * 10 + BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 1].NanDu * 20000 * PlayerDataModel.GetInstance().LoadLevel_Int));
                a_Buf_TunShi = 0;
            }
            // Progress comes from the global tap counter, so every tap counted there helps. The
            // hint shows the taps still needed; for example, target 155 with 150 now shows 5.
            tunShi_TapDangQian = PlayerDataModel.GetInstance().TapCiShu;

            tunShi_TiShi_Text.text = "你的队友被怪物吞噬，点击" + (tunShi_TapMuBiao - tunShi_TapDangQian).ToString() + "次怪物帮助他逃脱。";
            // TunShi ends after 30 s, on reaching the tap target, or on death.
            if (i_Buf_TunShi >= 30 || tunShi_TapDangQian >= tunShi_TapMuBiao || heroIsDead_Bool)
            {
                i_Buf_TunShi = 0;
                Buf_JieShu(5);
            }
        }
    }

    //英雄对BOSS造成伤害
    public void HitBoss()
    {
        // While heroIsWuDi_Bool is set, adds a bonus s equal to TiShengBeiShu percent of
        // SuoYouHero[4].Damage. For example, 50 and 2000 give 1000. Otherwise isbaoji is 1 and s
        // is 0, which also happens when TiShengBeiShu is exactly 1.
        int isbaoji = heroIsWuDi_Bool ? ZhuangBeiPool.Instens.ShenQi[4].MSJiNeng[0].Array[0].TiShengBeiShu : 1;
        long s = isbaoji == 1 ? 0 : (long)(HeroPool.Instens.SuoYouHero[4].Damage * (isbaoji * 0.01f));
        // Each heroID has its own hit method. Hero 3 builds its damage from heroDamage, so s does
        // not reach it, and hero 6 also tries to activate a ShuiYuanSu after every hit.
        switch (heroID)
        {
            case 1:
                Hero01Hit(heroDamage + s, TX_PuTong);
                break;
            case 2:
                Hero02Hit(heroDamage + s, TX_PuTong);
                break;
            case 3:
                Hero03Hit();
                break;
            case 4:
                Hero04Hit(heroDamage + s, TX_PuTong);
                break;
            case 5:
                Hero05Hit(heroDamage + s, TX_PuTong);
                break;
            case 6:
                Hero06Hit(heroDamage + s, TX_PuTong);
                ZhaoHuanShuiYuanSu();
                break;
            case 7:
                ShuiYuanSuHit(heroDamage + s, TX_PuTong);
                break;
        }
    }

    /// <summary>
    /// One hit for hero 1: roll isBaoJi, then hit the boss, or while HunLuan possibly a teammate.
    /// With shenQiLevel 5 or more, a normal hit also starts BossLiuXue when it is not already
    /// running.
    /// </summary>
    void Hero01Hit(long gongJiLi, GameObject teXiao)
    {
        hero_GongJi_Animator.SetTrigger("GongJi");
        MusicManager.instance.RandomizeSfx_PlayerHit(this.playSound_Hit);
        MusicManager.instance.PlaySingle_Hit_01(hitSound);

        if (UnityEngine.Random.Range(0, 1000) <= heroBaoJi * 1000)
        {
            isBaoJi = true;

        }
        else
        {
            isBaoJi = false;
        }

        // While HunLuan, the boss is hit only when herosList holds a single entry. Otherwise a
        // hero from herosList takes the boss's damage, converted by PlayerDataModel.BossHitHero.
        if (heroIsHunLuan_Bool)
        {
            PlayerList_01.Clear();
            for (int i = 0; i < demonsManager.herosList.Count; i++)
            {
                PlayerList_01.Add(demonsManager.herosList[i]);
            }
            PlayerList_01.Remove(gameObject);

            if (demonsManager.herosList.Count == 1)
            {
                if (isBaoJi)
                {
                    // Damage chain: attack × baoJiBeiShu, divided by FangYuJiaCheng and
                    // DiYuJiaCheng(), then passed through PlayerDataModel.HeroHitBoss. For
                    // example, 1000 × 3 / 2 / 1 = 1500 before HeroHitBoss. The result is removed
                    // from the boss and added to JingYan and to this hero's output total.
                    long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                    demonsManager.BossRemoveHP(aa);
                    PlayerDataModel.GetInstance().AddJingYan(aa);
                    PlayerDataModel.GetInstance().AddHero01ShuChu(aa);

                }
                else
                {
                    long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                    demonsManager.BossRemoveHP(aa);
                    PlayerDataModel.GetInstance().AddJingYan(aa);
                    PlayerDataModel.GetInstance().AddHero01ShuChu(aa);

                }

                // Effect and number are drawn only when IsTeXiao is 0; the damage applies either
                // way.
                if (PlayerDataModel.GetInstance().IsTeXiao == 0)
                {
                    // The effect lands within ±200 units of Demons_Image and one unit lower on z.
                    // The number sits 100–300 units above the effect and ±200 to the side.
                    Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;

                    Vector3 tXVect3 = rectPoint;
                    tXVect3.y += UnityEngine.Random.Range(-200, 200);
                    tXVect3.x += UnityEngine.Random.Range(-200, 200);
                    tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                    RectTransform trans = teXiao.GetComponent<RectTransform>();
                    trans.localPosition = tXVect3;

                    TX_PuTong_Animator.SetTrigger("TX_PuTong");


                    Vector3 targetPoint_Text = tXVect3;
                    targetPoint_Text.y += UnityEngine.Random.Range(100, 300);
                    targetPoint_Text.x += UnityEngine.Random.Range(-200, 200);
                    targetPoint_Text.z -= 1;
                    if (isBaoJi)
                    {


                        FuJi = Pool.Instens.GetBaoJiText;
                        Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();

                        // The popup value is computed again from the same expression rather than
                        // taken from aa.
                        demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                        FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;



                    }
                    else
                    {
                        FuJi = Pool.Instens.GetHerosDemageText;
                        Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();
                        demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                        FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

                    }

                }
                // Called once per boss hit, after the damage is applied.
                demonsManager.HeroHitBoss();
            }
            else
            {
                // HunLuan target selection. The chosen hero goes through its own BossHitHero, so
                // its dodge, WuDi and ShengDun still apply.
                int x = UnityEngine.Random.Range(0, demonsManager.herosList.Count - 1);
                HeroManager hero = demonsManager.herosList[x].GetComponent<HeroManager>();
                hero.BossHitHero(PlayerDataModel.GetInstance().BossHitHero(demonsManager.bossDamage));

            }


        }

        else
        {
            if (isBaoJi)
            {
                long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                demonsManager.BossRemoveHP(aa);
                PlayerDataModel.GetInstance().AddJingYan(aa);
                PlayerDataModel.GetInstance().AddHero01ShuChu(aa);

            }
            else
            {
                long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                demonsManager.BossRemoveHP(aa);
                PlayerDataModel.GetInstance().AddJingYan(aa);
                PlayerDataModel.GetInstance().AddHero01ShuChu(aa);

            }



            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;

                Vector3 tXVect3 = rectPoint;
                tXVect3.y += UnityEngine.Random.Range(-200, 200);
                tXVect3.x += UnityEngine.Random.Range(-200, 200);
                tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                RectTransform trans = teXiao.GetComponent<RectTransform>();
                trans.localPosition = tXVect3;

                TX_PuTong_Animator.SetTrigger("TX_PuTong");


                Vector3 targetPoint_Text = tXVect3;
                targetPoint_Text.y += UnityEngine.Random.Range(100, 300);
                targetPoint_Text.x += UnityEngine.Random.Range(-200, 200);
                targetPoint_Text.z -= 1;
                if (isBaoJi)
                {


                    FuJi = Pool.Instens.GetBaoJiText;
                    Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();

                    demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                    FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                    FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;



                }
                else
                {
                    FuJi = Pool.Instens.GetHerosDemageText;
                    Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();
                    demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                    FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                    FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

                }
            }



            demonsManager.HeroHitBoss();
            // BossLiuXue gets gongJiLi × 2 × TiShengBeiShu of ShenQi[0]; for example, 1000 × 2 × 3
            // = 6000. It is skipped while BossIsLiuXue is set.
            if (shenQiLevel >= 5)
            {
                if (!demonsManager.BossIsLiuXue)
                {
                    demonsManager.BossLiuXue(gongJiLi * 2 * ZhuangBeiPool.Instens.ShenQi[0].MSJiNeng[0].Array[0].TiShengBeiShu);
                }

            }
        }



    }
    /// <summary>
    /// Hero 2 adds HP to the most hurt living teammate whenever one exists, and otherwise hits the
    /// boss for a fifth of its attack. With ShenQi[1] at level 5 or more, it may instead run
    /// AllBufJieChu on a debuffed hero.
    /// </summary>
    void Hero02Hit(long gongJiLi, GameObject teXiao)
    {
        hero_GongJi_Animator.SetTrigger("GongJi");
        MusicManager.instance.RandomizeSfx_PlayerHit(this.playSound_Hit);
        if (UnityEngine.Random.Range(0, 1000) <= heroBaoJi * 1000)
        {
            isBaoJi = true;

        }
        else
        {
            isBaoJi = false;
        }


        if (heroIsHunLuan_Bool)
        {
            // While HunLuan, heroDamage goes to demonsManager.AddHP, and this hit does nothing
            // else, including the ZuZhou roll.
            demonsManager.AddHP(heroDamage);
        }
        else
        {
            herosHP_List.Clear();
            // These locals share the names hero01…hero06 with the fields, so the fields are
            // reached through this.
            float hero01 = ((float)this.hero01.heroHP / (float)this.hero01.heroHPMax);
            float hero02 = ((float)this.hero02.heroHP / (float)this.hero02.heroHPMax);
            float hero03 = ((float)this.hero03.heroHP / (float)this.hero03.heroHPMax);
            float hero04 = ((float)this.hero04.heroHP / (float)this.hero04.heroHPMax);
            float hero05 = ((float)this.hero05.heroHP / (float)this.hero05.heroHPMax);
            float hero06 = ((float)this.hero06.heroHP / (float)this.hero06.heroHPMax);         

            
            herosHP_List.Add(hero01);
            herosHP_List.Add(hero02);
            herosHP_List.Add(hero03);
            herosHP_List.Add(hero04);
            herosHP_List.Add(hero05);
            herosHP_List.Add(hero06);
                   
            // Keeps the smallest ratio that is above 0 and below 1, skipping dead heroes at 0. For
            // example, [1, 0.4, 0, 0.7, 1, 1] gives min 0.4 and zuIndex 1, so hero02 receives the
            // HP.
            float min = 1f;
            int zuIndex = 0;
            for (int i = 0; i < herosHP_List.Count; i++)
            {
                if (herosHP_List[i] < min && herosHP_List[i] > 0)
                {
                    min = herosHP_List[i];
                    zuIndex = i;
                }
            }

            // min stays 1 when nobody is hurt, and a ratio above 0.99 counts the same, so a lowest
            // ratio of 0.995 leads to an attack.
            if (min > 0.99f)
            {
                // Here, cleansing one random debuffed hero from herosList takes the place of the
                // attack. The attack runs only when nobody is debuffed.
                if (ZhuangBeiPool.Instens.ShenQi[1].ShenQiLevel >= 5)
                {
                    herosGO_List.Clear();
                    for (int i = 0; i < demonsManager.herosList.Count; i++)
                    {
                        if (demonsManager.herosList[i].GetComponent<HeroManager>().heroIsDebuff)
                        {
                            herosGO_List.Add(demonsManager.herosList[i]);
                        }
                    }

                    if (herosGO_List.Count > 0)
                    {
                        herosGO_List[UnityEngine.Random.Range(0, herosGO_List.Count)].GetComponent<HeroManager>().AllBufJieChu();
                    
                    
                    
                    }

                    else
                    {

                        MusicManager.instance.PlaySingle_Hit_02(hitSound);
                        if (isBaoJi)
                        {
                            // Hero 2 divides first: 1004 / 5 = 200, and 200 × 3 = 600 before the
                            // defence divisions when isBaoJi passed.
                            long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / 5 * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                            demonsManager.BossRemoveHP(aa);
                            PlayerDataModel.GetInstance().AddJingYan(aa);
                            PlayerDataModel.GetInstance().AddHero02ShuChu(aa);
                        }
                        else
                        {
                            long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / 5 / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                            demonsManager.BossRemoveHP(aa);
                            PlayerDataModel.GetInstance().AddJingYan(aa);
                            PlayerDataModel.GetInstance().AddHero02ShuChu(aa);

                        }

                        if (PlayerDataModel.GetInstance().IsTeXiao == 0)
                        {
                            Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;

                            Vector3 tXVect3 = rectPoint;
                            tXVect3.y += UnityEngine.Random.Range(-200, 200);
                            tXVect3.x += UnityEngine.Random.Range(-200, 200);
                            tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                            RectTransform trans = teXiao.GetComponent<RectTransform>();
                            trans.localPosition = tXVect3;

                            TX_PuTong_Animator.SetTrigger("TX_PuTong");



                            Vector3 fuJiPoint = tXVect3;
                            fuJiPoint.y += UnityEngine.Random.Range(100, 300);
                            fuJiPoint.x += UnityEngine.Random.Range(-200, 200);
                            fuJiPoint.z -= 1;
                            if (isBaoJi)
                            {
                                FuJi = Pool.Instens.GetBaoJiText;
                                Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();
                                demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / 5 * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                                FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                                FuJi.GetComponent<RectTransform>().localPosition = fuJiPoint;

                            }
                            else
                            {
                                FuJi = Pool.Instens.GetHerosDemageText;
                                Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();
                                demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / 5 / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                                FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                                FuJi.GetComponent<RectTransform>().localPosition = fuJiPoint;

                            }
                        }
                        demonsManager.HeroHitBoss();
                    
                    
                    }




                }
                else
                {
                    MusicManager.instance.PlaySingle_Hit_02(hitSound);
                    if (isBaoJi)
                    {
                        long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / 5 * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                        demonsManager.BossRemoveHP(aa);
                        PlayerDataModel.GetInstance().AddJingYan(aa);
                        PlayerDataModel.GetInstance().AddHero02ShuChu(aa);
                    }
                    else
                    {
                        long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / 5 / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                        demonsManager.BossRemoveHP(aa);
                        PlayerDataModel.GetInstance().AddJingYan(aa);
                        PlayerDataModel.GetInstance().AddHero02ShuChu(aa);

                    }

                    if (PlayerDataModel.GetInstance().IsTeXiao == 0)
                    {
                        Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;

                        Vector3 tXVect3 = rectPoint;
                        tXVect3.y += UnityEngine.Random.Range(-200, 200);
                        tXVect3.x += UnityEngine.Random.Range(-200, 200);
                        tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                        RectTransform trans = teXiao.GetComponent<RectTransform>();
                        trans.localPosition = tXVect3;

                        TX_PuTong_Animator.SetTrigger("TX_PuTong");



                        Vector3 fuJiPoint = tXVect3;
                        fuJiPoint.y += UnityEngine.Random.Range(100, 300);
                        fuJiPoint.x += UnityEngine.Random.Range(-200, 200);
                        fuJiPoint.z -= 1;
                        if (isBaoJi)
                        {
                            FuJi = Pool.Instens.GetBaoJiText;
                            Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();
                            demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / 5 * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                            FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                            FuJi.GetComponent<RectTransform>().localPosition = fuJiPoint;

                        }
                        else
                        {
                            FuJi = Pool.Instens.GetHerosDemageText;
                            Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();
                            demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / 5 / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                            FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                            FuJi.GetComponent<RectTransform>().localPosition = fuJiPoint;

                        }
                    }
                    demonsManager.HeroHitBoss();
                }

            }

            else
            {

                // Case index follows herosHP_List, which holds hero01 to hero06 in heroGO order.
                hero_GongJi_Animator.SetTrigger("GongJi");
                // The full gongJiLi is added. With shenQiLevel 5 or more, the chosen hero also has
                // its debuffs removed.
                switch (zuIndex)
                {

                    case 0:
                        this.hero01.HeroAddHP(gongJiLi);
                        if (shenQiLevel >= 5 && this.hero01.heroIsDebuff)
                        {
                            this.hero01.AllBufJieChu();
                        }
                        break;

                    case 1:
                        this.hero02.HeroAddHP(gongJiLi);
                        if (shenQiLevel >= 5 && this.hero02.heroIsDebuff)
                        {
                            this.hero02.AllBufJieChu();
                        }
                        break;

                    case 2:
                        this.hero03.HeroAddHP(gongJiLi);
                        if (shenQiLevel >= 5 && this.hero03.heroIsDebuff)
                        {
                            this.hero03.AllBufJieChu();
                        }
                        break;

                    case 3:
                        this.hero04.HeroAddHP(gongJiLi);
                        if (shenQiLevel >= 5 && this.hero04.heroIsDebuff)
                        {
                            this.hero04.AllBufJieChu();
                        }
                        break;

                    case 4:
                        this.hero05.HeroAddHP(gongJiLi);
                        if (shenQiLevel >= 5 && this.hero05.heroIsDebuff)
                        {
                            this.hero05.AllBufJieChu();
                        }
                        break;

                    case 5:
                        this.hero06.HeroAddHP(gongJiLi);
                        if (shenQiLevel >= 5 && this.hero06.heroIsDebuff)
                        {
                            this.hero06.AllBufJieChu();
                        }
                        break;
                }
            }

            // After either branch, when ShenQi[1]'s first skill has a level, BossZhongZuZhou has a
            // TiShengBeiShu × 3% chance; for example, 5 gives 15%. Its value is gongJiLi ×
            // JiNengLevel × 15, and the roll is skipped while BossIsZuZhou is set.
            if (ZhuangBeiPool.Instens.ShenQi[1].MSJiNeng[0].Array[0].JiNengLevel > 0)
            {
                if (!demonsManager.BossIsZuZhou)
                {
                    if (UnityEngine.Random.Range(0.0f, 1.0f) <= (ZhuangBeiPool.Instens.ShenQi[1].MSJiNeng[0].Array[0].TiShengBeiShu * 0.03f))
                    {
                        demonsManager.BossZhongZuZhou(gongJiLi * ZhuangBeiPool.Instens.ShenQi[1].MSJiNeng[0].Array[0].JiNengLevel * 15);
                    }

                }
            }

        }


    }

    /// <summary>
    /// Hero 3 normally fires two GongJianHit calls 0.1 s apart, or four calls at 0, 0.1, 0.2 and
    /// 0.3 s with shenQiLevel 5 or more. Each call rolls its own isBaoJi.
    /// </summary>
    void Hero03Hit()
    {
        hero_GongJi_Animator.SetTrigger("GongJi");
        MusicManager.instance.RandomizeSfx_PlayerHit(this.playSound_Hit);
        if (heroIsHunLuan_Bool)
        {
            PlayerList_03.Clear();
            for (int i = 0; i < demonsManager.herosList.Count; i++)
            {
                PlayerList_03.Add(demonsManager.herosList[i]);
            }
            PlayerList_03.Remove(gameObject);
            if (demonsManager.herosList.Count == 0)
            {
                GongJianHit();
                Invoke("GongJianHit", 0.2f);

            }
            else
            {
                // While HunLuan, a hero from herosList takes the boss's damage through its own
                // BossHitHero.
                demonsManager.herosList[UnityEngine.Random.Range(0, demonsManager.herosList.Count - 1)].GetComponent<HeroManager>().BossHitHero(PlayerDataModel.GetInstance().BossHitHero(demonsManager.bossDamage));

            }
        }
        else if (shenQiLevel >= 5)
        {
            GongJianHit();
            Invoke("GongJianHit", 0.1f);
            Invoke("GongJianHit", 0.2f);
            Invoke("GongJianHit", 0.3f);
        }
        else
        {
            GongJianHit();
            Invoke("GongJianHit", 0.1f);

        }


    }

    /// <summary>
    /// One hit from hero 3. It uses heroDamage directly, so the WuDi bonus from HitBoss does not
    /// apply, and the credit goes to AddHero03ShuChu.
    /// </summary>
    void GongJianHit()
    {

        int tx_Hit = UnityEngine.Random.Range(0, 1000);
        if (tx_Hit <= heroBaoJi * 1000)
        {
            isBaoJi = true;

        }
        else
        {
            isBaoJi = false;
        }

        MusicManager.instance.PlaySingle_Hit_03(hitSound);
        if (isBaoJi)
        {
            long aa = PlayerDataModel.GetInstance().HeroHitBoss(heroDamage * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
            demonsManager.BossRemoveHP(aa);
            PlayerDataModel.GetInstance().AddJingYan(aa);
            PlayerDataModel.GetInstance().AddHero03ShuChu(aa);

        }
        else
        {
            long aa = PlayerDataModel.GetInstance().HeroHitBoss(heroDamage / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
            demonsManager.BossRemoveHP(aa);
            PlayerDataModel.GetInstance().AddJingYan(aa);
            PlayerDataModel.GetInstance().AddHero03ShuChu(aa);

        }

        if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;
            Vector3 tXVect3 = rectPoint;
            tXVect3.y += UnityEngine.Random.Range(-200, 200);
            tXVect3.x += UnityEngine.Random.Range(-200, 200);
            tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
            RectTransform trans = TX_PuTong.GetComponent<RectTransform>();
            trans.localPosition = tXVect3;

            TX_PuTong_Animator.SetTrigger("TX_PuTong");


            Vector3 targetPoint_Text = tXVect3;
            targetPoint_Text.y += UnityEngine.Random.Range(100, 300);
            targetPoint_Text.x += UnityEngine.Random.Range(-200, 200);
            targetPoint_Text.z -= 1;
            if (isBaoJi)
            {


                FuJi = Pool.Instens.GetBaoJiText;
                Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();
                demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(heroDamage * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

            }
            else
            {
                FuJi = Pool.Instens.GetHerosDemageText;
                Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();
                demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(heroDamage / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

            }
        }
        demonsManager.HeroHitBoss();
        // ZhongDu chance per call is TiShengBeiShu × 1%; for example, 20 gives 20%. Its value is
        // heroDamage × JiNengLevel × 20, and the roll is skipped while BossIsZhongDu is set.
        if (ZhuangBeiPool.Instens.ShenQi[2].MSJiNeng[0].Array[0].JiNengLevel > 0)
        {
            if (!demonsManager.BossIsZhongDu)
            {
                if (UnityEngine.Random.Range(0.0f, 1.0f) <= (ZhuangBeiPool.Instens.ShenQi[2].MSJiNeng[0].Array[0].TiShengBeiShu * 0.01f))
                {
                    demonsManager.BossZhongDu(heroDamage * ZhuangBeiPool.Instens.ShenQi[2].MSJiNeng[0].Array[0].JiNengLevel * 20);
                }
            }
        }
    }

    void Hero04Hit(long gongJiLi, GameObject teXiao)
    {
        hero_GongJi_Animator.SetTrigger("GongJi");
        MusicManager.instance.RandomizeSfx_PlayerHit(this.playSound_Hit);
        MusicManager.instance.PlaySingle_Hit_04(hitSound);

        // During LongHuQuan every hit counts as isBaoJi and uses the raised baoJiBeiShu, so 1000
        // with multiplier 60 gives 60000 before the divisions.
        if (heroIsLongHuQuan_Bool)
        {
            isBaoJi = true;
        }
        else
        {
            if (UnityEngine.Random.Range(0, 1000) <= heroBaoJi * 1000)
            {
                isBaoJi = true;

            }
            else
            {
                isBaoJi = false;
            }
        }

        if (heroIsHunLuan_Bool)
        {
            PlayerList_04.Clear();
            for (int i = 0; i < demonsManager.herosList.Count; i++)
            {
                PlayerList_04.Add(demonsManager.herosList[i]);
            }
            PlayerList_04.Remove(gameObject);

            if (demonsManager.herosList.Count == 1)
            {
                if (isBaoJi)
                {
                    long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                    demonsManager.BossRemoveHP(aa);
                    PlayerDataModel.GetInstance().AddJingYan(aa);
                    PlayerDataModel.GetInstance().AddHero04ShuChu(aa);

                }
                else
                {
                    long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                    demonsManager.BossRemoveHP(aa);
                    PlayerDataModel.GetInstance().AddJingYan(aa);
                    PlayerDataModel.GetInstance().AddHero04ShuChu(aa);

                }

                if (PlayerDataModel.GetInstance().IsTeXiao == 0)
                {
                    Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;
                    Vector3 tXVect3 = rectPoint;
                    tXVect3.y += UnityEngine.Random.Range(-200, 200);
                    tXVect3.x += UnityEngine.Random.Range(-200, 200);
                    tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                    RectTransform trans = teXiao.GetComponent<RectTransform>();
                    trans.localPosition = tXVect3;

                    TX_PuTong_Animator.SetTrigger("TX_PuTong");


                    Vector3 targetPoint_Text = tXVect3;
                    targetPoint_Text.y += UnityEngine.Random.Range(100, 300);
                    targetPoint_Text.x += UnityEngine.Random.Range(-200, 200);
                    targetPoint_Text.z -= 1;
                    if (isBaoJi)
                    {


                        FuJi = Pool.Instens.GetBaoJiText;
                        Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();

                        demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                        FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;



                    }
                    else
                    {
                        FuJi = Pool.Instens.GetHerosDemageText;
                        Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();
                        demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                        FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

                    }
                }
                demonsManager.HeroHitBoss();
            }
            else
            {
                int x = UnityEngine.Random.Range(0, demonsManager.herosList.Count - 1);
                HeroManager hero = demonsManager.herosList[x].GetComponent<HeroManager>();
                hero.BossHitHero(PlayerDataModel.GetInstance().BossHitHero(demonsManager.bossDamage));

            }



        }
        else
        {
            if (isBaoJi)
            {
                long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                demonsManager.BossRemoveHP(aa);
                PlayerDataModel.GetInstance().AddJingYan(aa);
                PlayerDataModel.GetInstance().AddHero04ShuChu(aa);

            }
            else
            {
                long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                demonsManager.BossRemoveHP(aa);
                PlayerDataModel.GetInstance().AddJingYan(aa);
                PlayerDataModel.GetInstance().AddHero04ShuChu(aa);

            }

            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;
                Vector3 tXVect3 = rectPoint;
                tXVect3.y += UnityEngine.Random.Range(-200, 200);
                tXVect3.x += UnityEngine.Random.Range(-200, 200);
                tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                RectTransform trans = teXiao.GetComponent<RectTransform>();
                trans.localPosition = tXVect3;

                TX_PuTong_Animator.SetTrigger("TX_PuTong");


                Vector3 targetPoint_Text = tXVect3;
                targetPoint_Text.y += UnityEngine.Random.Range(100, 300);
                targetPoint_Text.x += UnityEngine.Random.Range(-200, 200);
                targetPoint_Text.z -= 1;
                if (isBaoJi)
                {


                    FuJi = Pool.Instens.GetBaoJiText;
                    Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();

                    demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                    FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                    FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;



                }
                else
                {
                    FuJi = Pool.Instens.GetHerosDemageText;
                    Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();
                    demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                    FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                    FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

                }
            }


            //伤害命中怪物
            demonsManager.HeroHitBoss();
        }

        // Runs after every hit, HunLuan or not: with shenQiLevel 5 or more, BossYunXuan starts
        // unless BossIsYunXuan is already set.
        if (shenQiLevel >= 5)
        {
            if (!demonsManager.BossIsYunXuan)
            {
                demonsManager.BossYunXuan();
            }
        }
    }

    /// <summary>
    /// Hero 5 gives ShengDun to one teammate that lacks it on each normal hit and then hits the
    /// boss. While HunLuan, the boss can receive ShengDun instead.
    /// </summary>
    void Hero05Hit(long gongJiLi, GameObject teXiao)
    {
        hero_GongJi_Animator.SetTrigger("GongJi");
        MusicManager.instance.RandomizeSfx_PlayerHit(this.playSound_Hit);
        MusicManager.instance.PlaySingle_Hit_05(hitSound);

        if (UnityEngine.Random.Range(0, 1000) <= heroBaoJi * 1000)
        {
            isBaoJi = true;

        }
        else
        {
            isBaoJi = false;
        }

        if (heroIsHunLuan_Bool)
        {
            PlayerList_05.Clear();
            for (int i = 0; i < demonsManager.herosList.Count; i++)
            {
                PlayerList_05.Add(demonsManager.herosList[i]);
            }
            PlayerList_05.Remove(gameObject);

            // With one entry in herosList, that entry gets ShengDun, since Range(0, 1) always
            // returns 0, and the boss is still hit.
            if (demonsManager.herosList.Count == 1)
            {
                int x = UnityEngine.Random.Range(0, demonsManager.herosList.Count);
                demonsManager.herosList[x].GetComponent<HeroManager>().AddShengDun();
                if (isBaoJi)
                {
                    long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                    demonsManager.BossRemoveHP(aa);
                    PlayerDataModel.GetInstance().AddJingYan(aa);
                    PlayerDataModel.GetInstance().AddHero05ShuChu(aa);

                }
                else
                {
                    long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                    demonsManager.BossRemoveHP(aa);
                    PlayerDataModel.GetInstance().AddJingYan(aa);
                    PlayerDataModel.GetInstance().AddHero05ShuChu(aa);

                }
                if (PlayerDataModel.GetInstance().IsTeXiao == 0)
                {
                    Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;
                    Vector3 tXVect3 = rectPoint;
                    tXVect3.y += UnityEngine.Random.Range(-200, 200);
                    tXVect3.x += UnityEngine.Random.Range(-200, 200);
                    tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                    RectTransform trans = teXiao.GetComponent<RectTransform>();
                    trans.localPosition = tXVect3;

                    TX_PuTong_Animator.SetTrigger("TX_PuTong");


                    Vector3 targetPoint_Text = tXVect3;
                    targetPoint_Text.y += UnityEngine.Random.Range(100, 300);
                    targetPoint_Text.x += UnityEngine.Random.Range(-200, 200);
                    targetPoint_Text.z -= 1;
                    if (isBaoJi)
                    {
                        FuJi = Pool.Instens.GetBaoJiText;
                        Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();

                        demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                        FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;



                    }
                    else
                    {
                        FuJi = Pool.Instens.GetHerosDemageText;
                        Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();

                        demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                        FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

                    }
                }


                demonsManager.HeroHitBoss();


            }
            else
            {
                // Otherwise the boss receives ShengDun through demonsManager.AddShengDun, and a
                // hero from herosList takes the boss's damage.
                demonsManager.AddShengDun();
                int x = UnityEngine.Random.Range(0, demonsManager.herosList.Count - 1);
                HeroManager hero = demonsManager.herosList[x].GetComponent<HeroManager>();
                hero.BossHitHero(PlayerDataModel.GetInstance().BossHitHero(demonsManager.bossDamage));


            }



        }
        else
        {

            // At most one ShengDun per hit, given at random. Objects with a tag other than Hero
            // never receive it here.
            herosGO_NoShengDun.Clear();

            for (int i = 0; i < demonsManager.herosList.Count; i++)
            {
                if (!demonsManager.herosList[i].GetComponent<HeroManager>().isShengDun && demonsManager.herosList[i].tag == "Hero")
                {
                    herosGO_NoShengDun.Add(demonsManager.herosList[i]);
                }
            }

            // With every tagged hero already holding ShengDun, no ShengDun is given and the hit
            // still lands.
            if (herosGO_NoShengDun.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, herosGO_NoShengDun.Count);
                herosGO_NoShengDun[index].GetComponent<HeroManager>().AddShengDun();
            }




            if (isBaoJi)
            {
                long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                demonsManager.BossRemoveHP(aa);
                PlayerDataModel.GetInstance().AddJingYan(aa);
                PlayerDataModel.GetInstance().AddHero05ShuChu(aa);

            }
            else
            {
                long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                demonsManager.BossRemoveHP(aa);
                PlayerDataModel.GetInstance().AddJingYan(aa);
                PlayerDataModel.GetInstance().AddHero05ShuChu(aa);

            }
            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;
                Vector3 tXVect3 = rectPoint;
                tXVect3.y += UnityEngine.Random.Range(-200, 200);
                tXVect3.x += UnityEngine.Random.Range(-200, 200);
                tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                RectTransform trans = teXiao.GetComponent<RectTransform>();
                trans.localPosition = tXVect3;

                TX_PuTong_Animator.SetTrigger("TX_PuTong");


                Vector3 targetPoint_Text = tXVect3;
                targetPoint_Text.y += UnityEngine.Random.Range(100, 300);
                targetPoint_Text.x += UnityEngine.Random.Range(-200, 200);
                targetPoint_Text.z -= 1;
                if (isBaoJi)
                {
                    FuJi = Pool.Instens.GetBaoJiText;
                    Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();

                    demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                    FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                    FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;



                }
                else
                {
                    FuJi = Pool.Instens.GetHerosDemageText;
                    Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();
                    demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                    FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                    FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

                }
            }

            demonsManager.HeroHitBoss();
        }



    }

    /// <summary>
    /// Same structure as Hero01Hit but without the ShenQi follow-up. HitBoss calls
    /// ZhaoHuanShuiYuanSu right after it.
    /// </summary>
    void Hero06Hit(long gongJiLi, GameObject teXiao)
    {
        hero_GongJi_Animator.SetTrigger("GongJi");
        MusicManager.instance.RandomizeSfx_PlayerHit(this.playSound_Hit);
        MusicManager.instance.PlaySingle_Hit_06(hitSound);
        if (UnityEngine.Random.Range(0, 1000) <= heroBaoJi * 1000)
        {
            isBaoJi = true;

        }
        else
        {
            isBaoJi = false;
        }

        if (heroIsHunLuan_Bool)
        {
            PlayerList_06.Clear();
            for (int i = 0; i < demonsManager.herosList.Count; i++)
            {
                PlayerList_06.Add(demonsManager.herosList[i]);
            }
            PlayerList_06.Remove(gameObject);

            if (demonsManager.herosList.Count == 1)
            {
                if (isBaoJi)
                {
                    long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                    demonsManager.BossRemoveHP(aa);
                    PlayerDataModel.GetInstance().AddJingYan(aa);
                    PlayerDataModel.GetInstance().AddHero06ShuChu(aa);

                }
                else
                {
                    long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                    demonsManager.BossRemoveHP(aa);
                    PlayerDataModel.GetInstance().AddJingYan(aa);
                    PlayerDataModel.GetInstance().AddHero06ShuChu(aa);

                }

                if (PlayerDataModel.GetInstance().IsTeXiao == 0)
                {
                    Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;
                    Vector3 tXVect3 = rectPoint;
                    tXVect3.y += UnityEngine.Random.Range(-200, 200);
                    tXVect3.x += UnityEngine.Random.Range(-200, 200);
                    tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                    RectTransform trans = teXiao.GetComponent<RectTransform>();
                    trans.localPosition = tXVect3;

                    TX_PuTong_Animator.SetTrigger("TX_PuTong");


                    Vector3 targetPoint_Text = tXVect3;
                    targetPoint_Text.y += UnityEngine.Random.Range(100, 300);
                    targetPoint_Text.x += UnityEngine.Random.Range(-200, 200);
                    targetPoint_Text.z -= 1;
                    if (isBaoJi)
                    {
                        FuJi = Pool.Instens.GetBaoJiText;
                        Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();

                        demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                        FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;



                    }
                    else
                    {
                        FuJi = Pool.Instens.GetHerosDemageText;
                        Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();

                        demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                        FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

                    }

                }
                demonsManager.HeroHitBoss();
            }
            else
            {
                int x = UnityEngine.Random.Range(0, demonsManager.herosList.Count - 1);
                HeroManager hero = demonsManager.herosList[x].GetComponent<HeroManager>();
                hero.BossHitHero(PlayerDataModel.GetInstance().BossHitHero(demonsManager.bossDamage));
            }


        }
        else
        {
            if (isBaoJi)
            {
                long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                demonsManager.BossRemoveHP(aa);
                PlayerDataModel.GetInstance().AddJingYan(aa);
                PlayerDataModel.GetInstance().AddHero06ShuChu(aa);

            }
            else
            {
                long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                demonsManager.BossRemoveHP(aa);
                PlayerDataModel.GetInstance().AddJingYan(aa);
                PlayerDataModel.GetInstance().AddHero06ShuChu(aa);

            }
            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;
                Vector3 tXVect3 = rectPoint;
                tXVect3.y += UnityEngine.Random.Range(-200, 200);
                tXVect3.x += UnityEngine.Random.Range(-200, 200);
                tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                RectTransform trans = teXiao.GetComponent<RectTransform>();
                trans.localPosition = tXVect3;

                TX_PuTong_Animator.SetTrigger("TX_PuTong");


                Vector3 targetPoint_Text = tXVect3;
                targetPoint_Text.y += UnityEngine.Random.Range(100, 300);
                targetPoint_Text.x += UnityEngine.Random.Range(-200, 200);
                targetPoint_Text.z -= 1;
                if (isBaoJi)
                {


                    FuJi = Pool.Instens.GetBaoJiText;
                    Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();

                    demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                    FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                    FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;



                }
                else
                {
                    FuJi = Pool.Instens.GetHerosDemageText;
                    Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();

                    demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                    FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                    FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

                }
            }
            demonsManager.HeroHitBoss();
        }

    }

    /// <summary>
    /// Same structure as Hero01Hit. The damage is credited to AddHero06ShuChu, so it counts in hero
    /// 6's output total.
    /// </summary>
    void ShuiYuanSuHit(long gongJiLi, GameObject teXiao)
    {
        hero_GongJi_Animator.SetTrigger("GongJi");
        MusicManager.instance.RandomizeSfx_PlayerHit(this.playSound_Hit);
        MusicManager.instance.PlaySingle_Hit_01(hitSound);

        if (UnityEngine.Random.Range(0, 1000) <= heroBaoJi * 1000)
        {
            isBaoJi = true;

        }
        else
        {
            isBaoJi = false;
        }

        if (heroIsHunLuan_Bool)
        {
            PlayerList_01.Clear();
            for (int i = 0; i < demonsManager.herosList.Count; i++)
            {
                PlayerList_01.Add(demonsManager.herosList[i]);
            }
            PlayerList_01.Remove(gameObject);

            if (demonsManager.herosList.Count == 1)
            {
                if (isBaoJi)
                {
                    long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                    demonsManager.BossRemoveHP(aa);
                    PlayerDataModel.GetInstance().AddJingYan(aa);
                    PlayerDataModel.GetInstance().AddHero06ShuChu(aa);

                }
                else
                {
                    long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                    demonsManager.BossRemoveHP(aa);
                    PlayerDataModel.GetInstance().AddJingYan(aa);
                    PlayerDataModel.GetInstance().AddHero06ShuChu(aa);

                }

                if (PlayerDataModel.GetInstance().IsTeXiao == 0)
                {
                    Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;
                    Vector3 tXVect3 = rectPoint;
                    tXVect3.y += UnityEngine.Random.Range(-200, 200);
                    tXVect3.x += UnityEngine.Random.Range(-200, 200);
                    tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                    RectTransform trans = teXiao.GetComponent<RectTransform>();
                    trans.localPosition = tXVect3;

                    TX_PuTong_Animator.SetTrigger("TX_PuTong");


                    Vector3 targetPoint_Text = tXVect3;
                    targetPoint_Text.y += UnityEngine.Random.Range(100, 300);
                    targetPoint_Text.x += UnityEngine.Random.Range(-200, 200);
                    targetPoint_Text.z -= 1;
                    if (isBaoJi)
                    {


                        FuJi = Pool.Instens.GetBaoJiText;
                        Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();

                        demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                        FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;



                    }
                    else
                    {
                        FuJi = Pool.Instens.GetHerosDemageText;
                        Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();

                        demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                        FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

                    }

                }
                demonsManager.HeroHitBoss();
            }
            else
            {
                int x = UnityEngine.Random.Range(0, demonsManager.herosList.Count - 1);
                HeroManager hero = demonsManager.herosList[x].GetComponent<HeroManager>();
                hero.BossHitHero(PlayerDataModel.GetInstance().BossHitHero(demonsManager.bossDamage));
            }

        }
        else
        {
            if (isBaoJi)
            {
                long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                demonsManager.BossRemoveHP(aa);
                PlayerDataModel.GetInstance().AddJingYan(aa);
                PlayerDataModel.GetInstance().AddHero06ShuChu(aa);

            }
            else
            {
                long aa = PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
                demonsManager.BossRemoveHP(aa);
                PlayerDataModel.GetInstance().AddJingYan(aa);
                PlayerDataModel.GetInstance().AddHero06ShuChu(aa);

            }
            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;
                Vector3 tXVect3 = rectPoint;
                tXVect3.y += UnityEngine.Random.Range(-200, 200);
                tXVect3.x += UnityEngine.Random.Range(-200, 200);
                tXVect3.z -= 1;     //用与表现美术效果上有无层级。   
                RectTransform trans = teXiao.GetComponent<RectTransform>();
                trans.localPosition = tXVect3;

                TX_PuTong_Animator.SetTrigger("TX_PuTong");


                Vector3 targetPoint_Text = tXVect3;
                targetPoint_Text.y += UnityEngine.Random.Range(100, 300);
                targetPoint_Text.x += UnityEngine.Random.Range(-200, 200);
                targetPoint_Text.z -= 1;
                if (isBaoJi)
                {


                    FuJi = Pool.Instens.GetBaoJiText;
                    Damage_BaoJi_Text demageFly = FuJi.GetComponent<Damage_BaoJi_Text>();

                    demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi * baoJiBeiShu / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));
                    FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                    FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;



                }
                else
                {
                    FuJi = Pool.Instens.GetHerosDemageText;
                    Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();

                    demageFly.SetDemage(PlayerDataModel.GetInstance().HeroHitBoss(gongJiLi / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng()));

                    FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                    FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

                }
            }
            demonsManager.HeroHitBoss();
        }
    }     

    //英雄释放技能
    public void HeroJiNeng()
    {

        // One skill hit, repeated by Invoke from ShiFangJiNeng. Damage is heroDamage × heroLevel ×
        // TiShengBeiShu of this hero's ShenQi (Array[1], or Array[0] for hero 6) plus the WuDi
        // bonus, then divided like a normal hit. For example, 100 × 10 × 3 + 0 = 3000 before the
        // divisions.
        long aa;

        int isbaoji = heroIsWuDi_Bool ? ZhuangBeiPool.Instens.ShenQi[4].MSJiNeng[0].Array[0].TiShengBeiShu : 1;

        long sanJia = isbaoji == 1 ? 0 : (long)(HeroPool.Instens.SuoYouHero[4].Damage * (isbaoji * 0.01f));

        if (heroID == 1)
        {
            aa = PlayerDataModel.GetInstance().HeroHitBoss((heroDamage * heroLevel * ZhuangBeiPool.Instens.ShenQi[0].MSJiNeng[0].Array[1].TiShengBeiShu + sanJia) / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());


        }
        else if (heroID == 3)
        {
            aa = PlayerDataModel.GetInstance().HeroHitBoss((heroDamage * heroLevel * ZhuangBeiPool.Instens.ShenQi[2].MSJiNeng[0].Array[1].TiShengBeiShu + sanJia) / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());

        }
        else if (heroID == 4)
        {
            aa = PlayerDataModel.GetInstance().HeroHitBoss((heroDamage * heroLevel * ZhuangBeiPool.Instens.ShenQi[3].MSJiNeng[0].Array[1].TiShengBeiShu + sanJia) / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());

        }
        else if (heroID == 5)
        {
            aa = PlayerDataModel.GetInstance().HeroHitBoss((heroDamage * heroLevel * ZhuangBeiPool.Instens.ShenQi[4].MSJiNeng[0].Array[1].TiShengBeiShu + sanJia) / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());

        }
        else if (heroID == 6)
        {
            aa = PlayerDataModel.GetInstance().HeroHitBoss((heroDamage * heroLevel * ZhuangBeiPool.Instens.ShenQi[5].MSJiNeng[0].Array[0].TiShengBeiShu + sanJia) / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());

        }
        else
        {
            // Hero 2 and heroID 7 reach this branch, which has no TiShengBeiShu factor.
            aa = PlayerDataModel.GetInstance().HeroHitBoss((heroDamage * heroLevel + sanJia) / demonsManager.FangYuJiaCheng / demonsManager.DiYuJiaCheng());
        }
        // The result is removed from the boss and credited once per call. No isBaoJi roll is made
        // for skill hits.
        jiNengDamage = aa;

        demonsManager.BossRemoveHP(jiNengDamage);

        PlayerDataModel.GetInstance().AddJingYan(jiNengDamage);
        switch (heroID)
        {
            case 1:
                PlayerDataModel.GetInstance().AddHero01ShuChu(jiNengDamage);
                break;
            case 2:
                PlayerDataModel.GetInstance().AddHero02ShuChu(jiNengDamage);
                break;
            case 3:
                PlayerDataModel.GetInstance().AddHero03ShuChu(jiNengDamage);
                break;
            case 4:
                PlayerDataModel.GetInstance().AddHero04ShuChu(jiNengDamage);
                break;
            case 5:
                PlayerDataModel.GetInstance().AddHero05ShuChu(jiNengDamage);
                break;
            case 6:
                PlayerDataModel.GetInstance().AddHero06ShuChu(jiNengDamage);
                break;

        }

        // Only a number popup is placed, and it is drawn whether or not IsTeXiao is 0.
        Vector3 rectPoint = GameObject.Find("Demons_Image").GetComponent<RectTransform>().localPosition;
        Vector3 targetPoint_Text = rectPoint;
        targetPoint_Text.x += UnityEngine.Random.Range(-200f, 200f);
        targetPoint_Text.y += UnityEngine.Random.Range(100f, 300f);
        targetPoint_Text.z -= 1;     //用与表现美术效果上有无层级。   



        FuJi = Pool.Instens.GetHerosDemageText;
        Damage_Text demageFly = FuJi.GetComponent<Damage_Text>();

        demageFly.SetDemage(jiNengDamage);
        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
        FuJi.GetComponent<RectTransform>().localPosition = targetPoint_Text;

        demonsManager.HeroHitBoss();


    }
    /// <summary>
    /// Invoked alongside the first skill hit. The sound always plays, while the effect plays only
    /// when IsTeXiao is 0.
    /// </summary>
    private void PlayTeXiao()
    {
        MusicManager.instance.PlaySingle_JiNeng_01(JiNengSound);
        if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            TX_JiNeng_Animator.SetTrigger("TX_JiNeng");
        }
    }

    /// <summary>
    /// Adds twice the caster's heroDamage to every living hero in herosList whose heroID is not 7,
    /// the caster included.
    /// </summary>
    private void AllHeroHP()
    {
        for (int i = 0; i < demonsManager.herosList.Count; i++)
        {
            HeroManager hero = demonsManager.herosList[i].GetComponent<HeroManager>();
            if (!hero.heroIsDead_Bool && hero.heroID != 7)
            {
                hero.HeroAddHP(heroDamage * 2);
            }


        }
    }
    /// <summary>
    /// 自身Buf解除
    /// </summary>
    public void AllBufJieChu()
    {
        // Ends each active debuff through Buf_JieShu so its timers and icons reset, then shows 净化
        // if the hero is alive. A hero without debuffs gets only that label.
        if (heroIsZhongDu_Bool)
        {
            Buf_JieShu(1);
        }
        if (heroIsSleep_Bool)
        {
            Buf_JieShu(2);
        }
        if (heroIsHunLuan_Bool)
        {
            Buf_JieShu(3);
        }
        if (heroIsBingDong_Bool)
        {
            Buf_JieShu(4);
        }
        if (heroIsTunShi_Bool)
        {
            Buf_JieShu(5);
        }
        if (!heroIsDead_Bool)
        {
            buf_Miss_Text.text = "净化";
            TX_Buf_Animator.SetTrigger("TX_Miss");
        }

    }

    /// <summary>
    /// Runs AllBufJieChu on every entry of herosList; hero 2's first skill invokes it by name.
    /// </summary>
    public void AllHeroBuffJieChu()
    {
        for (int i = 0; i < demonsManager.herosList.Count; i++)
        {
            demonsManager.herosList[i].GetComponent<HeroManager>().AllBufJieChu();
        }
    }

    //检测英雄是否死亡
    void HeroIsDead()
    {
        // Runs the death transition once; the heroIsDead_Bool check keeps later hits on a dead
        // hero from repeating it. KuangBao is ended here so its SetZhanHou change is undone.
        if (heroHP <= 0 && heroIsDead_Bool == false)
        {
            demonsManager.RemoveList(this.gameObject);
            heroIsDead_Bool = true;
            if (heroIsKuangBao_Bool)
            {
                HeroKuangBaoOver();

            }
            heroHP = 0;

            HPText.text = PlayerDataModel.HumanReadableByteCount(heroHP);

            hero_GongJi_Animator.SetTrigger("SiWang");
            MusicManager.instance.PlaySingle_Player_SiWang(playSound_SiWang);

            // heroID 7 stays out of deadHerosList, so hero 2's FuHuo skill never picks it.
            if (heroID != 7)
            {
                demonsManager.deadHerosList.Add(this.gameObject);
            }



        }
    }

    //水元素死亡
    public void ShuiYuanSuDead()
    {
        // Ends KuangBao. While the boss is alive, it deals BossBaoZhaShangHai of heroDamage × 10
        // with ShenQi[5] at level 5 or more, otherwise × 5; 400 gives 4000 or 2000. It then
        // deactivates the object, and the next activation reruns OnEnable.
        if (heroIsKuangBao_Bool)
        {
            HeroKuangBaoOver();
        }

        if (!demonsManager.isDead)
        {

            if (ZhuangBeiPool.Instens.ShenQi[5].ShenQiLevel >= 5)
            {
                demonsManager.BossBaoZhaShangHai(heroDamage * 10);
            }
            else
            {
                demonsManager.BossBaoZhaShangHai(heroDamage * 5);
            }
        }

        this.gameObject.SetActive(false);
    }

    //水元素消失时
    public void ShuiYuanSuXiaoShi()
    {
        // Plays only the death animation and sound; it neither changes flags nor deactivates the
        // object.
        hero_GongJi_Animator.SetTrigger("SiWang");
        MusicManager.instance.PlaySingle_Player_SiWang(playSound_SiWang);
    }

    //死神来了
    public void SiShenLaiLe()
    {

        // heroID 7 is immune. Others die at once on a 1 from Range(0, 2), which returns 0 or 1, so
        // half the time. ShengDun and WuDi do not apply here.
        if (heroID == 7)
        {
            buf_Miss_Text.text = "免疫";
            TX_Buf_Animator.SetTrigger("TX_Miss");
        }
        else
        {
            // Death goes through HeroIsDead with heroHP already 0, so the usual death steps and
            // list updates run.
            if (UnityEngine.Random.Range(0, 2) == 1)
            {
                buf_Text.text = "死神来了！";
                TX_Buf_Animator.SetTrigger("TX_Zhong");
                heroHP = 0;
                HeroIsDead();
            }
            else
            {
                buf_Miss_Text.text = "与死神擦肩～";
                TX_Buf_Animator.SetTrigger("TX_Miss");
            }
        }

    }



//复活按钮被点击时
public void HeroFuHuo()
{
    // FuHuo from the dialog button. It acts only while heroIsDead_Bool is set, so extra clicks on
    // a living hero do nothing.
    if (heroIsDead_Bool == true)
    {
            // The advert plays only when the lives feature is not active, and without a ready
            // advert there is no revive. The Unity advert is used when ready, and Vungle
            // otherwise.
            if (!ShengMingShuDate.GetIntance().IsJiHuo)
            {
                if (!Advertisement.IsReady() && !vungleADS.SDKIsOver)
                {
                    gameGUI.SetTiShi_01("广告还没有准备好", 0.1f);
                    return;
                }
                // The cover object is shown before the advert starts.
                GameGUI.instance.GuangGaoZheZhaoGO.SetActive(true);
                if (Advertisement.IsReady()) {
                unityADS.ShowAd();
                }
                else
                {
                    vungleADS.DisplayInsentivizedAD();
                }
            }

            // The count is advanced on every FuHuo that gets this far, with or without an advert.
            GuangGaoCiShu.GetIntance().AddCiShu();

            // Registers again with demonsManager, restores full HP and reopens the skill trigger.
            // The three FuHuo methods share this sequence and differ in the advert step and the HP
            // restored.
            demonsManager.AddList(this.gameObject);
            i_FH = 0;
            heroHP = heroHPMax;
            heroIsDead_Bool = false;
            jiNengIsOver = true;
            SetTexts();


            hero_GongJi_Animator.SetTrigger("FuHuo");
            MusicManager.instance.PlaySingle_Player_SiWang(playSound_FuHuo);

            // Leaving deadHerosList keeps hero 2's skill from choosing this hero again.
            demonsManager.deadHerosList.Remove(this.gameObject);
    }
    else
    {
        return;
    }
}

    //计时结束自动复活(无广告)
    public void NoADFuHuo()
    {
        // Called by the countdown in Update once i_FH reaches fuHuoTime; it repeats the FuHuo
        // steps with no advert.
        if (heroIsDead_Bool == true)
        {

            demonsManager.AddList(this.gameObject);
            i_FH = 0;
            heroHP = heroHPMax;
            heroIsDead_Bool = false;
            jiNengIsOver = true;
            SetTexts();


            hero_GongJi_Animator.SetTrigger("FuHuo");
            MusicManager.instance.PlaySingle_Player_SiWang(playSound_FuHuo);

            demonsManager.deadHerosList.Remove(this.gameObject);
        }
        else
        {
            return;
        }
    }


    //复活并回复X%的血量
    public void FuHuoHuiFuHP(int l)
    {
        if (heroIsDead_Bool == true)
        {

            demonsManager.AddList(this.gameObject);
            i_FH = 0;
            // l is a percentage of max HP: 30 on 10000 gives 3000. Hero 2's first skill passes
            // TiShengBeiShu of ShenQi[1] as l.
            heroHP = (long)(heroHPMax * (l * 0.01f));
            heroIsDead_Bool = false;
            jiNengIsOver = true;
            SetTexts();


            hero_GongJi_Animator.SetTrigger("FuHuo");
            MusicManager.instance.PlaySingle_Player_SiWang(playSound_FuHuo);

            demonsManager.deadHerosList.Remove(this.gameObject);
        }
        else
        {
            return;
        }
    }




    /// <summary>
    /// With shenQiLevel 0, skill 1 fires at once. Otherwise the choice panel opens and the game
    /// pauses until CloseJiNengXuanZe.
    /// </summary>
    public void OpenJiNengXuanZe()
    {
        if (shenQiLevel < 1)
        {
            ShiFangJiNeng(1);
        }
        else
        {
            UI_JiNengXuanZe.SetActive(true);
            // With timeScale 0, Time.deltaTime is 0 and scaled Invoke delays stop, so every timer
            // in Update waits until timeScale returns to 1.
            Time.timeScale = 0;
        }
    }

    public void CloseJiNengXuanZe()
    {
        UI_JiNengXuanZe.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// x is the 1-based skill number: 1 is the hero's multi-hit or group skill, and 2 is its
    /// alternative. JiNengName[x - 1] must exist. The skill bar is reset first so Update does not
    /// trigger again.
    /// </summary>
    public void ShiFangJiNeng(int x)
    {
        hero_GongJi_Animator.SetTrigger("GongJi");
        MusicManager.instance.RandomizeSfx_PlayerHit(this.playSound_Hit);
        MusicManager.instance.PlaySingle_Hit_01(hitSound);
        i_NQ = 0;
        jiNengIsOver = true;


        // With IsTeXiao 0, TeXieManager shows heroSprite with the name; otherwise the simpler
        // jiNengKuang box animates.
        if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            TeXieManager.Instens.PlayTeXie(this.heroSprite, JiNengName[x - 1]);
        }
        else
        {
            jiNengKuangText.text = JiNengName[x - 1];
            jiNengKuangDongHua.SetTrigger("TX_JiNengKuang");
        }
        MusicManager.instance.RandomizeSfx_PlayerJiNeng(playSound_JiNeng);
        heroNuQiKuang.SetActive(false);
        jiNengButton01_GO.SetActive(false);

        switch (heroID)
        {

            case 1:
                switch (x)
                {
                    case 1:
                        // Skill 1 spreads its hits with Invoke: 3 for hero 1, 5 for hero 3, 7 for
                        // hero 4, 9 for hero 5 and 11 for hero 6, each a separate HeroJiNeng call.
                        Invoke("PlayTeXiao", 0.1f);
                        Invoke("HeroJiNeng", 0.1f);
                        Invoke("HeroJiNeng", 0.3f);
                        Invoke("HeroJiNeng", 0.5f);
                        break;

                    case 2:
                        // Applies KuangBao to every entry of herosList, the caster included, each
                        // for 10 s.
                        for (int i = 0; i < demonsManager.herosList.Count; i++)
                        {
                            demonsManager.herosList[i].GetComponent<HeroManager>().HeroKuangBao();
                        }
                        break;
                }
                break;

            case 2:

                switch (x)
                {
                    case 1:
                        Invoke("PlayTeXiao", 0.1f);
                        // The HP gain and cleanse run 0.1 s later by Invoke.
                        Invoke("AllHeroHP", 0.1f);
                        Invoke("AllHeroBuffJieChu", 0.1f);

                        // When ShenQi[1]'s second skill has a level, one random entry of
                        // deadHerosList comes back at once with TiShengBeiShu percent of its max
                        // HP.
                        if (ZhuangBeiPool.Instens.ShenQi[1].MSJiNeng[0].Array[1].JiNengLevel > 0)
                        {
                            int deadHerosCount = demonsManager.deadHerosList.Count;
                            if (deadHerosCount > 0)
                            {
                                demonsManager.deadHerosList[UnityEngine.Random.Range(0, deadHerosCount)].GetComponent<HeroManager>().FuHuoHuiFuHP(ZhuangBeiPool.Instens.ShenQi[1].MSJiNeng[0].Array[1].TiShengBeiShu);
                            }
                        }
                        break;

                    case 2:
                        // Skill 2 for heroes 2, 3 and 6 only calls into demonsManager and deals no
                        // damage here.
                        demonsManager.BossChenMo();
                        break;

                }
                break;

            case 3:

                switch (x)
                {
                    case 1:
                        Invoke("PlayTeXiao", 0.1f);
                        Invoke("HeroJiNeng", 0.1f);
                        Invoke("HeroJiNeng", 0.3f);
                        Invoke("HeroJiNeng", 0.4f);
                        Invoke("HeroJiNeng", 0.7f);
                        Invoke("HeroJiNeng", 0.9f);
                        break;

                    case 2:
                        demonsManager.BossXianJing();
                        break;
                }
                break;

            case 4:
                switch (x)
                {
                    case 1:
                        Invoke("PlayTeXiao", 0.1f);
                        Invoke("HeroJiNeng", 0.1f);
                        Invoke("HeroJiNeng", 0.3f);
                        Invoke("HeroJiNeng", 0.5f);

                        Invoke("HeroJiNeng", 0.7f);
                        Invoke("HeroJiNeng", 0.9f);
                        Invoke("HeroJiNeng", 1.1f);
                        Invoke("HeroJiNeng", 1.3f);
                        break;

                    case 2:
                        // Hero 4's skill 2 affects only the caster, for 20 s.
                        HeroLongHuQuan();
                        break;

                }
                break;

            case 5:

                switch (x)
                {
                    case 1:
                        Invoke("PlayTeXiao", 0.1f);
                        Invoke("HeroJiNeng", 0.1f);
                        Invoke("HeroJiNeng", 0.3f);
                        Invoke("HeroJiNeng", 0.5f);
                        Invoke("HeroJiNeng", 0.7f);
                        Invoke("HeroJiNeng", 0.9f);
                        Invoke("HeroJiNeng", 1.1f);
                        Invoke("HeroJiNeng", 1.3f);
                        Invoke("HeroJiNeng", 1.5f);
                        Invoke("HeroJiNeng", 1.7f);
                        break;

                    case 2:
                        // Gives WuDi to every entry of herosList for 15 s.
                        for (int i = 0; i < demonsManager.herosList.Count; i++)
                        {
                            demonsManager.herosList[i].GetComponent<HeroManager>().HeroWuDi();
                        }
                        break;

                }
                break;

            case 6:

                switch (x)
                {
                    case 1:
                        Invoke("PlayTeXiao", 0.1f);
                        Invoke("HeroJiNeng", 0.1f);
                        Invoke("HeroJiNeng", 0.3f);
                        Invoke("HeroJiNeng", 0.5f);
                        Invoke("HeroJiNeng", 0.7f);
                        Invoke("HeroJiNeng", 0.9f);
                        Invoke("HeroJiNeng", 1.1f);
                        Invoke("HeroJiNeng", 1.3f);
                        Invoke("HeroJiNeng", 1.5f);
                        Invoke("HeroJiNeng", 1.7f);

                        Invoke("HeroJiNeng", 1.9f);
                        Invoke("HeroJiNeng", 2.1f);
                        break;

                    case 2:
                        demonsManager.BossBianYang();
                        break;

                }
                break;
            default:
                break;

        }
    }

    //梦魇专用技能 狂暴
    public void HeroKuangBao()
    {
        // hero is this instance's SuoYouHero entry. SetZhanHou(0.5) is followed by GetHeroShuXing
        // so the stats read the change back, and UpDateKuangBao ends the effect after 10 s.
        TX_KuangBao_Animator.SetTrigger("TX_KuangBao");
        heroIsKuangBao_Bool = true;
        kuangBaoTime = 0;
        icon_KuangBao_GO.SetActive(true);
        hero.SetZhanHou(0.5f);
        GetHeroShuXing();
    }
    /// <summary>
    /// Undoes HeroKuangBao by setting ZhanHou back to 1 and reloading stats. It runs after 10 s, on
    /// death, and when ShuiYuanSuDead is called.
    /// </summary>
    void HeroKuangBaoOver()
    {
        TX_KuangBao_Animator.SetTrigger("TX_XiaoChu");
        heroIsKuangBao_Bool = false;
        kuangBaoTime = 0;
        icon_KuangBao_GO.SetActive(false);
        hero.SetZhanHou(1);
        GetHeroShuXing();
    }
    /// <summary>
    /// Called every frame from Update. Calling HeroKuangBao again while active restarts the 10 s.
    /// </summary>
    void UpDateKuangBao()
    {
        if (heroIsKuangBao_Bool)
        {
            kuangBaoTime += Time.deltaTime;
            if (kuangBaoTime >= 10f)
            {
                HeroKuangBaoOver();
            }
        }
    }

    //自身技能 令狐冲 自身暴击提升
    void HeroLongHuQuan()
    {
        // For example, TiShengBeiShu 2 gives baoJiBeiShu 60 for 20 s. Meanwhile Hero04Hit treats
        // every hit as isBaoJi.
        baoJiBeiShu = 30 * ZhuangBeiPool.Instens.ShenQi[3].MSJiNeng[0].Array[0].TiShengBeiShu;
        TX_LongHuQuan_Animator.SetTrigger("TX_LongHuQuan");
        heroIsLongHuQuan_Bool = true;
        b_LongHuQuanTime = 0;
        icon_LongHuQuan_GO.SetActive(true);
    }
    /// <summary>
    /// Puts the multiplier back to its default of 3 and clears the flag and icon.
    /// </summary>
    void HeroLongHuQuanOver()
    {
        baoJiBeiShu = 3;
        TX_LongHuQuan_Animator.SetTrigger("TX_XiaoChu");
        heroIsLongHuQuan_Bool = false;
        icon_LongHuQuan_GO.SetActive(false);
        b_LongHuQuanTime = 0;
    }
    void UpDateLongHuQuan()
    {
        if (heroIsLongHuQuan_Bool)
        {
            b_LongHuQuanTime += Time.deltaTime;
            if (b_LongHuQuanTime >= longHuQuanTime)
            {
                HeroLongHuQuanOver();
            }
        }
    }

    //张三丰专属技能 无敌
    public void HeroWuDi()
    {
        // For 15 s, BossHitHero shows 免疫 instead of taking damage, Buf_KaiShi refuses debuffs, and
        // HitBoss and HeroJiNeng add the ShenQi[4] bonus.
        TX_WuDi_Animator.SetTrigger("TX_WuDi");
        heroIsWuDi_Bool = true;
        wuDiTime = 0;
        icon_WuDi_GO.SetActive(true);
    }
    void HeroWuDiOver()
    {
        TX_WuDi_Animator.SetTrigger("TX_XiaoChu");
        heroIsWuDi_Bool = false;
        icon_WuDi_GO.SetActive(false);
        wuDiTime = 0;
    }
    /// <summary>
    /// Called every frame from Update; a second HeroWuDi call while active restarts the 15 s.
    /// </summary>
    void UpDateWuDi()
    {
        if (heroIsWuDi_Bool)
        {
            wuDiTime += Time.deltaTime;
            if (wuDiTime >= 15f)
            {
                HeroWuDiOver();

            }
        }
    }



    //梦魇专属技能 随机召唤水元素
    void ZhaoHuanShuiYuanSu()
    {
        // Does nothing while HunLuan. Otherwise it activates the first inactive entry of
        // shuiYuanSuGO and stops there. When six entries were counted active, every entry runs
        // ShuiYuanSuXiaoShi instead.
        if (heroIsHunLuan_Bool)
        {

        }
        else
        {
            int a = 0;
            for (int i = 0; i < shuiYuanSuGO.Length; i++)
            {

                if (!shuiYuanSuGO[i].gameObject.activeSelf)
                {
                    hero_GongJi_Animator.SetTrigger("GongJi");
                    shuiYuanSuGO[i].gameObject.SetActive(true);
                    return;
                }
                else
                {
                    a++;
                }
            }
            if (a == 6)
            {
                for (int i = 0; i < shuiYuanSuGO.Length; i++)
                {
                    shuiYuanSuGO[i].GetComponent<HeroManager>().ShuiYuanSuXiaoShi();
                }
            }
        }
    }



    //漠北神偷专用技能 神祈盾
    public void AddShengDun()
    {

        // Starts ShengDun; Update counts i_SD up to shengDunTime. A second call while it is up
        // replays the animation without resetting i_SD.
        shengDunAnimator.SetTrigger("ChuXian");
        isShengDun = true;

    }

    /// <summary>
    /// Timed end of ShengDun; Update resets i_SD right after calling this.
    /// </summary>
    void ShengDunXiaoShi()
    {
        shengDunAnimator.SetTrigger("XiaoShi");
        isShengDun = false;
    }

    /// <summary>
    /// A blocked hit or debuff ends ShengDun at once. With ShenQi[4] at level 5 or more, the boss
    /// also gets BossDunFan and the label reads 盾反.
    /// </summary>
    void ShengDunPoSun()
    {
        i_SD = 0;
        shengDunAnimator.SetTrigger("PoSun");
        isShengDun = false;


        if (ZhuangBeiPool.Instens.ShenQi[4].ShenQiLevel >= 5)
        {
            demonsManager.BossDunFan();
            buf_Miss_Text.text = "盾反";
            TX_Buf_Animator.SetTrigger("TX_Miss");

        }
        else
        {
            buf_Miss_Text.text = "抵挡";
            TX_Buf_Animator.SetTrigger("TX_Miss");
        }


    }


    //-------------------------------------BUFF-------------

    //BUF总开始
    public void Buf_KaiShi(int bufID)
    {
        // bufID 1–5 select ZhongDu, Sleep, HunLuan, BingDong and TunShi. Objects tagged YuanSu are
        // immune. Others avoid the debuff when the roll is at or below heroDuoShan_JiNeng;
        // otherwise ShengDun absorbs it, WuDi blocks it, or it is applied.
        if (tag == "YuanSu")
        {
            buf_Miss_Text.text = "免疫";
            TX_Buf_Animator.SetTrigger("TX_Miss");
        }
        else
        {
            if (UnityEngine.Random.Range(0f, 1f) > heroDuoShan_JiNeng)
            {
                switch (bufID)
                {
                    case 1:
                        if (isShengDun)
                        {
                            ShengDunPoSun();
                        }
                        else if (heroIsWuDi_Bool)
                        {
                            buf_Miss_Text.text = "无敌";
                            TX_Buf_Animator.SetTrigger("TX_Miss");
                        }
                        else
                        {

                            // Applying ZhongDu again while active only sets the flag again; its
                            // timers keep running from their current values.
                            buf_Text.text = "中毒";
                            TX_Buf_Animator.SetTrigger("TX_Zhong");
                            heroIsZhongDu_Bool = true;

                            icon_Du_GO.SetActive(true);
                            TX_Du_Animator.SetTrigger("TX_Du");
                        }
                        break;
                    case 2:
                        if (isShengDun)
                        {
                            ShengDunPoSun();
                        }
                        else if (heroIsWuDi_Bool)
                        {
                            buf_Miss_Text.text = "无敌";
                            TX_Buf_Animator.SetTrigger("TX_Miss");
                        }
                        else
                        {

                            TX_Buf_Animator.SetTrigger("TX_Zhong");
                            heroIsSleep_Bool = true;

                            buf_Text.text = "睡眠";
                            icon_Sleep_GO.SetActive(true);
                            TX_Sleep_Animator.SetTrigger("TX_Sleep");
                        }
                        break;
                    case 3:
                        if (isShengDun)
                        {
                            ShengDunPoSun();
                        }
                        else if (heroIsWuDi_Bool)
                        {
                            buf_Miss_Text.text = "无敌";
                            TX_Buf_Animator.SetTrigger("TX_Miss");
                        }
                        else
                        {

                            TX_Buf_Animator.SetTrigger("TX_Zhong");
                            heroIsHunLuan_Bool = true;

                            buf_Text.text = "混乱";
                            icon_HunLuan_GO.SetActive(true);
                            TX_HunLuan_Animator.SetTrigger("TX_HunLuan");
                        }
                        break;
                    case 4:
                        if (isShengDun)
                        {
                            ShengDunPoSun();
                        }
                        else if (heroIsWuDi_Bool)
                        {
                            buf_Miss_Text.text = "无敌";
                            TX_Buf_Animator.SetTrigger("TX_Miss");
                        }
                        else
                        {
                            TX_Buf_Animator.SetTrigger("TX_Zhong");
                            // BingDong restarts its five-tap count on every application, while its
                            // 30 s timer keeps counting.
                            bingDongHP = 5;

                            heroIsBingDong_Bool = true;

                            buf_Text.text = "结冰";
                            icon_BingDong_GO.SetActive(true);
                            TX_BingDong_Animator.SetTrigger("TX_DongZhu");

                        }
                        break;
                    case 5:
                        if (isShengDun)
                        {
                            ShengDunPoSun();
                        }
                        else if (heroIsWuDi_Bool)
                        {
                            buf_Miss_Text.text = "无敌";
                            TX_Buf_Animator.SetTrigger("TX_Miss");
                        }
                        else
                        {
                            TX_Buf_Animator.SetTrigger("TX_Zhong");
                            heroIsTunShi_Bool = true;
                            // The target is the counter now plus tunShi_TapCiShu, so the hero is
                            // freed after 20 more counted taps.
                            tunShi_TapDangQian = PlayerDataModel.GetInstance().TapCiShu;
                            tunShi_TapMuBiao = PlayerDataModel.GetInstance().TapCiShu + tunShi_TapCiShu;

                            buf_Text.text = "吞噬";
                            tunShi_TiShi_GO.SetActive(true);
                            TX_TunShi_Animator.SetTrigger("TX_TunShi");
                        }
                        break;

                }

            }
            else
            {
                buf_Miss_Text.text = "躲闪";
                TX_Buf_Animator.SetTrigger("TX_Miss");
            }

        }
        // Runs whatever the outcome, so heroIsDebuff always matches the five flags.
        HeroIsDebuff();


    }
    //BUF总结束
    public void Buf_JieShu(int bufID)
    {
        // Clears the flag, icon and timers of one debuff; an unknown ID only refreshes
        // heroIsDebuff. Sleep, BingDong and TunShi also set jiNengIsOver, so a skill bar that is
        // already full can trigger again in Update.
        switch (bufID)
        {
            case 1:
                TX_Du_Animator.SetTrigger("TX_XiaoChu");
                a_Buf_ZhongDu = 0;
                i_Buf_ZhongDu = 0;
                buf_Du_JianGe = 5;
                heroIsZhongDu_Bool = false;

                icon_Du_GO.SetActive(false);

                break;
            case 2:
                TX_Sleep_Animator.SetTrigger("TX_XiaoChu");
                i_Buf_Sleep = 0;
                heroIsSleep_Bool = false;
                icon_Sleep_GO.SetActive(false);
                jiNengIsOver = true;
                break;
            case 3:
                TX_HunLuan_Animator.SetTrigger("TX_XiaoChu");
                i_Buf_HunLuan = 0;
                heroIsHunLuan_Bool = false;
                icon_HunLuan_GO.SetActive(false);

                break;
            case 4:
                TX_BingDong_Animator.SetTrigger("TX_JieDong");
                heroIsBingDong_Bool = false;
                icon_BingDong_GO.SetActive(false);
                bingDongHP = 5;
                jiNengIsOver = true;
                break;
            case 5:
                TX_TunShi_Animator.SetTrigger("TX_XiaoChu");

                heroIsTunShi_Bool = false;
                tunShi_TiShi_GO.SetActive(false);
                jiNengIsOver = true;
                break;

        }
        HeroIsDebuff();
    }

    /// <summary>
    /// heroIsDebuff is true exactly when at least one of the five debuff flags is set.
    /// </summary>
    void HeroIsDebuff()
    {
        if (heroIsBingDong_Bool || heroIsHunLuan_Bool || heroIsSleep_Bool || heroIsTunShi_Bool || heroIsZhongDu_Bool)
        {
            heroIsDebuff = true;
        }
        else
        {
            heroIsDebuff = false;
        }
    }
}
