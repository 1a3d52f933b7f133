/*
 * Computes a hero's displayed and combat stats on every access. It combines the level-scaled base
 * values with equipment, skin, artifact (ShenQi) and pet bonuses read from ZhuangBeiPool,
 * ChongWuPool and PlayerDataModel. HeroLevelUp uses gems at level 0 and experience afterward,
 * persists the level through ObscuredPrefs, and then asks PlayerDataModel to recompute combat
 * power. Load restores level, skill choice and skin from ShuJuDate or ObscuredPrefs, as
 * PlayerData.DateLoadLeiXing selects. Start builds the skill-name list, so JiNengName is null
 * until Start has run.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;

public class Heros : ShengWuClass
{
    [SerializeField]
    private ObscuredLong upCost;
    [SerializeField]
    private ObscuredFloat heroBaoJi_JB;
    private ObscuredLong heroHp;
    [SerializeField]
    private ObscuredLong needExp_JiBen;
    [SerializeField]
    private int needZuanShi;

    [SerializeField]
    private int heroId;

    private Sprite heroSprite;
    private Sprite heroTouXiang;
    private ObscuredInt piFuXuanZe = 0;

    [SerializeField]
    private JiNeng[] jiNeng;
    private ObscuredInt jiNengXuanZe;
    private string[] jiNengName;
    [SerializeField]
    private string miaoShu;
    /// <summary>
    /// Multiplier on the attack interval that SetZhanHou keeps within 0.1 to 1; a value of 1 leaves
    /// the interval unchanged.
    /// </summary>
    protected ObscuredFloat zhanHouJiaCheng = 1f;
    /// <summary>
    /// 每次升级的属性加成  基础 * 英雄升级次数 * 升级次数（默认为1）
    /// </summary>
    public long UpCost { get { return upCost; } }
    /// <summary>
    /// 英雄暴击（展示部分，不包括神器的加成，实际暴击率为这个值加神器系数，小于1则为1）
    /// </summary>
    public float HeroBaoJi_JB { get { return heroBaoJi_JB; } }
    /// <summary>
    /// 英雄血量只是由英雄升级而上升的血量
    /// </summary>
    public ObscuredLong HeroHpMax { get { return hpMax_JB * upCost * level; } }
    public long HeroHp { get { return heroHp; } }
    /// <summary>
    /// Applies no bound against HpMax.
    /// </summary>
    public void AddHp(long l)
    {
        heroHp += l;
    }

    /// <summary>
    /// 英雄血量（包括英雄升级血量，和命与加成）
    /// </summary>
    public long HpMax
    {
        get
        {
            // Equipment HP is added before the skin multiplier and pet HP after it: base 150,
            // equipment 50, skin 2 and pet 30 give (150+50)*2+30 = 430. A level-0 hero contributes
            // 0 base HP because HeroHpMax multiplies by level.
            return (HeroHpMax + ZhuangBeiPool.Instens.HeroZhuangBeiHpUp(heroId)) * ZhuangBeiPool.Instens.HeroPiFuJiaCheng(heroId) + ChongWuPool.Instens.chongWuHpUp;
        }
    }

    /// <summary>
    /// 此英雄伤害只是由此英雄的升级次数决定的
    /// </summary>
    public ObscuredLong HeroDamage { get { return damage_JB * upCost * level; } }
    /// <summary>
    /// 英雄伤害按照达成显示提高的攻击段位
    /// </summary>
    public ulong HeroZDL { get { return (ulong)(((HeroDamage + ZhuangBeiPool.Instens.HeroZhuangBeiDamageUp(heroId)) * ZhuangBeiPool.Instens.HeroPiFuJiaCheng(heroId) * ZhuangBeiPool.Instens.ShenQi[heroId - 1].ShenQiDamageUp + ChongWuPool.Instens.chongWuDamageUp) / DamageCD_JB); } }
    /// <summary>
    /// 此英雄实际伤害为此英雄升级的伤害值与命加和，与额外加成的伤害值（包括额外伤害系数、神器系数、眷顾系数（有些英雄有，以伤害形式表现），其中连击，仙境，扁杨伤害为英雄特出效果）
    /// </summary>
    public long Damage { get
        {
            int wuQiXiShu;
            // ShenQi is indexed by heroId minus one, so index 2 is hero 3's artifact; at level 5
            // or more it doubles the combo and XianJing multipliers.
            if (heroId==3&& ZhuangBeiPool.Instens.ShenQi[2].ShenQiLevel >= 5)
            {
                wuQiXiShu = 2;
            }
            else
            {
                wuQiXiShu = 1;
            }
            // LianJi and XianJing each apply only when above 1 and otherwise count as 1, while
            // BianYangJiaCheng always multiplies. With combo 1.5 and the hero-3 doubling the
            // factor is 3; with combo 1 it stays 1 either way.
            return ((HeroDamage + ZhuangBeiPool.Instens.HeroZhuangBeiDamageUp(heroId)) * ZhuangBeiPool.Instens.HeroPiFuJiaCheng(heroId) * ZhuangBeiPool.Instens.ShenQi[heroId - 1].ShenQiDamageUp + ChongWuPool.Instens.chongWuDamageUp)
                * (PlayerDataModel.GetInstance().LianJiJiaCheng > 1 ? PlayerDataModel.GetInstance().LianJiJiaCheng * wuQiXiShu: 1)
                * (PlayerDataModel.GetInstance().XianJingJiaCheng > 1 ? PlayerDataModel.GetInstance().XianJingJiaCheng * wuQiXiShu : 1)
                * PlayerDataModel.GetInstance().BianYangJiaCheng;
        } }
    /// <summary>
    /// 战后恢复系数
    /// </summary>
    public float ZhanHouJiaCheng { get { return zhanHouJiaCheng; } }
    /// <summary>
    /// 设置战后恢复，用于排名Boss战失败类
    /// </summary>
    public void SetZhanHou(float f)
    {
        zhanHouJiaCheng = f;
        // Clamps to the range 0.1 to 1: 0.05 becomes 0.1 and 1.3 becomes 1.
        if (zhanHouJiaCheng < 0.1f)
        {
            zhanHouJiaCheng = 0.1f;
        }
        else if (zhanHouJiaCheng > 1.0f)
        {
            zhanHouJiaCheng = 1.0f;
        }
    }
    /// <summary>
    /// 按照神器预先计算好的攻速
    /// </summary>
    public float DamageCD { get { return DamageCD_JB * (1 - ZhuangBeiPool.Instens.ShenQi[heroId - 1].ShenQiDamageCdUp) * (1 - (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.SpeedUp)) * ZhanHouJiaCheng; } }
    /// <summary>
    /// 按照神器预先计算过的技能攻速
    /// </summary>
    public float SpellCD { get { return SpellCD_JB * (1 - ZhuangBeiPool.Instens.ShenQi[heroId - 1].ShenQiSpellCdUp) * (1 - (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.SpellSpeedUp)); } }
    /// <summary>
    /// 英雄暴击率 = 英雄展示暴击率 * 神器暴击率
    /// </summary>
    public float BaoJi { get { return HeroBaoJi_JB * (1 + ZhuangBeiPool.Instens.ShenQi[heroId - 1].ShenQiBaoJiUp) * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.BaoJiUp)); } }
    /// <summary>
    /// 按照神器计算好的闪避效率
    /// </summary>
    public float DuoBi { get { return DuoBi_JB * (1 + ZhuangBeiPool.Instens.ShenQi[heroId - 1].ShenQiDuoBiUp) * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.DuoBiUp)); } }
    /// <summary>
    /// 按照神器计算好的技能闪避效率
    /// </summary>
    public float SpellDuoBi { get { return SpellDuoBi_JB * (1 + ZhuangBeiPool.Instens.ShenQi[heroId - 1].ShenQiSpellDuoBiUp) * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.SpellDuoBiUp)); } }
    /// <summary>
    /// 升级所需经验   正在等级减去最低等级的算此的升级所需经验：  经验 * 2的（当前等级-最低等级）次方
    /// </summary>
    public long NeedExp
    {
        get
        {
            // Level 0 costs 0, since activation uses gems; otherwise the cost doubles per level
            // from the base: level 4 with base 100 gives 2^3 * 100 = 800. The float product is
            // cast to long.
            long s = (int)level == 0 ? 0 : (long)(Mathf.Pow(2, (int)level - 1) * needExp_JiBen);
            // Results above the cap, or negative ones, are clamped to 9000000000000000000.
            if (s > 9000000000000000000 || s < 0)
            {
                s = 9000000000000000000;
            }
            return s;
        }
    }
    /// <summary>
    /// 升级所需钻石
    /// </summary>
    public int NeedZuanShi { get { return needZuanShi; } }

    public int HeroId { get { return heroId; } }

    /// <summary>
    /// 获取英雄角色图片
    /// </summary>
    public Sprite HeroSprite
    {
        get
        {
            // The path uses heroId minus one and the skin index: hero 2 with skin 1 loads
            // HeroSprites/JiaoSe_01_01. The sprite is reloaded on every read.
            heroSprite = Resources.Load<Sprite>("HeroSprites/JiaoSe_" + (HeroId - 1).ToString("00") + "_" + PiFuXUanZe.ToString("00"));
            return heroSprite;
        }
    }
    /// <summary>
    /// 获取英雄角色头像
    /// </summary>
    public Sprite HeroTouXiang
    {
        get
        {
            heroTouXiang = Resources.Load<Sprite>("HeroSprites/UI_DiBan_JiaoSe_" + (HeroId - 1).ToString("00") +"_"+ PiFuXUanZe.ToString("00"));
            return heroTouXiang;
        }
    }
    /// <summary>
    /// 英雄皮肤选择
    /// </summary>
    public int PiFuXUanZe { get { return piFuXuanZe; } }
    /// <summary>
    /// 设置英雄皮肤选择
    /// </summary>
    public void SetPiFuXuanZe(int t)
    {
        piFuXuanZe = t;
        // Saved under HeroNNZhuangBei_Key, which Load reads back as the skin choice.
        ObscuredPrefs.SetInt("Hero" + heroId.ToString("00") + "ZhuangBei_Key", piFuXuanZe);
    }
    /// <summary>
    /// 英雄升级，使用钻石版
    /// </summary>
    public int HeroLevelUp()
    {
        // Returns 1 on a level-up and 2 when experience suffices but the level is already 60. It
        // returns 0 for too few gems, too little experience, or a negative level.
        if ((int)level == 0)//为零时使用英雄宝石升级
        {
            // Compares BaoShi with needZuanShi, then calls RemoveZuanShi with the same amount.
            if (PlayerDataModel.GetInstance().BaoShi >= needZuanShi)//担当拥有的英雄宝石大于所需宝石
            {
                PlayerDataModel.GetInstance().RemoveZuanShi(needZuanShi);//移除所需宝石
                level++;
                //激活此英雄
                ObscuredPrefs.SetInt("Hero" + heroId.ToString("00") + "Level_Key", (int)level);
                PlayerDataModel.GetInstance().GetZhanDouLi();
                return 1;
            }
        }
        else //非零就要使用经验升级
        {
            //如果所需经验不大于玩家总经验，升级并减去经验；已满级则返回2
            if ((int)level > 0)
            {
                // NeedExp is read at the current level before level++, so the amount removed
                // matches the amount checked.
                if (NeedExp <= PlayerDataModel.GetInstance().EXP)
                {
                    // Level 60 is the cap: at 60 nothing is spent and 2 is returned.
                    if ((int)level < 60)
                    {
                        PlayerDataModel.GetInstance().RemoveJingYan(NeedExp);
                        level++;
                        //激活此英雄
                        ObscuredPrefs.SetInt("Hero" + heroId.ToString("00") + "Level_Key", (int)level);
                        PlayerDataModel.GetInstance().GetZhanDouLi();
                        return 1;
                    }
                    return 2;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// 激活1号英雄，仅在其未激活时生效
    /// </summary>
    public void JiHuoHero()
    {
        // Only hero 1 at level 0 is activated, and combat power is not recomputed here.
        if ((int)level == 0)
        {
            if (heroId == 1)
            {
                level = 1;
                ObscuredPrefs.SetInt("Hero" + heroId.ToString("00") + "Level_Key", level);
            }
        }
    }

    /// <summary>
    /// 获取英雄的技能数组，共两个
    /// </summary>
    public JiNeng[] JiNeng { get { return jiNeng; } }
    /// <summary>
    /// 英雄所选技能
    /// </summary>
    public int JiNengXuanZe { get { return jiNengXuanZe; } }
    /// <summary>
    /// 设置英雄技能，只能选择一个
    /// </summary>
    /// <param name="j"></param>
    public void SetJiNengXuanZe(int j)
    {
        jiNengXuanZe = j;
        // Persisted under HeroNNJiNengXuanZe_Key with no range check against jiNeng.
        ObscuredPrefs.SetInt("Hero" + heroId.ToString("00") + "JiNengXuanZe_Key", jiNengXuanZe);
    }
    /// <summary>
    /// 英雄技能名称
    /// </summary>
    public string[] JiNengName
    {
        get
        {
            return jiNengName;
        }
    }
    /// <summary>
    /// 英雄描述
    /// </summary>
    public string MiaoShu
    {
        get { return miaoShu; }
    }

    /// <summary>
    /// 加载英雄所有信息
    /// </summary>
    public void Load()
    {
        // Hero 7 is skipped, so its level, skill and skin keep their current in-memory values.
        if (heroId != 7)
        {
            // The ShuJuDate row is heroId minus one; the local fallback defaults to level 0, and
            // the two lines below likewise default to skill 0 and skin 0 when no key is stored.
            level = PlayerData.GetInstance().DateLoadLeiXing ? (int)ShuJuDate.Instance.HerosDate.HerosDates[heroId - 1].HeroLevel : ObscuredPrefs.GetInt("Hero" + heroId.ToString("00") + "Level_Key", 0);//如果过升级过了，则记为存储的等级，反之则为零
            jiNengXuanZe = PlayerData.GetInstance().DateLoadLeiXing ? (int)ShuJuDate.Instance.HerosDate.HerosDates[heroId - 1].ZiDongJiNengID : ObscuredPrefs.GetInt("Hero" + heroId.ToString("00") + "JiNengXuanZe_Key", 0); //技能选择读取存储的英雄选择的技能
            piFuXuanZe = PlayerData.GetInstance().DateLoadLeiXing ? (int)ShuJuDate.Instance.HerosDate.HerosDates[heroId - 1].HeroPiFuXuanZeID : ObscuredPrefs.GetInt("Hero" + heroId.ToString("00") + "ZhuangBei_Key", 0); //皮肤选择读取存储的皮肤编号，默认为0
        }
    }
    private void Start()
    {
        ShenQi shenQi = ZhuangBeiPool.Instens.ShenQi[heroId - 1];
        List<ZhuangBei> zbSQ = ZhuangBeiPool.Instens.Hero01ZhuangBei;
        // jiNengName runs parallel to jiNeng, one name per skill, each resolved through
        // GetJiNengXinXi.
        jiNengName = new string[jiNeng.Length];
        for (int i = 0; i < jiNeng.Length; i++)
        {
            jiNengName[i] = GetJiNengXinXi.Instens().JiNengName(jiNeng[i]);
        }
    }
}
