/*
 * Drives one hero's row on the upgrade screen. Init loads that hero's data from HeroPool, finds
 * the row's child UI by path and fills in stats or the locked view. The button calls BuyItem,
 * which calls the hero's HeroLevelUp and acts on the result. A successful level-up refreshes the
 * HeroManager, plays effects and reports achievement progress. A successful unlock activates the
 * hero object and rebuilds the row. Update re-derives the stats and the button sprite every frame,
 * so the row follows experience changes made elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UP_Heros : MonoBehaviour
{
    public AudioClip shengJiSound;
    private GameManager gameManager;
    private DemonsManager demonsManager;
    private GameGUI gameGUI;
    private MusicManager musicManager;
    private Button myButton;
    private HeroManager heroManager;
    private UpgradePrompt upTiShi;
    private Heros hero;

    /// <summary>
    /// 需升级的英雄(血量、攻击力）
    /// </summary>
    public GameObject HeroGo;
    public GameObject shengJiGo;
    public GameObject teXiaoShengJiGo;
    public GameObject demonsGO;
    private GameCenterExample gameCenter;
    private Animator teXiaoAnimator;
    public Sprite[] spriteImage;
    public Sprite[] iconImageSP;
    private Image buttonImage;
    private Image iconImage;
    private DuiBaiManager duiBaiManager;
    private string HeroName;
    [SerializeField]
    private int HeroCode;

    [SerializeField]
    private long heroCost_JiBen;
    /// <summary>
    /// 升级需要的经验
    /// </summary>
    private long needExp;

    private string duiBaiNeiRong;

    /// <summary>
    /// 升级后的自身血量和攻击力；
    /// </summary>
    private long HeroDamage;
    private long HeroDamage_JiBen;
    private long HeroHP;
    private long HeroHP_JiBen;
    /// <summary>
    /// 英雄升级基数，和价格
    /// </summary>
    private long UpCost;

    /// <summary>
    /// 解锁价格
    /// </summary>
    public int jieSuoJiaGe;
    [SerializeField]
    private GameObject jieSuoJiaGeGO;
    [SerializeField]
    private long HeroCoefficient;
    [SerializeField]
    private int heroLevel;
    public int HeroLevel
    {
        get { return heroLevel; }
        set { heroLevel = value; }
    }
    [SerializeField]
    private long total;
    /// <summary>
    /// 每秒得金币
    /// </summary>
    public long CPSGain;
    private long baseCost;//升级价格基数    

    private Text nameText;
    private Text costText;
    private Text damageText;
    private Text HPText;
    private Text levelText;
    private Text buttonText;
    private Text jiaGeText;
    private Text miaoShuText;

    void Start()
    {
        Init();
    }
    public void Init()
    {


        // HeroCode is 1-based, so code 1 reads the first hero in the pool.
        hero = HeroPool.Instens.SuoYouHero[HeroCode - 1];
        HeroName = hero.ShengWuName;
        if (gameCenter == null)
        {
            gameCenter = GameObject.Find("GameCenterExample").GetComponent<GameCenterExample>();
        }

        jieSuoJiaGeGO.SetActive(false);
        upTiShi = shengJiGo.GetComponent<UpgradePrompt>();
        if (gameManager == null)
        {
            gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        }
        if (gameGUI == null)
        {
            gameGUI = GameObject.Find("GameManager").GetComponent<GameGUI>();
        }
        heroManager = HeroGo.GetComponent<HeroManager>();
        demonsManager = demonsGO.GetComponent<DemonsManager>();
        teXiaoAnimator = teXiaoShengJiGo.GetComponent<Animator>();

        // Each of these child paths must exist under this object, or the lookup fails.
        myButton = transform.Find("Button").GetComponent<Button>();
        buttonImage = transform.Find("Button").GetComponent<Image>();
        iconImage = transform.Find("Icon").GetComponent<Image>();
        nameText = transform.Find("Name_Text").GetComponent<Text>();
        costText = transform.Find("EXP/EXP_Text").GetComponent<Text>();
        damageText = transform.Find("GongJi/GongJi_Text").GetComponent<Text>();
        levelText = transform.Find("LV/LV_Text").GetComponent<Text>();
        HPText = transform.Find("HP/HP_Text").GetComponent<Text>();
        buttonText = transform.Find("Button/Text").GetComponent<Text>();
        jiaGeText = transform.Find("Button/JieSuo/Text").GetComponent<Text>();
        miaoShuText = transform.Find("MiaoShu_Text").GetComponent<Text>();

        // The stats must be loaded before isJieShuo, which uses heroLevel, UpCost and the base
        // damage.
        SetShuXing();


        needExp = hero.NeedExp;

        isJieShuo();
    }

    private void isJieShuo()
    {
        // A level of 0 means locked: the row shows "???" and the unlock price instead of stats.
        if (heroLevel >= 1)
        {
            jieSuoJiaGeGO.SetActive(false);
            buttonText.text = "升级";
            iconImage.sprite = iconImageSP[1];

            switch (HeroCode)
            {
                case 1:
                    // The text shows the gain per level; for example a base damage of 5 with
                    // UpCost 2 shows "+10".
                    miaoShuText.text = "升级，血量，攻击力 + " + UpCost * HeroDamage_JiBen;
                    break;
                case 2:
                    miaoShuText.text = "升级，血量，治疗量 + " + UpCost * HeroDamage_JiBen;
                    break;
                case 3:
                    miaoShuText.text = "升级，血量，攻击力 + " + UpCost * HeroDamage_JiBen; ;
                    break;
                case 4:
                    miaoShuText.text = "升级，血量，攻击力 + " + UpCost * HeroDamage_JiBen; ;
                    break;
                case 5:
                    miaoShuText.text = "升级，血量，攻击力 + " + UpCost * HeroDamage_JiBen; ;
                    break;
                case 6:
                    miaoShuText.text = "升级，血量，攻击力 + " + UpCost * HeroDamage_JiBen; ;
                    break;
            }

            SetTexts();
        }
        else
        {
            iconImage.sprite = iconImageSP[0];
            nameText.text = "???";
            costText.text = "???";
            levelText.text = "???";
            damageText.text = "???";
            HPText.text = "???";
            buttonText.text = "解锁";
            jiaGeText.text = jieSuoJiaGe.ToString();
            jieSuoJiaGeGO.SetActive(true);

            // Locked rows show each hero's class description instead of the per-level gain.
            switch (HeroCode)
            {
                case 1:
                    miaoShuText.text = "战士擅长物理输出。";
                    break;
                case 2:
                    miaoShuText.text = "牧师可以治愈队友，并解除Buff。";
                    break;
                case 3:
                    miaoShuText.text = "弓箭手攻速快，攻击力高。";
                    break;
                case 4:
                    miaoShuText.text = "格斗家会有几率打出致命一击。";
                    break;
                case 5:
                    miaoShuText.text = "骑士会开启圣盾保护队友的安全。";
                    break;
                case 6:
                    miaoShuText.text = "法师会召唤水元素，并有强大的魔法技能。";
                    break;
            }
        }
    }

    public void OnClick()
    {
        BuyItem();
    }

    public void SetShuXing()
    {
        heroLevel = hero.Level;
        UpCost = hero.UpCost;
        HeroHP_JiBen = hero.HpMax_JB;
        HeroDamage_JiBen = hero.Damage_JB;
        // HP and damage scale linearly; for example base HP 5 at level 4 with UpCost 2 gives 40.
        HeroHP = HeroHP_JiBen * heroLevel * UpCost;
        HeroDamage = HeroDamage_JiBen * heroLevel * UpCost;
    }

    private void BuyItem()
    {
        // HeroLevelUp runs before the branch, while heroLevel still holds the cached value from
        // before the call, so the branch tells an upgrade from an unlock. A result of 1 means
        // success.
        int i = hero.HeroLevelUp();
        if (heroLevel >= 1)
        {
            if (i == 1)
            {
                SetShuXing();

                // A dead hero is not healed to full by levelling up.
                if (!heroManager.heroIsDead_Bool)
                {
                    heroManager.HeroHP = hero.HpMax;
                }
                // The HeroManager re-reads the hero's stats and redraws its own texts after the
                // level change.
                heroManager.GetHeroShuXing();
                heroManager.SetTexts();
                needExp = hero.NeedExp;
                SetTexts();
                teXiaoAnimator.SetTrigger("ShengJi");
                MusicManager.instance.PlaySingle_01(shengJiSound);
                PlayerDataModel.GetInstance().GetZhanDouLi();
                // Achievement progress is only reported on upgrades, not on unlocks.
                SetGameCenter();
            }
            else
            {
                // Failed upgrades report missing experience, while failed unlocks below report
                // missing diamonds.
                GameGUI.instance.SetTiShi_01("经验不足", 0);
            }
        }
        else
        {
            if (i == 1)
            {
                HeroGo.SetActive(true);

                // Init runs again so the newly unlocked hero's level and texts are read fresh from
                // the pool entry.
                Init();
                SetTexts();

                SetButtonColor();

                jieSuoJiaGeGO.SetActive(false);
                buttonText.text = "升级";
                iconImage.sprite = iconImageSP[1];

                PlayerDataModel.GetInstance().GetZhanDouLi();

                GameGUI.instance.JieSuoDuiBai(HeroCode - 1);

                gameGUI.SetTiShi(HeroName + "加入队伍", 1);
            }
            else
            {
                gameGUI.SetTiShi_01("钻石不足", 0.0f);
            }
        }
    }

    void Update()
    {
        // Re-reading the stats every frame keeps heroLevel in step with level changes made
        // elsewhere.
        SetShuXing();
        SetButtonColor();
    }

    public void SetTexts()
    {
        nameText.text = HeroName;
        // The large values go through the shared number formatter for display.
        costText.text = PlayerDataModel.HumanReadableByteCount(needExp);
        levelText.text = heroLevel.ToString();
        damageText.text = PlayerDataModel.HumanReadableByteCount(HeroDamage);
        HPText.text = PlayerDataModel.HumanReadableByteCount(HeroHP);
    }

    public void SetButtonColor()
    {
        if (heroLevel >= 1)
        {
            // Sprite 1 marks an affordable upgrade, sprite 0 not enough experience, and sprite 2 a
            // locked hero.
            if (PlayerDataModel.GetInstance().EXP >= needExp)
            {
                buttonImage.sprite = spriteImage[1];
            }
            else
            {
                buttonImage.sprite = spriteImage[0];
            }
        }
        else
        {
            buttonImage.sprite = spriteImage[2];
        }
    }

    /// <summary>
    /// 上传成就
    /// </summary>
    private void SetGameCenter()
    {
        switch (HeroCode)
        {
            case 1:
                // Progress is a percentage of level 30; for example level 15 reports 50.
                gameCenter.SubmitAchievements05(((float)heroLevel / 30) * 100);
                break;
            case 2:
                gameCenter.SubmitAchievements06(((float)heroLevel / 30) * 100);
                break;
            case 3:
                gameCenter.SubmitAchievements07(((float)heroLevel / 30) * 100);
                break;
            case 4:
                gameCenter.SubmitAchievements08(((float)heroLevel / 30) * 100);
                break;
            case 5:
                gameCenter.SubmitAchievements09(((float)heroLevel / 30) * 100);
                break;
            case 6:
                gameCenter.SubmitAchievements10(((float)heroLevel / 30) * 100);
                break;
        }
    }
}
