/*
 * Holds one boss's stats and drop tables, each stored as one value per difficulty. Each stat is
 * exposed both as its raw array and as the entry picked by the current difficulty nanDu, and
 * several are adjusted by the carried pet from ChongWuPool. SetNanDu must run before the
 * unsuffixed stat properties are read, since they index their arrays with nanDu. Load fills the
 * best clear times and the highest cleared difficulty from ShuJuDate tables or from local
 * ObscuredPrefs/ES2 storage, as PlayerData.DateLoadLeiXing selects. SetZuiSuTongGuan and
 * SetTongGuanNanDu write results back to local storage.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Boss : MonoBehaviour
{
    /// <summary>
    /// ES2 key for the highest cleared difficulty, built from bossId by JiaMi.Encrypt_New in
    /// SetTongGuanNanDu and in the local-storage branch of Load.
    /// </summary>
    private string tongGuanNanDuKey_New;
    /// <summary>
    /// Passed with the key name to JiaMi.Encrypt_New each time tongGuanNanDuKey_New is built.
    /// </summary>
    private const string bossMiMa = "PLACEHLD";

    [SerializeField]
    protected int bossId;
    [SerializeField]
    protected string shengWuName;
    protected Sprite shengWuSprite;
    protected Sprite shengWuTouXiang;

    protected int level;
    protected int nanDu;
    protected int tongGuan;

    [SerializeField]
    protected string yuanHuaName = "HQ";
    [SerializeField]
    protected ShuXing[] shuXing;
    [SerializeField]
    protected Sprite[] shuXingSprite;

    [SerializeField]
    protected ZhuangBei[] diaoLuo00;
    [SerializeField]
    protected float diaoLuoGaiLv00;

    [SerializeField]
    protected ZhuangBei[] diaoLuo01;
    [SerializeField]
    protected float diaoLuoGaiLv01;

    [SerializeField]
    private int[] isDiYuShouHu = new int[2];
    [SerializeField]
    protected ulong[] hpMax_JB;
    [SerializeField]
    protected long[] damage_JB;
    [SerializeField]
    protected float[] damageCD_JB;
    [SerializeField]
    protected long[] spellDamage_JB;
    [SerializeField]
    protected float[] spellCD_JB;

    [SerializeField]
    protected float[] duoBi_JB;
    [SerializeField]
    protected float[] spellDuoBi_JB;
    [SerializeField]
    protected JiNeng[] bossJiNeng;
    [SerializeField]
    protected JiNeng[] bossJiNeng01;
    [SerializeField]
    protected int[] xueTiaoShu = new int[2];
    [SerializeField]
    protected string miaoShu;

    [SerializeField]
    protected float[] zuiSuTongGuan;

    /// <summary>
    /// Boss ID
    /// </summary>
    public int BossId { get { return bossId; } }
    /// <summary>
    /// Boss名字
    /// </summary>
    public string ShengWuName { get { return shengWuName; } }
    /// <summary>
    /// 原画名字
    /// </summary>
    public string YuanHuaName { get { return yuanHuaName; } }
    /// <summary>
    /// Boss图片
    /// </summary>
    public Sprite ShengWuSprite
    {
        get
        {
            // The image index is bossId minus one, two digits: bossId 3 loads
            // BossSprites/MoWang_02. The sprite is reloaded on every read and the field only keeps
            // the last result.
            shengWuSprite = Resources.Load<Sprite>("BossSprites/MoWang_" + (bossId - 1).ToString("00"));
            return shengWuSprite;
        }
    }
    /// <summary>
    /// Boss头像
    /// </summary>
    public virtual Sprite ShengWuTouXiang
    {
        get
        {
            // Unlike ShengWuSprite, the avatar path uses bossId itself: bossId 3 loads
            // BossSprites/UI_GuanKa_03.
            shengWuTouXiang = Resources.Load<Sprite>("BossSprites/UI_GuanKa_" + bossId.ToString("00"));
            return shengWuTouXiang;
        }
    }
    /// <summary>
    /// Boss等级，暂时为零
    /// </summary>
    public int Level { get { return level; } }
    /// <summary>
    /// Boss难度：0为平民，1为勇者
    /// </summary>
    public int NanDu { get { return nanDu; } }
    /// <summary>
    /// Boss通关难度，0为平民通关，1为勇者通关，2为无尽通关
    /// </summary>
    public int TongGuan { get { return tongGuan; } }

    public int DiYuShouHu_JiChu
    {
        // isDiYuShouHu must have an entry at the current nanDu; the default array has two.
        get { return isDiYuShouHu[NanDu]; }
    }
    public int IsDiYuShouHu { get
        {
            // Subtracts the player's DiYuZhiLi from the base and floors the result at 1: base 5
            // with DiYuZhiLi 2 gives 3, and with DiYuZhiLi 7 gives -2, which is returned as 1.
            int ditu = DiYuShouHu_JiChu - MoShiKuManager.Instens.DiYuZhiLi;
            return ditu <= 0 ? 1 : ditu;
        }
    }
    /// <summary>
    /// 类水火地风
    /// </summary>
    public ShuXing[] ShuXing_JB { get { return shuXing; } }
    /// <summary>
    /// Picks the element for the current difficulty, so shuXing and shuXingSprite need an entry for
    /// every difficulty in use.
    /// </summary>
    public ShuXing ShuXing { get { return shuXing[nanDu]; } }
    public Sprite[] ShuXingSprite_JB { get { return shuXingSprite; } }
    public Sprite ShuXingSprite { get { return shuXingSprite[nanDu]; } }
    /// <summary>
    /// 掉落装备
    /// </summary>
    public ZhuangBei[] DiaoLuo00
    {
        get
        {
            return diaoLuo00;
        }
    }
    public float DiaoLuoGaiLv00
    {
        get
        {
            // Scales the base chance by the carried pet's BossDiaoLuoUp, or by 1 when no pet is
            // carried: chance 0.1 with bonus 0.5 gives 0.15.
            return diaoLuoGaiLv00 * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.BossDiaoLuoUp));
        }
    }
    public ZhuangBei[] DiaoLuo01
    {
        get
        {
            return diaoLuo01;
        }
    }
    public float DiaoLuoGaiLv01
    {
        get
        {
            return diaoLuoGaiLv01 * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.BossDiaoLuoUp));
        }
    }
    public ZhuangBei[] GetDiaoLuoZhuangBei(int nanDu)
    {
        // Any difficulty other than 1 falls back to the difficulty-0 table.
        switch (nanDu)
        {
            case 0:
                return diaoLuo00;
            case 1:
                return diaoLuo01;
            default:
                return diaoLuo00;
        }
    }
    public float GetDiaoLuoGaiLv(int nanDu)
    {
        // Returns the raw configured chance with no pet bonus, unlike DiaoLuoGaiLv00/01; values
        // other than 1 fall back to difficulty 0.
        switch (nanDu)
        {
            case 0:
                return diaoLuoGaiLv00;
            case 1:
                return diaoLuoGaiLv01;
            default:
                return diaoLuoGaiLv00;
        }
    }
    public string ShuXingString(ShuXing s)
    {
        // Maps each element to its one-character label; any value not listed displays as 无.
        switch (s)
        {
            case ShuXing.An:
                return "暗";
            case ShuXing.Di:
                return "地";
            case ShuXing.Huo:
                return "火";
            case ShuXing.Feng:
                return "风";
            case ShuXing.Shui:
                return "水";
            case ShuXing.Guang:
                return "光";
            default:
                return "无";
        }
    }
    /// <summary>
    /// Boss血量
    /// </summary>
    public ulong[] HpMax_JB { get { return hpMax_JB; } }
    /// <summary>
    /// HpMax, XueTiaoShu and Damage read the current nanDu entry with no pet adjustment.
    /// </summary>
    public ulong HpMax { get { return hpMax_JB[nanDu]; } }
    /// <summary>
    /// Boss血量条
    /// </summary>
    public int XueTiaoShu { get { return xueTiaoShu[nanDu]; } }

    public long[] Damage_JB { get { return damage_JB; } }
    public long Damage { get { return damage_JB[nanDu]; } }
    /// <summary>
    /// Boss攻速
    /// </summary>
    public float[] DamageCD_JB { get { return damageCD_JB; } }
    /// <summary>
    /// The pet's BossSpeedDown lengthens the attack interval: CD 2 with BossSpeedDown 0.25 becomes
    /// 2.5.
    /// </summary>
    public float DamageCD { get { return damageCD_JB[nanDu] * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.BossSpeedDown)); } }
    /// <summary>
    /// Boss大招伤害
    /// </summary>
    public long[] SpellDamage_JB { get { return spellDamage_JB; } }
    public long SpeelDamage { get { return spellDamage_JB[nanDu]; } }
    /// <summary>
    /// Boss大招CD
    /// </summary>
    public float[] SpellCD_JB { get { return spellCD_JB; } }
    /// <summary>
    /// BossSpellSpeedDown lengthens the spell interval in the same way.
    /// </summary>
    public float SpellCD { get { return spellCD_JB[nanDu] * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.BossSpellSpeedDown)); } }
    /// <summary>
    /// Boss闪避概率
    /// </summary>
    public float[] DuoBi_JB { get { return duoBi_JB; } }
    /// <summary>
    /// Dodge is lowered instead, by subtracting the pet value from 1: 0.2 with BossDuoBiDown 0.5
    /// becomes 0.1.
    /// </summary>
    public float DuoBi { get { return duoBi_JB[nanDu] * (1 - (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.BossDuoBiDown)); } }
    /// <summary>
    /// Boss大招闪避概率
    /// </summary>
    public float[] SpellDuoBi_JB { get { return spellDuoBi_JB; } }
    /// <summary>
    /// Spell dodge is lowered the same way, using BossSpellDuoBiDown.
    /// </summary>
    public float SpellDuoBi { get { return spellDuoBi_JB[nanDu] * (1 - (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.BossSpellDuoBiDown)); } }
    /// <summary>
    /// Boss技能
    /// </summary>
    public JiNeng[] BossJiNeng00 { get { return bossJiNeng; } }
    public JiNeng[] BossJiNeng01 { get { return bossJiNeng01; } }
    public JiNeng[] BossJiNeng
    {
        get
        {
            // Same fallback as GetBossJiNeng: any difficulty other than 1 uses the difficulty-0
            // skills.
            switch (nanDu)
            {
                case 0:
                    return bossJiNeng;       
                case 1:
                    return bossJiNeng01;

                default:
                    return bossJiNeng;
            }
        }
    }
    public JiNeng[] GetBossJiNeng(int nanDu)
    {
        switch (nanDu)
        {
            case 0:
                return bossJiNeng;
            case 1:
                return bossJiNeng01;

            default:
                return bossJiNeng;
        }
    }
    /// <summary>
    /// Boss描述
    /// </summary>
    public string MiaoShu { get { return miaoShu; } }

    /// <summary>
    /// 最速通关
    /// </summary>
    public float[] ZuiSuTongGuan { get { return zuiSuTongGuan; } }
    public void SetZuiSuTongGuan(float s)
    {
        // Keeps the lower time, and an equal time is also written. Times start at 1000000000 when
        // nothing is stored, so a real first clear replaces that value. Saved under a key such as
        // Boss03_BestTime_01_Key for bossId 3 on difficulty 1, which is the key Load reads.
        if (s <= zuiSuTongGuan[nanDu])
        {
            zuiSuTongGuan[nanDu] = s;
            ObscuredPrefs.SetFloat("Boss" + bossId.ToString("00") + "_BestTime_" + nanDu.ToString("00") + "_Key", zuiSuTongGuan[nanDu]);
        }
    }
    /// <summary>
    /// 设置Boss难度
    /// </summary>
    /// <param name="n"></param>
    public void SetNanDu(int n)
    {
        // No range check is made, and every per-difficulty property uses this value directly as an
        // array index.
        nanDu = n;
    }
    /// <summary>
    /// 设置Boss通关难度
    /// </summary>
    public void SetTongGuanNanDu()
    {
        // Rebuilding the key here means it is set even after the ShuJuDate branch of Load, which
        // leaves it unassigned.
        tongGuanNanDuKey_New = JiaMi.Encrypt_New("Boss" + bossId.ToString("00") + "_TongGuanNanDu_Key", bossMiMa);
        // Only raises the recorded clear difficulty, so clearing an easier difficulty later leaves
        // it unchanged.
        if (nanDu > tongGuan)
        {
            tongGuan = nanDu;
            ES2.Save(tongGuan, tongGuanNanDuKey_New);
        }
    }
    /// <summary>
    /// 获取怪物战斗力
    /// </summary>
    /// <param name="nanDu"></param>
    /// <returns></returns>
    public long GetZhanDouLi(int nanDu)
    {
       // Uses the raw _JB values with no pet adjustment and divides each damage by its interval:
       // damage 100 every 2 and spell 300 every 10 give 50 + 30 = 80. Each part is truncated to
       // long separately.
       return (long)(Damage_JB[nanDu] / DamageCD_JB[nanDu]) + (long)(SpellDamage_JB[nanDu] / SpellCD_JB[nanDu]);
    }


    /// <summary>
    /// 加载数据
    /// </summary>
    public void Load()
    {
        // DateLoadLeiXing picks the source: ShuJuDate tables when true, local ObscuredPrefs and
        // ES2 storage when false.
        if (PlayerData.GetInstance().DateLoadLeiXing)
        {
            // Rows are indexed by bossId minus one and columns by difficulty, so the row's
            // SuTongTimes must be at least as long as zuiSuTongGuan.
            for (int i = 0; i < zuiSuTongGuan.Length; i++)
            {
                // [bossId, nanDu]
                zuiSuTongGuan[i] = ShuJuDate.Instance.GuanKaLevelDate.GuanKaSuTongTimes[bossId - 1].SuTongTimes[i];
            }
            // If difficulty 1 still holds the 1000000000 no-record time, tongGuan becomes 0,
            // otherwise 1; this branch never produces 2. zuiSuTongGuan needs at least two entries.
            tongGuan = zuiSuTongGuan[1] == 1000000000 ? 0 : 1;
        }

        else
        {
            tongGuanNanDuKey_New = JiaMi.Encrypt_New("Boss" + bossId.ToString("00") + "_TongGuanNanDu_Key", bossMiMa);
            for (int i = 0; i < zuiSuTongGuan.Length; i++)
            {
                // Missing entries default to 1000000000, the no-record value that SetZuiSuTongGuan
                // compares against.
                zuiSuTongGuan[i] = ObscuredPrefs.GetFloat("Boss" + bossId.ToString("00") + "_BestTime_" + i.ToString("00") + "_Key", 1000000000);
            }

            // Without a saved ES2 entry the clear level resets to 0.
            if (ES2.Exists(tongGuanNanDuKey_New))
            {
                tongGuan = ES2.Load<int>(tongGuanNanDuKey_New);
            }
            else
            {
                tongGuan = 0;
            }
        }
    }
}
