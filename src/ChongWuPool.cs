/*
 * Keeps one scene-surviving pool of pet data: every pet, limited pets, catchable pets, fused pets,
 * and owned pets grouped by attribute. It also holds the combat and carried pets, the catch and
 * fusion counters, the daily catch allowance and the egg-reset state. Catches go through
 * ZhuBuChengGong and fusions through HeChengChengGong; both add to or upgrade yiZhuaChongWu and
 * re-sort it by rarity. LoadChongWuPool must run before the counters are meaningful. It reads them
 * from ShuJuDate when PlayerData.DateLoadLeiXing is set and from ES2 otherwise, then loads the
 * catch allowance and the eggs. Each ES2 key comes from passing a fixed name and a class constant
 * to JiaMi.Encrypt_New, and the save and load paths must use the same pair to meet.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ChongWuPool : MonoBehaviour {
    #region 系统委托

    //Unity委托
    void Awake() {
        // Set in Awake so other components can reach the pool from their own Start onward; a
        // second instance would overwrite this reference.
        Instens = this;
    }

    void Start() {
        // Keeps this object, and so all in-memory pet state, alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }
    #endregion

    #region 单例部分
    public static ChongWuPool Instens {
        get;
        private set;
    }
    #endregion

    #region 自动释放技能部分
    private bool isZiDongShiFang;
    private string ziDongKey = null;
    public bool IsZiDongShiFang {
        get {
            return isZiDongShiFang;
        }
    }
    /// <summary>
    /// The key is derived again on each call, so saving does not depend on LoadChongWuPool having
    /// run first; the flag is written to ES2 right away.
    /// </summary>
    public void SetZiDong(bool b) {
        ziDongKey = JiaMi.Encrypt_New("ZiDongShiFang_Key", miMa);
        isZiDongShiFang = b;
        ES2.Save<bool>(isZiDongShiFang, ziDongKey);
        return;
    }
    #endregion

    #region 宠物系数据部分
    //一个List为该宠物在数据库中的三种属性
    //另两个List为将该宠物加入的可抓捕列表和已拥有列表。
    [SerializeField]
    private List<ChongWuClass> suoYouChongWu = new List<ChongWuClass>();
    [SerializeField]
    private List<ChongWuClass> suoYouXianShiChongWu = new List<ChongWuClass>();
    [SerializeField]
    private List<ChongWuClass> keZhuaChongWu = new List<ChongWuClass>();

    [SerializeField]
    private List<ChongWuClass_GaoJi> heChengChongWu = new List<ChongWuClass_GaoJi>();

    //声明一个指定每个属性有多少种宠物的种类
    private int yiYouShuLiang;
    //抓宠物种类的数量，抓到第一个宠物自增
    private int zhuaChongZongShu = 0;
    private string zhuaChongZongShuKey = "ZhuaChongZongShu_Key";
    /// <summary>
    /// Returns the live list, so changes made by callers change the pool itself.
    /// </summary>
    public List<ChongWuClass> SuoYouChongWu {
        get {
            return suoYouChongWu;
        }
    }
    public List<ChongWuClass> SuoYouXianShiChongWu {
        get {
            return suoYouXianShiChongWu;
        }
    }
    public List<ChongWuClass> KeZhuaChongWu{
        get {
            return keZhuaChongWu;
        }
    }
    public List<ChongWuClass_GaoJi> HeChengChongWu {
        get {
            return heChengChongWu;
        }
    }
    /// <summary>
    /// The total is recounted on every read by summing the list lengths of all attributes; for
    /// example, 2 Feng pets and 3 Huo pets give 5. The field only holds the running sum.
    /// </summary>
    public int YiYouShuLiang {
        get {
            yiYouShuLiang = 0;
            foreach(ShuXing key in yiZhuaChongWu.Keys) {
                yiYouShuLiang += yiZhuaChongWu[key].Count;
            }
            return yiYouShuLiang;
        }
    }
    /// <summary>
    /// Goes up on every successful catch, repeats included, and is saved in ZhuBuChengGong and
    /// restored in LoadChongWuPool.
    /// </summary>
    public int ZhuaChongZongShu {
        get {
            return zhuaChongZongShu;
        }
    }

    #region 已抓宠物列表部分
    //已抓宠物列表，将已抓宠物放在此字典中，并按属性分类
    private Dictionary<ShuXing, List<ChongWuClass>> yiZhuaChongWu = new Dictionary<ShuXing, List<ChongWuClass>>() {
        { ShuXing.Wu,new List<ChongWuClass>() },
        { ShuXing.Feng,new List<ChongWuClass>() },
        { ShuXing.Shui,new List<ChongWuClass>() },
        { ShuXing.Huo,new List<ChongWuClass>() },
        { ShuXing.Di,new List<ChongWuClass>() },
        { ShuXing.Guang,new List<ChongWuClass>() },
        { ShuXing.An,new List<ChongWuClass>() },
    };
    /// <summary>
    /// Seven attribute keys are created up front, so indexing by a pet's ShuXing finds a list for
    /// those values without any insert; the property hands out the live dictionary.
    /// </summary>
    public Dictionary<ShuXing,List<ChongWuClass>> YiZhuaChongWu {
        get {
            return yiZhuaChongWu;
        }
    }


    /// <summary>
    /// Pets set for automatic skill use; they change only through AddZhanDouChongWu and
    /// RemoveZhanDouChongWu.
    /// </summary>
    private List<ChongWuClass> zhanDouChongWu = new List<ChongWuClass>();
    public List<ChongWuClass> ZhanDouChongWu {
        get {
            return zhanDouChongWu;
        }
    }

    //合成宠自动释放到第几次的计数
    private int heChengCiShu = 0;
    private string heChengKey = null;
    private const string miMa = "YTRCVBFD";
    public int HeChengCiShu {
        get {
            return heChengCiShu;
        }
    }
    /// <summary>
    /// Increments the fusion auto-release count and saves it at once under the derived key that
    /// LoadChongWuPool reads back.
    /// </summary>
    public void AddHeChengCiShu() {
        heChengKey = JiaMi.Encrypt_New("ChongWuHeCheng_Key", miMa);
        heChengCiShu++;
        ES2.Save<int>(heChengCiShu, heChengKey);
    }

    #endregion

    #region 计算宠物各种属性的加成

    //宠物攻击增加部分
    private long d = 0;
    /// <summary>
    /// Summed again on every read over all owned pets in every attribute list, as a long; for
    /// example, DamageUp values of 100 and 250 give 350.
    /// </summary>
    public long chongWuDamageUp {
        get {
            d = 0;
            foreach (ShuXing key in yiZhuaChongWu.Keys) {
                for (int i = 0; i < yiZhuaChongWu[key].Count; i++) {
                    d += yiZhuaChongWu[key][i].DamageUp;
                }
            }
            return d;
        }
    }

    //宠物生命增加
    private long h = 0;
    /// <summary>
    /// Same recount as the damage bonus, using each owned pet's HPUp.
    /// </summary>
    public long chongWuHpUp {
        get {
            h = 0;
            foreach (ShuXing key in yiZhuaChongWu.Keys) {
                for (int i = 0; i < yiZhuaChongWu[key].Count; i++) {
                    h += yiZhuaChongWu[key][i].HPUp;
                }
            }
            return h;
        }
    }
    #endregion

    /// <summary>
    /// 随机捕捉一个限量宠物
    /// </summary>
    /// <returns></returns>
    public bool SuiJiXianLiangChongWu() {
        // With an empty list it returns false and changes nothing. Otherwise the int overload of
        // Random.Range excludes its upper bound, so the index always falls in 0..Count-1.
        if (suoYouXianShiChongWu.Count > 0) {
            ChongWuClass chongWu;
            chongWu = suoYouXianShiChongWu[UnityEngine.Random.Range(0, suoYouXianShiChongWu.Count)];

            // Goes through the normal catch path, so a limited pet already owned is advanced
            // rather than added twice.
            ZhuBuChengGong(chongWu);
            TiShiManager.Instens.SetTiShi("获得绝版宠物：" + chongWu.ChongWuName[0]);

            return true;
        } else {
            return false;
        }
    }

    public void XiaoBai() {
        // Catches a fixed entry by position, so suoYouChongWu needs at least 72 entries or the
        // indexer throws ArgumentOutOfRangeException.
        ZhuBuChengGong(suoYouChongWu[71]);
    }
    public void XiaoOu() {
        ZhuBuChengGong(suoYouChongWu[68]);
    }
    public void XiaoFei() {
        ZhuBuChengGong(suoYouChongWu[69]);
    }

    //捕捉成功，已有则进阶，没有则加入已抓列表
    public void ZhuBuChengGong(ChongWuClass c) {
        // The total goes up before the ownership check, so repeat catches are counted as well.
        zhuaChongZongShu++;
        ES2.Save<int>(zhuaChongZongShu, JiaMi.Encrypt_New(zhuaChongZongShuKey, miMa));

        // Counts reference matches across all attribute lists; every owned copy that matches is
        // advanced once with JinJieUp.
        int neW = 0;
        foreach (ShuXing key in yiZhuaChongWu.Keys) {
            foreach (ChongWuClass chongWu in yiZhuaChongWu[key]) {
                if (chongWu == c) {
                    chongWu.JinJieUp();
                    neW++;
                }
            }
        }

        // A new pet gets its first JinJieUp, is added under its attribute and the lists are
        // re-sorted. Pets already owned are advanced in place without a re-sort.
        if (neW == 0) {
            c.JinJieUp();
            AddYiYouChongWu(c);
            PaiXu();
        }
        // Runs after either branch, so every catch ends with a deferred game save.
        ShuJuDate.Instance.YanShiSaveGame();
    }

    //获取宠物在其属性列表中的编号
    public int ChongWuBianHao(ChongWuClass chongWu) {
        // Returns -1 when the pet is not owned. If it sits in more than one list, the index from
        // the last match wins. The loop casts 0..Count-1 to ShuXing, so the dictionary keys must
        // be exactly those enum values.
        int bianHao = -1;
        for (int i = 0; i < yiZhuaChongWu.Count; i++) {
            for (int j = 0; j < yiZhuaChongWu[(ShuXing)i].Count; j++) {
                if (yiZhuaChongWu[(ShuXing)i][j] == chongWu) {
                    bianHao = j;
                }
            }
        }
        return bianHao;
    }

    #region 合成宠物部分
    /*
     * 更改为合成NPC给的东西
     */
    public void HeChengChengGong(ChongWuClass_GaoJi c, float f) {
        int neW = 0;
        //首先判断有没有这个合成的宠物，如果已经有了，更新属性
        foreach (ShuXing key in yiZhuaChongWu.Keys) {
            for (int i = 0; i < yiZhuaChongWu[key].Count; i++) {
                // A match means the same object as c is already owned, so fusing again calls
                // HeCheng(f) on it instead of adding a copy.
                if (yiZhuaChongWu[key][i] == c) {
                    ChongWuClass_GaoJi g = yiZhuaChongWu[key][i].GetComponent<ChongWuClass_GaoJi>();
                    g.HeCheng(f);
                    neW++;
                }
            }
        }

        //如果没有，直接将该宠物增加到列表中
        if (neW == 0) {
            // A fused pet not yet owned gets HeCheng(f) and is added; the sort happens once, after
            // the ingredients are removed.
            c.HeCheng(f);
            AddYiYouChongWu(c);
        }

        //删除需要的宠物
        for (int i = 0; i < c.NeedChongWu.Length; i++) {
            c.NeedChongWu[i].DeleteSave();
            yiZhuaChongWu[c.NeedChongWu[i].ShuXing].Remove(c.NeedChongWu[i]);
        }

        //排序
        PaiXu();
        return;
    }
    #endregion

    #region 增删数据库 已拥有 可捕捉



    //添加已抓住宠物
    public void AddYiYouChongWu(ChongWuClass c) {
        // No duplicate check happens here; ZhuBuChengGong and HeChengChengGong check ownership
        // before calling. A ShuXing outside the seven keys throws KeyNotFoundException.
        yiZhuaChongWu[c.ShuXing].Add(c);
    }
    //减少已抓的某个宠物
    public void RemoveYiYouChongWu(ChongWuClass c) {
        yiZhuaChongWu[c.ShuXing].Remove(c);
    }
    //添加可捕捉宠物
    public void AddKeZhuaChongWu(ChongWuClass c) {
        // List.Add accepts duplicates, and Remove drops only the first match, in this and the
        // lists below.
        keZhuaChongWu.Add(c);
    }
    //减少某个可捕捉宠物
    public void RemoveKeZhuaChongWu(ChongWuClass c) {
        keZhuaChongWu.Remove(c);
    }
    //添加限量宠物
    public void AddXianLiangChongWu(ChongWuClass c) {
        suoYouXianShiChongWu.Add(c);
    }
    //减少某个限量宠物
    public void RemoveXianLiangChongWu(ChongWuClass c) {
        suoYouXianShiChongWu.Remove(c);
    }
    //添加自动释放宠物
    public void AddZhanDouChongWu(ChongWuClass c) {
        zhanDouChongWu.Add(c);
    }
    //减少自动释放宠物
    public void RemoveZhanDouChongWu(ChongWuClass c) {
        zhanDouChongWu.Remove(c);
    }
    //添加合成宠物
    public void AddHeChengChongWu(ChongWuClass_GaoJi c) {
        heChengChongWu.Add(c);
    }
    #endregion

    #region 添加谢戴宠物部分

    [SerializeField]
    private List<ChongWuClass> xieDaiChongWu = new List<ChongWuClass>();

    public List<ChongWuClass> XieDaiChongWuShu {
        get {
            return xieDaiChongWu;
        }
    }
    /// <summary>
    /// Gives the single carried pet, or null when none is carried.
    /// </summary>
    public ChongWuClass XieDaiChongWu {
        get {
            if (xieDaiChongWu.Count == 0) {
                return null;
            } else {
                return xieDaiChongWu[0];
            }
        }
    }

    public void AddXieDaiChongWu(ChongWuClass c) {
        // At most one pet is carried. The current one is told to stop through QuXiaoXieDai and
        // removed before c is added, so c always ends up as the only entry.
        if (xieDaiChongWu.Count > 0) {
            xieDaiChongWu[0].QuXiaoXieDai();
            xieDaiChongWu.RemoveAt(0);
            xieDaiChongWu.Add(c);
        } else {
            xieDaiChongWu.Add(c);
        }
        return;
    }

    public void QuXiaoXieDaiChongWu() {
        // Needs a carried pet: RemoveAt(0) on an empty list throws ArgumentOutOfRangeException.
        // Unlike the replacement path, this does not call QuXiaoXieDai.
        xieDaiChongWu.RemoveAt(0);
        return;
    }
    #endregion


    #endregion

    #region 排序恢复
    /*
     * 宠物排序恢复部分
     */
    public void PaiXu() {
        // Each attribute list is sorted by descending rarity. List.Sort is not stable, so pets of
        // equal rarity may change places.
        yiZhuaChongWu[ShuXing.Wu].Sort(BiJiaoXiYouDu);
        yiZhuaChongWu[ShuXing.Feng].Sort(BiJiaoXiYouDu);
        yiZhuaChongWu[ShuXing.Shui].Sort(BiJiaoXiYouDu);
        yiZhuaChongWu[ShuXing.Huo].Sort(BiJiaoXiYouDu);
        yiZhuaChongWu[ShuXing.Di].Sort(BiJiaoXiYouDu);
        yiZhuaChongWu[ShuXing.Guang].Sort(BiJiaoXiYouDu);
        yiZhuaChongWu[ShuXing.An].Sort(BiJiaoXiYouDu);
    }

    private int BiJiaoXiYouDu(ChongWuClass x,ChongWuClass y) {
        // Returns a positive value when y is rarer, which puts y first; for example, x=3 and y=5
        // give 2, so x sorts after y.
        return (int)y.XiYouDu - (int)x.XiYouDu;
    }
    #endregion

    /// <summary>
    /// Clears each owned pet's own save data; the pool's counters and the list contents stay as
    /// they are.
    /// </summary>
    public void DeleteSave() {
        foreach(ShuXing key in yiZhuaChongWu.Keys) {
            foreach(ChongWuClass c in yiZhuaChongWu[key]) {
                c.DeleteSave();
            }
        }
    }

    /// <summary>
    /// Derives the keys first, then loads every pet, then the counters, and ends with the catch
    /// allowance and the eggs.
    /// </summary>
    public void LoadChongWuPool() {

        heChengKey = JiaMi.Encrypt_New("ChongWuHeCheng_Key", miMa);
        ziDongKey = JiaMi.Encrypt_New("ZiDongShiFang_Key", miMa);

        for (int i = 0; i < suoYouChongWu.Count; i++) {
            suoYouChongWu[i].Load();
        }

        // When this flag is set, the counters come from ShuJuDate's ChongWuDate and ES2 is not
        // read; the auto-release flag is stored there as 1 for true.
        if (PlayerData.GetInstance().DateLoadLeiXing) {
            heChengCiShu = (int)ShuJuDate.Instance.ChongWuDate.HeChengChongWuCiShu;
            isZiDongShiFang = ShuJuDate.Instance.ChongWuDate.ChongWuIsZiDongJiNeng == 1 ? true : false;
            zhuaChongZongShu = (int)ShuJuDate.Instance.ChongWuDate.ZhuaChongZongShu;
        } else {
            //合成宠物次数
            if (ES2.Exists(heChengKey)) {
                // A missing key falls back to zero here, and to false and zero for the next two
                // values.
                heChengCiShu = ES2.Load<int>(heChengKey);
            } else {
                heChengCiShu = 0;
            }

            //是否自动释放技能

            if (ES2.Exists(ziDongKey)) {
                isZiDongShiFang = ES2.Load<bool>(ziDongKey);
            } else {
                isZiDongShiFang = false;
            }

            //抓宠物种类总数
            if (ES2.Exists(JiaMi.Encrypt_New(zhuaChongZongShuKey,miMa))) {
                zhuaChongZongShu = ES2.Load<int>(JiaMi.Encrypt_New(zhuaChongZongShuKey, miMa));
            } else {
                zhuaChongZongShu = 0;
            }
        }

        //抓宠物次数
        LoadZhuaChongCiShu();
        LoadDan();
    }
    //临时扩充用
    public void OpenAllChongWu() {
        for(int i = 0;i < suoYouChongWu.Count; i++) {
            // Calls OpenThisChongWu on every entry of the full pet list.
            suoYouChongWu[i].OpenThisChongWu();
        }
    }


    #region 时间、抓宠物剩余次数部分

    private const string zhuaChongMiMa = "OAKSUENF";

    private long dangQianTime = 0;
    private long shuaXinTime = 0;
    public long ChongZhiZhuaChongCiShuTime {
        get {
            return shuaXinTime;
        }
    }
    private int zhuaCiShu = 0;
    public int ZhuaLeJiCi {
        get {
            return zhuaCiShu;
        }
    }
    private const int zhuaCiShuMax = 5;
    public int ZhuaCiShuMax {
        get {
            // The daily limit is 5 plus ChongWuCaoCong. ZhuaCiShu subtracts the catches used; for
            // example, 5+2-3 leaves 4, and the result goes negative if more than the limit were
            // used.
            return zhuaCiShuMax + ShengMingShuDate.GetIntance().ChongWuCaoCong;
        }
    }
    public int ZhuaCiShu {
        get {
            return ZhuaCiShuMax - zhuaCiShu;
        }
    }
    /// <summary>
    /// Records one used catch and saves it; no limit is checked here.
    /// </summary>
    public void AddCiShu() {
        //添加加密字段
        zhuaChongKey_New = JiaMi.Encrypt_New("ZhuaChongCiShu_Key", zhuaChongMiMa);
        zhuaCiShu++;
        ES2.Save<int>(zhuaCiShu, zhuaChongKey_New);
    }

    public void RemoveCiShu(int c) {
        //添加加密字段
        zhuaChongKey_New = JiaMi.Encrypt_New("ZhuaChongCiShu_Key", zhuaChongMiMa);
        // Gives catches back and clamps at zero; for example, 2 used minus 5 gives 0.
        zhuaCiShu -= c;
        if (zhuaCiShu < 0) zhuaCiShu = 0;
        ES2.Save<int>(zhuaCiShu, zhuaChongKey_New);
    }

    /// <summary>
    /// Starts a new period: the used count becomes 0 and the next reset time comes from
    /// TimeGetter.ChongZhiTime, with both saved to ES2.
    /// </summary>
    private void JiSuanShuaXinTime() {
        zhuaChongKey_New = JiaMi.Encrypt_New("ZhuaChongCiShu_Key", zhuaChongMiMa);
        chongZhiKey_New = JiaMi.Encrypt_New("ShuaXinTime_Key", zhuaChongMiMa);

        zhuaCiShu = 0;
        ES2.Save<int>(zhuaCiShu, zhuaChongKey_New);
        shuaXinTime = TimeGetter.Instance.ChongZhiTime();
        ES2.Save<long>(shuaXinTime, chongZhiKey_New);
    }
    // 加载次数
    private string zhuaChongKey_New = null;
    private string chongZhiKey_New = null;
    public void LoadZhuaChongCiShu() {
        chongZhiKey_New = JiaMi.Encrypt_New("ShuaXinTime_Key", zhuaChongMiMa);
        zhuaChongKey_New = JiaMi.Encrypt_New("ZhuaChongCiShu_Key", zhuaChongMiMa);

        // Runs only at GuanKaLevel 50 or higher and when TimeGetter has a time other than -1;
        // otherwise both fields keep their current values.
        if (PlayerDataModel.GetInstance().GuanKaLevel >= 50) {
            if (!TimeGetter.Instance.Time.Equals(-1)) {
                if (PlayerData.GetInstance().DateLoadLeiXing) {
                    shuaXinTime = (long)ShuJuDate.Instance.ChongWuDate.CaoCongChongZhiTime;
                    // Once the current time passes the stored reset time, the period resets;
                    // otherwise the used count of the current period is restored.
                    if(TimeGetter.Instance.Time > shuaXinTime) {
                        JiSuanShuaXinTime();
                    }else {
                        zhuaCiShu = (int)ShuJuDate.Instance.ChongWuDate.DangTianZhuaChongShu;
                    }
                } else {
                    if (ES2.Exists(chongZhiKey_New)) {
                        shuaXinTime = ES2.Load<long>(chongZhiKey_New);
                    } else {
                        // Moves a value stored under the plain key: it is read, saved under the
                        // derived key and the plain entry is deleted. The same move is done for
                        // the count below.
                        if (ES2.Exists("ShuaXinTime_Key")) {
                            shuaXinTime = ES2.Load<long>("ShuaXinTime_Key");
                            ES2.Save<long>(shuaXinTime, chongZhiKey_New);
                            ES2.Delete("ShuaXinTime_Key");
                        } else {
                            shuaXinTime = 0;
                        }
                    }

                    // With no saved time, shuaXinTime is 0, so any valid current time triggers a
                    // reset.
                    if (TimeGetter.Instance.Time > shuaXinTime) {
                        JiSuanShuaXinTime();
                    } else {
                        if (ES2.Exists(zhuaChongKey_New)) {
                            zhuaCiShu = ES2.Load<int>(zhuaChongKey_New);
                        } else {
                            if (ES2.Exists("ZhuaChongCiShu_Key")) {
                                zhuaCiShu = ES2.Load<int>("ZhuaChongCiShu_Key");
                                ES2.Save<int>(zhuaCiShu, zhuaChongKey_New);
                                ES2.Delete("ZhuaChongCiShu_Key");
                            } else {
                                zhuaCiShu = 0;
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion



    #region 宠物蛋部分

    private const string chongZhiIV = "DAN12335";
    private long chongZhiDanTime = 0;
    public long ChongZhiDanTime {
        get {
            return chongZhiDanTime;
        }
    }

    /// <summary>
    /// One egg slot; every loop below runs over the array length, not a fixed count.
    /// </summary>
    bool[] danIsOpens = new bool[1];
    public bool[] DanIsOpens {
        get {
            return danIsOpens;
        }
    }
    private string chongZhiTimeKey_New = null;
    /// <summary>
    /// Marks every egg unopened and saves each one under a name built from its two-digit index (0
    /// becomes "00"), then stores the next reset time.
    /// </summary>
    public void ChongZhiDan() {
        chongZhiTimeKey_New = JiaMi.Encrypt_New("ChongWuDanTime_Key", chongZhiIV);
        
        for (int i = 0; i < danIsOpens.Length; i++) {
            danIsOpens[i] = false;
            string key = JiaMi.Encrypt_New("ChongWuDan" + i.ToString("00") + "_Key", chongZhiIV);
            ES2.Save<bool>(danIsOpens[i], key);
        }
        chongZhiDanTime = TimeGetter.Instance.ChongZhiTime();
        ES2.Save<long>(chongZhiDanTime, chongZhiTimeKey_New);
    }
    private string chongWuDan_Key_New = null;

    public void ZaDan(int id) {
        // id must be within danIsOpens or the array access throws IndexOutOfRangeException.
        danIsOpens[id] = true;
        chongWuDan_Key_New = JiaMi.Encrypt_New("ChongWuDan" + id.ToString("00") + "_Key", chongZhiIV);
        ES2.Save<bool>(danIsOpens[id], chongWuDan_Key_New);
    }
    public void LoadDan() {
        // Eggs reset when the time reaches the reset moment (>=), while the catch count resets
        // only once the time is past it (>). When the time is -1, the current egg flags are left
        // as they are.
        if(PlayerData.GetInstance().DateLoadLeiXing) {
            chongZhiDanTime = (long)ShuJuDate.Instance.ChongWuDate.ZaDanChongZhiTime;
            if (!TimeGetter.Instance.Time.Equals(-1)) {
                if (TimeGetter.Instance.Time >= chongZhiDanTime) {
                    ChongZhiDan();
                } else {
                    for (int i = 0; i < danIsOpens.Length; i++) {
                        danIsOpens[i] = ShuJuDate.Instance.ChongWuDate.DianIsOpen[i] == 1 ? true : false;
                    }
                }
            }
        } else {
            chongZhiTimeKey_New = JiaMi.Encrypt_New("ChongWuDanTime_Key", chongZhiIV);
            if (ES2.Exists(chongZhiTimeKey_New)) {
                chongZhiDanTime = ES2.Load<long>(chongZhiTimeKey_New);
            } else {
                chongZhiDanTime = 0;
            }
            if (!TimeGetter.Instance.Time.Equals(-1)) {
                if (TimeGetter.Instance.Time >= chongZhiDanTime) {
                    ChongZhiDan();
                } else {
                    for (int i = 0; i < danIsOpens.Length; i++) {
                        chongWuDan_Key_New = JiaMi.Encrypt_New("ChongWuDan" + i.ToString("00") + "_Key", chongZhiIV);
                        if (ES2.Exists(chongWuDan_Key_New)) {
                            danIsOpens[i] = ES2.Load<bool>(chongWuDan_Key_New);
                        } else {
                            danIsOpens[i] = false;
                        }
                    }
                }
            }
        }
    }
    #endregion
}
