/*
 * Drives one fighting unit. Awake loads its data by ID from MoShiKuManager, deactivating the
 * object when none exists, and adds it to the manager's participant and living lists. While alive,
 * each Update runs an attack timer against a random target, preferring ZhuGongDuiXiang over
 * MoShiKuShengWu, and charges the carried skill; while dead, it counts down revival. Incoming hits
 * pass through BeiGongJi or BuffGongJi into RemoveHP, which can trigger death. Death and revival
 * each update the living list and ask PlayerGongJiFanWei and MoShiKuUIXianShi to recompute.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MoShiKuChongWu : MonoBehaviour
{

    [SerializeField]
    private int ID;
    [SerializeField]
    private Image touXiangImage;//头像
    public Image touXiangKuangImage;
    public BuffClass buffClass;
    public GameObject buffZheZhao;
    const float fuHuoTime = 30;//等待复活的时间
    public Image fuHuoImage;

    //等级
    [SerializeField]
    private Text dengJiText;

    //血条
    [SerializeField]
    private Image xueTiaoImage;
    [SerializeField]
    private Text xueLiangText;

    //技能
    public GameObject jiNengTiaoGO;//技能条显示
    public Image jiNengImage;//技能冷却进度
    [SerializeField]
    private Animator animator;//动画

    //技能释放动画
    public Animator jiNengDongHua;
    public Text jiNengText;

    ChongWuClass chongWu;
    long HP, HPMax;
    /// <summary>
    /// Speed is the interval between attacks, so lower is faster. HitCD 2 gives _speed 1, and both
    /// buffs together bring it to 1 × 0.8 × 0.5 = 0.4 seconds.
    /// </summary>
    public float Speed { get => _speed * (buffClass.IsJiSu ? 0.8f : 1f) * (MoShiKuManager.Instens.GetZengYiXiaoGuoBool(Buff.quanJu_JiSu) ? 0.5f : 1); }
    public long Damage { get => _damage * (MoShiKuManager.Instens.GetZengYiXiaoGuoBool(Buff.quanJu_GongJiQiangHua) ? 2 : 1); }
    public int GongJiFanWei { get => gongJiFanWei; }
    float _speed;
    long _damage;
    int gongJiFanWei;
    bool isDead;
    Vector3 zuoBiao;
    /// <summary>
    /// Target counts read at the start of each Update and reused by ShiFangJiNeng in the same
    /// frame.
    /// </summary>
    int zhuGongConst, fanWeiNeiConst;
    /// <summary>
    /// Timers in seconds: s for attacks, j for the skill charge, f for revival.
    /// </summary>
    float s, j, f;

    public void BeiGongJi(long d)
    {
        if (!isDead)
        {
            // The multipliers stack. 100 damage with both IsPoFang and IsHuDun stays 100, and
            // adding the global shield makes 50. The cast to long drops fractions, so 3 halved
            // becomes 1.
            long dd = (long)(d * (buffClass.IsPoFang ? 2 : 1) * (buffClass.IsHuDun ? 0.5f : 1) * (MoShiKuManager.Instens.GetZengYiXiaoGuoBool(Buff.quanJu_HuDun) ? 0.5f : 1));
            RemoveHP(dd);
        }
    }

    public void BuffGongJi(Buff buff, long d)
    {
        if (!isDead)
        {
            // Scales the damage exactly like BeiGongJi.
            long dd = (long)(d * (buffClass.IsPoFang ? 2 : 1) * (buffClass.IsHuDun ? 0.5f : 1) * (MoShiKuManager.Instens.GetZengYiXiaoGuoBool(Buff.quanJu_HuDun) ? 0.5f : 1));
            RemoveHP(dd);
        }
    }

    private void RemoveHP(long d)
    {
        animator.SetTrigger("ShouShang");

        long dd;
        // IsShiHua triples the loss after the caller's multipliers, and the hit then clears the
        // Buff.sleep flag.
        if (buffClass.IsShiHua)
            dd = d * 3;
        else
            dd = d;

        HP -= dd;
        // The stored position is also what ShiFangJiNeng and ZhongBuff pass to SetBuff, so it
        // stays Vector3.zero until the first hit or heal.
        zuoBiao = gameObject.GetComponent<RectTransform>().localPosition;
        MSK_ChongWuTeXiao.Instens.PlayHitTeXiao(zuoBiao);
        MSK_CWWenZiTX.Instens.PlayChongWuHitWenZiTX(zuoBiao, dd);
        if (buffClass.IsShiHua)
            buffClass.SetBuffBool(Buff.sleep, false);

        // HP is clamped at 0, and the bar refreshes after death handling, so it shows empty. Both
        // callers check isDead first, so death fires once per life.
        if (HP <= 0)
        {
            HP = 0;
            ChongWuSiWang();
        }
        xueTiaoImage.fillAmount = (float)HP / (float)HPMax;
        xueLiangText.text = PlayerDataModel.HumanReadableByteCount(HP);
    }

    public void HuiFuHP(int baiFenBi)
    {
        zuoBiao = gameObject.GetComponent<RectTransform>().localPosition;
        // baiFenBi is a percent of HPMax: 25 on 1000 adds 250, capped at HPMax.
        long h = (long)(HPMax * (baiFenBi / 100f));
        HP += h;
        if (HP > HPMax)
            HP = HPMax;
        xueTiaoImage.fillAmount = (float)HP / (float)HPMax;
        xueLiangText.text = PlayerDataModel.HumanReadableByteCount(HP);
        MSK_CWWenZiTX.Instens.PlayZhiLiaoWenZiTX(zuoBiao, h);
    }

    private void ChongWuSiWang()
    {
        // Buffs are cleared and isDead is set before the manager and range updates, so the unit is
        // already out of the living list when SetFanWei and QuanJunFuMo run.
        buffClass.buffIconManager.JieChuAllBuff();
        isDead = true;
        MoShiKuManager.Instens.AddSiWangConst();
        animator.SetTrigger("SiWang");
        MoShiKuManager.Instens.RemoveHuoZheDeChongWu(this);
        PlayerGongJiFanWei.Instans.SetFanWei();
        MoShiKuUIXianShi.Instens.QuanJunFuMo();
    }

    private void ChongWuFuHuo()
    {
        isDead = false;
        animator.SetTrigger("FuHuo");
        MoShiKuManager.Instens.AddHuoZheDeChongWu(this);
        PlayerGongJiFanWei.Instans.SetFanWei();
        // Revival restores full HP using the same HPUp + 1 formula as Awake.
        HPMax = chongWu.HPUp + 1;
        HP = HPMax;
        xueLiangText.text = PlayerDataModel.HumanReadableByteCount(HP);
        xueTiaoImage.fillAmount = (float)HP / (float)HPMax;
        MoShiKuUIXianShi.Instens.QuanJunFuMo();
    }

    //开始的时候初始化一下部分组件状态
    void Awake()
    {
        // Deactivating here means Update never runs for an ID the manager doesn't have.
        if (MoShiKuManager.Instens.GetWaKuangChongWu(ID) == null)
        {
            gameObject.SetActive(false);
            return;
        }
        chongWu = MoShiKuManager.Instens.GetWaKuangChongWu(ID);
        if (chongWu != null)
            MoShiKuManager.Instens.AddCanZhanChongWu(this);
        touXiangImage.sprite = chongWu.TouXiang;//头像
        XiYouDuYanSe xiYou = new XiYouDuYanSe();
        touXiangKuangImage.color = xiYou.XiYouYanSe(chongWu.XiYouDu);
        dengJiText.text = "等级：" + chongWu.Level;//等级
        // The +1 keeps HPMax above zero when HPUp is 0, which also lets the HP > 0 check below
        // pass.
        HPMax = chongWu.HPUp + 1;
        HP = HPMax;
        xueLiangText.text = PlayerDataModel.HumanReadableByteCount(HP);
        xueTiaoImage.fillAmount = (float)HP / (float)HPMax;
        if (chongWu.XieDaiJiNeng != JiNeng.wu)
        {
            jiNengTiaoGO.SetActive(true);
            jiNengImage.fillAmount = 0;
        }
        else
        {
            jiNengTiaoGO.SetActive(false);
        }
        _damage = chongWu.DamageUp;
        // Halved here, then scaled further by buffs in Speed.
        _speed = chongWu.HitCD * 0.5f;
        gongJiFanWei = chongWu.GongJiFanWei;

        if (HP > 0)
            MoShiKuManager.Instens.AddHuoZheDeChongWu(this);
    }

    void Update()
    {
        zhuGongConst = MoShiKuManager.Instens.ZhuGongDuiXiang.Count;
        fanWeiNeiConst = MoShiKuManager.Instens.MoShiKuShengWu.Count;
        if (!isDead)
        {
            // With no targets the attack timer resets, but while a blocking state is active it
            // only pauses.
            if (zhuGongConst > 0 || fanWeiNeiConst > 0)
            {
                if (!(buffClass.IsShiHua || buffClass.IsTunShi || buffClass.IsBingDong || buffClass.IsSleep || buffClass.IsMiHuo))
                {
                    s += Time.deltaTime;
                    if (s >= Speed)
                    {
                        s = 0;
                        // Under IsHunLuan the attack hits a random unit from HuoZheDeChongWu,
                        // which can be this one, for a tenth of Damage.
                        if (buffClass.IsHunLuan)
                            MoShiKuManager.Instens.HuoZheDeChongWu[Random.Range(0, MoShiKuManager.Instens.HuoZheDeChongWu.Count)].BeiGongJi(Damage / 10);
                        else
                        {
                            if (zhuGongConst > 0)
                                MoShiKuManager.Instens.ZhuGongDuiXiang[Random.Range(0, zhuGongConst)].BeiGongJi(Damage);
                            else
                                MoShiKuManager.Instens.MoShiKuShengWu[Random.Range(0, fanWeiNeiConst)].BeiGongJi(Damage);
                        }
                        animator.SetTrigger("GongJi");
                    }
                    if (chongWu.XieDaiJiNeng != JiNeng.wu)
                    {
                        if (buffClass.IsChenMo)
                        {
                            // IsChenMo drains the charge completely, so the skill restarts from
                            // zero once it ends.
                            j = 0;
                            jiNengImage.fillAmount = 0;
                        }
                        else
                        {
                            j += Time.deltaTime;
                            jiNengImage.fillAmount = j / chongWu.JiNengCD;
                            // This frame's hit may have killed the one creature in range: the skill
                            // waits for a target.
                            fanWeiNeiConst = MoShiKuManager.Instens.MoShiKuShengWu.Count;
                            // If no target remains, j keeps growing past JiNengCD, so the skill
                            // fires on the first frame a target reappears.
                            if (j >= chongWu.JiNengCD && (zhuGongConst > 0 || fanWeiNeiConst > 0))
                            {
                                j = 0;
                                ShiFangJiNeng();
                            }
                        }
                    }
                }
            }
            else
            {
                s = 0;
            }
        }
        else
        {
            // While dead, the attack and skill charges stay at zero. f counts up to fuHuoTime, 30
            // seconds, and then ChongWuFuHuo revives the unit.
            s = j = 0;
            if (chongWu.XieDaiJiNeng != JiNeng.wu)
            {
                jiNengImage.fillAmount = 0;
            }
            f += Time.deltaTime;
            fuHuoImage.fillAmount = f / fuHuoTime;
            if (f >= fuHuoTime)
            {
                f = 0;
                ChongWuFuHuo();
            }
        }

        // Runs every frame, dead or alive.
        buffZheZhao.SetActive(buffClass.buffIconManager.IsBuff());
    }

    public void ZhongBuff(Buff buff, bool isBuff)
    {
        buffClass.SetBuff(gameObject, zuoBiao, buff, isBuff);
        MoShiKuUIXianShi.Instens.PanDuanQuanJuBuff();
    }

    //施放技能
    public void ShiFangJiNeng()
    {
        // Enemy targets are picked with the counts that this frame's Update stored, while jiSu
        // buffs this unit instead.
        jiNengText.text = GetJiNengXinXi.Instens().JiNengName(chongWu.XieDaiJiNeng);
        jiNengDongHua.SetTrigger("TX_JiNengKuang");
        switch (chongWu.XieDaiJiNeng)
        {
            case JiNeng.jiSu:
                buffClass.SetBuff(gameObject, zuoBiao, Buff.hitCDUp, true);
                break;
            case JiNeng.poFang:
                if (zhuGongConst > 0)
                    MoShiKuManager.Instens.ZhuGongDuiXiang[Random.Range(0, zhuGongConst)].ZhongBuff(Buff.poFang, true);
                else
                    MoShiKuManager.Instens.MoShiKuShengWu[Random.Range(0, fanWeiNeiConst)].ZhongBuff(Buff.poFang, true);
                break;
            case JiNeng.penHuo:
                if (zhuGongConst > 0)
                    MoShiKuManager.Instens.ZhuGongDuiXiang[Random.Range(0, zhuGongConst)].ZhongBuff(Buff.zhaoHuo, true);
                else
                    MoShiKuManager.Instens.MoShiKuShengWu[Random.Range(0, fanWeiNeiConst)].ZhongBuff(Buff.zhaoHuo, true);
                break;
            case JiNeng.bingShuang:
                if (zhuGongConst > 0)
                    MoShiKuManager.Instens.ZhuGongDuiXiang[Random.Range(0, zhuGongConst)].ZhongBuff(Buff.bingDong, true);
                else
                    MoShiKuManager.Instens.MoShiKuShengWu[Random.Range(0, fanWeiNeiConst)].ZhongBuff(Buff.bingDong, true);
                break;
            // Any other skill only shows its name and animation.
            default:
                break;
        }
    }
}
