/*
 * Drives the carried pet during a battle. On Start, and whenever GengXinChongWu is called, it
 * copies the carried pet's stats from ChongWuPool into fields and the HUD. Each frame Update
 * advances two timers, g for normal attacks and j for the skill bar, and resets both while the
 * demon is dead or the game is over. When j fills, the skill either fires at once or the bar waits
 * with its flash and icon shown until ShiFangJiNeng is called. The jiSu skill halves the attack
 * interval for jiSuTime seconds, and ChongWuBuff counts that time down.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChongWuGongJi : MonoBehaviour
{

    #region 成员变量

    ChongWuClass xieDaiChongWuClass;

    [SerializeField]
    DemonsManager demonsManager;

    //头像
    [SerializeField] Image touXiangImage;

    //属性
    [SerializeField] Image shuXingImage;

    //技能条
    [SerializeField] Image jiNengTiaoImage;

    //等级
    [SerializeField] Text chongWuLevelText;

    //技能名字
    [SerializeField] Text chongWuJiNengText;

    /// <summary>
    /// 宠物技能条；
    /// 宠物技能开始发放；
    /// 宠物技能发放完毕；
    /// 宠物技能动画；
    /// 宠物技能图标；
    /// 宠物伤害；
    /// 宠物攻击间隔；
    /// 宠物技能间隔；
    /// 宠物攻击图片；
    /// </summary>
    [SerializeField] GameObject chongWuJiNengTiao;
    [SerializeField] GameObject chongWuJiNengShanGuang;

    [SerializeField] GameObject chongWuJiNengIcon;

    Animator dongHua;
    [SerializeField] Animator jiNengDongHua;

    int chongWuLevel;
    int chongWuJinHua;
    int chongWuJinJie;
    Sprite chongWuSprite;
    bool chongWuIsGongJi;

    long chongWuDamage;

    /// <summary>
    /// Multiplier on hitSpeed. ChongWuBuffJiSu sets it to 0.5 so attacks come twice as often, and
    /// ChongWuBuffJiSuOver restores it to 1.
    /// </summary>
    float hitSpeedBeiShu = 1;
    float hitSpeed;
    /// <summary>
    /// Multiplier on jiNengSpeed, applied through JiNengSpeed.
    /// </summary>
    float jiNengSpeedBeiShu = 1;
    float jiNengSpeed;

    JiNeng chongWuJiNeng;

    /// <summary>
    /// True while a full skill bar may trigger. It is set false once the bar is full and waiting
    /// for a manual cast, which stops the trigger branch from repeating every frame.
    /// </summary>
    bool jiNengIsOver = true;

    bool chongWuIsJiSu;
    /// <summary>
    /// Seconds elapsed in the current jiSu buff. It is reset to 0 when it reaches jiSuTime.
    /// </summary>
    float b_JiSu;
    const float jiSuTime = 5;
    public GameObject buffJiSuIcon;
    Image buffJiSuImage;

    /// <summary>
    /// Effective seconds between attacks. For example, HitCD 2 under the jiSu buff gives 2 * 0.5 =
    /// 1.
    /// </summary>
    public float HitSpeed
    {
        get
        {
            return hitSpeed * hitSpeedBeiShu;
        }
    }

    public float JiNengSpeed
    {
        get
        {
            return jiNengSpeed * jiNengSpeedBeiShu;
        }
    }

    public bool ChongWuIsJiSu
    {
        get
        {
            return chongWuIsJiSu;
        }
    }

    #endregion


    #region 宠物工具方法

    /// <summary>
    /// Seconds accumulated toward the next attack (g) and the next skill (j). ShiFangJiNeng also
    /// resets j to 0.
    /// </summary>
    float g;
    float j;

    /// <summary>
    /// Start
    /// </summary>
    void Start()
    {

        dongHua = GetComponent<Animator>();

        // The buff's fill image is the first child of buffJiSuIcon and shows how much buff time
        // remains.
        buffJiSuImage = buffJiSuIcon.gameObject.transform.GetChild(0).GetComponent<Image>();

       GengXinChongWu();
    }


    /// <summary>
    /// Public so the HUD can be refreshed after the carried pet changes.
    /// </summary>
    public void GengXinChongWu()
    {
        xieDaiChongWuClass = ChongWuPool.Instens.XieDaiChongWu;

        XianShiXinXi();
    }


    void XianShiXinXi()
    {

        chongWuLevel = xieDaiChongWuClass.Level;
        chongWuIsGongJi = xieDaiChongWuClass.IsZhanDou;

        chongWuJinHua = xieDaiChongWuClass.JinHua;
        chongWuJinJie = xieDaiChongWuClass.JinJie;
        chongWuDamage = xieDaiChongWuClass.Damage;

        hitSpeed = xieDaiChongWuClass.HitCD;

        chongWuJiNeng = xieDaiChongWuClass.XieDaiJiNeng;

        chongWuSprite = xieDaiChongWuClass.JingLingTu;

        // With no skill (JiNeng.wu) the bar is hidden and jiNengSpeed keeps its previous value.
        // Update then keeps j at 0.
        if (chongWuJiNeng == JiNeng.wu)
        {
            chongWuJiNengTiao.SetActive(false);
        }
        else
        {
            chongWuJiNengTiao.SetActive(true);
            jiNengSpeed = xieDaiChongWuClass.JiNengCD;
        }

        touXiangImage.sprite = xieDaiChongWuClass.TouXiang;

        shuXingImage.sprite = xieDaiChongWuClass.ShuXingSprite;

        chongWuLevelText.text = "等级:" + chongWuLevel;

    }

    /// <summary>
    /// Resets j and jiNengIsOver before the effects play, so the bar starts refilling on the next
    /// frame. When IsTeXiao is 0, the full effect plays through TeXieManager; otherwise only the
    /// skill name is shown in the skill-box animation.
    /// </summary>
    public void ShiFangJiNeng()
    {
        dongHua.SetTrigger("ChongWu_XingDong");
        j = 0;

        jiNengIsOver = true;

        if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            TeXieManager.Instens.PlayTeXie(chongWuSprite, GetJiNengXinXi.Instens().JiNengName(chongWuJiNeng));
        }
        else
        {
            chongWuJiNengText.text = GetJiNengXinXi.Instens().JiNengName(chongWuJiNeng);
            jiNengDongHua.SetTrigger("TX_JiNengKuang");
        }

        chongWuJiNengShanGuang.SetActive(false);
        chongWuJiNengIcon.SetActive(false);

        switch (chongWuJiNeng)
        {
            case JiNeng.penHuo:
                // Fire breath deals four times the pet damage, so 250 becomes 1000.
                demonsManager.BossZhaoHuo(chongWuDamage * 4); break;
            case JiNeng.bingShuang:
                demonsManager.BossBingDong(chongWuDamage); break;
            case JiNeng.poFang:
                demonsManager.BossPoFang(); break;
            case JiNeng.jiSu:
                ChongWuBuffJiSu(); break;
        }
    }

    /// <summary>
    /// Calling this again while the buff is active does not reset b_JiSu, so the buff still ends
    /// jiSuTime after its first start.
    /// </summary>
    void ChongWuBuffJiSu()
    {
        chongWuIsJiSu = true;

        buffJiSuIcon.SetActive(true);

        hitSpeedBeiShu = 0.5f;
    }

    void ChongWuBuffJiSuOver()
    {
        chongWuIsJiSu = false;

        buffJiSuIcon.SetActive(false);

        hitSpeedBeiShu = 1;
    }

    void ChongWuBuff()
    {
        if (chongWuIsJiSu)
        {
            b_JiSu += Time.deltaTime;

            // The fill shrinks from 1 to 0. For example, after 2 s of 5 the fill is 1 - 2/5 = 0.6.
            buffJiSuImage.fillAmount = 1 - ((b_JiSu) / jiSuTime);

            if (b_JiSu >= jiSuTime)
            {
                ChongWuBuffJiSuOver();
                b_JiSu = 0;
            }

        }
    }

    void Update()
    {
        // The attack timer runs only when the pet is set to fight and the battle is live.
        // Otherwise g is reset, so the next attack waits a full interval.
        if (chongWuIsGongJi && !demonsManager.isDead && !PlayerDataModel.GetInstance().IsGameOver)
        {
            g += Time.deltaTime;

            if (g >= HitSpeed)
            {
                dongHua.SetTrigger("ChongWu_XingDong");
                g = 0;

                // Damage first gets PlayerDataModel's bonus (DamageJiaCheng), then passes through
                // HeroHitBoss, and that result is what reaches demonsManager.
                long a = PlayerDataModel.GetInstance().HeroHitBoss(PlayerDataModel.GetInstance().DamageJiaCheng(chongWuDamage));

                demonsManager.ChongWuHit(a);
            }
        }
        else
        {
            g = 0;
        }

        if (chongWuJiNeng != JiNeng.wu && !demonsManager.isDead && !PlayerDataModel.GetInstance().IsGameOver)
        {

            j += Time.deltaTime;
            // The fill is based on the base jiNengSpeed. While the bar waits for a manual cast, j
            // keeps growing and Unity clamps fillAmount at 1.
            jiNengTiaoImage.fillAmount = j / (jiNengSpeed);      

            if (j >= JiNengSpeed && jiNengIsOver)
            {
                // IsZiDongShiFang chooses between casting automatically and waiting for the
                // player.
                if (ChongWuPool.Instens.IsZiDongShiFang)
                {
                    ShiFangJiNeng();
                }
                else
                {
                    chongWuJiNengShanGuang.SetActive(true);
                    chongWuJiNengIcon.SetActive(true);

                    jiNengIsOver = false;
                }
            }
        }
        else
        {
            j = 0;
        }


        // The buff countdown runs every frame, even while the battle timers are stopped.
        ChongWuBuff();
    }
    #endregion
}
