/*
 * Defines two creatures for the mine mode, both built on MoShiShengWuClass: a monster that fights
 * the player's living pets, and an ore node that always takes the pickaxe damage. A monster is set
 * up through SetShengWu, which calls Init. Init copies per-rarity stat arrays from moWuDate,
 * parses the skill list and sizes the attack-range ring. The stat properties then index those
 * arrays by guaiWuXiYouDu and scale them by the current difficulty and the active buffs. Once
 * JinRuGongJiFanWei(true) sets isGongJi, Update runs a hit timer and a skill timer, and
 * ShiFangMoFa applies one random skill to the pet list held by MoShiKuManager. SiWang clears
 * buffs, returns stolen stones, hands the parent object to the pool and ends the run as won after
 * a rarity-2 kill.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;


public class MoShiKuGuaiWu : MoShiShengWuClass
{
    public Image JingYingIcon;

    /// <summary>
    /// Holds one value per rarity and is indexed by guaiWuXiYouDu. Init takes the array reference
    /// from moWuDate.Damage.
    /// </summary>
    protected long[] damage;//攻击力
    [SerializeField]
    protected Sprite[] gongJiFanWeiSprites;
    [SerializeField]
    protected RectTransform gongJiFanWeiRT;
    [SerializeField]
    protected Image gongJiFanWei;
    protected float[] gongJiFanWeiFloat;//攻击范围
    protected float[] hitCD;//攻击CD
    protected string[] jiNengStr;
    /// <summary>
    /// Parsed from jiNengStr in Init. The JiNeng property draws a random entry from it.
    /// </summary>
    protected JiNeng[] jiNeng;//技能
    protected float jiNengCD;
    [SerializeField]
    protected GameObject jiNengTiaoGO;
    [SerializeField]
    protected Image jiNengTiaoImage;
    public Animator jiNengTiShiDongHua;
    public Text jiNengText;
    string jiNengName;
    /// <summary>
    /// Counts the stones this monster took with touQie. Init resets it to 0, and SiWang gives the
    /// total back.
    /// </summary>
    long touQuMoShiShu;

    public BuffClass buffClass;

    /// <summary>
    /// Only JinRuGongJiFanWei sets this, and only while the monster is alive. Update runs neither
    /// timer while it is false.
    /// </summary>
    bool isGongJi;
    int chongWuShuLiang;

    public override long HPMax
    {
        get
        {
            // Scales with the difficulty D both directly and through the 0.4 factor, then
            // multiplies by rarity+1. Example: base 100, D=3, rarity 1 gives 100*3*(1+2*0.4)*2 =
            // 1080.
            return (long)(HP_JiBen[guaiWuXiYouDu] * MoShiKuManager.Instens.MoShiKuNanDu_DangQian * (1 + (MoShiKuManager.Instens.MoShiKuNanDu_DangQian - 1) * 0.4f) * (guaiWuXiYouDu + 1));
        }
    }
    public long Damage
    {
        get
        {
            // The cast to long truncates the result. Example: base 50, D=2, rarity 0 gives
            // 50*1.3*1 = 65, or 130 while IsGongJiQiangHua is set.
            return (long)(damage[guaiWuXiYouDu] * (1 + (MoShiKuManager.Instens.MoShiKuNanDu_DangQian - 1) * 0.3f) * (buffClass.IsGongJiQiangHua ? 2 : 1) * (guaiWuXiYouDu + 1));
        }
    }

    public float GongJiFanWeiFloat
    {
        get
        {
            // Adds 6 units for each difficulty level above 1. Example: base 100 at D=3 gives 112.
            return gongJiFanWeiFloat[guaiWuXiYouDu] + (MoShiKuManager.Instens.MoShiKuNanDu_DangQian - 1) * 6;
        }
    }

    public float HitCD
    {
        get
        {
            // The table value is always halved, and IsJiSu halves it again. Example: 2 becomes 1,
            // then 0.5.
            return hitCD[guaiWuXiYouDu] * 0.5f * (buffClass.IsJiSu ? 0.5f : 1);
        }
    }

    public JiNeng JiNeng
    {
        get
        {
            // Every read draws a new random entry, so two reads in a row can differ. jiNeng must
            // be non-empty, because Random.Range(0, 0) returns 0 and the index then fails.
            return jiNeng[UnityEngine.Random.Range(0, jiNeng.Length)];
        }
    }

    public float JiNengCD
    {
        get
        {
            // IsJiNengCDUp halves the skill cooldown.
            return jiNengCD * (buffClass.IsJiNengCDUp ? 0.5f : 1);
        }
    }

    public override void XuanZe(bool b)
    {
        base.XuanZe(b);
        // Shows or hides the skill bar only when the drawn skill is not wu.
        if (JiNeng != JiNeng.wu)
        {
            jiNengTiaoGO.SetActive(b);
        }
    }

    public override void ZhuYaoGongJi(bool b)
    {
        base.ZhuYaoGongJi(b);
        if (JiNeng != JiNeng.wu)
        {
            jiNengTiaoGO.SetActive(b);
        }
    }

    /// <summary>
    /// 进入攻击范围
    /// </summary>
    /// <param name="b"></param>
    public override void JinRuGongJiFanWei(bool b)
    {
        // A dead monster always hides its ring and leaves isGongJi unchanged.
        if (!isDead)
        {
            isGongJi = b;
            gongJiFanWei.gameObject.SetActive(b);
        }
        else
        {
            gongJiFanWei.gameObject.SetActive(false);
        }
    }

    public override void BeiGongJi(long d)
    {
        // Buffs scale the damage before the base class applies it. Example: d=100 with both
        // IsPoFang and IsHuDun gives 100*2*0.5 = 100.
        long demage = (long)(d * (buffClass.IsPoFang ? 2 : 1) * (buffClass.IsHuDun ? 0.5f : 1));
        base.BeiGongJi(demage);
        TeXiaoPool.Instens.PlayHitTeXiao(ziJiDeZuoBiao);
        MSKMusicManager.Instens.ChongWuHitYinXiao();
        TeXiaoPool.Instens.PlayerHitWenZiTeXiao(ziJiDeZuoBiao, demage);
    }

    public void BuffGongJi(Buff buff, long d)
    {
        // Uses the same scaling as BeiGongJi, but plays the buff hit effect and shows the amount
        // as red text.
        long demage = (long)(d * (buffClass.IsPoFang ? 2 : 1) * (buffClass.IsHuDun ? 0.5f : 1));
        base.BeiGongJi(demage);
        TeXiaoPool.Instens.PlayBuffHitTeXiao(ziJiDeZuoBiao);
        TeXiaoPool.Instens.PlayWenBenTiShi(ziJiDeZuoBiao, Color.red, PlayerDataModel.HumanReadableByteCount(demage));
    }

    protected override void SiWang()
    {
        // Buffs are cleared first, so no buff effect outlives the monster.
        buffClass.buffIconManager.JieChuAllBuff();
        if (touQuMoShiShu > 0)
        {
            MoShiKuManager.Instens.AddMoShiShuLiang(touQuMoShiShu);
            TiShiManager.Instens.SetTiShi("被偷的" + touQuMoShiShu + "已经追回!");
        }
        // The parent object, not this component's own object, goes into the pool's list.
        ShengWuPool.Instens.ShuaGuaiDiaoList.Add(transform.parent.gameObject);
        if (guaiWuXiYouDu > 0)
        {
            JingYingIcon.gameObject.SetActive(false);
        }
        jiNengTiaoGO.SetActive(false);
        // Runs after the UI cleanup above. The refill and victory checks below run after the base
        // death logic.
        base.SiWang();
        // A replacement monster is spawned only while RenWuShu is below RenWuMax.
        if (MoShiKuUIXianShi.Instens.RenWuShu < MoShiKuUIXianShi.Instens.RenWuMax)//在地图出现一个怪
        {
            ShengWuPool.Instens.ShuaYiGeGuai();
        }
        if (guaiWuXiYouDu == 2)//击败精英怪 胜利！！
        {
            MoShiKuManager.Instens.SetMaoXianChengGongBool(true);
            // Besides flagging success, this opens the reward UI and places the golden chest.
            MoShiKuUIXianShi.Instens.OpenLingZhuJiangLiUI();
            ShengWuPool.Instens.SetHuangJinBaoXiang();
        }

    }

    protected void Init(int xiYouDu)
    {
        touQuMoShiShu = 0;

        // Starts fully transparent and fades to opaque over one second with DOTween.
        shengWuImage.color = new Color(1, 1, 1, 0);
        shengWuImage.DOColor(new Color(1, 1, 1, 1), 1);
        // Assigned before base.Init and before the array reads below, which all index by it.
        guaiWuXiYouDu = xiYouDu;
        base.Init();
        damage = moWuDate.Damage;
        gongJiFanWeiFloat = moWuDate.GongJiFanWei;
        hitCD = moWuDate.HitCD;
        // Skill names and the skill cooldown come from the rarity-specific JiNengs entry, while
        // the damage, range and cooldown arrays come whole.
        jiNengStr = moWuDate.JiNengs[guaiWuXiYouDu].JiNengStr;
        jiNeng = new JiNeng[jiNengStr.Length];
        for (int i = 0; i < jiNengStr.Length; i++)
        {
            // Converts each name to the JiNeng enum, keeping its position in the list.
            jiNeng[i] = EnumChange<JiNeng>.StringToEnum(jiNengStr[i]);
        }
        jiNengCD = moWuDate.JiNengs[guaiWuXiYouDu].JiNengCD;
        // The skill bar starts hidden and empty. XuanZe and ZhuYaoGongJi show it later.
        jiNengTiaoGO.SetActive(false);
        jiNengTiaoImage.fillAmount = 0;
        if (guaiWuXiYouDu > 0)
        {
            JingYingIcon.gameObject.SetActive(true);
            // Rarity 1 tints the icon white and rarity 2 tints it yellow. Any other positive
            // rarity shows the icon with its current color.
            switch (guaiWuXiYouDu)
            {
                case 1:
                    JingYingIcon.color = Color.white;
                    break;
                case 2:
                    JingYingIcon.color = Color.yellow;
                    break;
            }
        }
        else
        {
            JingYingIcon.gameObject.SetActive(false);
        }
        // The ring uses the diameter, twice the range. Example: range 200 gives 400, which lies
        // between 224 (64*3.5) and 448 (64*7), so sprite 1 is used. A diameter of exactly 224, 448
        // or 704 matches no branch and leaves the sprite unchanged.
        float temp = GongJiFanWeiFloat * 2;
        gongJiFanWeiRT.sizeDelta = new Vector2(temp, temp);
        if (temp > 64 * 11)
        {
            gongJiFanWei.sprite = gongJiFanWeiSprites[3];
        }
        else if (temp > 64 * 7 && temp < 64 * 11)
        {
            gongJiFanWei.sprite = gongJiFanWeiSprites[2];

        }
        else if (temp > 64 * 3.5f && temp < 64 * 7)
        {
            gongJiFanWei.sprite = gongJiFanWeiSprites[1];
        }
        else if (temp < 64 * 3.5f)
        {
            gongJiFanWei.sprite = gongJiFanWeiSprites[0];
        }
        // Only a second collider, when present, is resized. It takes the range as its radius.
        if (shengWuColliders.Length > 1)
        {
            shengWuColliders[1].GetComponent<CircleCollider2D>().radius = GongJiFanWeiFloat;
        }
        // The monster starts passive until JinRuGongJiFanWei(true) is called again.
        isGongJi = false;
    }

    public void ShiFangMoFa()
    {
        // The skill is drawn once, so the name shown and the effect applied refer to the same
        // skill.
        JiNeng jiNeng = JiNeng;

        jiNengText.text = GetJiNengXinXi.Instens().JiNengName(jiNeng);
        jiNengTiShiDongHua.SetTrigger("TX_JiNengKuang");

        switch (jiNeng)
        {
            case JiNeng.sleep_DanTi:
                // Single-target skills pick one random living pet. Update calls this only after
                // finding the pet count above zero in the same frame.
                MoShiKuChongWu moShiKuChongWu = MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, MoShiKuManager.Instens.HuoZheDeChongWu.Count)];
                moShiKuChongWu.ZhongBuff(Buff.sleep, true);
                break;
            case JiNeng.sleep_All:
                for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
                {
                    MoShiKuManager.Instens.HuoZheDeChongWu[i].ZhongBuff(Buff.sleep, true);
                }
                break;
            case JiNeng.duWu_DanTi:
                MoShiKuChongWu moShiKuChongWu1 = MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, MoShiKuManager.Instens.HuoZheDeChongWu.Count)];
                moShiKuChongWu1.ZhongBuff(Buff.zhongDu, true);
                break;
            case JiNeng.duWu_All:
                for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
                {
                    MoShiKuManager.Instens.HuoZheDeChongWu[i].ZhongBuff(Buff.zhongDu, true);
                }
                break;

            case JiNeng.mengJi:
                MoShiKuChongWu moShiKuChongWu2 = MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, MoShiKuManager.Instens.HuoZheDeChongWu.Count)];
                // Deals three times the current Damage to one pet.
                moShiKuChongWu2.BeiGongJi(Damage * 3);
                break;
            case JiNeng.xiaoHuoQiu:
                MoShiKuChongWu moShiKuChongWu3 = MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, MoShiKuManager.Instens.HuoZheDeChongWu.Count)];
                moShiKuChongWu3.BeiGongJi(Damage);
                moShiKuChongWu3.ZhongBuff(Buff.zhaoHuo, true);
                break;
            case JiNeng.daHuoQiu:
                for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
                {
                    MoShiKuManager.Instens.HuoZheDeChongWu[i].BeiGongJi(Damage);
                    MoShiKuManager.Instens.HuoZheDeChongWu[i].ZhongBuff(Buff.zhaoHuo, true);
                }
                break;
            case JiNeng.ziBao:
                // Deals the monster's remaining HP to one pet. It then sets HP to 0 and calls
                // SiWang directly, so the death handling runs at once.
                MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, MoShiKuManager.Instens.HuoZheDeChongWu.Count)].BeiGongJi(HP);
                HP = 0;
                SiWang();
                break;
            case JiNeng.fangZhiZhaDan:
                for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
                {
                    // Every pet takes the monster's current HP before it dies.
                    MoShiKuManager.Instens.HuoZheDeChongWu[i].BeiGongJi(HP);
                }
                HP = 0;
                SiWang();
                break;
            case JiNeng.wangZhu:
                {
                    for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
                    {
                        MoShiKuManager.Instens.HuoZheDeChongWu[i].ZhongBuff(Buff.wangZhu, true);
                    }
                }
                break;
            case JiNeng.zhaoHuanKuLou:
                // Calls the pool's ChuangJianTeDingGuai once with this monster's parent and 14.
                // zhaoHuanJunTuan makes the same call five times.
                ShengWuPool.Instens.ChuangJianTeDingGuai(transform.parent.gameObject, 14);
                break;
            case JiNeng.zhaoHuanJunTuan:
                for (int i = 0; i < 5; i++)
                    ShengWuPool.Instens.ChuangJianTeDingGuai(transform.parent.gameObject, 14);
                break;
            case JiNeng.shiHua:
                MoShiKuChongWu moShiKuChongWu6 = MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, MoShiKuManager.Instens.HuoZheDeChongWu.Count)];
                moShiKuChongWu6.ZhongBuff(Buff.shiHua, true);
                break;
            case JiNeng.tunShi_DanTi:
                MoShiKuChongWu moShiKuChongWu7 = MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, MoShiKuManager.Instens.HuoZheDeChongWu.Count)];
                moShiKuChongWu7.ZhongBuff(Buff.tunShi, true);
                break;
            case JiNeng.tunShi_All:
                for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
                {
                    MoShiKuManager.Instens.HuoZheDeChongWu[i].ZhongBuff(Buff.tunShi, true);
                }
                break;
            case JiNeng.jiSu:
                // These two skills buff the monster itself, through its own buffClass.
                buffClass.SetBuff(this.gameObject, ziJiDeZuoBiao, Buff.hitCDUp, true);
                break;
            case JiNeng.bossFangYu:
                buffClass.SetBuff(this.gameObject, ziJiDeZuoBiao, Buff.fangYu, true);
                break;
            case JiNeng.siYao:
                MoShiKuChongWu moShiKuChongWu3333 = MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, MoShiKuManager.Instens.HuoZheDeChongWu.Count)];
                moShiKuChongWu3333.BeiGongJi(Damage);
                moShiKuChongWu3333.ZhongBuff(Buff.liuXue, true);
                break;
            case JiNeng.touQie:
                const long temp2222 = 100;
                // Takes 100 stones only when the player has at least 100, and records them in
                // touQuMoShiShu so SiWang can return them.
                if (MoShiKuManager.Instens.MoShiShuLiang >= temp2222)
                {
                    MoShiKuManager.Instens.RemoveMoShiShuLiang(temp2222);
                    touQuMoShiShu += temp2222;
                    TiShiManager.Instens.SetTiShi("你被 " + ShengWuName + " 偷取了" + temp2222 + "颗魔石");
                }
                else
                {
                    TiShiManager.Instens.SetWenBenTiShi(ShengWuName + "愤怒的说：", "连" + temp2222 + "块都没有，你这个穷鬼！");
                }
                break;
            case JiNeng.hunLuan_DanTi:
                MoShiKuChongWu moShiKuChongWu44 = MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, MoShiKuManager.Instens.HuoZheDeChongWu.Count)];
                moShiKuChongWu44.ZhongBuff(Buff.hunLuan, true);
                break;
            case JiNeng.hunLuan_All:
                for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
                {
                    MoShiKuManager.Instens.HuoZheDeChongWu[i].ZhongBuff(Buff.hunLuan, true);
                }
                break;
            case JiNeng.jiYun:
                MoShiKuChongWu moShiKuChongWu63 = MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, MoShiKuManager.Instens.HuoZheDeChongWu.Count)];
                moShiKuChongWu63.BeiGongJi(Damage * 3);
                // One pet takes triple damage and has a 30% chance to be stunned. diZhen_All rolls
                // that chance separately for each pet.
                if (UnityEngine.Random.Range(0f, 1f) <= 0.3f)
                {
                    moShiKuChongWu63.ZhongBuff(Buff.yunXuan, true);
                }
                break;
            case JiNeng.diZhen_All:
                {
                    for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
                    {
                        MoShiKuManager.Instens.HuoZheDeChongWu[i].BeiGongJi(Damage * 3);
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.3f)
                        {
                            MoShiKuManager.Instens.HuoZheDeChongWu[i].ZhongBuff(Buff.yunXuan, true);
                        }
                    }
                }
                break;
            case JiNeng.jiGuangYan:
                // Hits every pet four times, for 4x Damage in total per pet.
                for (int k = 0; k < 4; k++)
                {
                    for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
                    {
                        MoShiKuManager.Instens.HuoZheDeChongWu[i].BeiGongJi(Damage);
                    }
                }
                break;
            default:
                break;
        }
    }

    public void SetShengWu(int xiYouDu)
    {
        Init(xiYouDu);
    }

    protected override void Update()
    {
        base.Update();
        if (isGongJi && !isDead)
        {
            chongWuShuLiang = MoShiKuManager.Instens.HuoZheDeChongWu.Count;
            if (chongWuShuLiang > 0)
            {
                // These states pause both timers. s and j keep their values until the state ends.
                if (buffClass.IsShiHua || buffClass.IsTunShi || buffClass.IsBingDong || buffClass.IsSleep || buffClass.IsHunLuan)
                {

                }
                else
                {
                    s += Time.deltaTime;
                    // Example: with a HitCD of 0.5 the monster attacks every half second while it
                    // is free to act.
                    if (s >= HitCD)
                    {
                        s = 0;
                        // While confused or charmed, the hit lands only half the time. The attack
                        // animation and sound still play on every attack.
                        if (buffClass.IsHunLuan || buffClass.IsMiHuo)
                        {
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.5f)
                            {
                                MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, chongWuShuLiang)].BeiGongJi(Damage);
                            }
                        }
                        else
                        {
                            MoShiKuManager.Instens.HuoZheDeChongWu[UnityEngine.Random.Range(0, chongWuShuLiang)].BeiGongJi(Damage);
                        }
                        GongJi();
                        MSKMusicManager.Instens.GuaiWuHitYinXiao();
                    }
                    // The skill timer needs a skill other than wu. Silence resets it to 0 and
                    // empties the bar.
                    if (JiNeng != JiNeng.wu)
                    {
                        if (buffClass.IsChenMo)
                        {
                            j = 0;
                            jiNengTiaoImage.fillAmount = 0;
                        }
                        else
                        {
                            j += Time.deltaTime;
                            // Example: with a JiNengCD of 10 and j at 4, the bar fills to 0.4.
                            jiNengTiaoImage.fillAmount = j / JiNengCD;
                            if (j >= JiNengCD)
                            {
                                j = 0;
                                ShiFangMoFa();
                                MSKMusicManager.Instens.GuaiWuHitYinXiao();
                            }
                        }
                    }
                }
            }
            else
            {
                // With no living pets only the hit timer resets. The skill timer keeps its value.
                s = 0;
            }
        }
    }

    /// <summary>
    /// s is the hit timer and j is the skill timer, both counted in seconds of frame time.
    /// </summary>
    float s;
    float j;

    public override void ZhongBuff(Buff buff, bool isBuff)
    {
        // Every buff, good or bad, goes to this monster's buffClass together with its own
        // position.
        buffClass.SetBuff(this.gameObject, ziJiDeZuoBiao, buff, isBuff);
    }
}



/// <summary>
/// An ore node ignores the damage passed in and always takes the current pickaxe damage. It shows
/// its star effect from Init until SiWang.
/// </summary>
public class MoShiKuKuang : MoShiShengWuClass
{
    public GameObject xingXingTeXiaoGO;
    /// <summary>
    /// 被攻击
    /// </summary>
    /// <param name="demage"></param>
    public override void BeiGongJi(long demage)
    {
        // Both the HP loss and the floating number use MoGaoDamage, so the damage passed in never
        // shows.
        base.BeiGongJi(MoShiKuManager.Instens.MoGaoDamage);
        TeXiaoPool.Instens.PlayWaKuangTeXiao(ziJiDeZuoBiao);
        MSKMusicManager.Instens.PlayWaKuang();
        TeXiaoPool.Instens.PlayerHitWenZiTeXiao(ziJiDeZuoBiao, MoShiKuManager.Instens.MoGaoDamage);
    }

    protected override void Init()
    {
        base.Init();
        xingXingTeXiaoGO.SetActive(true);
    }

    protected override void SiWang()
    {
        base.SiWang();
        xingXingTeXiaoGO.SetActive(false);
    }
}
