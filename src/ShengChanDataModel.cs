/*
 * Holds the production state of the home, lumber yard and mine in one lazily created instance:
 * building levels, worker counts, wood and ore stock and offline stores, dispatch settings and the
 * single auto-forged item. Load fills the fields either from ShuJuDate's Date_ZiYuan or from
 * ObscuredPrefs keys, depending on PlayerData.DateLoadLeiXing, but takes the offline timestamp
 * from ObscuredPrefs on both paths; LoadOver then raises IsLoadOver. ShengChanZiYuan runs every
 * frame and writes state with BaoCun alone, while player actions go through Save, which also asks
 * ShuJuDate for a delayed save. Offline output takes two calls in order: LiXianZiYuan works out
 * the amounts and HuoQuLiXianZiYuan pays them out and clears them.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// 生产数据：家园、伐木场、矿石场、派遣、自动锻造。根据数据存储类型更改存储方式
/// 规则（等级L为当前等级，0=未建造）：
/// 每个生产周期 5秒*生命树ZiYuanCD；伐木场/矿石场每周期产出 员工数*L*10*生命树ZiYuanChanLiang，满库存不再生产；
/// 库存上限 10000*(L+1)^2，离线仓库上限与库存上限相同；员工上限 2*L；家园人口上限 4*L，每升一级多4个闲置人口；
/// 升到L+1的花费：家园 木材4000*L^2 矿石4000*L^2，伐木场 木材5000*L^2 矿石2000*L^2，矿石场 木材2000*L^2 矿石5000*L^2，
/// 钻石都为 (L/10)*10（建造第一级免费）；增加木材矿石超过上限的部分溢出丢失；
/// 离线：SaveTime记下离线时间，之后在线生产的每个周期把它往后推一个周期（这段已在线产出），
/// 离线产出按到现在的整周期数计算，先补满库存，余下进离线仓库（补货时再移入库存）；
/// 发放过至少一个周期才清除离线时间（恢复时服务器时间还没更新，算出零个周期，留到下次发放）；
/// 自动锻造：每个生产周期，选中的装备等级到达上限时自动锻造一次。
/// </summary>
public class ShengChanDataModel
{
    /// <summary>
    /// Base cycle length in seconds; ZhouQi multiplies it by ZiYuanCD, so a ZiYuanCD of 0.5 gives a
    /// 2.5 s cycle.
    /// </summary>
    private const float shengChanJianGe = 5f;

    /// <summary>
    /// False from the start of Load until LoadOver is called.
    /// </summary>
    private bool isLoadOver;
    public bool IsLoadOver { get { return isLoadOver; } }
    /// <summary>
    /// Seconds gathered since the last cycle; it is set back to 0 rather than reduced, so time past
    /// the cycle length is lost (a 5.2 s total on a 5 s cycle starts the next one at 0, not 0.2).
    /// </summary>
    private float shengChanTime;

    //家园
    private int jiaYuanLevel;
    /// <summary>
    /// Idle people at home; the RenKou methods move them to and from the two yards, and only
    /// JiaYuanLevelUp and JiaYuanMiMi change the total.
    /// </summary>
    private int renKou_JiaYuan;
    //伐木场
    private int faMuChangLevel;
    private int renKou_FaMuChang;
    private long muCaiShuLiang;
    private long muCaiShuLiang_LiXian;
    /// <summary>
    /// Flipped, not set, on each cycle that produces wood, so a reader spots production by a change
    /// in value.
    /// </summary>
    private bool isShengChanMuCai;
    //矿石场
    private int kuangShiChangLevel;
    private int renKou_KuangShiChang;
    private long kuangShiShuLiang;
    private long kuangShiShuLiang_LiXian;
    private bool isShengChanKuangShi;
    //离线
    private long ziYuanLiXianTime;
    /// <summary>
    /// Results of the last LiXianZiYuan, kept until HuoQuLiXianZiYuan pays them out and zeroes
    /// them.
    /// </summary>
    private long liXianMuCai;
    private long liXianKuangShi;
    private long liXianZhouQi;
    //派遣
    private int zhaoMuCiShu;
    private int paiQianZhuangTai;
    private long paiQianTime;
    /// <summary>
    /// Starts at 1, matching the default Load uses when no key is stored.
    /// </summary>
    private int levelID_PaiQian = 1;
    private int levelNanDu_PaiQian;
    private int ciShu_PaiQian = 1;
    //自动锻造
    private ZhuangBei ziDongZhuangBei;

    public int JiaYuanLevel { get { return jiaYuanLevel; } }
    public int RenKou_JiaYuan { get { return renKou_JiaYuan; } }
    public int JiaYuanRenKouMax { get { return jiaYuanLevel * 4; } }
    public int FaMuChangLevel { get { return faMuChangLevel; } }
    public int RenKou_FaMuChang { get { return renKou_FaMuChang; } }
    public int FaMuChangRenKong_Max { get { return faMuChangLevel * 2; } }
    public int KuangShiChangLevel { get { return kuangShiChangLevel; } }
    public int RenKou_KuangShiChang { get { return renKou_KuangShiChang; } }
    public int KuangShiChangRenKouMax { get { return kuangShiChangLevel * 2; } }

    public long MuCaiShuLiang { get { return muCaiShuLiang; } }
    public long KuangShiShuLiang { get { return kuangShiShuLiang; } }
    public long FaMuChangKuCun_Max { get { return KuCunMax(faMuChangLevel); } }
    public long KuangShiChangKuCun_Max { get { return KuCunMax(kuangShiChangLevel); } }
    public long MuCaiShuLiang_LiXian { get { return muCaiShuLiang_LiXian; } }
    public long KuangShiShuLiang_LiXian { get { return kuangShiShuLiang_LiXian; } }
    public long MuCaiShuLiang_LiXian_Max { get { return FaMuChangKuCun_Max; } }
    public long KuangShiShuLiang_LiXian_Max { get { return KuangShiChangKuCun_Max; } }
    public bool IsShengChanMuCai { get { return isShengChanMuCai; } }
    public bool IsShengChanKuangShi { get { return isShengChanKuangShi; } }
    /// <summary>
    /// The long cast comes first so the whole product is worked in 64 bits; for example, 4 workers
    /// at level 3 with ZiYuanChanLiang 2 give 4*3*10*2 = 240 per cycle.
    /// </summary>
    public long FaMuChangChanNeng { get { return (long)renKou_FaMuChang * faMuChangLevel * 10 * ShengMingShuDate.GetIntance().ZiYuanChanLiang; } }
    public long KuangShiChangChanNeng { get { return (long)renKou_KuangShiChang * kuangShiChangLevel * 10 * ShengMingShuDate.GetIntance().ZiYuanChanLiang; } }

    /// <summary>
    /// The cost to reach the next level grows with the square of the current level; a level 3 home
    /// needs 4000*9 = 36000 wood and 36000 ore.
    /// </summary>
    public long JiaYuanNeedMuCai { get { return 4000L * jiaYuanLevel * jiaYuanLevel; } }
    public long JiaYuanNeedKuangShi { get { return 4000L * jiaYuanLevel * jiaYuanLevel; } }
    /// <summary>
    /// Integer division rounds down to tens: levels 0 to 9 cost 0 diamonds, 10 to 19 cost 10, and
    /// level 25 costs 20.
    /// </summary>
    public int JiaYuanNeedZuanShi { get { return jiaYuanLevel / 10 * 10; } }
    public long FaMuChangNeedMuCai { get { return 5000L * faMuChangLevel * faMuChangLevel; } }
    public long FaMuChangNeedKuangShi { get { return 2000L * faMuChangLevel * faMuChangLevel; } }
    public int FaMuChangNeedZuanShi { get { return faMuChangLevel / 10 * 10; } }
    public long KuangShiChangNeedMuCai { get { return 2000L * kuangShiChangLevel * kuangShiChangLevel; } }
    public long KuangShiChangNeedKuangShi { get { return 5000L * kuangShiChangLevel * kuangShiChangLevel; } }
    public int KuangShiChangNeedZuanShi { get { return kuangShiChangLevel / 10 * 10; } }

    //没有记下离线时间（新玩家、离线产出已发放）时从现在算起，离线时长为零
    public long ZiYuanLiXianTime { get { return ziYuanLiXianTime > 0 ? ziYuanLiXianTime : TimeGetter.Instance.Time; } }
    public long LiXianMuCai { get { return liXianMuCai; } }
    public long LiXianKuangShi { get { return liXianKuangShi; } }

    public int ZhaoMuCiShu { get { return zhaoMuCiShu; } }
    public int PaiQianZhuangTai { get { return paiQianZhuangTai; } }
    public long PaiQianTime { get { return paiQianTime; } }
    public int LevelID_PaiQian { get { return levelID_PaiQian; } }
    public int LevelNanDu_PaiQian { get { return levelNanDu_PaiQian; } }
    public int CiShu_PaiQian { get { return ciShu_PaiQian; } }
    public ZhuangBei ZiDongZhuangBei { get { return ziDongZhuangBei; } }

    private ShengChanDataModel() { }

    /// <summary>
    /// Level 0 gives 10000 and level 2 gives 90000; the offline store uses the same cap.
    /// </summary>
    private long KuCunMax(int level)
    {
        return 10000L * (level + 1) * (level + 1);
    }

    #region 加载 保存
    public void Load()
    {
        isLoadOver = false;
        int[] ziDongIDs;
        // True reads the server data object, whose fields are cast to the field types; false reads
        // the local ObscuredPrefs keys.
        if (PlayerData.GetInstance().DateLoadLeiXing)
        {
            Date_ZiYuan d = ShuJuDate.Instance.ZiYuanDate;
            jiaYuanLevel = (int)d.JiaYuanLevel;
            renKou_JiaYuan = (int)d.JiaYuanRenKou;
            faMuChangLevel = (int)d.FaMuChangLevel;
            renKou_FaMuChang = (int)d.FaMuChangRenKou;
            muCaiShuLiang = (long)d.MuCaiShuLiang;
            muCaiShuLiang_LiXian = (long)d.MuCaiShuLiang_LiXianKu;
            kuangShiChangLevel = (int)d.KuangShiChangLevel;
            renKou_KuangShiChang = (int)d.KuangShiChangRenKou;
            kuangShiShuLiang = (long)d.KuangShiShuLiang;
            kuangShiShuLiang_LiXian = (long)d.KuangShiShuLiang_LiXianKu;
            zhaoMuCiShu = (int)d.PaiQianZongCiShu;
            paiQianZhuangTai = (int)d.PaiQianZhuangTai;
            paiQianTime = (long)d.PaiQianOverTime;
            levelID_PaiQian = (int)d.PaiQianGuanKaID;
            levelNanDu_PaiQian = (int)d.PaiQianNanDu;
            ciShu_PaiQian = (int)d.PaiQianCiShu;
            // This array may be null or short; the check below handles both.
            ziDongIDs = d.ZiDongDuanZaoID;
        }
        else
        {
            jiaYuanLevel = ObscuredPrefs.GetInt("JiaYuanLevel_Key", 0);
            renKou_JiaYuan = ObscuredPrefs.GetInt("JiaYuanRenKou_Key", 0);
            faMuChangLevel = ObscuredPrefs.GetInt("FaMuChangLevel_Key", 0);
            renKou_FaMuChang = ObscuredPrefs.GetInt("FaMuChangRenKou_Key", 0);
            muCaiShuLiang = ObscuredPrefs.GetLong("MuCaiShuLiang_Key", 0);
            muCaiShuLiang_LiXian = ObscuredPrefs.GetLong("MuCaiShuLiang_LiXianKu_Key", 0);
            kuangShiChangLevel = ObscuredPrefs.GetInt("KuangShiChangLevel_Key", 0);
            renKou_KuangShiChang = ObscuredPrefs.GetInt("KuangShiChangRenKou_Key", 0);
            kuangShiShuLiang = ObscuredPrefs.GetLong("KuangShiShuLiang_Key", 0);
            kuangShiShuLiang_LiXian = ObscuredPrefs.GetLong("KuangShiShuLiang_LiXianKu_Key", 0);
            zhaoMuCiShu = ObscuredPrefs.GetInt("PaiQianZongCiShu_Key", 0);
            paiQianZhuangTai = ObscuredPrefs.GetInt("PaiQianZhuangTai_Key", 0);
            paiQianTime = ObscuredPrefs.GetLong("PaiQianTime_Key", 0);
            levelID_PaiQian = ObscuredPrefs.GetInt("PaiQianGuanKaID_Key", 1);
            levelNanDu_PaiQian = ObscuredPrefs.GetInt("PaiQianNanDu_Key", 0);
            ciShu_PaiQian = ObscuredPrefs.GetInt("PaiQianCiShu_Key", 1);
            // A stored pair is [heroId, zhuangBeiId], and -1 means none, so the positive hero id
            // check below leaves no item selected.
            ziDongIDs = new int[] { ObscuredPrefs.GetInt("ZiDongDuanZaoHero_Key", -1), ObscuredPrefs.GetInt("ZiDongDuanZaoZhuangBei_Key", -1) };
        }
        // Only BaoCun writes this key, so it is read from ObscuredPrefs whichever source supplied
        // the other fields.
        ziYuanLiXianTime = ObscuredPrefs.GetLong("ZiYuanLiXianTime_Key", 0);

        ziDongZhuangBei = null;
        // Needs at least two ids and a positive hero id before it fetches the item from the pool.
        if (ziDongIDs != null && ziDongIDs.Length > 1 && ziDongIDs[0] > 0)
        {
            ziDongZhuangBei = ZhuangBeiPool.Instens.GetZhuangBei(ziDongIDs[0], ziDongIDs[1]);
            // Marks the pooled item so its own auto-forge flag agrees with this model.
            ziDongZhuangBei.SetZiDongDuanZao(true);
        }
        // Resetting the timer means the first cycle after a load needs a full cycle of frames.
        shengChanTime = 0;
    }

    public void LoadOver()
    {
        isLoadOver = true;
    }

    //改动后存盘，并请求延时保存
    private void Save()
    {
        // BaoCun writes first, then the delayed save is requested.
        BaoCun();
        ShuJuDate.Instance.YanShiSaveGame();
    }

    /// <summary>
    /// Writes every field under the local keys, whichever source Load used, and requests no delayed
    /// save.
    /// </summary>
    private void BaoCun()
    {
        ObscuredPrefs.SetInt("JiaYuanLevel_Key", jiaYuanLevel);
        ObscuredPrefs.SetInt("JiaYuanRenKou_Key", renKou_JiaYuan);
        ObscuredPrefs.SetInt("FaMuChangLevel_Key", faMuChangLevel);
        ObscuredPrefs.SetInt("FaMuChangRenKou_Key", renKou_FaMuChang);
        ObscuredPrefs.SetLong("MuCaiShuLiang_Key", muCaiShuLiang);
        ObscuredPrefs.SetLong("MuCaiShuLiang_LiXianKu_Key", muCaiShuLiang_LiXian);
        ObscuredPrefs.SetInt("KuangShiChangLevel_Key", kuangShiChangLevel);
        ObscuredPrefs.SetInt("KuangShiChangRenKou_Key", renKou_KuangShiChang);
        ObscuredPrefs.SetLong("KuangShiShuLiang_Key", kuangShiShuLiang);
        ObscuredPrefs.SetLong("KuangShiShuLiang_LiXianKu_Key", kuangShiShuLiang_LiXian);
        ObscuredPrefs.SetInt("PaiQianZongCiShu_Key", zhaoMuCiShu);
        ObscuredPrefs.SetInt("PaiQianZhuangTai_Key", paiQianZhuangTai);
        ObscuredPrefs.SetLong("PaiQianTime_Key", paiQianTime);
        ObscuredPrefs.SetInt("PaiQianGuanKaID_Key", levelID_PaiQian);
        ObscuredPrefs.SetInt("PaiQianNanDu_Key", levelNanDu_PaiQian);
        ObscuredPrefs.SetInt("PaiQianCiShu_Key", ciShu_PaiQian);
        // None is written as -1 so that Load's positive id check reads it back as no item.
        ObscuredPrefs.SetInt("ZiDongDuanZaoHero_Key", ziDongZhuangBei != null ? ziDongZhuangBei.HeroId : -1);
        ObscuredPrefs.SetInt("ZiDongDuanZaoZhuangBei_Key", ziDongZhuangBei != null ? ziDongZhuangBei.ZhuangBeiId : -1);
        ObscuredPrefs.SetLong("ZiYuanLiXianTime_Key", ziYuanLiXianTime);
    }

    /// <summary>
    /// 记下离线时间（服务器时间毫秒），没有网络时间时不记；还有没发放的离线时间时保留它
    /// </summary>
    public void SaveTime()
    {
        // Records only when nothing is pending and server time is known, so repeated calls keep
        // the earliest unpaid time: a time of 1000 stays 1000 when SaveTime is called again at
        // 9000.
        if (ziYuanLiXianTime <= 0 && TimeGetter.Instance.Time > 0)
        {
            ziYuanLiXianTime = TimeGetter.Instance.Time;
        }
        BaoCun();
    }
    #endregion

    #region 生产
    /// <summary>
    /// 每帧调用，每个生产周期产出一次
    /// </summary>
    public void ShengChanZiYuan()
    {
        shengChanTime += Time.deltaTime;
        // ZhouQi is read on each frame, so a new ZiYuanCD applies from the next frame.
        if (shengChanTime < ZhouQi)
        {
            return;
        }
        shengChanTime = 0;
        if (ziYuanLiXianTime > 0)
        {
            // With a 5 s cycle this adds 5000 ms, so time already produced online is not counted
            // again by LiXianZiYuan.
            ziYuanLiXianTime += (long)(ZhouQi * 1000);
        }

        // Producing needs a nonzero rate and room below the cap, and the result is clamped: with a
        // cap of 40000, stock at 39900 and a rate of 240, stock ends at 40000.
        if (FaMuChangChanNeng > 0 && muCaiShuLiang < FaMuChangKuCun_Max)
        {
            muCaiShuLiang = Math.Min(muCaiShuLiang + FaMuChangChanNeng, FaMuChangKuCun_Max);
            isShengChanMuCai = !isShengChanMuCai;
        }
        if (KuangShiChangChanNeng > 0 && kuangShiShuLiang < KuangShiChangKuCun_Max)
        {
            kuangShiShuLiang = Math.Min(kuangShiShuLiang + KuangShiChangChanNeng, KuangShiChangKuCun_Max);
            isShengChanKuangShi = !isShengChanKuangShi;
        }
        // Forges once per cycle while the item's level is at or above its LevelMax.
        if (ziDongZhuangBei != null && ziDongZhuangBei.Level >= ziDongZhuangBei.LevelMax)
        {
            ziDongZhuangBei.DuanZao();
        }
        //每个周期都会调用，不请求延时保存（否则延时保存一直被推后）
        BaoCun();
    }

    /// <summary>
    /// 计算离线期间的产出（只算能放下的部分），由HuoQuLiXianZiYuan发放
    /// </summary>
    public void LiXianZiYuan()
    {
        // The results are zeroed before the checks, so an early return leaves zero cycles, and
        // HuoQuLiXianZiYuan then pays nothing and keeps the timestamp.
        liXianMuCai = 0;
        liXianKuangShi = 0;
        liXianZhouQi = 0;
        long now = TimeGetter.Instance.Time;
        // Nothing is due without a timestamp, or when the server clock is not past it.
        if (ziYuanLiXianTime <= 0 || now <= ziYuanLiXianTime)
        {
            return;
        }
        // Counts whole cycles only: 23000 ms at 5000 ms per cycle gives 4, and the 3000 ms left
        // over are not paid.
        long zhouQi = (now - ziYuanLiXianTime) / (long)(ZhouQi * 1000);
        liXianZhouQi = zhouQi;
        // Output is capped by free room in stock plus free room in the offline store; 4 cycles at
        // 240 is 960, but with 100 free in stock and 500 in the store only 600 is granted.
        liXianMuCai = Math.Min(zhouQi * FaMuChangChanNeng, KongJian(muCaiShuLiang, FaMuChangKuCun_Max) + KongJian(muCaiShuLiang_LiXian, MuCaiShuLiang_LiXian_Max));
        liXianKuangShi = Math.Min(zhouQi * KuangShiChangChanNeng, KongJian(kuangShiShuLiang, KuangShiChangKuCun_Max) + KongJian(kuangShiShuLiang_LiXian, KuangShiShuLiang_LiXian_Max));
    }

    public void HuoQuLiXianZiYuan()
    {
        // Stock is filled up to its free room at the time of payment, and the rest goes to the
        // offline store; in the example above, 100 goes to stock and 500 to the store.
        long m = Math.Min(liXianMuCai, KongJian(muCaiShuLiang, FaMuChangKuCun_Max));
        muCaiShuLiang += m;
        muCaiShuLiang_LiXian += liXianMuCai - m;
        long k = Math.Min(liXianKuangShi, KongJian(kuangShiShuLiang, KuangShiChangKuCun_Max));
        kuangShiShuLiang += k;
        kuangShiShuLiang_LiXian += liXianKuangShi - k;
        liXianMuCai = 0;
        liXianKuangShi = 0;
        //已发放，下次离线重新记时
        if (liXianZhouQi > 0)
        {
            ziYuanLiXianTime = 0;
        }
        liXianZhouQi = 0;
        // Save follows, so the payout and the cleared timestamp reach storage together.
        Save();
    }

    //一个生产周期的秒数
    private float ZhouQi { get { return shengChanJianGe * ShengMingShuDate.GetIntance().ZiYuanCD; } }

    /// <summary>
    /// Free room, never negative: stock above its cap, as after a level is lowered, counts as 0.
    /// </summary>
    private long KongJian(long shuLiang, long max)
    {
        return Math.Max(max - shuLiang, 0);
    }
    #endregion

    #region 木材 矿石
    public void AddMuCaiShuLiang(long n)
    {
        // The cap is the larger of current stock and the yard cap, so stock already above the cap
        // is kept but cannot grow: stock 50000 over a cap of 40000 plus 100 stays 50000, while
        // 39000 plus 5000 gives 40000.
        muCaiShuLiang = Math.Min(muCaiShuLiang + n, Math.Max(muCaiShuLiang, FaMuChangKuCun_Max));
        Save();
    }
    public void AddKuangShiShuLiang(long n)
    {
        kuangShiShuLiang = Math.Min(kuangShiShuLiang + n, Math.Max(kuangShiShuLiang, KuangShiChangKuCun_Max));
        Save();
    }
    public void RemoveMuCaiShuLiang(long n)
    {
        // Subtracts with no floor; callers check the amount first, as KouChu does.
        muCaiShuLiang -= n;
        Save();
    }
    public void RemoveKuangShiShuLiang(long n)
    {
        kuangShiShuLiang -= n;
        Save();
    }

    /// <summary>
    /// 补货：离线仓库移入库存，直到库存满
    /// </summary>
    public void BuChongMuCai()
    {
        // Moves the smaller of the offline store and the free room in stock, so neither goes
        // negative and stock stops at its cap.
        long m = Math.Min(muCaiShuLiang_LiXian, KongJian(muCaiShuLiang, FaMuChangKuCun_Max));
        muCaiShuLiang += m;
        muCaiShuLiang_LiXian -= m;
        Save();
    }
    public void BuChongKuangShi()
    {
        long k = Math.Min(kuangShiShuLiang_LiXian, KongJian(kuangShiShuLiang, KuangShiChangKuCun_Max));
        kuangShiShuLiang += k;
        kuangShiShuLiang_LiXian -= k;
        Save();
    }
    #endregion

    #region 建筑升级
    /// <summary>
    /// 木材、矿石、钻石都够时扣除并返回true
    /// </summary>
    private bool KouChu(long m, long k, int z)
    {
        // All three amounts are checked before any is taken, so a failed check deducts nothing.
        if (m > muCaiShuLiang || k > kuangShiShuLiang || z > PlayerDataModel.GetInstance().BaoShi)
        {
            return false;
        }
        muCaiShuLiang -= m;
        kuangShiShuLiang -= k;
        // No diamond call is made for a zero cost, which covers every level below 10.
        if (z > 0)
        {
            PlayerDataModel.GetInstance().RemoveZuanShi(z);
        }
        return true;
    }

    public bool JiaYuanLevelUp()
    {
        if (!KouChu(JiaYuanNeedMuCai, JiaYuanNeedKuangShi, JiaYuanNeedZuanShi))
        {
            return false;
        }
        jiaYuanLevel++;
        // Each level raises JiaYuanRenKouMax by 4, and these 4 people arrive idle at home.
        renKou_JiaYuan += 4;
        Save();
        return true;
    }
    public bool FaMuChangLevelUp()
    {
        if (!KouChu(FaMuChangNeedMuCai, FaMuChangNeedKuangShi, FaMuChangNeedZuanShi))
        {
            return false;
        }
        // Workers do not change; only the cap of 2 per level rises.
        faMuChangLevel++;
        Save();
        return true;
    }
    public bool KuangShiChangLevelUp()
    {
        if (!KouChu(KuangShiChangNeedMuCai, KuangShiChangNeedKuangShi, KuangShiChangNeedZuanShi))
        {
            return false;
        }
        kuangShiChangLevel++;
        Save();
        return true;
    }

    //秘密代码：直接设置等级，超出的员工回到家园
    public void JiaYuanMiMi(int level)
    {
        jiaYuanLevel = level;
        // Idle people are the new cap less the people already working, with a floor of 0: at level
        // 5 (cap 20) with 6 and 4 workers, 10 stay idle. The yard worker counts are left as they
        // are.
        renKou_JiaYuan = Math.Max(JiaYuanRenKouMax - renKou_FaMuChang - renKou_KuangShiChang, 0);
        Save();
    }
    public void FaMuChangMiMi(int level)
    {
        faMuChangLevel = level;
        // Workers above the new cap of 2 per level go home: lowering to level 2 (cap 4) with 7
        // workers sends 3 back, and RemoveRenKou_FaMuChang does the save.
        RemoveRenKou_FaMuChang(Math.Max(renKou_FaMuChang - FaMuChangRenKong_Max, 0));
    }
    public void KuangShiChangMiMi(int level)
    {
        kuangShiChangLevel = level;
        RemoveRenKou_KuangShi(Math.Max(renKou_KuangShiChang - KuangShiChangRenKouMax, 0));
    }
    #endregion

    #region 人口
    public void AddRenKou_FaMuChang(int n)
    {
        // Moves n people with no bounds check, so callers keep n within the idle count and the
        // yard cap; a negative n moves people the other way.
        renKou_JiaYuan -= n;
        renKou_FaMuChang += n;
        Save();
    }
    public void RemoveRenKou_FaMuChang(int n)
    {
        renKou_FaMuChang -= n;
        renKou_JiaYuan += n;
        Save();
    }
    public void AddRenKou_KuangShi(int n)
    {
        renKou_JiaYuan -= n;
        renKou_KuangShiChang += n;
        Save();
    }
    public void RemoveRenKou_KuangShi(int n)
    {
        renKou_KuangShiChang -= n;
        renKou_JiaYuan += n;
        Save();
    }
    #endregion

    #region 派遣
    public void SetPaiQianZhuangTai(int s)
    {
        // The dispatch setters only store and save and do not check their values.
        paiQianZhuangTai = s;
        Save();
    }
    public void SetPaiQianTimes(long t)
    {
        paiQianTime = t;
        Save();
    }
    public void SetPaiQianLevelID(int guanKa)
    {
        levelID_PaiQian = guanKa;
        Save();
    }
    public void SetPaiQianNanDu(int nanDu)
    {
        levelNanDu_PaiQian = nanDu;
        Save();
    }
    public void SetPaiQianCiShu(int c)
    {
        ciShu_PaiQian = c;
        Save();
    }
    public void AddZhaoMuCiShu(int c)
    {
        zhaoMuCiShu += c;
        Save();
    }
    #endregion

    #region 自动锻造
    /// <summary>
    /// 只有一件装备自动锻造，开启新的会关掉旧的
    /// </summary>
    public void SetZiDongDuanZao(int heroId, int zhuangBeiId, bool b)
    {
        // The old item is always released first, so a call with b false only turns auto-forge off,
        // and enabling the same item again fetches and marks it anew.
        if (ziDongZhuangBei != null)
        {
            ziDongZhuangBei.SetZiDongDuanZao(false);
            ziDongZhuangBei = null;
        }
        if (b)
        {
            ziDongZhuangBei = ZhuangBeiPool.Instens.GetZhuangBei(heroId, zhuangBeiId);
            ziDongZhuangBei.SetZiDongDuanZao(true);
        }
        Save();
    }
    #endregion

    #region 单例模式
    private static ShengChanDataModel _instance;
    /// <summary>
    /// Created on first call with no locking; the private constructor makes this the only way to
    /// get an instance.
    /// </summary>
    public static ShengChanDataModel GetInstance()
    {
        if (_instance == null)
        {
            _instance = new ShengChanDataModel();
        }
        return _instance;
    }
    #endregion
}
