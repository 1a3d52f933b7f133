/*
 * Runs one boss fight. On Start it caches scene components, then BossFuHuo loads the current
 * level's boss from BossPool and restores its saved HP, bar count and elapsed time. Damage arrives
 * from player taps, AI and machine taps, pets, offline hits and damage-over-time ticks. Most of
 * these paths share one sequence: check the shield, divide by DiYuJiaCheng, remove HP, run
 * BossIsDead, redraw with SetHP, then persist with SaveHP. Each frame Update advances the survival
 * timer, ticks every buff timer in BossIsBuff and fills the attack and skill bars. A full attack
 * bar hits a random hero in herosList. A full skill bar casts a random entry of JN_List, which is
 * dispatched by method name through Invoke. When the boss dies, a chest flag leads to the reward
 * screen. When herosList empties on elite difficulty or past level 49, the game-over screen opens.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 怪物管理脚本
/// </summary>
public class DemonsManager : MonoBehaviour
{
    #region 组件
    private GameGUI gameGUI;
    private GameCenterExample gameCenter;
    private Boss boss;
    /// <summary>
    /// The six hero managers are cached from hero01..hero06 in Init. GetHeroManager maps ids 0..5
    /// onto them in that order.
    /// </summary>
    private HeroManager heroManager01;
    private HeroManager heroManager02;
    private HeroManager heroManager03;
    private HeroManager heroManager04;
    private HeroManager heroManager05;
    private HeroManager heroManager06;
    private MusicManager musicManager;
    #endregion

    #region GameObject
    /// <summary>
    /// Heroes the boss can currently target; AddList and RemoveList maintain it. Every random
    /// target pick uses Random.Range(0, Count), so the list must be non-empty when a hit lands.
    /// When it is empty, Update freezes both bars and may end the fight.
    /// </summary>
    public List<GameObject> herosList = new List<GameObject>();
    public List<GameObject> deadHerosList = new List<GameObject>();
    /// <summary>
    /// Skills the boss may cast, rebuilt from boss.BossJiNeng on every respawn. An empty list keeps
    /// the skill bar pinned at zero.
    /// </summary>
    public List<JiNeng> JN_List = new List<JiNeng>();
    #endregion

    #region Button
    private Button myButton;
    #endregion

    #region 连击优化
    /// <summary>
    /// Its Animator receives the "LianJi" trigger on every tap, pet hit and hero hit that gets past
    /// the shield.
    /// </summary>
    public GameObject lianJiGo;
    private Animator lianJiDongHua;
    #endregion

    #region 音效
    /// <summary>
    /// The three click clips are handed together to RandomizeSfx_01 on every kind of tap.
    /// </summary>
    public AudioClip clickSound1;
    public AudioClip clickSound2;
    public AudioClip clickSound3;
    /// <summary>
    /// Played on normal attacks, on skill casts and when the sheep state ends.
    /// </summary>
    public AudioClip bossAttackSound01;
    public AudioClip yangAttackSound;
    public AudioClip bossBianYang;
    #endregion

    #region BOSS属性
    /// <summary>
    /// boss名字
    /// </summary>
    private string bossName;
    /// <summary>
    /// boss制定等级名下的血量
    /// </summary>
    public ulong bossHP_Max;
    /// <summary>
    /// Current HP of the bar being fought. It is unsigned, so BossRemoveHP floors hits at zero and
    /// BossIsDead only ever sees zero, never a negative value.
    /// </summary>
    public ulong bossHP;
    /// <summary>
    /// Extra bars still left after the current one. When bossHP reaches zero and this is above
    /// zero, HP refills to bossHP_Max and this drops by one. For example, a value of 2 means three
    /// full bars must be emptied before death.
    /// </summary>
    public int bossHPShu;
    public int bossHpShuMax;
    /// <summary>
    /// Fill fraction of the current bar, 0 to 1, recomputed in floating point by SetHP.
    /// </summary>
    public float bossXueTiao_Float;
    /// <summary>
    /// boss制定等级名下的伤害力
    /// </summary>
    public long bossDamage;
    /// <summary>
    /// boss制定等级名下的攻击条
    /// </summary>
    public float bossGongJiTiao_Float;
    /// <summary>
    /// 技能伤害
    /// </summary>
    public long bossJN_Damage;
    /// <summary>
    /// 技能条
    /// </summary>
    public float bossJNTiao_Float;
    /// <summary>
    /// Boss存活时间
    /// </summary>
    public float bossTime_Float;
    /// <summary>
    /// 掉落的装备
    /// </summary>
    private ZhuangBei[] diaoLuoZhuangBei;
    /// <summary>
    /// 掉落装备的概率
    /// </summary>
    private float diaoLuoLv;
    /// <summary>
    /// 宝箱出现
    /// </summary>
    private bool baoXiangIsChuXian;
    /// <summary>
    /// 宝箱打开
    /// </summary>
    public bool baoXiangIsOpen;
    #endregion

    #region BOSS面板
    /// <summary>
    /// Shows "current/max" HP, both formatted by PlayerDataModel.HumanReadableByteCount.
    /// </summary>
    public Text Demons_HP_Text;
    public Text demonsName_Text;
    [SerializeField]
    private Text demonsShuXingText;
    [SerializeField]
    private Image demonsShuXingImage;
    /// <summary>
    /// Toggled by PanDuanXiangKe together with beiKeGO. At most one of the two is shown.
    /// </summary>
    [SerializeField]
    private GameObject xiangKeGO;
    [SerializeField]
    private GameObject beiKeGO;
    #endregion

    #region BOSS变羊
    /// <summary>
    /// Swapped into bossImage while the sheep state lasts. BossBianYangIsOver restores
    /// boss.ShengWuSprite.
    /// </summary>
    public Sprite bossBianYangSprite;
    #endregion
    #region BOSS和怪物面板
    [SerializeField]
    private GameObject bossImageGO;
    private Image bossImage;
    /// <summary>
    /// Init caches its child "JiaoSe_Image", its child "Text" and its Animator. BossFuHuo sets the
    /// child image to the boss sprite.
    /// </summary>
    public GameObject bossTeXieGO;
    private Image teXieImage;
    private Text JiNengName_Text;
    private Animator teXie_Animator;
    #endregion

    #region 技能框
    /// <summary>
    /// Used to announce the cast skill name when IsTeXiao is not 0, instead of the BossTeXieManager
    /// effect.
    /// </summary>
    [SerializeField]
    private GameObject jiNengKuang;
    private Animator jiNengKuangDongHua;
    private Text jiNengKuangText;
    #endregion

    #region 条
    /// <summary>
    /// 怪物血条
    /// </summary>
    public Image bossXueTiao_Image;
    /// <summary>
    /// 怪物攻击条
    /// </summary>
    public Image bossGongJiTiao_Image;
    /// <summary>
    /// 技能条
    /// </summary>
    public Image bossJiNengTiao_Image;
    #endregion

    #region BOSS攻击速度
    /// <summary>
    /// Bar-seconds needed for one normal attack, taken at respawn as boss.DamageCD times
    /// bossHit_Time_BeiShu. Update compares i_GJ against it.
    /// </summary>
    public float bossHit_Time;
    /// <summary>
    /// Divides the per-frame bar progress in Update. It is 1 normally and 5 while trapped, so a
    /// 2-second attack bar then takes 10 real seconds.
    /// </summary>
    private float bossHit_Time_BeiShu = 1;
    /// <summary>
    /// Bar-seconds needed for one skill cast, taken at respawn as boss.SpellCD times
    /// bossJN_Time_BeiShu.
    /// </summary>
    public float bossJN_Time;
    /// <summary>
    /// Skill-bar divisor: 1 normally, 4 while trapped.
    /// </summary>
    private float bossJN_Time_BeiShu = 1;
    #endregion

    #region 英雄
    public GameObject hero01;
    public GameObject hero02;
    public GameObject hero03;
    public GameObject hero04;
    public GameObject hero05;
    public GameObject hero06;
    #endregion

    #region 点击特效
    /// <summary>
    /// Tap, auto-tap, pet and machine effect objects. Each hit path moves one of them to its hit
    /// point and triggers its Animator.
    /// </summary>
    public GameObject TX_DianJi;
    public GameObject TX_DianJi_ZiDong;
    public GameObject TX_ChongWuHit;
    public GameObject TX_DianJi_JiQi;
    public GameObject TX_ZhiLiao;
    public GameObject TX_ShengDun;
    /// <summary>
    /// Seconds the shield stays up before BossIsBuff fades it on its own.
    /// </summary>
    [SerializeField]
    private float shengDunTime;
    #endregion

    #region 文本
    /// <summary>
    /// Its RectTransform is the target of the screen-to-canvas conversion in DemonsTap.
    /// </summary>
    public GameObject Canvas_GO;
    public GameObject TapDamageText_GO;
    public GameObject BossHitText_GO;
    public GameObject Hero01HitText_GO;
    #endregion

    /// <summary>
    /// Set only by BossIsDead, when the last bar empties, and cleared by BossFuHuo. While true,
    /// OnClick and HeroHitBoss ignore input, Update zeroes both bars every frame, and BossIsBuff
    /// ends every timed effect.
    /// </summary>
    public bool isDead = false;
    /// <summary>
    /// Shield flag. Every damage path that checks it spends the shield instead of dealing damage
    /// for that hit.
    /// </summary>
    private bool isShengDun = false;
    /// <summary>
    /// Scratch reference to the last damage-text object taken from Pool. It is overwritten by every
    /// popup.
    /// </summary>
    private GameObject FuJi;
    private Animator demonsAnimator;
    private Animator dianJiAnimator;
    private Animator ziDongDianJiAnimator;
    private Animator chongWuHitAnimator;
    private Animator jiQiDianJiAnimator;
    private Animator zhiLiaoAnimator;
    private Animator shengDunAnimator;
    private Canvas canvas;
    /// <summary>
    /// Canvas_GO's RectTransform. DemonsTap moves its anchoredPosition to the converted tap point.
    /// </summary>
    private RectTransform rectTransform;
    /// <summary>
    /// Popup object: Text_Red announces debuffs that land on the boss, and Text_Green announces
    /// misses, immunity and the boss's own defence buffs.
    /// </summary>
    public GameObject TX_BuffGO;
    private Animator TX_Buff_Animator;
    private Text TX_Buff_RedText;
    private Text TX_Buff_GreenText;
    #region BOSSBuff相关

    #region 抵御概率
    /// <summary>
    /// Copied from boss.DuoBi on every respawn.
    /// </summary>
    private float bossDuoBi;
    /// <summary>
    /// Resist chance (0..1) used by PanDuanZhongBuff. A debuff lands only if a uniform roll exceeds
    /// it, unless the boss is trapped.
    /// </summary>
    private float bossJiNengDuoBi;
    #endregion 

    #region 流血
    /// <summary>
    /// Bleed state. It lasts liuXueTime seconds and deals liuXueDamage each time the elapsed time
    /// b_LiuXueTime passes the next tick mark i_LiuXue.
    /// </summary>
    private bool bossIsLiuXue = false;
    private const float liuXueTime = 10;
    private float b_LiuXueTime = 0;
    private long liuXueDamage;
    /// <summary>
    /// Next tick time in seconds. It starts at 1 and grows by 1 after each tick, so a full bleed
    /// ticks at 1, 2, …, 10 s: ten ticks. At most one tick happens per frame.
    /// </summary>
    private float i_LiuXue = 1;
    #endregion

    #region 灼烧
    /// <summary>
    /// Burn state, built like bleed: a 10-second duration with one tick per second.
    /// </summary>
    private bool bossIsZhaoHuo = false;
    private long zhaoHuoDamage;
    private const float zhaoHuoTime = 10;
    private float b_ZhaoHuo = 0;
    public GameObject buffZhaoHuoIcon;
    private Image buffZhaoHuoImage;
    public GameObject buffLiuXueIcon;
    private Image buffLiuXueTimeImage;
    /// <summary>
    /// Shared hit-effect object. Every damage-over-time tick moves it onto the boss and fires
    /// "TX_ZhiLiao" on it, whatever the debuff.
    /// </summary>
    public GameObject buffLiuXueTeXiao;
    private Animator buffLiuXueDongHua;
    public GameObject buffDunFanTeXiao;
    private Animator buffDunFanDongHua;
    public GameObject baoZhaTeXiao;
    private Animator baoZhaDongHua;
    private float i_ZhaoHuo = 1;
    #endregion

    #region 冰冻
    /// <summary>
    /// Freeze state. Besides its damage ticks, it also stops both bars in Update while active.
    /// </summary>
    private bool bossIsBingDong = false;
    private long bingDongDamage;
    private const float bingDongTime = 10;
    private float b_BingDong = 0;
    /// <summary>
    /// Freeze ticks every 0.3 s: at 0.3, 0.6, … up to 10 s, about 33 ticks in a full run.
    /// </summary>
    private float i_BingDong = 0.3f;
    public GameObject buffBingDongIcon;
    private Image buffBingDongImag;
    #endregion

    #region 中毒
    /// <summary>
    /// Poison state, 1-second ticks over 10 s. Its duration is a plain field rather than a const.
    /// </summary>
    private bool bossIsZhongDu = false;
    private long zhongDuDamage;
    private float zhongDuTime = 10;
    private float b_ZhongDu = 0;
    private float i_ZhongDu = 1;
    public GameObject buffZhongDuIcon;
    private Image buffZhongDuImage;
    #endregion

    #region 诅咒
    /// <summary>
    /// Curse state, 0.3-second ticks over 10 s like freeze, but it does not stop the bars.
    /// </summary>
    private bool bossIsZuZhou = false;
    private long zuZhouDamage;
    private float zuZhouTime = 10;
    private float b_ZuZhou = 0;
    private float i_ZuZhou = 0.3f;
    public GameObject buffZuZhouIcon;
    private Image buffZuZhouImage;
    #endregion

    #region 沉默
    /// <summary>
    /// Silence state. For 10 s the skill bar is held at zero and its progress discarded.
    /// </summary>
    private bool bossIsChenMo = false;
    private const float chenMoTime = 10;
    private float b_ChenMoTime = 0;
    public GameObject buffChenMoIcon;
    private Image buffChenMoTimeImage;
    #endregion

    #region 陷阱
    /// <summary>
    /// Trap state, 10 s. It slows both bars through the BeiShu divisors, forces debuffs past the
    /// resist roll and sets the player-side trap bonus.
    /// </summary>
    private bool bossIsXianJing = false;
    private const float xianJingTime = 10;
    private float b_XianJingTime = 0;
    public GameObject buffXianJingIcon;
    private Image buffXianJingTimeImage;
    #endregion

    #region 晕眩
    /// <summary>
    /// Stun state, only half a second. It pauses both bars without losing their progress.
    /// </summary>
    private bool bossIsYunXuan = false;
    private const float yunXuanTime = 0.5f;
    private float b_YunXuanTime = 0;
    public GameObject buffYunXuanIcon;
    private Image buffYunXuanTimeImage;
    #endregion

    #region 变羊
    /// <summary>
    /// Sheep state, 15 s. Normal attacks deal 1 damage, skills are blocked and the player-side
    /// sheep bonus is set.
    /// </summary>
    private bool bossIsBianYang = false;
    private const float bianYangTime = 15;
    private float b_BianYangTime = 0;
    public GameObject buffBianYangIcon;
    private Image buffBianYangTimeImage;
    #endregion

    #region 防御
    /// <summary>
    /// Defence state, 30 s. fangYuJiaCheng is 1 when off, 10 for normal defence and 50 for absolute
    /// defence. BossIsBuff uses that value to pick which icon to drain.
    /// </summary>
    private bool bossIsFangYu = false;
    private const float fangYuTime = 30;
    private float b_FangYuTime = 0;
    private long fangYuJiaCheng = 1;
    public GameObject buffFangYuIcon;
    private Image buffFangYuImage;
    public GameObject buffJDFangYuIcon;
    private Image buffJDFangYuImage;
    #endregion

    #region 破防
    /// <summary>
    /// Armour-break state, 10 s. While active, both defence skills fail.
    /// </summary>
    private bool bossIsPoFang = false;
    private const float poFangTime = 10;
    private float b_PoFang = 0;
    public GameObject buffPoFangIcon;
    private Image buffPoFangImage;
    #endregion

    #region 驱散
    /// <summary>
    /// Dispel state, 30 s. PanDuanZhongBuff rejects new debuffs, and BossIsBuff ends every running
    /// debuff on the next frame.
    /// </summary>
    private bool bossIsQuSan = false;
    private const float quSanTime = 30;
    private float b_QuSane = 0;
    public GameObject buffQuSan;
    private Image buffQuSanImage;
    #endregion
    #endregion

    /// <summary>
    /// Attack-bar progress in bar-seconds, compared with bossHit_Time.
    /// </summary>
    private float i_GJ;
    /// <summary>
    /// Skill-bar progress in bar-seconds, compared with bossJN_Time.
    /// </summary>
    private float i_JN;
    /// <summary>
    /// Seconds the current shield has been up.
    /// </summary>
    private float i_ShengDun;
    /// <summary>
    /// Delay counter between the chest appearing and it opening.
    /// </summary>
    private float i_BaoXiang;
    private float i_FangYu; 

    /// <summary>
    /// 抵御守护加成
    /// </summary>
    public int DiYuJiaCheng()
    {
        // Every outgoing hit on the boss is divided by this value, and the boss's damage is
        // multiplied by it at respawn. With 2, a 1000 tap becomes 500 and a 300 attack becomes
        // 600. It is used as an integer divisor, so it must not be zero.
        return boss.IsDiYuShouHu;
    }

    /// <summary>
    /// 按编号获取英雄管理
    /// </summary>
    public HeroManager GetHeroManager(int id)
    {
        // Maps slot ids 0..5 to the cached hero managers. Any other id returns null, which callers
        // must handle.
        switch (id)
        {
            case 0:
                return heroManager01;
            case 1:
                return heroManager02;
            case 2:
                return heroManager03;
            case 3:
                return heroManager04;
            case 4:
                return heroManager05;
            case 5:
                return heroManager06;
            default:
                return null;
        }
    }

    private void Start()
    {
        #region 初始化怪物信息
        // Init must run first: BossFuHuo uses demonsAnimator, bossImage, teXieImage and the text
        // fields that Init caches.
        Init();
        PlayerDataModel.GetInstance().LoadShuChu();
        BossFuHuo();
        #endregion
    }

    /// <summary>
    /// 复活Boss
    /// </summary>
    public void BossFuHuo()
    {
        // Clears death and shield state before loading the next boss. This also lets OnClick and
        // Update treat the fight as live again.
        isDead = false;
        demonsAnimator.SetTrigger("BossFuHuo");
        JN_List.Clear();
        isShengDun = false;
        GameManager.instance.SetSenceBeiJing();
        // The level is 1-based, so level 1 reads SuoYouBoss[0]. A level of 0, or one beyond the
        // pool size, would index out of range.
        boss = BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 1];
        // Difficulty must be set before boss.NanDu is read below for the drop table and the name
        // colour.
        boss.SetNanDu(PlayerDataModel.GetInstance().LevelNanDu);
        bossImage.sprite = boss.ShengWuSprite;
        teXieImage.sprite = boss.ShengWuSprite;
        bossName = boss.ShengWuName;
        demonsShuXingText.text = "属性:" + PlayerDataModel.GetInstance().ShuXingString(boss.ShuXing);
        demonsShuXingImage.sprite = boss.ShuXingSprite;
        // Refreshes the advantage markers for the new boss.
        PanDuanXiangKe();
        #region 技能伤害
        // Base damage scaled by DiYuJiaCheng. For example, Damage 300 with a factor of 2 gives 600
        // per normal attack.
        bossDamage = boss.Damage * DiYuJiaCheng();
        // The cooldown is multiplied by the current trap divisor too, so a respawn during a trap
        // lengthens the bar itself as well as slowing its fill.
        bossHit_Time = boss.DamageCD * bossHit_Time_BeiShu;
        bossJN_Damage = boss.SpeelDamage * DiYuJiaCheng();
        bossJN_Time = boss.SpellCD * bossJN_Time_BeiShu;
        bossDuoBi = boss.DuoBi;
        bossJiNengDuoBi = boss.SpellDuoBi;
        #endregion
        #region 血量问题
        bossHP_Max = boss.HpMax;
        bossHpShuMax = boss.XueTiaoShu;
        // The saved remaining HP must be loaded before it is read on the next two lines.
        PlayerDataModel.GetInstance().LoadShengYuHp();
        // A saved value of zero is read as no saved fight, so the boss starts at full HP. The bar
        // count on the next line follows the same rule.
        bossHP = PlayerDataModel.GetInstance().BossShengYuHp == 0 ? bossHP_Max : PlayerDataModel.GetInstance().BossShengYuHp;
        bossHPShu = PlayerDataModel.GetInstance().BossXueTiaoShu == 0 ? bossHpShuMax : PlayerDataModel.GetInstance().BossXueTiaoShu;
        // The survival timer resumes from the saved value, so a reload keeps counting toward the
        // clear time.
        bossTime_Float = PlayerDataModel.GetInstance().TuiGuanTime;
        #endregion
        #region 怪物技能
        // The skill list is rebuilt entry by entry from the boss definition. An empty array leaves
        // it empty, which keeps the skill bar at zero.
        if (boss.BossJiNeng.Length > 0)
        {
            JN_List.Clear();
            for (int i = 0; i < boss.BossJiNeng.Length; i++)
            {
                JN_List.Add(boss.BossJiNeng[i]);
            }
        }
        else
        {
            JN_List.Clear();
        }
        #endregion

        #region 掉落
        // The drop table follows difficulty. A NanDu other than 0 or 1 keeps whatever drop values
        // the previous boss left.
        switch (boss.NanDu)
        {
            case 0:
                {
                    diaoLuoZhuangBei = boss.DiaoLuo00;
                    diaoLuoLv = boss.DiaoLuoGaiLv00;
                }
                break;
            case 1:
                {
                    diaoLuoZhuangBei = boss.DiaoLuo01;
                    diaoLuoLv = boss.DiaoLuoGaiLv01;
                }
                break;
        }
        #endregion

        bossXueTiao_Float = bossHP / bossHP_Max;
        // SetHP recomputes the bar fraction in floating point and redraws both the bar and the HP
        // text.
        SetHP();
        // Difficulty 0 shows a white name tagged normal; any other shows yellow and elite. The
        // level is padded to two digits, so 7 prints as "07".
        if (boss.NanDu == 0)
        {
            demonsName_Text.color = Color.white;
            demonsName_Text.text = "魔王" + PlayerDataModel.GetInstance().LoadLevel_Int.ToString("00") + "：" + bossName + "(普通)";
        }
        else
        {
            demonsName_Text.color = Color.yellow;
            demonsName_Text.text = "魔王" + PlayerDataModel.GetInstance().LoadLevel_Int.ToString("00") + "：" + bossName + "(精英)";
        } 
    }

    public void PanDuanXiangKe()
    {
        long hitBoss = PlayerDataModel.GetInstance().HeroHitBoss(100);
        // XiangKe is read as -1, 0 or 1: 1 shows xiangKeGO, -1 shows beiKeGO, and 0 hides both.
        // Any other value leaves the markers as they were.
        switch (PlayerDataModel.GetInstance().XiangKe)
        {
            case 0:
                xiangKeGO.SetActive(false);
                beiKeGO.SetActive(false);
                break;
            case -1:
                xiangKeGO.SetActive(false);
                beiKeGO.SetActive(true);
                break;
            case 1:
                xiangKeGO.SetActive(true);
                beiKeGO.SetActive(false);
                break;
        }
    }


    #region 点击怪物怪物
    public void OnClick()
    {
        // Taps on a dead boss do nothing. Only a live boss reaches DemonsTap.
        if (isDead)
        {
            return;
        }
        else
        {
            DemonsTap();
        }
    }
    #endregion

    /// <summary>
    /// 宝箱出现
    /// </summary>
    public void BaoXiangChuXian()
    {
        // Only raises the flag. Update then waits 0.1 s and calls BaoXiangIsKai.
        baoXiangIsChuXian = true;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // Resets the game-over and chest flags so a reloaded scene starts clean. The lookups below
        // rely on these exact scene object and child names existing.
        PlayerDataModel.GetInstance().IsGameOver = false;
        baoXiangIsOpen = false;
        baoXiangIsChuXian = false;
        bossImage = bossImageGO.GetComponent<Image>();
        bossXueTiao_Image = GameObject.Find("BossXueTiao_Image").GetComponent<Image>();
        bossXueTiao_Image.fillAmount = 1;
        bossGongJiTiao_Image = GameObject.Find("BossGongJiTiao_Image").GetComponent<Image>();
        bossGongJiTiao_Image.fillAmount = 0;
        FindGameObject(TapDamageText_GO, "Damage_Text");
        FindGameObject(Canvas_GO, "Canvas");
        FindGameObject(TX_DianJi, "TX_Hit_DianJi");
        FindGameObject(TX_DianJi_ZiDong, "TX_Hit_DianJi_ZiDong");
        teXieImage = bossTeXieGO.transform.Find("JiaoSe_Image").GetComponent<Image>();
        teXie_Animator = bossTeXieGO.GetComponent<Animator>();
        JiNengName_Text = bossTeXieGO.transform.Find("Text").GetComponent<Text>();
        jiNengKuangDongHua = jiNengKuang.GetComponent<Animator>();
        jiNengKuangText = jiNengKuang.transform.Find("Text").GetComponent<Text>();
        // The GameGUI lookup runs only when no reference is already assigned.
        if (gameGUI == null)
        {
            gameGUI = GameObject.Find("GameManager").GetComponent<GameGUI>();
        }

        #region hero相关
        heroManager01 = hero01.GetComponent<HeroManager>();
        heroManager02 = hero02.GetComponent<HeroManager>();
        heroManager03 = hero03.GetComponent<HeroManager>();
        heroManager04 = hero04.GetComponent<HeroManager>();
        heroManager05 = hero05.GetComponent<HeroManager>();
        heroManager06 = hero06.GetComponent<HeroManager>();
        #endregion
        myButton = gameObject.GetComponent<Button>();
        musicManager = GetComponent<MusicManager>();
        canvas = Canvas_GO.GetComponent<Canvas>();
        demonsAnimator = gameObject.GetComponent<Animator>();
        dianJiAnimator = TX_DianJi.GetComponent<Animator>();
        lianJiDongHua = lianJiGo.GetComponent<Animator>();
        ziDongDianJiAnimator = TX_DianJi_ZiDong.GetComponent<Animator>();
        chongWuHitAnimator = TX_ChongWuHit.GetComponent<Animator>();
        jiQiDianJiAnimator = TX_DianJi_JiQi.GetComponent<Animator>();
        zhiLiaoAnimator = TX_ZhiLiao.GetComponent<Animator>();
        shengDunAnimator = TX_ShengDun.GetComponent<Animator>();
        TX_Buff_Animator = TX_BuffGO.GetComponent<Animator>();
        TX_Buff_RedText = TX_BuffGO.transform.Find("Text_Red").GetComponent<Text>();
        TX_Buff_GreenText = TX_BuffGO.transform.Find("Text_Green").GetComponent<Text>();
        buffLiuXueDongHua = buffLiuXueTeXiao.GetComponent<Animator>();
        buffDunFanDongHua = buffDunFanTeXiao.GetComponent<Animator>();
        baoZhaDongHua = baoZhaTeXiao.GetComponent<Animator>();
        rectTransform = Canvas_GO.transform as RectTransform;
        // These three tap-effect objects are switched on here so their animators can take the
        // triggers fired on each hit.
        TX_DianJi.SetActive(true);
        TX_DianJi_ZiDong.SetActive(true);
        TX_DianJi_JiQi.SetActive(true);
        if (gameCenter == null)
        {
            gameCenter = GameObject.Find("GameCenterExample").GetComponent<GameCenterExample>();
        }

        #region Buff
        // Each buff icon has a child "ZheZhao_Image". BossIsBuff sets its fillAmount to the share
        // of that buff's time still remaining.
        buffLiuXueTimeImage = buffLiuXueIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffXianJingTimeImage = buffXianJingIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffChenMoTimeImage = buffChenMoIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffYunXuanTimeImage = buffYunXuanIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffBianYangTimeImage = buffBianYangIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffFangYuImage = buffFangYuIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffJDFangYuImage = buffJDFangYuIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffQuSanImage = buffQuSan.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffBingDongImag = buffBingDongIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffZhaoHuoImage = buffZhaoHuoIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffPoFangImage = buffPoFangIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffZhongDuImage = buffZhongDuIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        buffZuZhouImage = buffZuZhouIcon.transform.Find("ZheZhao_Image").GetComponent<Image>();
        #endregion
    }

    private void FindGameObject(GameObject g, string n)
    {
        if (gameObject == null)
        {
            g = GameObject.Find(n);
        }
    }

    public void AddList(GameObject g)
    {
        // Duplicates are allowed. A hero added twice is twice as likely to be picked by the
        // random-target skills.
        herosList.Add(g);
    }

    public void RemoveList(GameObject r)
    {
        // Removes only the first occurrence of the hero.
        herosList.Remove(r);
    }

    /// <summary>
    /// 保存怪物血量
    /// </summary>
    private void SaveHP()
    {

        // Persists current HP, remaining bars and elapsed time, which BossFuHuo reads back on the
        // next load.
        PlayerDataModel.GetInstance().SetShengYuHp(bossHP, bossHPShu, bossTime_Float);
    }

    #region BossBuff相关
    #region 流血属性
    /// <summary>
    /// Read-only views of the boss's debuff and defence flags for other components.
    /// </summary>
    public bool BossIsLiuXue { get { return bossIsLiuXue; } }
    #endregion

    #region 沉默属性
    public bool BossIsChenMo { get { return bossIsChenMo; } }
    #endregion

    #region 晕眩属性
    public bool BossIsYunXuan { get { return bossIsYunXuan; } }
    #endregion

    #region 陷阱属性
    public bool BossIsXianJing { get { return bossIsXianJing; } }
    #endregion

    #region 变羊属性
    /// <summary>
    /// Exposes the fixed 15-second sheep duration.
    /// </summary>
    public float BianYangTime { get { return bianYangTime; } }
    public bool BossIsBianYang { get { return bossIsBianYang; } }
    #endregion

    #region 防御属性
    /// <summary>
    /// Current defence factor: 1 off, 10 defence, 50 absolute defence.
    /// </summary>
    public long FangYuJiaCheng { get { return fangYuJiaCheng; } }
    public bool BossIsFangYu { get { return bossIsFangYu; } }
    #endregion

    #region 驱散属性
    public bool BossIsQuSan { get { return bossIsQuSan; } }
    #endregion

    #region 着火
    public bool BossIsZhaoHuo
    {
        get { return bossIsZhaoHuo; }
    }
    #endregion

    #region 冰冻
    public bool BossIsBingDong { get { return bossIsBingDong; } }
    #endregion

    #region 破防
    public bool BossIsPoFang { get { return bossIsPoFang; } }
    #endregion

    #region 中毒
    public bool BossIsZhongDu { get { return bossIsZhongDu; } }
    #endregion

    #region 诅咒
    public bool BossIsZuZhou { get { return bossIsZuZhou; } }
    #endregion

    /// <summary>
    /// Decides whether a debuff lands: a uniform roll in [0,1] must beat bossJiNengDuoBi, or the
    /// boss must be trapped. Dispel then still blocks it. With a resist of 0.25 about three debuffs
    /// in four land. Each failure shows a green popup and returns false, so the caller applies
    /// nothing.
    /// </summary>
    private bool PanDuanZhongBuff()
    {
        //判断"技能成功施放率"几率，处于陷阱中时一定施放成功
        if (UnityEngine.Random.Range(0f, 1f) > bossJiNengDuoBi || bossIsXianJing)
        {
            //判断"技能成功施放"后的"技能成功命中目标"几率
            if (bossIsQuSan)
            {
                //免疫Debuff
                TX_Buff_GreenText.text = "免疫";
                TX_Buff_Animator.SetTrigger("Buff_Miss");
                return false;
            }
            return true;
        }
        else
        {
            TX_Buff_GreenText.text = "未命中";
            TX_Buff_Animator.SetTrigger("Buff_Miss");
            return false;
        }
    }

    #region 流血等持续伤害Buff方法
    /// <summary>
    /// Applies bleed with per-tick damage dg. Re-applying while it runs replaces the damage but
    /// keeps the current timer, because only BossIsBuff resets b_LiuXueTime.
    /// </summary>
    public void BossLiuXue(long dg)
    {
        if (PanDuanZhongBuff())
        {
            liuXueDamage = dg;
            TX_Buff_RedText.text = "流血";
            TX_Buff_Animator.SetTrigger("Buff_Zhong");
            bossIsLiuXue = true;
            buffLiuXueIcon.SetActive(true);
        }
    }

    public void BossLiuXueIsOver()
    {
        // Clears damage, flag and icon. The elapsed time and tick mark are reset by BossIsBuff
        // right after it calls this.
        liuXueDamage = 0;
        bossIsLiuXue = false;
        buffLiuXueIcon.SetActive(false);
    }

    /// <summary>
    /// Applies burn with per-tick damage dg. Re-applying replaces the damage without restarting the
    /// timer.
    /// </summary>
    public void BossZhaoHuo(long dg)
    {
        if (PanDuanZhongBuff())
        {
            zhaoHuoDamage = dg;
            TX_Buff_RedText.text = "着火";
            TX_Buff_Animator.SetTrigger("Buff_Zhong");
            bossIsZhaoHuo = true;
            buffZhaoHuoIcon.SetActive(true);
        }
    }

    public void BossZhaoHuoOver()
    {
        zhaoHuoDamage = 0;
        bossIsZhaoHuo = false;
        buffZhaoHuoIcon.SetActive(false);
    }

    /// <summary>
    /// Applies poison with per-tick damage dg. Re-applying replaces the damage without restarting
    /// the timer.
    /// </summary>
    public void BossZhongDu(long dg)
    {
        if (PanDuanZhongBuff())
        {
            zhongDuDamage = dg;
            TX_Buff_RedText.text = "中毒";
            TX_Buff_Animator.SetTrigger("Buff_Zhong");
            bossIsZhongDu = true;
            buffZhongDuIcon.SetActive(true);
        }
    }

    public void BossZhongDuOver()
    {
        zhongDuDamage = 0;
        bossIsZhongDu = false;
        buffZhongDuIcon.SetActive(false);
    }

    /// <summary>
    /// Applies curse with per-tick damage dg. Re-applying replaces the damage without restarting
    /// the timer.
    /// </summary>
    public void BossZhongZuZhou(long dg)
    {
        if (PanDuanZhongBuff())
        {
            zuZhouDamage = dg;
            TX_Buff_RedText.text = "诅咒";
            TX_Buff_Animator.SetTrigger("Buff_Zhong");
            bossIsZuZhou = true;
            buffZuZhouIcon.SetActive(true);
        }
    }

    public void BossZuZhouOver()
    {
        zuZhouDamage = 0;
        bossIsZuZhou = false;
        buffZuZhouIcon.SetActive(false);
    }

    /// <summary>
    /// Applies freeze with per-tick damage dg. While active, Update also stops both bars.
    /// </summary>
    public void BossBingDong(long dg)
    {
        if (PanDuanZhongBuff())
        {
            bingDongDamage = dg;
            TX_Buff_RedText.text = "冰冻";
            TX_Buff_Animator.SetTrigger("Buff_Zhong");
            bossIsBingDong = true;
            buffBingDongIcon.SetActive(true);
        }
    }
    public void BossBingDongOver()
    {
        bingDongDamage = 0;
        bossIsBingDong = false;
        buffBingDongIcon.SetActive(false);
    }
    #endregion

    #region 不持续时间的Buff方法

    #region 破防
    /// <summary>
    /// Armour break works only while a defence is up. If it lands, it ends the defence at once and
    /// starts a 10-second break. Otherwise it just shows "无效".
    /// </summary>
    public void BossPoFang()
    {
        if (PanDuanZhongBuff())
        {
            //判断怪物防御状态是否开启破防
            if (bossIsFangYu)
            {
                TX_Buff_RedText.text = "破防";
                TX_Buff_Animator.SetTrigger("Buff_Zhong");
                bossIsPoFang = true;
                buffPoFangIcon.SetActive(true);
                BossFangYuOver();
            }
            else
            {
                TX_Buff_GreenText.text = "无效";
                TX_Buff_Animator.SetTrigger("Buff_Miss");
            }
        }
    }
    public void BossPoFangOver()
    {
        bossIsPoFang = false;
        buffPoFangIcon.SetActive(false);
    }
    #endregion

    #region Buff_沉默
    /// <summary>
    /// Silence, once landed, keeps the skill bar at zero for 10 seconds.
    /// </summary>
    public void BossChenMo()
    {
        if (PanDuanZhongBuff())
        {
            TX_Buff_RedText.text = "沉默";
            TX_Buff_Animator.SetTrigger("Buff_Zhong");
            bossIsChenMo = true;
            buffChenMoIcon.SetActive(true);
        }
    }
    public void BossChenMoIsOver()
    {
        bossIsChenMo = false;
        buffChenMoIcon.SetActive(false);
    }
    #endregion

    #region Buff_陷阱
    /// <summary>
    /// A trap sets the player-side trap bonus to 2 and divides bar progress by 5 and 4. A 3-second
    /// attack bar then needs 15 real seconds.
    /// </summary>
    public void BossXianJing()
    {
        if (PanDuanZhongBuff())
        {
            TX_Buff_RedText.text = "踩中陷阱";
            TX_Buff_Animator.SetTrigger("Buff_Zhong");
            bossIsXianJing = true;
            buffXianJingIcon.SetActive(true);
            PlayerDataModel.GetInstance().SetXianJingJiaCheng(2);
            bossHit_Time_BeiShu = 5;
            bossJN_Time_BeiShu = 4;
        }
    }
    public void BossXianJingIsOver()
    {
        // Restores both divisors and the player bonus to 1.
        bossIsXianJing = false;
        buffXianJingIcon.SetActive(false);
        PlayerDataModel.GetInstance().SetXianJingJiaCheng(1);
        bossHit_Time_BeiShu = 1;
        bossJN_Time_BeiShu = 1;
    }
    #endregion

    #region Buff_晕眩
    /// <summary>
    /// Stun lasts only half a second, but it pauses both bars entirely while it runs.
    /// </summary>
    public void BossYunXuan()
    {
        if (PanDuanZhongBuff())
        {
            TX_Buff_RedText.text = "晕眩";
            TX_Buff_Animator.SetTrigger("Buff_Zhong");
            bossIsYunXuan = true;
            buffYunXuanIcon.SetActive(true);
        }
    }
    public void BossYunXuanIsOver()
    {
        bossIsYunXuan = false;
        buffYunXuanIcon.SetActive(false);
    }
    #endregion

    #region Buff_变羊
    /// <summary>
    /// Sheep does not go through PanDuanZhongBuff, so it always takes hold. If dispel is active,
    /// BossIsBuff ends it again on the next frame.
    /// </summary>
    public void BossBianYang()
    {
        TX_Buff_RedText.text = "变羊";
        TX_Buff_Animator.SetTrigger("Buff_Zhong");
        bossIsBianYang = true;
        MusicManager.instance.PlaySingle_Boss_01(bossBianYang);
        buffBianYangIcon.SetActive(true);
        bossImage.sprite = bossBianYangSprite;
        // The player-side bonus changes first, then all six hero managers get GetHeroShuXing. The
        // bonus must already be 3 when they run.
        PlayerDataModel.GetInstance().SetBianYangJiaCheng(3);
        heroManager01.GetHeroShuXing();
        heroManager02.GetHeroShuXing();
        heroManager03.GetHeroShuXing();
        heroManager04.GetHeroShuXing();
        heroManager05.GetHeroShuXing();
        heroManager06.GetHeroShuXing();
    }
    /// <summary>
    /// Restores the boss sprite and sets the bonus back to 1 before the six hero managers are
    /// called again.
    /// </summary>
    public void BossBianYangIsOver()
    {
        bossIsBianYang = false;
        MusicManager.instance.PlaySingle_Boss_01(bossAttackSound01);
        buffBianYangIcon.SetActive(false);
        bossImage.sprite = boss.ShengWuSprite;
        PlayerDataModel.GetInstance().SetBianYangJiaCheng(1);
        heroManager01.GetHeroShuXing();
        heroManager02.GetHeroShuXing();
        heroManager03.GetHeroShuXing();
        heroManager04.GetHeroShuXing();
        heroManager05.GetHeroShuXing();
        heroManager06.GetHeroShuXing();
    }
    #endregion

    #region Buff_防御
    /// <summary>
    /// Reached only through Invoke("BossFangYu") from BossJiNeng. Armour break blocks it. Otherwise
    /// it sets factor 10, restarts the 30-second timer and hides the absolute-defence icon, since
    /// only one defence shows at a time.
    /// </summary>
    private void BossFangYu()
    {
        if (bossIsPoFang)
        {
            TX_Buff_RedText.text = "防御失败";
            TX_Buff_Animator.SetTrigger("Buff_Zhong");
        }
        else
        {
            buffFangYuIcon.SetActive(true);
            TX_Buff_GreenText.text = "防御";
            TX_Buff_Animator.SetTrigger("Buff_Miss");
            bossIsFangYu = true;
            fangYuJiaCheng = 10;
            b_FangYuTime = 0;
            buffJDFangYuIcon.SetActive(false);
        }
    }
    #endregion

    #region Buff_绝对防御
    /// <summary>
    /// Reached only through Invoke from BossJiNeng. Like BossFangYu, but factor 50 and the other
    /// icon.
    /// </summary>
    private void BossJDFangYu()
    {
        if (bossIsPoFang)
        {
            //处于破防状态时无法防御
            TX_Buff_RedText.text = "绝对防御失败";
            TX_Buff_Animator.SetTrigger("Buff_Zhong");
        }
        else
        {
            buffJDFangYuIcon.SetActive(true);
            TX_Buff_GreenText.text = "绝对防御";
            TX_Buff_Animator.SetTrigger("Buff_Miss");
            bossIsFangYu = true;
            fangYuJiaCheng = 50;
            b_FangYuTime = 0;
            buffFangYuIcon.SetActive(false);
        }
    }
    #endregion

    #region Buff_驱散
    /// <summary>
    /// Reached only through Invoke from BossJiNeng. It lasts 30 s; BossIsBuff counts it down and
    /// calls BossQuSanOver.
    /// </summary>
    private void BossQuSan()
    {
        bossIsQuSan = true;
        buffQuSan.SetActive(true);
    }
    private void BossQuSanOver()
    {
        bossIsQuSan = false;
        buffQuSan.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Resets the factor to 1 and hides both defence icons. BossPoFang and the timeout in
    /// BossIsBuff both call it.
    /// </summary>
    private void BossFangYuOver()
    {
        bossIsFangYu = false;
        fangYuJiaCheng = 1;
        buffJDFangYuIcon.SetActive(false);
        buffFangYuIcon.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Buff持续时间
    /// </summary>
    private void BossIsBuff()
    {
        // The shield fades after shengDunTime seconds or on death, and its timer is zeroed for the
        // next shield.
        if (isShengDun)
        {
            i_ShengDun += Time.deltaTime;
            if (i_ShengDun >= shengDunTime || isDead)
            {
                ShengDunXiaoShi();
                i_ShengDun = 0;
            }
        }
        #region 持续伤害Buff
        // Every timed block below has the same shape. Advance the elapsed time, deal a tick when a
        // tick mark is passed, set the icon mask to 1 − elapsed/duration (2.5 s of 10 gives 0.75),
        // then end and reset on timeout, death or dispel.
        if (bossIsLiuXue)
        {
            b_LiuXueTime += Time.deltaTime;
            if (b_LiuXueTime >= i_LiuXue)
            {
                LiuXueShangHai();
                i_LiuXue++;
            }
            buffLiuXueTimeImage.fillAmount = 1 - b_LiuXueTime / liuXueTime;
            // Bleed ends on its 10 s, on death, or as soon as dispel is active.
            if (b_LiuXueTime >= liuXueTime || isDead || bossIsQuSan)
            {
                BossLiuXueIsOver();
                b_LiuXueTime = 0;
                i_LiuXue = 1;
            }
        }

        if (bossIsZhaoHuo)
        {
            b_ZhaoHuo += Time.deltaTime;
            if (b_ZhaoHuo >= i_ZhaoHuo)
            {
                ZhaoHuoShangHai();
                i_ZhaoHuo++;
            }
            buffZhaoHuoImage.fillAmount = 1 - b_ZhaoHuo / zhaoHuoTime;
            if (b_ZhaoHuo >= zhaoHuoTime || isDead || bossIsQuSan)
            {
                BossZhaoHuoOver();
                b_ZhaoHuo = 0;
                i_ZhaoHuo = 1;
            }
        }
        // Freeze advances its tick mark by 0.3 instead of 1.
        if (bossIsBingDong)
        {
            b_BingDong += Time.deltaTime;
            if (b_BingDong >= i_BingDong)
            {
                BingDongShangHai();
                i_BingDong += 0.3f;
            }
            buffBingDongImag.fillAmount = 1 - b_BingDong / bingDongTime;
            if (b_BingDong >= bingDongTime || isDead || bossIsQuSan)
            {
                BossBingDongOver();
                b_BingDong = 0;
                i_BingDong = 0.3f;
            }
        }
        if (bossIsZhongDu)
        {
            b_ZhongDu += Time.deltaTime;
            if (b_ZhongDu >= i_ZhongDu)
            {
                ZhongDuShangHai();
                i_ZhongDu++;
            }
            buffZhongDuImage.fillAmount = 1 - b_ZhongDu / zhongDuTime;
            if (b_ZhongDu >= zhongDuTime || isDead || bossIsQuSan)
            {
                BossZhongDuOver();
                b_ZhongDu = 0;
                i_ZhongDu = 1;
            }
        }
        // Curse also uses a 0.3-second tick mark.
        if (bossIsZuZhou)
        {
            b_ZuZhou += Time.deltaTime;
            if (b_ZuZhou >= i_ZuZhou)
            {
                ZuZhouShangHai();
                i_ZuZhou += 0.3f;
            }
            buffZuZhouImage.fillAmount = 1 - b_ZuZhou / zuZhouTime;
            if (b_ZuZhou >= zuZhouTime || isDead || bossIsQuSan)
            {
                BossZuZhouOver();
                b_ZuZhou = 0;
                i_ZuZhou = 0.3f;
            }
        }

        #endregion

        #region 沉默
        // Silence, trap, stun and sheep below have no damage ticks, only a countdown.
        if (bossIsChenMo)
        {
            b_ChenMoTime += Time.deltaTime;
            buffChenMoTimeImage.fillAmount = 1 - b_ChenMoTime / chenMoTime;
            if (b_ChenMoTime >= chenMoTime || isDead || bossIsQuSan)
            {
                BossChenMoIsOver();
                b_ChenMoTime = 0;
            }
        }
        #endregion

        #region 陷阱
        if (bossIsXianJing)
        {
            b_XianJingTime += Time.deltaTime;
            buffXianJingTimeImage.fillAmount = 1 - b_XianJingTime / xianJingTime;
            if (b_XianJingTime >= xianJingTime || isDead || bossIsQuSan)
            {
                BossXianJingIsOver();
                b_XianJingTime = 0;
            }
        }
        #endregion

        #region 晕眩
        if (bossIsYunXuan)
        {
            b_YunXuanTime += Time.deltaTime;
            buffYunXuanTimeImage.fillAmount = 1 - b_YunXuanTime / yunXuanTime;
            if (b_YunXuanTime >= yunXuanTime || isDead || bossIsQuSan)
            {
                BossYunXuanIsOver();
                b_YunXuanTime = 0;
            }
        }
        #endregion

        #region 变羊
        if (bossIsBianYang)
        {
            b_BianYangTime += Time.deltaTime;
            buffBianYangTimeImage.fillAmount = 1 - b_BianYangTime / bianYangTime;
            if (b_BianYangTime >= bianYangTime || isDead || bossIsQuSan)
            {
                BossBianYangIsOver();
                b_BianYangTime = 0;
            }
        }
        #endregion

        #region 防御
        // Defence drains whichever icon matches its factor. Dispel does not end it: only its 30 s
        // or death does.
        if (bossIsFangYu)
        {
            b_FangYuTime += Time.deltaTime;
            if (fangYuJiaCheng == 10)
            {
                //防御
                buffFangYuImage.fillAmount = 1 - b_FangYuTime / fangYuTime;
            }
            else if (fangYuJiaCheng == 50)
            {
                //绝对防御 
                buffJDFangYuImage.fillAmount = 1 - b_FangYuTime / fangYuTime;
            }
            if (b_FangYuTime >= fangYuTime || isDead)
            {
                BossFangYuOver();
                b_FangYuTime = 0;
            }
        }
        #endregion

        #region 破防
        // Armour break ends only when its 10 s run out. Death and dispel do not end it.
        if (bossIsPoFang)
        {
            b_PoFang += Time.deltaTime;
            buffPoFangImage.fillAmount = 1 - b_PoFang / poFangTime;
            if (b_PoFang >= poFangTime)
            {
                BossPoFangOver();
                b_PoFang = 0;
            }
        }
        #endregion

        #region 驱散
        // Dispel ends after 30 s or on death.
        if (bossIsQuSan)
        {
            b_QuSane += Time.deltaTime;
            buffQuSanImage.fillAmount = 1 - b_QuSane / quSanTime;
            if (b_QuSane >= quSanTime || isDead)
            {
                BossQuSanOver();
                b_QuSane = 0;
            }
        }
        #endregion
    }
    #endregion


    /// <summary>
    /// 随伤害降低怪物血量
    /// </summary>
    /// <param name="damage">伤害</param>
    public void BossRemoveHP(long damage)
    {
        // bossHP is unsigned, so a hit bigger than the remaining HP is floored to zero here
        // instead of being subtracted. The floor applies whether or not the boss is alive.
        if (((ulong)damage) > bossHP)
        {
            bossHP = 0;
        }
        else
        {
            // Otherwise the hit is subtracted exactly: 1200 HP hit for 500 leaves 700.
            bossHP -= (ulong)damage;
        }
    }

    /// <summary>
    /// 流血伤害
    /// </summary>
    private void LiuXueShangHai()
    {
        // A tick on a shielded boss spends the shield instead of dealing damage. ShengDunXiaoShi
        // does not zero i_ShengDun; ShengDunPoSun does.
        if (isShengDun)
        {
            ShengDunXiaoShi();
            return;
        }
        else
        {
            // The tick damage is divided by DiYuJiaCheng and passed through HeroHitBoss: 800 with
            // a factor of 2 becomes 500 before that. Bleed ticks credit hero 01's output. The tick
            // does not call BossIsDead, SetHP or SaveHP itself.
            long Hit = PlayerDataModel.GetInstance().HeroHitBoss(liuXueDamage / DiYuJiaCheng());
            BossRemoveHP(Hit);
            PlayerDataModel.GetInstance().AddJingYan(Hit);
            PlayerDataModel.GetInstance().AddHero01ShuChu(Hit);
            // Effects and popups are drawn only when IsTeXiao is 0. The damage is applied either
            // way.
            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 position = gameObject.GetComponent<RectTransform>().localPosition;
                buffLiuXueTeXiao.GetComponent<RectTransform>().localPosition = position;
                buffLiuXueDongHua.SetTrigger("TX_ZhiLiao");

                // The popup lands within 200 units left or right and 50 to 100 units above the
                // boss. z is pulled 1 toward the camera.
                Vector3 Newposition = position;
                Newposition.x += UnityEngine.Random.Range(-200f, 200f);
                Newposition.y += UnityEngine.Random.Range(50f, 100f);
                Newposition.z -= 1;
                FuJi = Pool.Instens.GetHerosDemageText;
                Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
                damage_Text.ShuXingDemage(Color.red, "流血 :", PlayerDataModel.GetInstance().HeroHitBoss(Hit));
                // Reparented under "TX_Text" without keeping world position, so the localPosition
                // set next is in that parent's space.
                FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                FuJi.GetComponent<RectTransform>().localPosition = Newposition;
            }
        }
    }

    /// <summary>
    /// 灼烧伤害
    /// </summary>
    private void ZhaoHuoShangHai()
    {
        if (isShengDun)
        {
            ShengDunXiaoShi();
            return;
        }
        else
        {
            // Burn ticks credit pet 01's output.
            long Hit = PlayerDataModel.GetInstance().HeroHitBoss(zhaoHuoDamage / DiYuJiaCheng());
            BossRemoveHP(Hit);
            PlayerDataModel.GetInstance().AddJingYan(Hit);
            PlayerDataModel.GetInstance().AddChongWu01ShuChu(Hit);
            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 position = gameObject.GetComponent<RectTransform>().localPosition;
                buffLiuXueTeXiao.GetComponent<RectTransform>().localPosition = position;
                buffLiuXueDongHua.SetTrigger("TX_ZhiLiao");

                Vector3 Newposition = position;
                Newposition.x += UnityEngine.Random.Range(-200f, 200f);
                Newposition.y += UnityEngine.Random.Range(50f, 100f);
                Newposition.z -= 1;
                FuJi = Pool.Instens.GetHerosDemageText;
                Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
                damage_Text.ShuXingDemage(Color.red, "着火 :", PlayerDataModel.GetInstance().HeroHitBoss(Hit));
                FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                FuJi.GetComponent<RectTransform>().localPosition = Newposition;
            }
        }
    }
    private void BingDongShangHai()
    {
        if (isShengDun)
        {
            ShengDunXiaoShi();
            return;
        }
        else
        {
            // Freeze ticks also credit pet 01's output.
            long Hit = PlayerDataModel.GetInstance().HeroHitBoss(bingDongDamage / DiYuJiaCheng());
            BossRemoveHP(Hit);
            PlayerDataModel.GetInstance().AddJingYan(Hit);
            PlayerDataModel.GetInstance().AddChongWu01ShuChu(Hit);
            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 position = gameObject.GetComponent<RectTransform>().localPosition;
                buffLiuXueTeXiao.GetComponent<RectTransform>().localPosition = position;
                buffLiuXueDongHua.SetTrigger("TX_ZhiLiao");

                Vector3 Newposition = position;
                Newposition.x += UnityEngine.Random.Range(-200f, 200f);
                Newposition.y += UnityEngine.Random.Range(50f, 100f);
                Newposition.z -= 1;
                FuJi = Pool.Instens.GetHerosDemageText;
                Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
                damage_Text.ShuXingDemage(Color.red, "冰冻 :", PlayerDataModel.GetInstance().HeroHitBoss(Hit));
                FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                FuJi.GetComponent<RectTransform>().localPosition = Newposition;
            }
        }
    }
    private void ZuZhouShangHai()
    {
        if (isShengDun)
        {
            ShengDunXiaoShi();
            return;
        }
        else
        {
            // Curse ticks credit hero 02's output.
            long Hit = PlayerDataModel.GetInstance().HeroHitBoss(zuZhouDamage / DiYuJiaCheng());
            BossRemoveHP(Hit);
            PlayerDataModel.GetInstance().AddJingYan(Hit);
            PlayerDataModel.GetInstance().AddHero02ShuChu(Hit);
            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 position = gameObject.GetComponent<RectTransform>().localPosition;
                buffLiuXueTeXiao.GetComponent<RectTransform>().localPosition = position;
                buffLiuXueDongHua.SetTrigger("TX_ZhiLiao");

                Vector3 Newposition = position;
                Newposition.x += UnityEngine.Random.Range(-200f, 200f);
                Newposition.y += UnityEngine.Random.Range(50f, 100f);
                Newposition.z -= 1;
                FuJi = Pool.Instens.GetHerosDemageText;
                Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
                damage_Text.ShuXingDemage(Color.red, "诅咒 :", PlayerDataModel.GetInstance().HeroHitBoss(Hit));
                FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                FuJi.GetComponent<RectTransform>().localPosition = Newposition;
            }
        }
    }
    private void ZhongDuShangHai()
    {
        if (isShengDun)
        {
            ShengDunXiaoShi();
            return;
        }
        else
        {
            // Poison ticks credit hero 03's output.
            long Hit = PlayerDataModel.GetInstance().HeroHitBoss(zhongDuDamage / DiYuJiaCheng());
            BossRemoveHP(Hit);
            PlayerDataModel.GetInstance().AddJingYan(Hit);
            PlayerDataModel.GetInstance().AddHero03ShuChu(Hit);
            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 position = gameObject.GetComponent<RectTransform>().localPosition;
                buffLiuXueTeXiao.GetComponent<RectTransform>().localPosition = position;
                buffLiuXueDongHua.SetTrigger("TX_ZhiLiao");

                Vector3 Newposition = position;
                Newposition.x += UnityEngine.Random.Range(-200f, 200f);
                Newposition.y += UnityEngine.Random.Range(50f, 100f);
                Newposition.z -= 1;
                FuJi = Pool.Instens.GetHerosDemageText;
                Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
                damage_Text.ShuXingDemage(Color.red, "中毒 :", PlayerDataModel.GetInstance().HeroHitBoss(Hit));
                FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                FuJi.GetComponent<RectTransform>().localPosition = Newposition;
            }
        }
    }

    /// <summary>
    /// 反伤
    /// </summary>
    public void BossDunFan()
    {
        if (isShengDun)
        {
            ShengDunXiaoShi();
            return;
        }
        else
        {
            // Multiplier from the first skill entry of artifact slot 4. When it is not 1, it adds
            // Damage × a × 0.1 on top of the base.
            int a = ZhuangBeiPool.Instens.ShenQi[4].MSJiNeng[0].Array[0].TiShengBeiShu;
            long b = 0;
            if (a != 1)
            {
                b = (long)(HeroPool.Instens.SuoYouHero[4].Damage * (a * 0.1f));
            }
            // Base reflect is 20 times hero slot 4's Damage, plus the bonus, divided by
            // DiYuJiaCheng. For Damage 100 and a = 5: b = 50, so 2050 before HeroHitBoss.
            long Hit = PlayerDataModel.GetInstance().HeroHitBoss(((HeroPool.Instens.SuoYouHero[4].Damage * 20) + b) / DiYuJiaCheng());
            BossRemoveHP(Hit);
            PlayerDataModel.GetInstance().AddJingYan(PlayerDataModel.GetInstance().HeroHitBoss(Hit));
            // Reflect damage is credited to hero 05, the hero at pool index 4.
            PlayerDataModel.GetInstance().AddHero05ShuChu(PlayerDataModel.GetInstance().HeroHitBoss(Hit));
            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 position = gameObject.GetComponent<RectTransform>().localPosition;
                buffDunFanTeXiao.GetComponent<RectTransform>().localPosition = position;
                buffDunFanDongHua.SetTrigger("TX_DunFan");

                Vector3 Newposition = position;
                Newposition.x += UnityEngine.Random.Range(-200f, 200f);
                Newposition.y += UnityEngine.Random.Range(50f, 100f);
                Newposition.z -= 1;
                FuJi = Pool.Instens.GetHerosDemageText;
                Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
                damage_Text.ShuXingDemage(Color.yellow, "反伤 :", PlayerDataModel.GetInstance().HeroHitBoss(Hit));
                FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                FuJi.GetComponent<RectTransform>().localPosition = Newposition;
            }
        }
    }

    /// <summary>
    /// 水爆伤害
    /// </summary>
    public void BossBaoZhaShangHai(long demage)
    {
        if (isShengDun)
        {
            ShengDunXiaoShi();
            return;
        }
        else
        {
            // The same scaled value is computed three times: for HP, experience and hero 06's
            // output.
            BossRemoveHP(PlayerDataModel.GetInstance().HeroHitBoss(demage / DiYuJiaCheng()));
            PlayerDataModel.GetInstance().AddJingYan(PlayerDataModel.GetInstance().HeroHitBoss(demage / DiYuJiaCheng()));
            PlayerDataModel.GetInstance().AddHero06ShuChu(PlayerDataModel.GetInstance().HeroHitBoss(demage / DiYuJiaCheng()));
            if (PlayerDataModel.GetInstance().IsTeXiao == 0)
            {
                Vector3 position = gameObject.GetComponent<RectTransform>().localPosition;
                baoZhaTeXiao.GetComponent<RectTransform>().localPosition = position;
                baoZhaDongHua.SetTrigger("TX_BaoZha");

                Vector3 Newposition = position;
                Newposition.x += UnityEngine.Random.Range(-200f, 200f);
                Newposition.y += UnityEngine.Random.Range(50f, 100f);
                Newposition.z -= 1;
                FuJi = Pool.Instens.GetHerosDemageText;
                Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
                damage_Text.ShuXingDemage(new Color(0f, 1, 1, 1), "水爆 :", PlayerDataModel.GetInstance().HeroHitBoss(demage / DiYuJiaCheng()));
                FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
                FuJi.GetComponent<RectTransform>().localPosition = Newposition;
            }
        }
    }

    private void Update()
    {
        #region Boss存活时间递增
        // Survival time counts only while the boss lives and the game is not over. BossIsBuff
        // still runs every frame, so death can end running effects.
        if (!isDead && !PlayerDataModel.GetInstance().IsGameOver)
        {
            bossTime_Float += Time.deltaTime;
        }
        BossIsBuff();
        #endregion

        #region BOSS死亡
        // While dead, both bars and their progress are zeroed and HP is forced to 0 and redrawn
        // every frame. A lingering shield is removed.
        if (isDead)
        {
            i_GJ = 0;
            i_JN = 0;
            bossGongJiTiao_Image.fillAmount = 0;
            bossJiNengTiao_Image.fillAmount = 0;
            bossHP = 0;
            SetHP();

            if (isShengDun)
            {
                ShengDunXiaoShi();
            }
        }
        #endregion

        #region 英雄全灭
        else if (herosList.Count == 0)
        {
            // With no heroes left, both bars are held at zero so nothing is cast at an empty list.
            bossGongJiTiao_Image.fillAmount = 0;
            bossJiNengTiao_Image.fillAmount = 0;
            i_GJ = 0;
            i_JN = 0;
        }
        #endregion

        #region 攻击
        else
        {
            #region Buff_攻击
            // Stun or freeze pauses both bars at their current progress.
            if (!bossIsYunXuan && !bossIsBingDong)
            {
                // Progress divided by the trap divisor. A 2-second bar fires every 2 s normally
                // and every 10 s when trapped.
                i_GJ += Time.deltaTime / bossHit_Time_BeiShu;
                bossGongJiTiao_Image.fillAmount = i_GJ / bossHit_Time;
                if (i_GJ >= bossHit_Time)
                {
                    i_GJ = 0;
                    BossHitHero();
                }

                // The skill bar resets whenever there are no skills, or during silence or sheep.
                // This also means BossJiNeng never sees an empty JN_List.
                if (JN_List.Count == 0 || bossIsChenMo || bossIsBianYang)
                {
                    bossJiNengTiao_Image.fillAmount = 0;
                    i_JN = 0;
                }
                else
                {
                    i_JN += Time.deltaTime / bossJN_Time_BeiShu;
                    bossJiNengTiao_Image.fillAmount = i_JN / bossJN_Time;
                    if (i_JN >= bossJN_Time)
                    {
                        i_JN = 0;
                        BossJiNeng();
                    }
                }
            }
            #endregion
        }
        #endregion

        #region 宝箱打开
        // The chest opens 0.1 s after BaoXiangChuXian raises the flag.
        if (baoXiangIsChuXian)
        {
            i_BaoXiang += Time.deltaTime;
            if (i_BaoXiang >= 0.1f)
            {
                i_BaoXiang = 0;
                BaoXiangIsKai();
            }
        }
        #endregion

        #region 挑战失败
        // Losing every hero ends the fight only on elite difficulty or from level 50 up. On normal
        // levels 1–49 the bars just freeze. IsGameOver is set so this fires once.
        if (herosList.Count == 0 && !PlayerDataModel.GetInstance().IsGameOver)
        {
            if (boss.NanDu > 0 || PlayerDataModel.GetInstance().LoadLevel_Int > 49)
            {
                GameOver();
                PlayerDataModel.GetInstance().IsGameOver = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// 挑战失败
    /// </summary>
    private void GameOver()
    {
        // The game-over screen opens one second later through Invoke by name, and the game-over
        // music starts at once.
        Invoke("OpenGameOver", 1f);
        MusicManager.instance.GameOverBGM();
    }

    private void OpenGameOver()
    {
        // Saved fight data is deleted so the next load starts a fresh boss.
        PlayerDataModel.GetInstance().DeleteBossZDDate();
        GameGUI.instance.OpenGameOver();
    }


    #region 神盾
    public void AddShengDun()
    {
        // Raises the shield. The next damage path that checks isShengDun spends it.
        shengDunAnimator.SetTrigger("ChuXian");
        isShengDun = true;
    }
    private void ShengDunXiaoShi()
    {
        // The fade path leaves i_ShengDun untouched.
        shengDunAnimator.SetTrigger("XiaoShi");
        isShengDun = false;
    }
    private void ShengDunPoSun()
    {
        // The break path, used by taps, pet hits and hero hits, zeroes the shield timer before
        // clearing the flag.
        i_ShengDun = 0;
        shengDunAnimator.SetTrigger("PoSun");
        isShengDun = false;
    }
    #endregion

    #region BOSS加血
    /// <summary>
    /// 给boss加血
    /// </summary>
    /// <param name="a">血量</param>
    public void AddHP(long a)
    {
        // The heal passes through HeroHitBoss and is clamped to bossHP_Max: 900 of 1000 healed by
        // 300 ends at 1000. It never restores a spent bar.
        bossHP += (ulong)PlayerDataModel.GetInstance().HeroHitBoss(a);
        if (bossHP > bossHP_Max)
        {
            bossHP = bossHP_Max;
        }
        Vector3 position = gameObject.GetComponent<RectTransform>().localPosition;

        // Only the heal effect depends on IsTeXiao. The green heal number below is always spawned.
        if(PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            TX_ZhiLiao.GetComponent<RectTransform>().localPosition = position;
            zhiLiaoAnimator.SetTrigger("TX_ZhiLiao");
        }
        
        Vector3 Newposition = position;
        Newposition.x += UnityEngine.Random.Range(-200f, 200f);
        Newposition.y += UnityEngine.Random.Range(50f, 100f);
        Newposition.z -= 1;
        FuJi = Pool.Instens.GetHerosDemageText;
        Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
        damage_Text.ShuXingDemage(Color.green, "治疗 :", PlayerDataModel.GetInstance().HeroHitBoss(a));
        FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
        FuJi.GetComponent<RectTransform>().localPosition = Newposition;
    }
    #endregion
    #region BOSS技能
    private void BossJiNeng()
    {
        demonsAnimator.SetTrigger("GongJiDongHua");
        MusicManager.instance.PlaySingle_Boss_01(bossAttackSound01);
        // The default is overwritten at once by a uniform pick from JN_List. Update guarantees the
        // list is non-empty before calling.
        JiNeng s = JiNeng.piKan;
        s = JN_List[UnityEngine.Random.Range(0,JN_List.Count)];
        // With effects on, the skill name plays through BossTeXieManager; otherwise it shows in
        // the skill frame.
        if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            BossTeXieManager.Instens.PlayTeXie(boss.ShengWuSprite, GetJiNengXinXi.Instens().JiNengName(s));
        }
        else
        {
            jiNengKuangText.text = GetJiNengXinXi.Instens().JiNengName(s);
            jiNengKuangDongHua.SetTrigger("TX_JiNengKuang");
        }
        #region BOSS技能执行
        // Each skill runs 0.1 s later through Invoke by method name, so these strings must match
        // the private method names below exactly. Skills with no case here do nothing.
        switch (s)
        {
            case JiNeng.piKan:
                {
                    Invoke("JN_PiKan", 0.1f);
                }
                break;
            case JiNeng.sleep_DanTi:
                {
                    Invoke("JN_Sleep_DanTi", 0.1f);
                }
                break;
            case JiNeng.sleep_All:
                {
                    Invoke("JN_Sleep", 0.1f);
                }
                break;
            case JiNeng.huoYan_All:
                {
                    Invoke("JN_HuoYan", 0.1f);
                }
                break;
            case JiNeng.duWu_DanTi:
                {
                    Invoke("JN_Du_DanTi", 0.1f);
                }
                break;
            case JiNeng.duWu_All:
                {
                    Invoke("JN_Du", 0.1f);
                }
                break;
            case JiNeng.hunLuan_DanTi:
                {
                    Invoke("JN_HunLuan_DanTi", 0.1f);
                }
                break;
            case JiNeng.hunLuan_All:
                {
                    Invoke("JN_HunLuan", 0.1f);
                }
                break;
            case JiNeng.lianJi:
                {
                    // The combo schedules three separate hits at 0.1, 0.3 and 0.5 s. Each one
                    // picks its own random target.
                    Invoke("JN_SanLianJi", 0.1f);
                    Invoke("JN_SanLianJi", 0.3f);
                    Invoke("JN_SanLianJi", 0.5f);
                }
                break;
            case JiNeng.bingDong_DanTi:
                {
                    Invoke("JN_BingDong_DanTi", 0.1f);
                }
                break;
            case JiNeng.bingDong_All:
                {
                    Invoke("JN_BingDong", 0.1f);
                }
                break;
            case JiNeng.tunShi_DanTi:
                {
                    Invoke("JN_TunShi_DanTi", 0.1f);
                }
                break;
            case JiNeng.tunShi_All:
                {
                    Invoke("JN_TunShi_All", 0.1f);
                }
                break;
            case JiNeng.bossFangYu:
                {
                    // The boss's own defence and dispel buffs are dispatched the same way as
                    // attacks.
                    Invoke("BossFangYu", 0.1f);
                }
                break;
            case JiNeng.bossJDFangYu:
                {
                    Invoke("BossJDFangYu", 0.1f);
                }
                break;
            case JiNeng.bossQuSan:
                {
                    Invoke("BossQuSan", 0.1f);
                }
                break;
            case JiNeng.zhaoHuanGuiDan_All:
                {
                    Invoke("JN_ZhaoHuanGuiDan_All", 0.1f);
                }
                break;
            case JiNeng.zhaoHuanShuangDan_All:
                {
                    Invoke("JN_ZhaoHuanShuangDan_All", 0.1f);
                }
                break;
            case JiNeng.siShenLaiLe_DanTi:
                {
                    Invoke("JN_SiShenLaiLe_DanTi", 0.1f);
                }
                break;
            case JiNeng.siShenLaiLe_All:
                {
                    Invoke("JN_SiShenLaiLe_All", 0.1f);
                }
                break;
            case JiNeng.zhaoHuanTiaoNan_DanTi:
                {
                    Invoke("JN_ZhaoHuanTiaoNan_DanTi", 0.1f);
                }
                break;
            case JiNeng.zhaoHuanDuoNan_DanTi:
                {
                    Invoke("JN_ZhaoHuanDuoNan_DanTi", 0.1f);
                }
                break;
        }
        #endregion
    }
    #endregion

    #region 点击
    /// <summary>
    /// 点击BOSS
    /// </summary>
    public void DemonsTap()
    {
        // The tap counter, sound and hit animation run before the shield check, so a tap on a
        // shield still counts.
        PlayerDataModel.GetInstance().AddTopCiShu();
        MusicManager.instance.RandomizeSfx_01(clickSound1,clickSound2,clickSound3);
        demonsAnimator.SetTrigger("DianJiDongHua");

        Vector2 locationInCanvas;
        // The mouse position is converted into canvas-local space. The canvas rect is moved there
        // only when the conversion succeeds.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(Canvas_GO.transform as RectTransform, Input.mousePosition, canvas.worldCamera, out locationInCanvas))
        {
            rectTransform.anchoredPosition = locationInCanvas;
        }
        // The effect is jittered up to 100 units each way and pushed 700 units toward the camera.
        // The number pops 100 units above it.
        locationInCanvas.x += UnityEngine.Random.Range(-100f, 100f);
        locationInCanvas.y += UnityEngine.Random.Range(-100f, 100f);
        Vector3 textTapPosition = locationInCanvas;
        textTapPosition.z -= 700;
        TX_DianJi.GetComponent<RectTransform>().localPosition = textTapPosition;
        Vector3 NewTextTapPosition = locationInCanvas;
        NewTextTapPosition.y = locationInCanvas.y + 100;

        #region 点击特效
        // A shielded tap breaks the shield and deals no damage, and nothing is saved.
        if (isShengDun)
        {
            ShengDunPoSun();
            return;
        }
        // Tap damage is divided by DiYuJiaCheng before HeroHitBoss: 1000 with a factor of 2
        // becomes 500.
        long Hit = PlayerDataModel.GetInstance().HeroHitBoss(PlayerDataModel.GetInstance().TapDamage / DiYuJiaCheng());
        if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            FuJi = Pool.Instens.GetDemageText;
            Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
            damage_Text.SetDemage(Hit);
            FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
            FuJi.GetComponent<RectTransform>().localPosition = NewTextTapPosition;
            dianJiAnimator.SetTrigger("TX_DianJi");
        }
        #endregion

        // Order matters. HP is removed, then BossIsDead may refill a bar or kill the boss, and
        // only then are SetHP and SaveHP run, so the refill is drawn and persisted.
        BossRemoveHP(Hit);
        lianJiDongHua.SetTrigger("LianJi");
        BossIsDead();//Boss死亡
        #region 增加BOSS当前击杀的经验
        PlayerDataModel.GetInstance().AddJingYan(Hit);
        PlayerDataModel.GetInstance().AddTapShuChu(Hit);
        #endregion
        SetHP();//血量设置
        SaveHP();//保存血量
    }

    /// <summary>
    /// Ai点击怪物
    /// </summary>
    public void AIDemonsTap()
    {
        // Same as a player tap but without the tap counter or the mouse. The hit point is random
        // around (0, 100), within 200 units each way.
        MusicManager.instance.RandomizeSfx_01(clickSound1, clickSound2, clickSound3);
        demonsAnimator.SetTrigger("DianJiDongHua");

        Vector2 locationInCanvas;
        locationInCanvas.x = 0;
        locationInCanvas.y = 100;//初始化
        locationInCanvas.x += UnityEngine.Random.Range(-200f, 200f);
        locationInCanvas.y += UnityEngine.Random.Range(-200f, 200f);
        Vector3 textTapPosition = locationInCanvas;
        textTapPosition.z -= 700;
        TX_DianJi_ZiDong.GetComponent<RectTransform>().localPosition = textTapPosition;

        #region 点击特效
        if (isShengDun)
        {
            ShengDunPoSun();
            return;
        }
        long Hit = PlayerDataModel.GetInstance().HeroHitBoss(PlayerDataModel.GetInstance().TapDamage / DiYuJiaCheng());
        if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            Vector3 NewTextTapPosition = locationInCanvas;
            NewTextTapPosition.y = locationInCanvas.y + 100;
            FuJi = Pool.Instens.GetDemageText;
            Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
            damage_Text.SetDemage(Hit);
            FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
            FuJi.GetComponent<RectTransform>().localPosition = NewTextTapPosition;
            ziDongDianJiAnimator.SetTrigger("TX_DianJi");
        }
        #endregion

        #region 增加BOSS当前击杀的经验
        BossRemoveHP(Hit);
        lianJiDongHua.SetTrigger("LianJi");
        BossIsDead();//Boss死亡
        PlayerDataModel.GetInstance().AddJingYan(Hit);
        PlayerDataModel.GetInstance().AddTapShuChu(Hit);
        #endregion
        SetHP();//血量设置
        SaveHP();//保存血量
    }

    /// <summary>
    /// 宠物一击
    /// </summary>
    /// <param name="damage">伤害</param>
    public void ChongWuHit(long damage)
    {
        // Pet damage skips HeroHitBoss; it is only divided by DiYuJiaCheng and credited to pet 01.
        MusicManager.instance.RandomizeSfx_01(clickSound1, clickSound2, clickSound3);
        demonsAnimator.SetTrigger("DianJiDongHua");

        #region 点击特效
        if (isShengDun)
        {
            ShengDunPoSun();
            return;
        }
        
        if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            Vector2 locationInCanvas;
            locationInCanvas.x = 0;
            locationInCanvas.y = 100;//初始化
            locationInCanvas.x += UnityEngine.Random.Range(-200f, 200f);
            locationInCanvas.y += UnityEngine.Random.Range(-200f, 200f);
            Vector3 textTapPosition = locationInCanvas;
            textTapPosition.z -= 700;
            TX_ChongWuHit.GetComponent<RectTransform>().localPosition = textTapPosition;
            Vector3 NewTextTapPosition = locationInCanvas;
            NewTextTapPosition.y = locationInCanvas.y + 100;
            FuJi = Pool.Instens.GetDemageText;
            Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
            damage_Text.SetDemage(damage / DiYuJiaCheng());
            FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
            FuJi.GetComponent<RectTransform>().localPosition = NewTextTapPosition;
            chongWuHitAnimator.SetTrigger("TX_Hit");
        }
        #endregion

        BossRemoveHP(damage / DiYuJiaCheng());
        lianJiDongHua.SetTrigger("LianJi");
        BossIsDead();//Boss死亡
        #region 增加BOSS当前击杀的经验
        PlayerDataModel.GetInstance().AddJingYan(damage / DiYuJiaCheng());
        PlayerDataModel.GetInstance().AddChongWu01ShuChu(damage / DiYuJiaCheng());
        #endregion
        SetHP();//血量设置
        SaveHP();//保存血量
    }

    /// <summary>
    /// 离线一击
    /// </summary>
    /// <param name="d">伤害</param>
    public void LiXianYiJi(long d)
    {
        // The offline hit has no shield check and adds no experience or output. It still refills
        // bars or kills through BossIsDead, then saves.
        MusicManager.instance.RandomizeSfx_01(clickSound1, clickSound2, clickSound3);
        demonsAnimator.SetTrigger("DianJiDongHua");

        #region 点击特效
        if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            Vector2 locationInCanvas;
            locationInCanvas.x = 0;
            locationInCanvas.y = 100;//初始化
            locationInCanvas.x += UnityEngine.Random.Range(-200f, 200f);
            locationInCanvas.y += UnityEngine.Random.Range(-200f, 200f);
            Vector3 textTapPosition = locationInCanvas;
            textTapPosition.z -= 700;
            TX_ChongWuHit.GetComponent<RectTransform>().localPosition = textTapPosition;
            Vector3 NewTextTapPosition = locationInCanvas;
            NewTextTapPosition.y = locationInCanvas.y + 100;
            FuJi = Pool.Instens.GetHerosDemageText;
            Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
            damage_Text.ShuXingDemage(Color.red, "离线一击 :", PlayerDataModel.GetInstance().HeroHitBoss(d / DiYuJiaCheng()));
            FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
            FuJi.GetComponent<RectTransform>().localPosition = NewTextTapPosition;
            chongWuHitAnimator.SetTrigger("TX_Hit");
        }
        #endregion

        BossRemoveHP(d / DiYuJiaCheng());
        lianJiDongHua.SetTrigger("LianJi");
        BossIsDead();//Boss死亡
        SetHP();//血量设置
        SaveHP();//保存血量
    }

    /// <summary>
    /// 机器点击BOSS
    /// </summary>
    public void JiQiDemonsTap()
    {
        // Machine tap: the same damage and credit as a player tap, drawn with its own effect at a
        // random point.
        MusicManager.instance.RandomizeSfx_01(clickSound1, clickSound2, clickSound3);
        demonsAnimator.SetTrigger("DianJiDongHua");

        #region 点击特效
        if (isShengDun)
        {
            ShengDunPoSun();
            return;
        }
        long Hit = PlayerDataModel.GetInstance().HeroHitBoss(PlayerDataModel.GetInstance().TapDamage / DiYuJiaCheng());
        if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            Vector2 locationInCanvas;
            locationInCanvas.x = 0;
            locationInCanvas.y = 100;//初始化
            locationInCanvas.x += UnityEngine.Random.Range(-200f, 200f);
            locationInCanvas.y += UnityEngine.Random.Range(-200f, 200f);
            Vector3 textTapPosition = locationInCanvas;
            textTapPosition.z -= 700;
            TX_DianJi_JiQi.GetComponent<RectTransform>().localPosition = textTapPosition;
            Vector3 NewTextTapPosition = locationInCanvas;
            NewTextTapPosition.y = locationInCanvas.y + 100;
            FuJi = Pool.Instens.GetDemageText;
            Damage_Text damage_Text = FuJi.GetComponent<Damage_Text>();
            damage_Text.SetDemage(Hit);
            FuJi.transform.SetParent(GameObject.Find("TX_Text").transform, false);
            FuJi.GetComponent<RectTransform>().localPosition = NewTextTapPosition;
            jiQiDianJiAnimator.SetTrigger("TX_DianJi");
        }
        #endregion

        #region 增加BOSS当前击杀的经验
        BossRemoveHP(Hit);
        lianJiDongHua.SetTrigger("LianJi");
        BossIsDead();//Boss死亡
        PlayerDataModel.GetInstance().AddJingYan(Hit);
        PlayerDataModel.GetInstance().AddTapShuChu(Hit);
        #endregion
        SetHP();//血量设置
        SaveHP();//保存血量
    }
    #endregion

    /// <summary>
    /// 宝箱打开
    /// </summary>
    private void BaoXiangIsKai()
    {
        // Plays the chest animation and victory music. The reward screen follows 0.7 s later.
        demonsAnimator.SetTrigger("BaoXiangDaKai");
        baoXiangIsOpen = true;
        baoXiangIsChuXian = false;
        MusicManager.instance.ShengLiBGM();
        Invoke("JiangLiJieMian", 0.7f);
    }

    /// <summary>
    /// 奖励界面
    /// </summary>
    private void JiangLiJieMian()
    {
        // Clears saved fight data, offers the clear time to SetZuiSuTongGuan on this level's boss,
        // then opens rewards with this difficulty's drops.
        PlayerDataModel.GetInstance().DeleteBossZDDate();
        BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 1].SetZuiSuTongGuan(bossTime_Float);
        GameGUI.instance.OpenJiangLiJieMian(diaoLuoZhuangBei, diaoLuoLv, bossTime_Float);
    }

    #region BOSS攻击英雄
    /// <summary>
    /// BOSS攻击英雄（普通攻击）
    /// </summary>
    public void BossHitHero()
    {
        // A random hero takes the hit. Update only calls this while herosList is non-empty.
        demonsAnimator.SetTrigger("GongJiDongHua");
        if (bossIsBianYang == true)
        {
            #region 变羊状态
            MusicManager.instance.PlaySingle_Boss_01(yangAttackSound);
            // As a sheep the boss deals a flat 1 damage.
            herosList[UnityEngine.Random.Range(0, herosList.Count)].GetComponent<HeroManager>().BossHitHero(1);
            #endregion
        }
        else
        {
            #region 正常状态
            MusicManager.instance.PlaySingle_Boss_01(bossAttackSound01);
            // Normal attacks pass bossDamage through PlayerDataModel.BossHitHero before reaching
            // the hero.
            herosList[UnityEngine.Random.Range(0, herosList.Count)].GetComponent<HeroManager>().BossHitHero(PlayerDataModel.GetInstance().BossHitHero(bossDamage));
            #endregion
        }
    }

    /// <summary>
    /// 英雄攻击BOSS
    /// </summary>
    public void HeroHitBoss()
    {
        // Removes no HP itself. It plays the hurt and combo animations, runs the bar and death
        // check, redraws and saves. A live shield breaks instead.
        if (!isDead)
        {
            if (isShengDun)
            {
                ShengDunPoSun();
                return;
            }
            demonsAnimator.SetTrigger("ShouShangDongHua");
            lianJiDongHua.SetTrigger("LianJi");
            BossIsDead();//Boss死亡
            SetHP();
            SaveHP();
        }
    }
    #endregion

    /// <summary>
    /// 血量设置
    /// </summary>
    private void SetHP()
    {
        // Both values are cast to float so the fraction is not cut to 0 by integer division: 250
        // of 1000 gives 0.25.
        float a = (float)bossHP_Max;
        float b = (float)bossHP;
        bossXueTiao_Float = b / a;
        bossXueTiao_Image.fillAmount = bossXueTiao_Float;//血条
        Demons_HP_Text.text = PlayerDataModel.HumanReadableByteCount(bossHP) + "/" + PlayerDataModel.HumanReadableByteCount(bossHP_Max);
    }

    #region BOSS死亡
    /// <summary>
    /// BOSS死亡
    /// </summary>
    public void BossIsDead()
    {
        // bossHP is unsigned, so this branch means exactly zero.
        if (bossHP <= 0)
        {
            // On the last bar the boss dies. Every listed hero has its buffs cleared, the death
            // animation plays and check-in progress advances.
            if (bossHPShu == 0)
            {
                bossHP = 0;
                isDead = true;
                for (int i = 0; i < herosList.Count; i++)
                {
                    herosList[i].GetComponent<HeroManager>().AllBufJieChu();
                }
                demonsAnimator.SetTrigger("DeadDongHua");
                PlayerDataModel.GetInstance().AddQianDaoJinDu();//怪物死亡后增加签到进度
            }
            else
            {
                // Otherwise a full bar returns and one is used up. With 2 bars left this gives
                // full HP and 1 left, and the change is saved at once.
                bossHP = bossHP_Max;
                bossHPShu--;
                SaveHP();
            }
        }
        else
        {
            // Any hit that leaves HP above zero keeps the boss marked alive.
            isDead = false;
        }
    }
    #endregion

    #region 各种BOSS技能
    /// <summary>
    /// 随机产生num个[beginNum,endNum]之间不重复的随机整数
    /// </summary>
    /// <param name="beginNum">开始随机数字</param>
    /// <param name="endNum">结束随机数字</param>
    /// <param name="getCount">得到随机数字数量</param>
    /// <returns>大于等于beginNum小于等于endNum的不重复的随机整数</returns>
    private List<int> GetRandomNumberList(int beginNum, int endNum, int getCount)
    {
        //创建要返回的整数List
        List<int> retValue = new List<int>();

        //创建存储随机范围(大于等于beginNum小于等于endNum)的存储List，用于后续的生成随机值
        List<int> range = new List<int>();
        // The range includes both ends, so (1, 5) holds 1, 2, 3, 4, 5.
        for (int i = beginNum; i <= endNum; i++)
        {
            range.Add(i);
        }

        //范围内剩余元素数量
        int rangeCount = range.Count;
        int randomIndex = 0;//准备存储一个随机索引
        int indexTemp = rangeCount;//当前可选范围的元素数量
        int tempInt = 0;//用于临时存储两个值，实现交换

        //每次循环生成一个不重复的随机值，共生成getCount个
        for (int i = 0; i < getCount; i++)
        {
            //在剩余的范围内生成一个随机索引
            randomIndex = UnityEngine.Random.Range(0, indexTemp);

            //把这个索引对应的数字存储
            retValue.Add(range[randomIndex]);

            //把选中的值交换到剩余范围的末尾
            if (randomIndex != indexTemp - 1)
            {
                tempInt = range[randomIndex];//用临时量记录索引对应的在范围内的值
                range[randomIndex] = range[indexTemp - 1];//随机索引对应的范围变成了范围中最后一位数字
                range[indexTemp - 1] = tempInt;//最后一位数字则变成了刚才存储在随机索引对应的值
            }

            indexTemp--;//除去已经生成的随机数
        }
        // For (1, 5, 2): with index 1 picked, 2 is taken and swapped to the end, giving
        // [1,5,3,4,2]. With index 3 picked from the first four, 4 is taken without a swap. The
        // result is [2, 4].
        return retValue;
    }

    /// <summary>
    /// 劈砍
    /// </summary>
    private void JN_PiKan()
    {
        // The skill damage is computed once and shared by every hero hit.
        long piKanHit = PlayerDataModel.GetInstance().BossHitHero(bossJN_Damage);
        // One or two heroes are all hit. With three or more, a random index i hits heroes i and
        // i−1, or the first two when i is 0.
        switch (herosList.Count)
        {
            case 0:
                break;
            case 1:
                {
                    herosList[0].GetComponent<HeroManager>().BossHitHero(piKanHit);
                }
                break;
            case 2:
                {
                    herosList[0].GetComponent<HeroManager>().BossHitHero(piKanHit);
                    herosList[1].GetComponent<HeroManager>().BossHitHero(piKanHit);
                }
                break;
            default:
                {
                    int i = UnityEngine.Random.Range(0, herosList.Count);
                    if (i == 0)
                    {
                        herosList[0].GetComponent<HeroManager>().BossHitHero(piKanHit);
                        herosList[1].GetComponent<HeroManager>().BossHitHero(piKanHit);
                    }
                    else if (i == herosList.Count)
                    {
                        herosList[herosList.Count].GetComponent<HeroManager>().BossHitHero(piKanHit);
                        herosList[herosList.Count - 1].GetComponent<HeroManager>().BossHitHero(piKanHit);
                    }
                    else
                    {
                        herosList[i].GetComponent<HeroManager>().BossHitHero(piKanHit);
                        herosList[i - 1].GetComponent<HeroManager>().BossHitHero(piKanHit);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// 毒雾
    /// </summary>
    private void JN_Du()
    {
        // Starts buff code 1 on every hero in the list.
        for (int i = 0; i < herosList.Count; i++)
        {
            herosList[i].GetComponent<HeroManager>().Buf_KaiShi(1);
        }
    }
    /// <summary>
    /// 毒雾
    /// </summary>
    private void JN_Du_DanTi()
    {
        // Starts buff code 1 on one random hero. It expects at least one hero when it runs, 0.1 s
        // after the cast.
        herosList[UnityEngine.Random.Range(0, herosList.Count)].GetComponent<HeroManager>().Buf_KaiShi(1);
    }
    /// <summary>
    /// 催眠
    /// </summary>
    private void JN_Sleep()
    {
        // Starts buff code 2 on every hero.
        for (int i = 0; i < herosList.Count; i++)
        {
            herosList[i].GetComponent<HeroManager>().Buf_KaiShi(2);
        }
    }
    /// <summary>
    /// 催眠
    /// </summary>
    private void JN_Sleep_DanTi()
    {
        // Starts buff code 2 on one random hero.
        herosList[UnityEngine.Random.Range(0, herosList.Count)].GetComponent<HeroManager>().Buf_KaiShi(2);
    }
    /// <summary>
    /// 混乱
    /// </summary>
    private void JN_HunLuan()
    {
        // Starts buff code 3 on every hero.
        for (int i = 0; i < herosList.Count; i++)
        {
            herosList[i].GetComponent<HeroManager>().Buf_KaiShi(3);
        }
    }
    /// <summary>
    /// 混乱
    /// </summary>
    private void JN_HunLuan_DanTi()
    {
        // Starts buff code 3 on one random hero.
        herosList[UnityEngine.Random.Range(0, herosList.Count)].GetComponent<HeroManager>().Buf_KaiShi(3);
    }
    /// <summary>
    /// 火焰
    /// </summary>
    private void JN_HuoYan()
    {
        // Every hero takes the same hit. A frozen hero first has buff code 4 ended.
        long Hit = PlayerDataModel.GetInstance().BossHitHero(bossJN_Damage);
        for (int i = 0; i < herosList.Count; i++)
        {
            if (herosList[i].GetComponent<HeroManager>().heroIsBingDong_Bool)//解除冰冻
            {
                herosList[i].GetComponent<HeroManager>().Buf_JieShu(4);
            }
            herosList[i].GetComponent<HeroManager>().BossHitHero(Hit);
        }
    }
    /// <summary>
    /// 三连击
    /// </summary>
    private void JN_SanLianJi()
    {
        // The guard matters because the three delayed combo hits can fire after the last hero has
        // left the list.
        long Hit = PlayerDataModel.GetInstance().BossHitHero(bossJN_Damage);
        if (herosList.Count > 0)
        {
            herosList[UnityEngine.Random.Range(0, herosList.Count)].GetComponent<HeroManager>().BossHitHero(Hit);
        }
    }
    /// <summary>
    /// 冰冻
    /// </summary>
    private void JN_BingDong()
    {
        long Hit = PlayerDataModel.GetInstance().BossHitHero(bossJN_Damage);
        for (int i = 0; i < herosList.Count; i++)
        {
            // Applies buff code 4 to every hero.
            herosList[i].GetComponent<HeroManager>().Buf_KaiShi(4);
        }
    }
    /// <summary>
    /// 冰冻
    /// </summary>
    private void JN_BingDong_DanTi()
    {
        long Hit = PlayerDataModel.GetInstance().BossHitHero(bossJN_Damage);
        // One random hero takes the skill damage and then buff code 4.
        int a = UnityEngine.Random.Range(0, herosList.Count);
        herosList[a].GetComponent<HeroManager>().BossHitHero(Hit);

        herosList[a].GetComponent<HeroManager>().Buf_KaiShi(4);
    }
    /// <summary>
    /// 吞噬
    /// </summary>
    private void JN_TunShi_DanTi()
    {
        // Starts buff code 5 on one random hero.
        herosList[UnityEngine.Random.Range(0, herosList.Count)].GetComponent<HeroManager>().Buf_KaiShi(5);
    }
    /// <summary>
    /// 吞噬
    /// </summary>
    private void JN_TunShi_All()
    {
        for (int i = 0; i < herosList.Count; i++)
        {
            // Starts buff code 5 on every hero.
            herosList[i].GetComponent<HeroManager>().Buf_KaiShi(5);
        }
    }
    /// <summary>
    /// 召唤鬼弹
    /// </summary>
    private void JN_ZhaoHuanGuiDan_All()
    {
        // Summon type 0 with a count of 1.
        BossZhaoHuanPool.Instens.ZhaoHuan(0, 1);
    }

    /// <summary>
    /// 召唤双弹
    /// </summary>
    private void JN_ZhaoHuanShuangDan_All()
    {
        // Summon type 0 with a count of 2.
        BossZhaoHuanPool.Instens.ZhaoHuan(0, 2);
    }

    /// <summary>
    /// 召唤条弩
    /// </summary>
    private void JN_ZhaoHuanTiaoNan_DanTi()
    {
        // Summon type 1 with a count of 1 to 3, since the upper bound of Random.Range for ints is
        // exclusive.
        BossZhaoHuanPool.Instens.ZhaoHuan(1, UnityEngine.Random.Range(1, 4));
    }

    /// <summary>
    /// 召唤多弩
    /// </summary>
    private void JN_ZhaoHuanDuoNan_DanTi()
    {
        // Summon type 1 with a count of 3 to 8.
        BossZhaoHuanPool.Instens.ZhaoHuan(1, UnityEngine.Random.Range(3, 9));
    }


    /// <summary>
    /// 死神来了
    /// </summary>
    private void JN_SiShenLaiLe_DanTi()
    {
        // Calls SiShenLaiLe on one random hero.
        herosList[UnityEngine.Random.Range(0, herosList.Count)].GetComponent<HeroManager>().SiShenLaiLe();
    }

    /// <summary>
    /// 死神来了
    /// </summary>
    private void JN_SiShenLaiLe_All()
    {
        for (int i = 0; i < herosList.Count; i++)
        {
            // Calls SiShenLaiLe on every hero in the list.
            herosList[i].GetComponent<HeroManager>().SiShenLaiLe();
        }
    }

    #endregion
}
