/*
 * Keeps one lazily created instance, reached through GetInstance, that holds the player's saved
 * progress and the current battle's combat state. Init reads only the two display settings.
 * LoadPlayerDataModel must run later, once ShuJuDate and TimeGetter exist, and fills each saved
 * field either from ShuJuDate's records or from local ObscuredPrefs/PlayerPrefs keys, with a
 * default for each field. Most mutators change a field, then call BaoCun, which writes the key and
 * requests ShuJuDate's delayed save; ShuJuDate in turn reads values back from this class. This
 * class never writes the combat multipliers, the current combo or the per-battle output totals.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// 玩家游戏数据（货币、等级、战斗加成、签到、福利关卡、统计）
/// 根据数据存储类型更改存储方式：DateLoadLeiXing 为真时读取 ShuJuDate 的存档记录，否则读取本地Key
/// 每次改动写入本地Key，并通知 ShuJuDate 延时保存（ShuJuDate 保存时从这里读取数值）
/// </summary>
public class PlayerDataModel
{
    /// <summary>
    /// The private constructor makes GetInstance the only way to obtain an instance.
    /// </summary>
    private PlayerDataModel() { }

    /// <summary>
    /// Reads only the effects and notch-layout settings; every other field keeps its initializer
    /// value until LoadPlayerDataModel runs.
    /// </summary>
    public static void Init()
    {
        GetInstance().LoadSheZhi();
    }

    #region 存储
    /// <summary>
    /// Writes the int to ObscuredPrefs, then dereferences ShuJuDate.Instance to schedule a delayed
    /// save, so every mutator that saves through here depends on ShuJuDate being available.
    /// </summary>
    private void BaoCun(string key, int v)
    {
        ObscuredPrefs.SetInt(key, v);
        ShuJuDate.Instance.YanShiSaveGame();
    }
    /// <summary>
    /// The long overload is used for times, experience and the click count, with the same
    /// write-then-schedule order.
    /// </summary>
    private void BaoCun(string key, long v)
    {
        ObscuredPrefs.SetLong(key, v);
        ShuJuDate.Instance.YanShiSaveGame();
    }
    //签到数据存在PlayerPrefs（QianDaoJieMian.ShanChuCunDang 删除这些Key）
    private void BaoCunQianDao()
    {
        // Rewrites all six sign-in values together, so any sign-in change saves the whole group.
        // The target time is stored as a decimal string because PlayerPrefs has no long setter.
        PlayerPrefs.SetInt("QianDaoLevel_Key", qianDaoLevel);
        PlayerPrefs.SetInt("QianDaoZongShu_Key", qianDaoZongShu);
        PlayerPrefs.SetInt("QianDaoTianShu_Key", qianDaoTianShu);
        PlayerPrefs.SetInt("QianDaoJinDu_Key", qianDaoJinDu);
        PlayerPrefs.SetInt("QianDaoDengDai_Key", qianDaoDengDai);
        PlayerPrefs.SetString("QianDaoMuBiaoTime_Key", timeQianDao_MuBiao.ToString());
        ShuJuDate.Instance.YanShiSaveGame();
    }

    /// <summary>
    /// Called from both Init and LoadPlayerDataModel. Both keys default to 0, which means effects
    /// on and notch layout off.
    /// </summary>
    private void LoadSheZhi()
    {
        isTeXiao = ObscuredPrefs.GetInt("IsTeXiao_Key", 0);
        isQuanMianPing_Int = ObscuredPrefs.GetInt("QuanMianPing_Key", 0);
    }

    public void LoadPlayerDataModel()
    {
        // When yun is true, values come from ShuJuDate's save records; when it is false, they come
        // from local keys. The flag is read once per call, and each field below repeats the same
        // choice.
        bool yun = PlayerData.GetInstance().DateLoadLeiXing;
        ShuJuDate s = ShuJuDate.Instance;
        LoadSheZhi();

        // A fresh local save starts at click level 1 with a click count of 0.
        tapLevel = yun ? (int)s.ZhuJiaoDate.TapLevel : ObscuredPrefs.GetInt("TapLevel_Key", 1);
        tapCiShu = yun ? (long)s.ZhuJiaoDate.TapZongShu : ObscuredPrefs.GetLong("TapCiShu_Key", 0);

        // Mathf.Max keeps the sign-in level at 1 or above whichever source supplies it; a stored 0
        // becomes 1.
        qianDaoLevel = Mathf.Max(1, yun ? (int)s.QianDaoDate.QianDaoLevel : PlayerPrefs.GetInt("QianDaoLevel_Key", 1));
        qianDaoJinDu = yun ? (int)s.QianDaoDate.QianDaoJinDu : PlayerPrefs.GetInt("QianDaoJinDu_Key", 0);
        // The local target time is parsed from the string written by BaoCunQianDao;
        // Convert.ToInt64 throws if the stored text is not a number.
        timeQianDao_MuBiao = yun ? (long)s.QianDaoDate.QianDaoGuoQiTime : Convert.ToInt64(PlayerPrefs.GetString("QianDaoMuBiaoTime_Key", "0"));
        qianDaoDengDai = yun ? (int)s.QianDaoDate.QianDaoIsWanCheng : PlayerPrefs.GetInt("QianDaoDengDai_Key", 0);
        qianDaoTianShu = yun ? (int)s.QianDaoDate.QianDaoTianShu : PlayerPrefs.GetInt("QianDaoTianShu_Key", 0);
        qianDaoZongShu = yun ? (int)s.QianDaoDate.QianDaoZongShu : PlayerPrefs.GetInt("QianDaoZongShu_Key", 0);

        daoZeiYaoShi = yun ? (int)s.DaoZeiBaoZangDate.DaoZeiYaoShi : ObscuredPrefs.GetInt("DaoZeiYaoShi_Key", 0);
        kaiXiangCiShu = yun ? (int)s.DaoZeiBaoZangDate.KaiXiangCiShu : ObscuredPrefs.GetInt("KaiXiangCiShu_Key", 0);
        // Loops over the nine chests. If the record arrays are shorter than nine, the missing
        // slots read as closed with type 0 instead of indexing past the end. Open flags are stored
        // as ints, and only 1 counts as open.
        for (int i = 0; i < daoZeiBaoXiangIsOpen.Length; i++)
        {
            daoZeiBaoXiangIsOpen[i] = (yun ? (i < s.DaoZeiBaoZangDate.BaoXiangIsOpen.Length ? (int)s.DaoZeiBaoZangDate.BaoXiangIsOpen[i] : 0) : ObscuredPrefs.GetInt("DaoZeiBaoXiangIsOpen_" + i + "_Key", 0)) == 1;
            // Local chest types are stored as int and cast to uint here, while record values are
            // used as they are.
            daoZeiBaoXiangLeiXingInt[i] = yun ? (i < s.DaoZeiBaoZangDate.BaoXiangLeiXingInt.Length ? s.DaoZeiBaoZangDate.BaoXiangLeiXingInt[i] : 0) : (uint)ObscuredPrefs.GetInt("DaoZeiBaoXiangLeiXing_" + i + "_Key", 0);
        }
        chongZhiDaoZeiBaoXiangTime = yun ? (long)s.DaoZeiBaoZangDate.ChongZhiTime : ObscuredPrefs.GetLong("ChongZhiDaoZeiBaoXiangTime_Key", 0);

        chongWuShiBai = yun ? (int)s.ChongWuDate.ZhuaChongShiBaiShu : ObscuredPrefs.GetInt("ChongWuShiBai_Key", 0);
        chongWuSiLiao = yun ? (int)s.ChongWuDate.ChongWuSiLiao : ObscuredPrefs.GetInt("ChongWuSiLiao_Key", 0);
        // Evolution stones are indexed by the ShuXing value cast to int, so each of these six enum
        // values must stay below 7, the array length.
        jinHuaShi[(int)ShuXing.Feng] = yun ? (int)s.ChongWuDate.JinHuaShi_Feng : ObscuredPrefs.GetInt("JinHuaShi_Feng_Key", 0);
        jinHuaShi[(int)ShuXing.Huo] = yun ? (int)s.ChongWuDate.JinHuaShi_Huo : ObscuredPrefs.GetInt("JinHuaShi_Huo_Key", 0);
        jinHuaShi[(int)ShuXing.Shui] = yun ? (int)s.ChongWuDate.JinHuaShi_Shui : ObscuredPrefs.GetInt("JinHuaShi_Shui_Key", 0);
        jinHuaShi[(int)ShuXing.Di] = yun ? (int)s.ChongWuDate.JinHuaShi_Di : ObscuredPrefs.GetInt("JinHuaShi_Di_Key", 0);
        jinHuaShi[(int)ShuXing.Guang] = yun ? (int)s.ChongWuDate.JinHuaShi_Guang : ObscuredPrefs.GetInt("JinHuaShi_Guang_Key", 0);
        jinHuaShi[(int)ShuXing.An] = yun ? (int)s.ChongWuDate.JinHuaShi_An : ObscuredPrefs.GetInt("JinHuaShi_An_Key", 0);

        // Covers thirteen shop slots. As with the chests, slots beyond the length of the saved
        // record array read as 0.
        for (int i = 0; i < qiQiuShangPinKuCun.Length; i++)
        {
            qiQiuShangPinKuCun[i] = yun ? (i < s.QiQiuShopDate.ShangPinKuCunXiaoHaos.Length ? (int)s.QiQiuShopDate.ShangPinKuCunXiaoHaos[i] : 0) : ObscuredPrefs.GetInt("QiQiuShangPinKuCun_" + i + "_Key", 0);
        }
        // The local default of 5 is the lowest ID that ChongZhiQiQiuShangPin can roll.
        qiQiuSuiJiShangPinID = yun ? (int)s.QiQiuShopDate.SuiJiShangPinID : ObscuredPrefs.GetInt("QiQiuSuiJiShangPinID_Key", 5);
        heiShiGouMaiCiShu = yun ? (int)s.QiQiuShopDate.QiQiuGouMaiCiShu : ObscuredPrefs.GetInt("HeiShiGouMaiCiShu_Key", 0);
        qiQiuChongZhiTime = yun ? (long)s.QiQiuShopDate.ChongZhiTime : ObscuredPrefs.GetLong("QiQiuChongZhiTime_Key", 0);

        guanKaLevel = yun ? (int)s.GuanKaLevelDate.GuanKaLevel : ObscuredPrefs.GetInt("GuanKaLevel_Key", 1);
        // The game-over flag comes only from the records; when local keys are the source, it is
        // always false after loading.
        IsGameOver = yun && s.GuanKaLevelDate.IsGameOver == 1;
        LoadLevel_Int = yun ? (int)s.GuanKaLevelDate.GuanKaLoad : ObscuredPrefs.GetInt("LoadLevel_Key", 0);
        levelNanDu = yun ? (int)s.GuanKaLevelDate.GuanKaNaDu : ObscuredPrefs.GetInt("LevelNanDu_Key", 0);
        // The records supply boss HP, bar count and elapsed time together; otherwise LoadShengYuHp
        // reads all three from its local keys.
        if (yun)
        {
            bossShengYuHp = s.GuanKaLevelDate.GuanKaShengYuHP;
            bossXueTiaoShu = (int)s.GuanKaLevelDate.GuanKaShengYuXueTiaoShu;
            tuiGuanTime = s.GuanKaLevelDate.GuanKaJinXingTime;
        }
        else
        {
            LoadShengYuHp();
        }
        // Recomputes the static cycle count from the level just loaded, so gameZhouMu matches the
        // save before anything reads it.
        SetZhouMu();

        // Bonus-stage flags are stored as ints, and only 1 reads as true.
        isBaMao = (yun ? (int)s.FuLiGuanKaDate.IsBaMao : ObscuredPrefs.GetInt("IsBaMao_Key", 0)) == 1;
        baMaoChengGongShu = yun ? (int)s.FuLiGuanKaDate.BaMaoChengGongShu : ObscuredPrefs.GetInt("BaMaoChengGongShu_Key", 0);
        chongZhiBaMaoTime = yun ? (long)s.FuLiGuanKaDate.ChongZhiBaMaoTime : ObscuredPrefs.GetLong("ChongZhiBaMaoTime_Key", 0);
        isZhuaWaWa = (yun ? (int)s.FuLiGuanKaDate.IsZhuaWaWa : ObscuredPrefs.GetInt("IsZhuaWaWa_Key", 0)) == 1;
        waWaBiShuLiang = yun ? (int)s.FuLiGuanKaDate.WaWaBiShuLiang : ObscuredPrefs.GetInt("WaWaBiShuLiang_Key", 0);
        zhuaWaWaGeShu = yun ? (int)s.FuLiGuanKaDate.ZhuaWaWaShu : ObscuredPrefs.GetInt("ZhuaWaWaGeShu_Key", 0);
        chongZhiWaWaJiTime = yun ? (long)s.FuLiGuanKaDate.ChongZhiWaWaJiTime : ObscuredPrefs.GetLong("ChongZhiWaWaJiTime_Key", 0);
        isBaYa = (yun ? (int)s.FuLiGuanKaDate.IsBaYa : ObscuredPrefs.GetInt("IsBaYa_Key", 0)) == 1;
        baYaZongShu = yun ? (int)s.FuLiGuanKaDate.BaYaZongCiShu : ObscuredPrefs.GetInt("BaYaZongShu_Key", 0);
        yaConst = yun ? (int)s.FuLiGuanKaDate.YaConst : ObscuredPrefs.GetInt("YaConst_Key", 0);
        wanMeiBaYaConst = yun ? (int)s.FuLiGuanKaDate.WanMeiBaYaConst : ObscuredPrefs.GetInt("WanMeiBaYaConst_Key", 0);
        chongZhiBaYaTime = yun ? (long)s.FuLiGuanKaDate.ChongZhiBaYaTime : ObscuredPrefs.GetLong("ChongZhiBaYaTime_Key", 0);

        // The statistics group; every value defaults to 0 for a new local save.
        baoShi = yun ? (int)s.TongJiDate.ZuanShi : ObscuredPrefs.GetInt("BaoShi_Key", 0);
        exp = yun ? (long)s.TongJiDate.JingYan : ObscuredPrefs.GetLong("EXP_Key", 0);
        gameStartTime = yun ? (long)s.TongJiDate.GameStartTime : ObscuredPrefs.GetLong("GameStartTime_Key", 0);
        lianJiShu_Best = yun ? (int)s.TongJiDate.LianJiBest : ObscuredPrefs.GetInt("LianJiShu_Best_Key", 0);
        ouQiShuLiang = yun ? (int)s.TongJiDate.OuQiShuLiang : ObscuredPrefs.GetInt("OuQiShuLiang_Key", 0);
        feiQiShuLiang = yun ? (int)s.TongJiDate.FeiQiShuLiang : ObscuredPrefs.GetInt("FeiQiShuLiang_Key", 0);
        neiGouCiShu = yun ? (int)s.TongJiDate.NeiGouCiShu : ObscuredPrefs.GetInt("NeiGouCiShu_Key", 0);
        neiGouZuanShiShu = yun ? (int)s.TongJiDate.NeiGouZuanShiZongShu : ObscuredPrefs.GetInt("NeiGouZuanShiShu_Key", 0);
        kanGuangGaoCiShu = yun ? (int)s.TongJiDate.KanGuangGaoCiShu : ObscuredPrefs.GetInt("KanGuangGaoCiShu_Key", 0);
        jinJiRenWuCiShu = yun ? (int)s.TongJiDate.JinJiRenShuCiShu : ObscuredPrefs.GetInt("JinJiRenWuCiShu_Key", 0);
        gameMiMiShuLiang = yun ? (int)s.TongJiDate.GameMiMiShu : ObscuredPrefs.GetInt("GameMiMiShuLiang_Key", 0);
        jingLingGeShu = yun ? (int)s.TongJiDate.JingLingGeShu : ObscuredPrefs.GetInt("JingLingGeShu_Key", 0);
        //第一次读取时记录游戏开始时间
        if (gameStartTime == 0 && TimeGetter.Instance.Time != -1)
        {
            // A TimeGetter time of -1 is treated as unavailable. In that case the start time stays
            // 0 and is set on a later load when the clock is known.
            gameStartTime = TimeGetter.Instance.Time;
            BaoCun("GameStartTime_Key", gameStartTime);
        }
    }
    #endregion

    #region 设置
    /// <summary>
    /// Settings writes go straight to ObscuredPrefs and do not call BaoCun, so changing a setting
    /// does not schedule a ShuJuDate save.
    /// </summary>
    int isTeXiao;
    /// <summary>
    /// 特效 0开 1关
    /// </summary>
    public int IsTeXiao { get { return isTeXiao; } }
    public void OpenTeXiao()
    {
        isTeXiao = 0;
        ObscuredPrefs.SetInt("IsTeXiao_Key", isTeXiao);
    }
    public void CloseTeXiao()
    {
        isTeXiao = 1;
        ObscuredPrefs.SetInt("IsTeXiao_Key", isTeXiao);
    }
    int isQuanMianPing_Int;
    /// <summary>
    /// 全面屏（刘海屏）布局
    /// </summary>
    public bool isQuanMianPing { get { return isQuanMianPing_Int == 1; } }
    public void SetQuanMianPing()
    {
        // Each call flips the stored value, 0 to 1 or 1 to 0. For example, 0 becomes 1 and turns
        // the notch layout on.
        isQuanMianPing_Int = isQuanMianPing ? 0 : 1;
        ObscuredPrefs.SetInt("QuanMianPing_Key", isQuanMianPing_Int);
    }
    /// <summary>
    /// 安卓渠道 0 TapTap 1 GooglePlay
    /// </summary>
    public int AnZhuoQuDaoID { get { return 0; } }
    /// <summary>
    /// 兑换ID偏移
    /// </summary>
    public int F_ID { get { return 0; } }
    #endregion

    #region 钻石与经验
    int baoShi;
    /// <summary>
    /// AddZuanShi clamps the balance to this cap.
    /// </summary>
    const int baoShi_Max = 99999;
    public int BaoShi { get { return baoShi; } }
    /// <summary>
    /// 钻石上限，超出部分不再增加
    /// </summary>
    public int BaoShi_Max { get { return baoShi_Max; } }
    public void AddZuanShi(int n)
    {
        // With 99990 diamonds, adding 20 gives 99999, and the extra 11 is dropped.
        baoShi = Mathf.Min(baoShi + n, baoShi_Max);
        BaoCun("BaoShi_Key", baoShi);
    }
    public void RemoveZuanShi(int n)
    {
        baoShi -= n;
        BaoCun("BaoShi_Key", baoShi);
    }

    long exp;
    public long EXP { get { return exp; } }
    /// <summary>
    /// 经验翻倍buff
    /// </summary>
    public int EXPBeiShu { get; set; } = 1;
    public void AddJingYan(long n)
    {
        // With EXPBeiShu at 2, AddJingYan(50) adds 100; RemoveJingYan subtracts without the
        // multiplier.
        exp += n * EXPBeiShu;
        BaoCun("EXP_Key", exp);
    }
    public void RemoveJingYan(long n)
    {
        exp -= n;
        BaoCun("EXP_Key", exp);
    }
    #endregion

    #region 点击（麒麟臂）
    /// <summary>
    /// The click level runs from 1 to 60, and each level adds tapDamage_JiBen to click damage.
    /// </summary>
    int tapLevel = 1;
    const int tapLevelMax = 60;
    const long tapDamage_JiBen = 1;
    const long tapNeedEXP_JiBen = 10;
    public int TapLevel { get { return tapLevel; } }
    /// <summary>
    /// 某一等级的点击伤害
    /// </summary>
    public long GetTapDamage(int level)
    {
        return tapDamage_JiBen * level;
    }
    /// <summary>
    /// Click damage is multiplied by the in-memory multiplier; level 12 with multiplier 3 gives 36.
    /// </summary>
    public long TapDamage { get { return GetTapDamage(tapLevel) * tapDamageBeiShu; } }
    /// <summary>
    /// 升级所需经验：基础 * 2的（等级-1）次方，上限9e18
    /// </summary>
    public ulong TapNeedEXP
    {
        get
        {
            // The cost is computed in double: level 1 needs 10, and level 5 needs 10·2^4 = 160.
            // From level 61 on, the value would exceed 9e18, so it is clamped before the ulong
            // cast to keep the cast in range.
            double s = Math.Pow(2, tapLevel - 1) * tapNeedEXP_JiBen;
            return s > 9000000000000000000 ? 9000000000000000000 : (ulong)s;
        }
    }
    /// <summary>
    /// 升级，扣除所需经验；1升级成功 2已满级 0经验不足
    /// </summary>
    public int TapLevelUp()
    {
        // Experience is checked before the level cap, so a max-level player without enough
        // experience gets 0, not 2.
        if ((ulong)exp >= TapNeedEXP)
        {
            if (tapLevel < tapLevelMax)
            {
                // Experience is removed at the current level's price before the level rises.
                // Swapping these two lines would charge the next level's price, which is twice as
                // much.
                RemoveJingYan((long)TapNeedEXP);
                tapLevel++;
                BaoCun("TapLevel_Key", tapLevel);
                // Refreshes ZhanDouLi, because base click damage is part of it.
                GetZhanDouLi();
                return 1;
            }
            return 2;
        }
        return 0;
    }
    /// <summary>
    /// This multiplier is kept for the session only; SetTapDamageBeiShu does not save it.
    /// </summary>
    int tapDamageBeiShu = 1;
    public int TapDamageBeiShu { get { return tapDamageBeiShu; } }
    public void SetTapDamageBeiShu(int n)
    {
        tapDamageBeiShu = n;
    }
    long tapCiShu;
    public long TapCiShu { get { return tapCiShu; } }
    /// <summary>
    /// Counts every click and requests a save on each one.
    /// </summary>
    public void AddTopCiShu()
    {
        tapCiShu++;
        BaoCun("TapCiShu_Key", tapCiShu);
    }
    #endregion

    #region 关卡
    /// <summary>
    /// Starts at 1. AddLevel stops at 62, but SetLevel stores whatever value it is given.
    /// </summary>
    int guanKaLevel = 1;
    const int guanKaLevelMax = 62;
    /// <summary>
    /// 已解锁的最高关卡（从1开始）
    /// </summary>
    public int GuanKaLevel { get { return guanKaLevel; } }
    /// <summary>
    /// 已通关的周目数
    /// </summary>
    public static int gameZhouMu;
    private void SetZhouMu()
    {
        // Levels up to 49 give 0, levels 50 to 61 give 1, and level 62 or higher gives 2.
        gameZhouMu = guanKaLevel > 61 ? 2 : (guanKaLevel > 49 ? 1 : 0);
    }
    public void AddLevel()
    {
        if (guanKaLevel < guanKaLevelMax)
        {
            guanKaLevel++;
            SetZhouMu();
            BaoCun("GuanKaLevel_Key", guanKaLevel);
        }
    }
    public void SetLevel(int level)
    {
        guanKaLevel = level;
        SetZhouMu();
        BaoCun("GuanKaLevel_Key", guanKaLevel);
    }
    /// <summary>
    /// 要读取的关卡 0为选择关卡界面
    /// </summary>
    public int LoadLevel_Int { get; set; }
    public void SaveLoadLevel()
    {
        BaoCun("LoadLevel_Key", LoadLevel_Int);
    }
    int levelNanDu;
    public int LevelNanDu { get { return levelNanDu; } }
    public void SetGameNanDu(int nanDu)
    {
        levelNanDu = nanDu;
        BaoCun("LevelNanDu_Key", levelNanDu);
    }
    /// <summary>
    /// This class does not save the flag; LoadPlayerDataModel sets it only from the records.
    /// </summary>
    public bool IsGameOver { get; set; }
    #endregion

    #region Boss战斗进度
    ulong bossShengYuHp;
    int bossXueTiaoShu;
    float tuiGuanTime;
    public ulong BossShengYuHp { get { return bossShengYuHp; } }
    public int BossXueTiaoShu { get { return bossXueTiaoShu; } }
    public float TuiGuanTime { get { return tuiGuanTime; } }
    /// <summary>
    /// Writes the three boss-progress values to ObscuredPrefs without requesting a ShuJuDate save;
    /// DeleteBossZDDate adds that request after clearing. HP goes through a long cast and back,
    /// which keeps the bit pattern in C#'s default unchecked context, so the ulong returns
    /// unchanged.
    /// </summary>
    public void SetShengYuHp(ulong hp, int xueTiaoShu, float time)
    {
        bossShengYuHp = hp;
        bossXueTiaoShu = xueTiaoShu;
        tuiGuanTime = time;
        ObscuredPrefs.SetLong("BossShengYuHp_Key", (long)bossShengYuHp);
        ObscuredPrefs.SetInt("BossXueTiaoShu_Key", bossXueTiaoShu);
        ObscuredPrefs.SetFloat("TuiGuanTime_Key", tuiGuanTime);
    }
    public void LoadShengYuHp()
    {
        // Does nothing when the records are the source, so values loaded from the records are not
        // replaced by local keys.
        if (!PlayerData.GetInstance().DateLoadLeiXing)
        {
            bossShengYuHp = (ulong)ObscuredPrefs.GetLong("BossShengYuHp_Key", 0);
            bossXueTiaoShu = ObscuredPrefs.GetInt("BossXueTiaoShu_Key", 0);
            tuiGuanTime = ObscuredPrefs.GetFloat("TuiGuanTime_Key", 0);
        }
    }
    /// <summary>
    /// 删除Boss战斗进度，下次重新开始
    /// </summary>
    public void DeleteBossZDDate()
    {
        SetShengYuHp(0, 0, 0);
        ShuJuDate.Instance.YanShiSaveGame();
    }
    #endregion

    #region 战斗加成
    int xiangKe;
    /// <summary>
    /// 携带宠物与当前Boss的属性相克 1克制 0无 -1被克
    /// </summary>
    public int XiangKe { get { return xiangKe; } }
    /// <summary>
    /// Starts at 0 and stays 0 on the level map (load level 0) or when no pet is carried. Otherwise
    /// it compares the pet's element with the boss for the current level.
    /// </summary>
    private void PanDuanXiangKe()
    {
        xiangKe = 0;
        ChongWuClass chongWu = ChongWuPool.Instens.XieDaiChongWu;
        if (chongWu != null && LoadLevel_Int > 0)
        {
            // Level 1 uses SuoYouBoss[0], so the boss list needs one entry for each playable
            // level.
            ShuXing boss = BossPool.Instens.SuoYouBoss[LoadLevel_Int - 1].ShuXing;
            // The pet's side is checked first. A Shui pet against a Huo boss gives 1; a Huo pet
            // against a Shui boss gives -1, because Shui beats Huo.
            if (KeZhi(chongWu.ShuXing) == boss)
            {
                xiangKe = 1;
            }
            else if (KeZhi(boss) == chongWu.ShuXing)
            {
                xiangKe = -1;
            }
        }
    }
    //水克火 火克风 风克地 地克水 光暗互克
    private ShuXing KeZhi(ShuXing s)
    {
        // Wu and any other unlisted element map to Wu. So a Wu pet meeting a Wu boss passes the
        // first check in PanDuanXiangKe and counts as 1.
        switch (s)
        {
            case ShuXing.Shui:
                return ShuXing.Huo;
            case ShuXing.Huo:
                return ShuXing.Feng;
            case ShuXing.Feng:
                return ShuXing.Di;
            case ShuXing.Di:
                return ShuXing.Shui;
            case ShuXing.Guang:
                return ShuXing.An;
            case ShuXing.An:
                return ShuXing.Guang;
            default:
                return ShuXing.Wu;
        }
    }
    /// <summary>
    /// 对Boss的伤害：克制翻倍，被克减半
    /// </summary>
    public long HeroHitBoss(long damage)
    {
        PanDuanXiangKe();
        // The matchup is recomputed on every hit. With a counter, 101 becomes 202; when countered,
        // 101 becomes 50 through integer division.
        return xiangKe == 1 ? damage * 2 : (xiangKe == -1 ? damage / 2 : damage);
    }
    /// <summary>
    /// Boss对英雄的伤害：克制减半，被克翻倍
    /// </summary>
    public long BossHitHero(long damage)
    {
        PanDuanXiangKe();
        // Uses the same matchup with the opposite effect: boss damage of 101 becomes 50 against a
        // countering pet and 202 against a countered one.
        return xiangKe == 1 ? damage / 2 : (xiangKe == -1 ? damage * 2 : damage);
    }
    /// <summary>
    /// 宠物伤害，与英雄共用连击、陷阱、变羊加成
    /// </summary>
    public long DamageJiaCheng(long damage)
    {
        // Does not rerun PanDuanXiangKe, so the elemental matchup is not applied here. With a
        // combo bonus of 3, trap 2 and sheep 1, damage 10 becomes 60.
        return damage * LianJiJiaCheng * xianJingJiaCheng * bianYangJiaCheng;
    }
    int lianJiShu;
    int lianJiShu_Best;
    public int LianJiShu { get { return lianJiShu; } }
    public int LianJiShu_Best { get { return lianJiShu_Best; } }
    /// <summary>
    /// 连击加成：500连击以上每500连击 +1
    /// </summary>
    public int LianJiJiaCheng { get { return lianJiShu > 500 ? 1 + lianJiShu / 500 : 1; } }
    public void AddLianJi()
    {
        // The current combo lives only in memory. Only a new best is saved, so each hit past the
        // old best requests a save.
        lianJiShu++;
        if (lianJiShu > lianJiShu_Best)
        {
            lianJiShu_Best = lianJiShu;
            BaoCun("LianJiShu_Best_Key", lianJiShu_Best);
        }
    }
    public void LianJiShuGuiLing()
    {
        // Clears the running combo and leaves the saved best unchanged.
        lianJiShu = 0;
    }
    int xianJingJiaCheng = 1;
    public int XianJingJiaCheng { get { return xianJingJiaCheng; } }
    public void SetXianJingJiaCheng(int n)
    {
        xianJingJiaCheng = n;
    }
    int bianYangJiaCheng = 1;
    public int BianYangJiaCheng { get { return bianYangJiaCheng; } }
    public void SetBianYangJiaCheng(int n)
    {
        bianYangJiaCheng = n;
    }
    ulong zhanDouLi;
    public ulong ZhanDouLi { get { return zhanDouLi; } }
    /// <summary>
    /// 战斗力 = 点击伤害 + 已解锁英雄战力
    /// </summary>
    public void GetZhanDouLi()
    {
        // Starts from base click damage without tapDamageBeiShu, then adds HeroZDL for each hero
        // above level 0. HeroPool.Instens is dereferenced, so the hero pool must exist before this
        // runs.
        ulong z = (ulong)GetTapDamage(tapLevel);
        for (int i = 0; i < HeroPool.Instens.SuoYouHero.Count; i++)
        {
            if (HeroPool.Instens.SuoYouHero[i].Level > 0)
            {
                z += HeroPool.Instens.SuoYouHero[i].HeroZDL;
            }
        }
        zhanDouLi = z;
    }
    /// <summary>
    /// Returns a one-character label for an element; any unlisted value shows as 无.
    /// </summary>
    public string ShuXingString(ShuXing s)
    {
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
    #endregion

    #region 本场输出
    /// <summary>
    /// Per-battle damage totals for the click, six heroes and one pet. LoadShuChu resets them, and
    /// this class never saves them.
    /// </summary>
    public long tapShuChu;
    public long hero01ShuChu;
    public long hero02ShuChu;
    public long hero03ShuChu;
    public long hero04ShuChu;
    public long hero05ShuChu;
    public long hero06ShuChu;
    public long chongWu01ShuChu;
    public void AddTapShuChu(long n) { tapShuChu += n; }
    public void AddHero01ShuChu(long n) { hero01ShuChu += n; }
    public void AddHero02ShuChu(long n) { hero02ShuChu += n; }
    public void AddHero03ShuChu(long n) { hero03ShuChu += n; }
    public void AddHero04ShuChu(long n) { hero04ShuChu += n; }
    public void AddHero05ShuChu(long n) { hero05ShuChu += n; }
    public void AddHero06ShuChu(long n) { hero06ShuChu += n; }
    public void AddChongWu01ShuChu(long n) { chongWu01ShuChu += n; }
    /// <summary>
    /// 战斗开始时清零输出
    /// </summary>
    public void LoadShuChu()
    {
        tapShuChu = 0;
        hero01ShuChu = 0;
        hero02ShuChu = 0;
        hero03ShuChu = 0;
        hero04ShuChu = 0;
        hero05ShuChu = 0;
        hero06ShuChu = 0;
        chongWu01ShuChu = 0;
    }
    #endregion

    #region 签到
    /// <summary>
    /// Sign-in state: level from 1 to 10, today's kill progress from 0 to 10, days in the current
    /// seven-day run, lifetime days, the unlock time, and a waiting flag whose meaning callers
    /// decide.
    /// </summary>
    int qianDaoLevel = 1;
    const int qianDaoLevelMax = 10;
    int qianDaoJinDu;
    const int qianDaoJinDu_Max = 10;
    int qianDaoTianShu;
    int qianDaoZongShu;
    long timeQianDao_MuBiao;
    int qianDaoDengDai;
    public int QianDaoLevel { get { return qianDaoLevel; } }
    public int QianDaoJinDu { get { return qianDaoJinDu; } }
    public int QianDaoJinDu_Max { get { return qianDaoJinDu_Max; } }
    public int QianDaoTianShu { get { return qianDaoTianShu; } }
    public int QianDaoZongShu { get { return qianDaoZongShu; } }
    /// <summary>
    /// 下一天签到任务解锁时间（毫秒），超过一天未完成则签到失败
    /// </summary>
    public long TimeQianDao_MuBiao { get { return timeQianDao_MuBiao; } }
    public int QianDaoDengDai { get { return qianDaoDengDai; } }
    /// <summary>
    /// 击杀Boss增加签到进度，仅在当天任务已解锁时计算
    /// </summary>
    public void AddQianDaoJinDu()
    {
        // Counts a kill only when the clock is known, the unlock time has passed and progress is
        // below 10. Other kills change nothing and trigger no save.
        if (TimeGetter.Instance.Time != -1 && TimeGetter.Instance.Time >= timeQianDao_MuBiao && qianDaoJinDu < qianDaoJinDu_Max)
        {
            qianDaoJinDu++;
            BaoCunQianDao();
        }
    }
    /// <summary>
    /// 领取当天奖励，下一天任务在重置时间后解锁
    /// </summary>
    public void AddQianDaoTianShu()
    {
        qianDaoTianShu++;
        qianDaoZongShu++;
        qianDaoJinDu = 0;
        // TimeGetter.ChongZhiTime supplies the next unlock time, and progress restarts at 0 for
        // the new day.
        timeQianDao_MuBiao = TimeGetter.Instance.ChongZhiTime();
        BaoCunQianDao();
    }
    /// <summary>
    /// 完成7天后重新开始，签到等级+1（未满级时返回true）
    /// </summary>
    public bool QianDaoLevelUp()
    {
        // With fewer than seven days, nothing changes. From seven days on, the day count resets to
        // 0; at level 10 it still resets but returns false.
        if (qianDaoTianShu < 7)
        {
            return false;
        }
        qianDaoTianShu = 0;
        bool up = qianDaoLevel < qianDaoLevelMax;
        if (up)
        {
            qianDaoLevel++;
        }
        BaoCunQianDao();
        return up;
    }
    /// <summary>
    /// Stores the caller's value together with the other sign-in fields.
    /// </summary>
    public void SetQianDaoDengDai(int v)
    {
        qianDaoDengDai = v;
        BaoCunQianDao();
    }
    /// <summary>
    /// 签到中断，从第一天重新开始
    /// </summary>
    public void QianDaoShiBai()
    {
        // Keeps the level and the lifetime total; only the current run and today's progress
        // restart.
        qianDaoTianShu = 0;
        qianDaoJinDu = 0;
        BaoCunQianDao();
    }
    #endregion

    #region 福利关卡
    /// <summary>
    /// Each bonus stage pairs a flag with a reset time. Its reset method clears the flag and takes
    /// the next reset time from TimeGetter.ChongZhiTime.
    /// </summary>
    bool isBaMao;
    long chongZhiBaMaoTime;
    int baMaoChengGongShu;
    public bool IsBaMao { get { return isBaMao; } }
    public long ChongZhiBaMaoTime { get { return chongZhiBaMaoTime; } }
    public int BaMaoChengGongShu { get { return baMaoChengGongShu; } }
    public void BaMao()
    {
        isBaMao = true;
        BaoCun("IsBaMao_Key", 1);
    }
    public void ChongZhiBaMao()
    {
        isBaMao = false;
        chongZhiBaMaoTime = TimeGetter.Instance.ChongZhiTime();
        // The flag is written directly, and the following BaoCun makes one save request that
        // covers both keys.
        ObscuredPrefs.SetInt("IsBaMao_Key", 0);
        BaoCun("ChongZhiBaMaoTime_Key", chongZhiBaMaoTime);
    }
    public void AddBaMaoCiShu()
    {
        baMaoChengGongShu++;
        BaoCun("BaMaoChengGongShu_Key", baMaoChengGongShu);
    }

    bool isBaYa;
    long chongZhiBaYaTime;
    int baYaZongShu;
    int yaConst;
    int wanMeiBaYaConst;
    public bool IsBaYa { get { return isBaYa; } }
    public long ChongZhiBaYaTime { get { return chongZhiBaYaTime; } }
    public int BaYaZongShu { get { return baYaZongShu; } }
    public int YaConst { get { return yaConst; } }
    public int WanMeiBaYaConst { get { return wanMeiBaYaConst; } }
    public void BaYa()
    {
        isBaYa = true;
        BaoCun("IsBaYa_Key", 1);
    }
    public void ChongZhiBaYa()
    {
        isBaYa = false;
        chongZhiBaYaTime = TimeGetter.Instance.ChongZhiTime();
        ObscuredPrefs.SetInt("IsBaYa_Key", 0);
        BaoCun("ChongZhiBaYaTime_Key", chongZhiBaYaTime);
    }
    /// <summary>
    /// 一局拔牙结束：累计牙齿数和局数
    /// </summary>
    public void AddYaChi(int n)
    {
        // yaConst adds up teeth across all runs, and baYaZongShu counts runs; one save request
        // covers both writes.
        yaConst += n;
        baYaZongShu++;
        ObscuredPrefs.SetInt("YaConst_Key", yaConst);
        BaoCun("BaYaZongShu_Key", baYaZongShu);
    }
    public void AddWanMeiBaYa()
    {
        wanMeiBaYaConst++;
        BaoCun("WanMeiBaYaConst_Key", wanMeiBaYaConst);
    }

    bool isZhuaWaWa;
    long chongZhiWaWaJiTime;
    int zhuaWaWaGeShu;
    int waWaBiShuLiang;
    const int waWaBiMax = 99;
    public bool IsZhuaWaWa { get { return isZhuaWaWa; } }
    public long ChongZhiWaWaJiTime { get { return chongZhiWaWaJiTime; } }
    public int ZhuaWaWaGeShu { get { return zhuaWaWaGeShu; } }
    public int WaWaBiShuLiang { get { return waWaBiShuLiang; } }
    public int WaWaBiMax { get { return waWaBiMax; } }
    public void ZhuaWaWa()
    {
        isZhuaWaWa = true;
        BaoCun("IsZhuaWaWa_Key", 1);
    }
    public void ChongZhiWaWaJi()
    {
        isZhuaWaWa = false;
        chongZhiWaWaJiTime = TimeGetter.Instance.ChongZhiTime();
        ObscuredPrefs.SetInt("IsZhuaWaWa_Key", 0);
        BaoCun("ChongZhiWaWaJiTime_Key", chongZhiWaWaJiTime);
    }
    public void AddZhuaWaWaGeShu()
    {
        zhuaWaWaGeShu++;
        BaoCun("ZhuaWaWaGeShu_Key", zhuaWaWaGeShu);
    }
    public void AddWaWaBi(int n)
    {
        // Capped at 99: 95 coins plus 10 leaves 99.
        waWaBiShuLiang = Mathf.Min(waWaBiShuLiang + n, waWaBiMax);
        BaoCun("WaWaBiShuLiang_Key", waWaBiShuLiang);
    }
    public void RemoveWaWaBi(int n)
    {
        waWaBiShuLiang -= n;
        BaoCun("WaWaBiShuLiang_Key", waWaBiShuLiang);
    }
    #endregion

    #region 盗贼宝藏
    int daoZeiYaoShi;
    const int daoZeiYaoShi_Max = 50;
    int kaiXiangCiShu;
    bool[] daoZeiBaoXiangIsOpen = new bool[9];
    uint[] daoZeiBaoXiangLeiXingInt = new uint[9];
    long chongZhiDaoZeiBaoXiangTime;
    public int DaoZeiYaoShi { get { return daoZeiYaoShi; } }
    /// <summary>
    /// The cap is 50 plus ShengMingShuDate's YaoShiMaxUP, read on every access, so the bonus can
    /// raise it without changing stored keys.
    /// </summary>
    public int DaoZeiYaoShi_Max { get { return daoZeiYaoShi_Max + ShengMingShuDate.GetIntance().YaoShiMaxUP; } }
    public int KaiXiangCiShu { get { return kaiXiangCiShu; } }
    public bool[] DaoZeiBaoXiangIsOpen { get { return daoZeiBaoXiangIsOpen; } }
    /// <summary>
    /// 宝箱类型 0普通 1木 2金
    /// </summary>
    public uint[] DaoZeiBaoXiangLeiXingInt { get { return daoZeiBaoXiangLeiXingInt; } }
    public long ChongZhiDaoZeiBaoXiangTime { get { return chongZhiDaoZeiBaoXiangTime; } }
    public void AddYaoShi(int n)
    {
        // Uses the property so the current bonus is included. With a +10 bonus, 48 keys plus 5
        // gives 53, which is under the cap of 60.
        daoZeiYaoShi = Mathf.Min(daoZeiYaoShi + n, DaoZeiYaoShi_Max);
        BaoCun("DaoZeiYaoShi_Key", daoZeiYaoShi);
    }
    public void RemovYaoShi(int n)
    {
        daoZeiYaoShi -= n;
        BaoCun("DaoZeiYaoShi_Key", daoZeiYaoShi);
    }
    public void AddKaiXiangCiShu()
    {
        kaiXiangCiShu++;
        BaoCun("KaiXiangCiShu_Key", kaiXiangCiShu);
    }
    public void OpenDaoZeiBaoXiang(int id)
    {
        // id indexes the nine-slot array, so it must be from 0 to 8; each opened chest is saved
        // under its own key.
        daoZeiBaoXiangIsOpen[id] = true;
        BaoCun("DaoZeiBaoXiangIsOpen_" + id + "_Key", 1);
    }
    /// <summary>
    /// 重置宝箱：全部关闭并重新随机类型
    /// </summary>
    public void ChongZhiDaoZeiBaoXiang()
    {
        for (int i = 0; i < daoZeiBaoXiangIsOpen.Length; i++)
        {
            daoZeiBaoXiangIsOpen[i] = false;
            // The int overload of Random.Range excludes its upper bound, so each chest gets type
            // 0, 1 or 2.
            daoZeiBaoXiangLeiXingInt[i] = (uint)UnityEngine.Random.Range(0, 3);
            ObscuredPrefs.SetInt("DaoZeiBaoXiangIsOpen_" + i + "_Key", 0);
            ObscuredPrefs.SetInt("DaoZeiBaoXiangLeiXing_" + i + "_Key", (int)daoZeiBaoXiangLeiXingInt[i]);
        }
        chongZhiDaoZeiBaoXiangTime = TimeGetter.Instance.ChongZhiTime();
        BaoCun("ChongZhiDaoZeiBaoXiangTime_Key", chongZhiDaoZeiBaoXiangTime);
    }
    #endregion

    #region 启球商店（黑市）
    /// <summary>
    /// Thirteen slots of sold counts, saved one key per slot.
    /// </summary>
    int[] qiQiuShangPinKuCun = new int[13];
    int qiQiuSuiJiShangPinID = 5;
    long qiQiuChongZhiTime;
    int heiShiGouMaiCiShu;
    /// <summary>
    /// 每个商品已售出数量
    /// </summary>
    public int[] QiQiuShangPinKuCun { get { return qiQiuShangPinKuCun; } }
    public int QiQiuSuiJiShangPinID { get { return qiQiuSuiJiShangPinID; } }
    public long QiQiuChongZhiTime { get { return qiQiuChongZhiTime; } }
    public int HeiShiGouMaiCiShu { get { return heiShiGouMaiCiShu; } }
    public void AddQiQiuShangPinKuCun(int shangPinID)
    {
        // shangPinID indexes the thirteen-slot array directly, and the new count is saved under
        // that slot's key.
        qiQiuShangPinKuCun[shangPinID]++;
        BaoCun("QiQiuShangPinKuCun_" + shangPinID + "_Key", qiQiuShangPinKuCun[shangPinID]);
    }
    /// <summary>
    /// 重置商店：清空销量，重新随机商品
    /// </summary>
    public void ChongZhiQiQiuShangPin()
    {
        for (int i = 0; i < qiQiuShangPinKuCun.Length; i++)
        {
            qiQiuShangPinKuCun[i] = 0;
            ObscuredPrefs.SetInt("QiQiuShangPinKuCun_" + i + "_Key", 0);
        }
        // The upper bound is excluded, so the ID is from 5 to 12; slots 0 to 4 are never picked as
        // the random item.
        qiQiuSuiJiShangPinID = UnityEngine.Random.Range(5, qiQiuShangPinKuCun.Length);
        ObscuredPrefs.SetInt("QiQiuSuiJiShangPinID_Key", qiQiuSuiJiShangPinID);
        qiQiuChongZhiTime = TimeGetter.Instance.ChongZhiTime();
        BaoCun("QiQiuChongZhiTime_Key", qiQiuChongZhiTime);
    }
    public void AddHeiShiCiShu()
    {
        heiShiGouMaiCiShu++;
        BaoCun("HeiShiGouMaiCiShu_Key", heiShiGouMaiCiShu);
    }
    #endregion

    #region 宠物资源
    int chongWuSiLiao;
    const int chongWuSiLiao_Max = 99;
    public int ChongWuSiLiao { get { return chongWuSiLiao; } }
    /// <summary>
    /// The feed cap is 99 plus ShengMingShuDate's SiLiaoMaxUP, evaluated on each call.
    /// </summary>
    public int ChongWuSiLiao_Max { get { return chongWuSiLiao_Max + ShengMingShuDate.GetIntance().SiLiaoMaxUP; } }
    public void AddSiLiao(int n)
    {
        chongWuSiLiao = Mathf.Min(chongWuSiLiao + n, ChongWuSiLiao_Max);
        BaoCun("ChongWuSiLiao_Key", chongWuSiLiao);
    }
    public void RemoveSiLiao(int n)
    {
        chongWuSiLiao -= n;
        BaoCun("ChongWuSiLiao_Key", chongWuSiLiao);
    }

    /// <summary>
    /// Seven slots indexed by ShuXing; the load reads the six elements from Feng to An.
    /// </summary>
    int[] jinHuaShi = new int[7];
    const int jinHuaShiMax = 999;
    /// <summary>
    /// 各属性进化石数量
    /// </summary>
    public int JinHuaShi(ShuXing s)
    {
        return jinHuaShi[(int)s];
    }
    public int JinHuaShiMax { get { return jinHuaShiMax; } }
    public void AddJinHuaShi(ShuXing s, int n)
    {
        jinHuaShi[(int)s] = Mathf.Min(jinHuaShi[(int)s] + n, jinHuaShiMax);
        // The key uses the enum name, so ShuXing.Huo gives JinHuaShi_Huo_Key, the same key the
        // load reads.
        BaoCun("JinHuaShi_" + s + "_Key", jinHuaShi[(int)s]);
    }
    public void RemoveJinHuaShi(ShuXing s, int n)
    {
        jinHuaShi[(int)s] -= n;
        BaoCun("JinHuaShi_" + s + "_Key", jinHuaShi[(int)s]);
    }
    /// <summary>
    /// 秘密代码：所有属性进化石设为n
    /// </summary>
    public void JinHuaShiMiMi(int n)
    {
        // Walks the enum values from Feng to An inclusive, and writes n as given, without the 999
        // cap that AddJinHuaShi applies.
        for (int i = (int)ShuXing.Feng; i <= (int)ShuXing.An; i++)
        {
            jinHuaShi[i] = n;
            BaoCun("JinHuaShi_" + (ShuXing)i + "_Key", n);
        }
    }

    int ouQiShuLiang;
    int feiQiShuLiang;
    const int qiTiShuMax = 99;
    public int OuQiShuLiang { get { return ouQiShuLiang; } }
    public int FeiQiShuLiang { get { return feiQiShuLiang; } }
    public int QiTiShuMax { get { return qiTiShuMax; } }
    public void AddOuQiShu(int n)
    {
        // Both gas counts share the cap of 99; for example, 90 plus 20 stores 99.
        ouQiShuLiang = Mathf.Min(ouQiShuLiang + n, qiTiShuMax);
        BaoCun("OuQiShuLiang_Key", ouQiShuLiang);
    }
    public void RemoveOuQiShu(int n)
    {
        ouQiShuLiang -= n;
        BaoCun("OuQiShuLiang_Key", ouQiShuLiang);
    }
    public void AddFeiQiShu(int n)
    {
        feiQiShuLiang = Mathf.Min(feiQiShuLiang + n, qiTiShuMax);
        BaoCun("FeiQiShuLiang_Key", feiQiShuLiang);
    }
    public void RemoveFeiQiShu(int n)
    {
        feiQiShuLiang -= n;
        BaoCun("FeiQiShuLiang_Key", feiQiShuLiang);
    }

    int chongWuShiBai;
    public int ChongWuShiBai { get { return chongWuShiBai; } }
    public void AddChongWuShiBai()
    {
        chongWuShiBai++;
        BaoCun("ChongWuShiBai_Key", chongWuShiBai);
    }
    #endregion

    #region 统计
    int kanGuangGaoCiShu;
    int neiGouCiShu;
    int neiGouZuanShiShu;
    int jinJiRenWuCiShu;
    int gameMiMiShuLiang;
    int jingLingGeShu;
    long gameStartTime;
    public int KanGuangGaoCiShu { get { return kanGuangGaoCiShu; } }
    public int NeiGouCiShu { get { return neiGouCiShu; } }
    public int NeiGouZuanShiShu { get { return neiGouZuanShiShu; } }
    public int JinJiRenWuCiShu { get { return jinJiRenWuCiShu; } }
    public int GameMiMiShuLiang { get { return gameMiMiShuLiang; } }
    public int JingLingGeShu { get { return jingLingGeShu; } }
    public long GameStartTime { get { return gameStartTime; } }
    public void AddGuangGao()
    {
        kanGuangGaoCiShu++;
        BaoCun("KanGuangGaoCiShu_Key", kanGuangGaoCiShu);
    }
    public void AddNeiGouCiShu()
    {
        neiGouCiShu++;
        BaoCun("NeiGouCiShu_Key", neiGouCiShu);
    }
    public void AddNeiGouZuanShiShu(int n)
    {
        neiGouZuanShiShu += n;
        BaoCun("NeiGouZuanShiShu_Key", neiGouZuanShiShu);
    }
    public void AddJinJiRenWuCiShu()
    {
        jinJiRenWuCiShu++;
        BaoCun("JinJiRenWuCiShu_Key", jinJiRenWuCiShu);
    }
    public void AddMiMi()
    {
        gameMiMiShuLiang++;
        BaoCun("GameMiMiShuLiang_Key", gameMiMiShuLiang);
    }
    #endregion

    #region 工具
    /// <summary>
    /// 数字转为简短文本，如 12345 → 12.35K
    /// </summary>
    public static string HumanReadableByteCount(long bytes)
    {
        // Values below 1000, including negatives, are printed as they are; larger values go to the
        // ulong overload.
        return bytes < 1000 ? bytes.ToString() : HumanReadableByteCount((ulong)bytes);
    }
    public static string HumanReadableByteCount(ulong bytes)
    {
        double d = bytes;
        int i = -1;
        // Divides by 1000 at most six times. For 12345 the loop stops at 12.345 with i = 0, which
        // prints 12.35K. Because i stops at 5, the largest suffix is E.
        while (d >= 1000 && i < 5)
        {
            d /= 1000;
            i++;
        }
        // i stays -1 for values below 1000, which are printed unchanged.
        return i < 0 ? bytes.ToString() : d.ToString("0.##") + "KMGTPE"[i];
    }
    /// <summary>
    /// 取最小值
    /// </summary>
    public int PanDuanIntMin(params int[] v)
    {
        // Needs at least one argument, since v[0] is read before the loop.
        int min = v[0];
        for (int i = 1; i < v.Length; i++)
        {
            if (v[i] < min)
            {
                min = v[i];
            }
        }
        return min;
    }
    #endregion

    #region 单例模式
    private static PlayerDataModel _instance;
    /// <summary>
    /// Creates the instance on the first call and returns the same one afterward; nothing here
    /// resets it.
    /// </summary>
    public static PlayerDataModel GetInstance()
    {
        if (_instance == null)
        {
            _instance = new PlayerDataModel();
        }
        return _instance;
    }
    #endregion
}
