/*
 * Keeps the player's whole save as fourteen serializable records, one per game area, and moves it
 * between the live game managers, local encrypted storage and a remote backup server. SaveGame has
 * GetGameData pull current values from the managers into the records. BaoCunDate then turns each
 * record into JSON, joins them with '$', DES-encrypts the result into hex text and stores it with
 * ES2. LoadGame runs the reverse path, or falls back to Init's defaults when nothing is stored,
 * and then has every manager reload. The IsZuDang flag blocks saving until that loading finishes,
 * and again after a wipe or a download, while Update runs a delayed save and coroutines upload,
 * download and query backup status through form POSTs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;   //需要引入Encoding ---> ASCII ,UTF8
using System.Security.Cryptography;  //需要引入DESCryptoServiceProvider
using System.IO; //需要引入MemoryStream，CryptoStream
using System;//需要引用System进行Convert的转换
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Single scene object: Awake stores the latest instance in Instance, and Start keeps its
/// GameObject across scene loads, so the records, credentials and timers live for the whole
/// session.
/// </summary>
public class ShuJuDate : MonoBehaviour
{
    //DES 密钥  一般是8位字符串  和其他语言的密钥相互转换
    private const string MIMA = "PJSQJ678";

    //当前存档数据 类集合  构建一个空数据
    private GameDate gameDate = new GameDate();

    //是否在组装 内部调用  不可用Get和Set方法 关闭时不保存 游戏重新初始化
    private bool IsZuDang = false;

    #region 账号密码缓存

    /// <summary>
    /// Account name cached in memory. Besides being sent to the server, it is the ES2 key that
    /// LoadGame checks and reads the local save from.
    /// </summary>
    private string playerZhangHao = "";
    /// <summary>
    /// Keys under which SetZhangHao stores and LoadZhangHao reads the two credentials in
    /// ObscuredPrefs. Changing either string leaves values stored under the old key unread.
    /// </summary>
    private const string zhangHaoKey = "UJHJKOikhS";
    /// <summary>
    /// Password cached for the server requests; in this class it is used only as a form field when
    /// posting to the backup server.
    /// </summary>
    private string playerMiMa = "";
    private const string miMaKey = "TSHYUJKSds";

    public string PlayerZhangHao
    {
        get
        {
            return playerZhangHao;
        }
    }

    public string PlayerMiMa
    {
        get
        {
            return playerMiMa;
        }
    }

    /// <summary>
    /// Updates the in-memory pair and persists both to ObscuredPrefs right away, so LoadZhangHao
    /// can return them in a later session. Empty strings are stored as given; ShangChuanCunDang is
    /// where empty values get rejected.
    /// </summary>
    public void SetZhangHao(string z, string m)
    {
        playerZhangHao = z;
        // Written immediately rather than on the next SaveGame, so the credentials survive even
        // while IsZuDang blocks saving.
        ObscuredPrefs.SetString(zhangHaoKey, playerZhangHao);
        playerMiMa = m;
        ObscuredPrefs.SetString(miMaKey, playerMiMa);
    }
    #endregion

    #region 存档存储体系

    //加密后的 游戏数组 用于存储数据
    private string gameDateStr = "";

    /// <summary>
    /// Record at index 0 of the saved array. JieXiDate replaces each record field with a newly
    /// parsed object, so callers should read through the property each time rather than keep an old
    /// reference.
    /// </summary>
    [SerializeField]
    private Date_Player zhuJiaoDate = new Date_Player();
    public Date_Player ZhuJiaoDate
    {
        get
        {
            return zhuJiaoDate;
        }
    }
    /// <summary>
    /// Record at index 1: six hero entries, each with skins, equipment, gems and skill slots.
    /// </summary>
    [SerializeField]
    private Date_Heros herosDate = new Date_Heros();
    public Date_Heros HerosDate
    {
        get
        {
            return herosDate;
        }
    }
    /// <summary>
    /// Record at index 2, filled from ShengChanDataModel.
    /// </summary>
    [SerializeField]
    private Date_ZiYuan ziYuanDate = new Date_ZiYuan();
    public Date_ZiYuan ZiYuanDate
    {
        get
        {
            return ziYuanDate;
        }
    }
    /// <summary>
    /// Record at index 3, filled from PlayerDataModel's sign-in fields.
    /// </summary>
    [SerializeField]
    private Date_QianDao qianDaoDate = new Date_QianDao();
    public Date_QianDao QianDaoDate
    {
        get
        {
            return qianDaoDate;
        }
    }
    /// <summary>
    /// Record at index 4: one level per achievement in ChengJiuPool order.
    /// </summary>
    [SerializeField]
    private Date_ChengJiu chengJiuDate = new Date_ChengJiu();
    public Date_ChengJiu ChengJiuDate
    {
        get
        {
            return chengJiuDate;
        }
    }
    /// <summary>
    /// Record at index 5: chest flags and counters.
    /// </summary>
    [SerializeField]
    private Date_DaoZeiBaoZang daoZeiBaoZangDate = new Date_DaoZeiBaoZang();
    public Date_DaoZeiBaoZang DaoZeiBaoZangDate
    {
        get
        {
            return daoZeiBaoZangDate;
        }
    }
    /// <summary>
    /// Record at index 6: one entry per pet plus pet-wide counters.
    /// </summary>
    [SerializeField]
    private Date_ChongWu chongWuDate = new Date_ChongWu();
    public Date_ChongWu ChongWuDate
    {
        get
        {
            return chongWuDate;
        }
    }
    /// <summary>
    /// Unlike its neighbours this field has no [SerializeField], so it does not appear in the
    /// Inspector; JsonUtility still serializes the record's own contents into index 7.
    /// </summary>
    private Date_QiQiuShop qiQiuShopDate = new Date_QiQiuShop();
    public Date_QiQiuShop QiQiuShopDate
    {
        get
        {
            return qiQiuShopDate;
        }
    }
    /// <summary>
    /// Record at index 8, including best times per boss.
    /// </summary>
    [SerializeField]
    private Date_Level guanKaLevelDate = new Date_Level();
    public Date_Level GuanKaLevelDate
    {
        get
        {
            return guanKaLevelDate;
        }
    }

    /// <summary>
    /// Record at index 9.
    /// </summary>
    [SerializeField]
    private Date_BaoShiDong baoShiDongDate = new Date_BaoShiDong();
    public Date_BaoShiDong BaoShiDongDate
    {
        get
        {
            return baoShiDongDate;
        }
    }
    /// <summary>
    /// Record at index 10, filled from MoShiKuManager.
    /// </summary>
    [SerializeField]
    private Date_MoShiKu moShiKuDate = new Date_MoShiKu();
    public Date_MoShiKu MoShiKuDate
    {
        get
        {
            return moShiKuDate;
        }
    }
    [SerializeField]
    private Date_ShengMingShu shengMingShuDate = new Date_ShengMingShu();
    /// <summary>
    /// Exposes record index 11. The property name differs from the pattern of the others because
    /// ShengMingShuDate is also the name of the separate singleton that GetGameData reads from.
    /// </summary>
    public Date_ShengMingShu ShengMingShuDateShuJu
    {
        get
        {
            return shengMingShuDate;
        }
    }
    /// <summary>
    /// Record at index 12.
    /// </summary>
    [SerializeField]
    private Date_FuLiLevel fuLiGuanKaDate = new Date_FuLiLevel();
    public Date_FuLiLevel FuLiGuanKaDate
    {
        get
        {
            return fuLiGuanKaDate;
        }
    }
    /// <summary>
    /// Record at index 13, which also stores the account name and PlayerData's PlayerID.
    /// </summary>
    [SerializeField]
    private Date_TongJi tongJiDate = new Date_TongJi();
    public Date_TongJi TongJiDate
    {
        get
        {
            return tongJiDate;
        }
    }

    #region 保存游戏方法体系
    //保存游戏方法 需要 数据类集合加密成字符串 存入ES2i
    public void SaveGame()
    {
        // The whole save is skipped while IsZuDang is set: before LoadOldDate completes, after
        // QingDang, and after a downloaded save is applied. This keeps both manual saves and
        // Update's delayed save from writing the managers' state over those.
        if (!IsZuDang)
        {
            //每次保存打断自动保存计时
            saveTime = 0;

            //测试 正在保存  通过函数开启 数值集合
            Debug.Log("正在保存");
            //本地存档不提醒
            if (TiShiManager.Instens != null)
            {
                // The indicator is switched on and off within this one synchronous call; the null
                // checks let saving run in scenes that have no TiShiManager.
                TiShiManager.Instens.SetSaveTiShi(true);
            }
            #region 存储流程
            //刷新并加密------------------------------------------------------------
            GetGameData();
            // GetGameData must run first, so that BaoCunDate serializes the managers' current
            // values rather than whatever the records last held.
            BaoCunDate();

            //本地存档不提醒
            if (TiShiManager.Instens != null)
            {
                TiShiManager.Instens.SetSaveTiShi(false);
            }
            #endregion
            Debug.Log("保存成功");
        }
    }

    /// <summary>
    /// 清档
    /// </summary>
    public void QingDang()
    {
        // Posts the fixed text ZuoBiQiangDang as the save data for the cached account through
        // ShangChuanDate, whose result is reported through TiShiManager when the request finishes.
        StartCoroutine(ShangChuanDate(PlayerZhangHao, PlayerMiMa, "ZuoBiQiangDang"));
        // Init resets every record and BaoCunDate writes them straight away, skipping GetGameData
        // so the managers' live values do not get back into the stored save. Setting IsZuDang
        // afterwards makes every later SaveGame a no-op for the rest of the session.
        Init();
        BaoCunDate();
        //标记已清档 之后不可操作存储
        IsZuDang = true;
    }

    /// <summary>
    /// Serializes the fourteen records in fixed index order, joins and encrypts them, and stores
    /// the hex text. It reads only the records, so whatever they last received is what gets
    /// written: live values from GetGameData or defaults from Init.
    /// </summary>
    private void BaoCunDate()
    {
        #region 存储流程
        Date_LeiXing a = Date_LeiXing.Player;
        // The array length is the number of names in the Date_LeiXing enum. The enum therefore
        // needs at least 14 names for the assignments below to stay in range; any extra slots stay
        // null and become empty segments when joined.
        var tempCount = Enum.GetNames(a.GetType());
        //测试 保存成字符串
        gameDate.GameDatesStr = new string[tempCount.Length];
        //测试 保存小类型数据 按照数值顺序 进行存储 
        gameDate.GameDatesStr[0] = JsonUtility.ToJson(zhuJiaoDate);
        gameDate.GameDatesStr[1] = JsonUtility.ToJson(herosDate);
        gameDate.GameDatesStr[2] = JsonUtility.ToJson(ziYuanDate);

        gameDate.GameDatesStr[3] = JsonUtility.ToJson(qianDaoDate);
        gameDate.GameDatesStr[4] = JsonUtility.ToJson(chengJiuDate);
        gameDate.GameDatesStr[5] = JsonUtility.ToJson(daoZeiBaoZangDate);

        gameDate.GameDatesStr[6] = JsonUtility.ToJson(chongWuDate);
        gameDate.GameDatesStr[7] = JsonUtility.ToJson(qiQiuShopDate);
        gameDate.GameDatesStr[8] = JsonUtility.ToJson(guanKaLevelDate);
        gameDate.GameDatesStr[9] = JsonUtility.ToJson(baoShiDongDate);

        gameDate.GameDatesStr[10] = JsonUtility.ToJson(moShiKuDate);
        gameDate.GameDatesStr[11] = JsonUtility.ToJson(shengMingShuDate);
        gameDate.GameDatesStr[12] = JsonUtility.ToJson(fuLiGuanKaDate);
        gameDate.GameDatesStr[13] = JsonUtility.ToJson(tongJiDate);
        //测试 加密成字符串进行保存 
        gameDateStr = Encrypt(ZhuanHuanString(gameDate.GameDatesStr), MIMA);

        // LoadGame looks the save up by playerZhangHao, so a stored save is found again only when
        // this ID and the account name are the same string.
        ES2.Save(gameDateStr, PlayerData.GetInstance().GetID());
        #endregion
    }
    #endregion
    /// <summary>
    /// Runs a full SaveGame, then returns the plain '$'-joined JSON rather than the encrypted hex;
    /// this plain text is what gets uploaded. When IsZuDang blocks the save, the result is whatever
    /// the array last held from loading, saving or parsing.
    /// </summary>
    public string GetDate()
    {
        string a = string.Empty;
        SaveGame();
        a = ZhuanHuanString(gameDate.GameDatesStr);
        return a;
    }
    /// <summary>
    /// Takes '$'-joined plain JSON from the server, stores it encrypted exactly as BaoCunDate
    /// would, then parses it into the records with JieXiDate. The game managers are not reloaded
    /// here, which is why XiaZaiDate asks the player to restart.
    /// </summary>
    public void FuGaiDate(string dateStr)
    {
        gameDate.GameDatesStr = ZhuanHuanStringArry(dateStr);
        gameDateStr = Encrypt(ZhuanHuanString(gameDate.GameDatesStr), MIMA);
        ES2.Save(gameDateStr, PlayerData.GetInstance().GetID());
        JieXiDate();
    }
    /// <summary>
    /// Requires playerZhangHao to be set first by LoadZhangHao or SetZhangHao, since it is the ES2
    /// key checked and loaded here. Both branches end in LoadOldDate, which has each manager load
    /// and then clears IsZuDang so saving can start.
    /// </summary>
    public void LoadGame()
    {
        if (ES2.Exists(playerZhangHao))
        {
            string datesString = ES2.Load<string>(playerZhangHao);
            // If the stored text cannot be turned back from hex or decrypted, the exception ends
            // LoadGame before LoadOldDate runs, and IsZuDang stays set.
            gameDateStr = DesDecrypt(datesString, MIMA);

            // Splitting on '$' yields one JSON string per record, in the index order BaoCunDate
            // wrote them.
            gameDate.GameDatesStr = ZhuanHuanStringArry(gameDateStr);

            JieXiDate();
        }
        else
        {
            // No local save exists for this account, so the records get defaults. Nothing is
            // written to storage until a later save.
            Init();
        }
        LoadOldDate();
    }
    /// <summary>
    /// Reads the cached credentials back from ObscuredPrefs, falling back to empty strings when
    /// nothing was stored.
    /// </summary>
    public void LoadZhangHao()
    {
        playerZhangHao = ObscuredPrefs.GetString(zhangHaoKey, string.Empty);
        playerMiMa = ObscuredPrefs.GetString(miMaKey, string.Empty);
    }
    /// <summary>
    /// Replaces each record with a fresh object parsed from its index, guarded by the array length.
    /// A save with fewer segments keeps the current objects for the missing ones: with 12 segments,
    /// indices 0 to 11 are parsed and fuLiGuanKaDate and tongJiDate stay as they were. Segments
    /// beyond index 13 are ignored.
    /// </summary>
    private void JieXiDate()
    {
        // Each guard tests the length against the index it reads, so any prefix of the 14 segments
        // parses without going out of range.
        if (gameDate.GameDatesStr.Length > 0)
        {
            zhuJiaoDate = JsonUtility.FromJson<Date_Player>(gameDate.GameDatesStr[0]);
        }
        if (gameDate.GameDatesStr.Length > 1)
        {
            herosDate = JsonUtility.FromJson<Date_Heros>(gameDate.GameDatesStr[1]);
        }
        if (gameDate.GameDatesStr.Length > 2)
        {
            ziYuanDate = JsonUtility.FromJson<Date_ZiYuan>(gameDate.GameDatesStr[2]);
        }
        if (gameDate.GameDatesStr.Length > 3)
        {
            qianDaoDate = JsonUtility.FromJson<Date_QianDao>(gameDate.GameDatesStr[3]);
        }
        if (gameDate.GameDatesStr.Length > 4)
        {
            chengJiuDate = JsonUtility.FromJson<Date_ChengJiu>(gameDate.GameDatesStr[4]);
        }
        if (gameDate.GameDatesStr.Length > 5)
        {
            daoZeiBaoZangDate = JsonUtility.FromJson<Date_DaoZeiBaoZang>(gameDate.GameDatesStr[5]);
        }
        if (gameDate.GameDatesStr.Length > 6)
        {
            chongWuDate = JsonUtility.FromJson<Date_ChongWu>(gameDate.GameDatesStr[6]);
        }
        if (gameDate.GameDatesStr.Length > 7)
        {
            qiQiuShopDate = JsonUtility.FromJson<Date_QiQiuShop>(gameDate.GameDatesStr[7]);
        }
        if (gameDate.GameDatesStr.Length > 8)
        {
            guanKaLevelDate = JsonUtility.FromJson<Date_Level>(gameDate.GameDatesStr[8]);
        }
        if (gameDate.GameDatesStr.Length > 9)
        {
            baoShiDongDate = JsonUtility.FromJson<Date_BaoShiDong>(gameDate.GameDatesStr[9]);
        }
        if (gameDate.GameDatesStr.Length > 10)
        {
            moShiKuDate = JsonUtility.FromJson<Date_MoShiKu>(gameDate.GameDatesStr[10]);
        }
        if (gameDate.GameDatesStr.Length > 11)
        {
            shengMingShuDate = JsonUtility.FromJson<Date_ShengMingShu>(gameDate.GameDatesStr[11]);
        }
        if (gameDate.GameDatesStr.Length > 12)
        {
            fuLiGuanKaDate = JsonUtility.FromJson<Date_FuLiLevel>(gameDate.GameDatesStr[12]);
        }
        if (gameDate.GameDatesStr.Length > 13)
        {
            tongJiDate = JsonUtility.FromJson<Date_TongJi>(gameDate.GameDatesStr[13]);
        }
    }
    #endregion

    #region 引用
    /// <summary>
    /// Assigned in Awake. It stays null until an Awake has run, and a second instance would
    /// overwrite it.
    /// </summary>
    public static ShuJuDate Instance
    {
        get;
        private set;
    }
    /// <summary>
    /// IsZuDang starts true, so nothing can be saved until LoadGame has loaded the data and
    /// LoadOldDate clears the flag.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        IsZuDang = true;
    }

    private void Start()
    {
        //测试，让这个对象永久存在 不随场景销毁
        DontDestroyOnLoad(gameObject);
    }
    #endregion

    #region 初始化

    /// <summary>
    /// Sets every record to first-launch defaults, sizing arrays from the pools (skins,
    /// achievements, pets, bosses) so their shapes match what GetGameData later produces. It reads
    /// ZhuangBeiPool, HeroPool, ChengJiuPool, ChongWuPool, BossPool, PlayerDataModel and
    /// ShengChanDataModel, so those must already exist when it runs.
    /// </summary>
    private void Init()
    {
        zhuJiaoDate.DateID = 0;
        zhuJiaoDate.XiangBieID = 0;
        zhuJiaoDate.PlayerName = string.Empty;
        zhuJiaoDate.TapLevel = 1;
        zhuJiaoDate.TapZongShu = 0;
        //皮肤列表
        uint[] peiFuLevels = new uint[ZhuangBeiPool.Instens.PlayerPiFu.Count];
        // Only the first skin starts at level 1 and all others at 0; with four player skins the
        // array is {1, 0, 0, 0}.
        for (int i = 0; i < peiFuLevels.Length; i++)
        {
            if (i == 0)
            {
                peiFuLevels[i] = 1;
            }
            else
            {
                peiFuLevels[i] = 0;
            }
        }
        zhuJiaoDate.PlayerPiFus = peiFuLevels;
        zhuJiaoDate.PlayerPiFuXuanZeID = 0;

        herosDate.DateID = 1;

        // The hero count is fixed at 6 here and in GetGameData, so HeroPool.SuoYouHero and
        // ZhuangBeiPool.ShenQi must each hold at least six entries.
        herosDate.HerosDates = new HeroDate[6];
        for (int i = 0; i < herosDate.HerosDates.Length; i++)
        {
            herosDate.HerosDates[i] = new HeroDate();
            //名称和ID
            herosDate.HerosDates[i].HeroID = (uint)i;
            // Hero names come from HeroPool by position, so the HeroID written above equals the
            // pool index.
            herosDate.HerosDates[i].HeroName = HeroPool.Instens.SuoYouHero[i].ShengWuName;
            //等级
            herosDate.HerosDates[i].HeroLevel = 0;
            //皮肤列表
            uint[] piFuIDs = new uint[ZhuangBeiPool.Instens.GetHeroPiFuList(i).Count];
            // Each hero's skins follow the same rule as the player's: the first at level 1, the
            // rest at 0.
            for (int j = 0; j < piFuIDs.Length; j++)
            {
                if (j == 0)
                {
                    piFuIDs[j] = 1;
                }
                else
                {
                    piFuIDs[j] = 0;
                }
            }
            herosDate.HerosDates[i].HeroPiFus = piFuIDs;
            herosDate.HerosDates[i].HeroPiFuXuanZeID = 0;
            //装备列表
            ZhuangBeiDate[] zhuangBeis = new ZhuangBeiDate[ZhuangBeiPool.Instens.Hero01ZhuangBei.Count];
            // Every hero gets as many equipment entries as Hero01ZhuangBei has. The six switch
            // cases set identical defaults: level 0, max level 10, and five gem slots of 0.
            for (int j = 0; j < zhuangBeis.Length; j++)
            {
                zhuangBeis[j] = new ZhuangBeiDate();
                zhuangBeis[j].ZhuangBeiID = (uint)j;
                switch (i)
                {
                    case 0:
                        zhuangBeis[j].ZhuangBeiLevel = 0;
                        zhuangBeis[j].ZhuangBeiLevelMax = 10;
                        ulong[] id1 = new ulong[5];
                        for (byte k = 0; k < id1.Length; k++)
                        {
                            id1[k] = 0;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id1;
                        break;
                    case 1:
                        zhuangBeis[j].ZhuangBeiLevel = 0;
                        zhuangBeis[j].ZhuangBeiLevelMax = 10;
                        ulong[] id2 = new ulong[5];
                        for (byte k = 0; k < id2.Length; k++)
                        {
                            id2[k] = 0;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id2;
                        break;
                    case 2:
                        zhuangBeis[j].ZhuangBeiLevel = 0;
                        zhuangBeis[j].ZhuangBeiLevelMax = 10;
                        ulong[] id3 = new ulong[5];
                        for (byte k = 0; k < id3.Length; k++)
                        {
                            id3[k] = 0;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id3;
                        break;
                    case 3:
                        zhuangBeis[j].ZhuangBeiLevel = 0;
                        zhuangBeis[j].ZhuangBeiLevelMax = 10;
                        ulong[] id4 = new ulong[5];
                        for (byte k = 0; k < id4.Length; k++)
                        {
                            id4[k] = 0;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id4;
                        break;
                    case 4:
                        zhuangBeis[j].ZhuangBeiLevel = 0;
                        zhuangBeis[j].ZhuangBeiLevelMax = 10;
                        ulong[] id5 = new ulong[5];
                        for (byte k = 0; k < id5.Length; k++)
                        {
                            id5[k] = 0;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id5;
                        break;
                    case 5:
                        zhuangBeis[j].ZhuangBeiLevel = 0;
                        zhuangBeis[j].ZhuangBeiLevelMax = 10;
                        ulong[] id6 = new ulong[5];
                        for (byte k = 0; k < id6.Length; k++)
                        {
                            id6[k] = 0;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id6;
                        break;
                }
            }
            herosDate.HerosDates[i].HeroZhuangBeis = zhuangBeis;
            //饰品
            List<ShenQiBaoShiClass> baoShiIDs = new List<ShenQiBaoShiClass> ();
            // An empty list turned into an array, so each hero starts with zero gems.
            herosDate.HerosDates[i].HeroBaoShis = baoShiIDs.ToArray();
            herosDate.HerosDates[i].HeroShenQiLevel = 0;
            //魔石技能
            herosDate.HerosDates[i].MoShiJiNengs = new MoShiJiNengDate[ZhuangBeiPool.Instens.ShenQi[i].MSJiNeng.Length];
            // One skill slot for each entry in that hero's ShenQi MSJiNeng array.
            for (int j= 0; j < herosDate.HerosDates[i].MoShiJiNengs.Length; j++)
            {
                herosDate.HerosDates[i].MoShiJiNengs[j] = new MoShiJiNengDate();
                //未选择
                herosDate.HerosDates[i].MoShiJiNengs[j].MoShiJNXuanZe = -1;
                // MoShiJNXuanZe was just set to -1, so the else branch runs here; both branches
                // give level 0 in any case.
                if (herosDate.HerosDates[i].MoShiJiNengs[j].MoShiJNXuanZe > -1)
                {
                    herosDate.HerosDates[i].MoShiJiNengs[j].MoShiJiNengLevel = 0;
                }
                else
                {
                    herosDate.HerosDates[i].MoShiJiNengs[j].MoShiJiNengLevel = 0;
                }
            }
            //自动技能
            herosDate.HerosDates[i].ZiDongJiNengID = 0;
        }

        // Resource counters all start at 0, except the dispatch level ID and dispatch count, which
        // start at 1.
        ziYuanDate.DateID = 2;

        ziYuanDate.JiaYuanLevel = 0;
        ziYuanDate.JiaYuanRenKou = 0;
        ziYuanDate.FaMuChangLevel = 0;
        ziYuanDate.FaMuChangRenKou = 0;
        ziYuanDate.MuCaiShuLiang = 0;
        ziYuanDate.MuCaiShuLiang_LiXianKu = 0;
        ziYuanDate.KuangShiChangLevel = 0;
        ziYuanDate.KuangShiChangRenKou = 0;
        ziYuanDate.KuangShiShuLiang = 0;
        ziYuanDate.KuangShiShuLiang_LiXianKu = 0;

        ziYuanDate.PaiQianZongCiShu = 0;
        ziYuanDate.PaiQianZhuangTai = 0;

        ziYuanDate.PaiQianOverTime = 0;
        ziYuanDate.PaiQianGuanKaID = 1;
        ziYuanDate.PaiQianNanDu = 0;
        ziYuanDate.PaiQianCiShu = 1;

        // {-1, -1} is what GetGameData writes when ZiDongZhuangBei is null. The check below also
        // assigns -1, so the result is the same whichever way it goes.
        int[] IDs = new int[2] { -1, -1 };
        if (ShengChanDataModel.GetInstance().ZiDongZhuangBei != null)
        {
            IDs[0] = -1;
            IDs[1] = -1;
        }
        ziYuanDate.ZiDongDuanZaoID = IDs;

        qianDaoDate.DateID = 3;


        qianDaoDate.QianDaoLevel = 0;
        qianDaoDate.QianDaoJinDu = 0;
        qianDaoDate.QianDaoGuoQiTime = 0;
        qianDaoDate.QianDaoIsWanCheng = 0;
        qianDaoDate.QianDaoTianShu = 0;
        qianDaoDate.QianDaoZongShu = 0;

        chengJiuDate.DateID = 4;
        // Each achievement keeps its pool ID and starts at level 1; entries follow the pool's
        // order, which GetGameData also uses.
        ChengJiuDate[] chengJiuDates = new ChengJiuDate[ChengJiuPool.Instance.SuoYouChengJiu.ChengJius.Length];
        for (int i = 0; i < chengJiuDates.Length; i++)
        {
            chengJiuDates[i] = new ChengJiuDate();
            chengJiuDates[i].ChengJiuID = ChengJiuPool.Instance.SuoYouChengJiu.ChengJius[i].ChengJiuID;
            chengJiuDates[i].ChengJiuLevel = 1;
        }
        chengJiuDate.SuoYouChengJiu = chengJiuDates;

        daoZeiBaoZangDate.DateID = 5;
        daoZeiBaoZangDate.DaoZeiYaoShi = 0;
        daoZeiBaoZangDate.KaiXiangCiShu = 0;
        // Sized from PlayerDataModel's chest flags, with every entry set to 0. BaoXiangLeiXingInt
        // below is a fresh array of nine zeros.
        uint[] isOpen = new uint[PlayerDataModel.GetInstance().DaoZeiBaoXiangIsOpen.Length];
        for (int i = 0; i < isOpen.Length; i++)
        {
            isOpen[i] = 0;
        }
        daoZeiBaoZangDate.BaoXiangIsOpen = isOpen;
        daoZeiBaoZangDate.BaoXiangLeiXingInt = new uint[9];
        daoZeiBaoZangDate.ChongZhiTime = 0;

        chongWuDate.DateID = 6;
        // Pets start at level 1 with every other counter at 0 and IsMaoXian at -1. IsMaoXian is
        // the signed field GetGameData fills from MaoXianWeiZhi.
        ChongWuDate[] chongWuDates = new ChongWuDate[ChongWuPool.Instens.SuoYouChongWu.Count];
        for (int i = 0; i < chongWuDates.Length; i++)
        {
            chongWuDates[i] = new ChongWuDate();
            chongWuDates[i].ChongWuID = (uint)ChongWuPool.Instens.SuoYouChongWu[i].ChongWuID;
            chongWuDates[i].ChongWuLevel = 1;
            chongWuDates[i].ChongWuJinHua = 0;
            chongWuDates[i].ChongWuJinJie = 0;
            chongWuDates[i].ChongWuYongJiu_HP = 0;
            chongWuDates[i].ChongWuYongJiu_Damage = 0;
            chongWuDates[i].IsXieDai = 0;
            chongWuDates[i].IsMaoXian = -1;
        }
        chongWuDate.SuoYouChongWuDate = chongWuDates;
        chongWuDate.ChongWuIsZiDongJiNeng = 0;
        chongWuDate.ZhuaChongZongShu = 0;
        chongWuDate.ZhuaChongShiBaiShu = 0;
        chongWuDate.HeChengChongWuCiShu = 0;
        chongWuDate.ChongWuSiLiao = 0;
        chongWuDate.DangTianZhuaChongShu = 0;
        chongWuDate.CaoCongChongZhiTime = 0;
        // One entry per ChongWuPool.DanIsOpens flag, with every entry set to 0.
        uint[] cong = new uint[ChongWuPool.Instens.DanIsOpens.Length];
        for (int i = 0; i < cong.Length; i++)
        {
            cong[i] = 0;
        }
        chongWuDate.DianIsOpen = cong;
        chongWuDate.ZaDanChongZhiTime = 0;
        chongWuDate.JinHuaShi_Feng = 0;
        chongWuDate.JinHuaShi_Huo = 0;
        chongWuDate.JinHuaShi_Shui = 0;
        chongWuDate.JinHuaShi_Di = 0;
        chongWuDate.JinHuaShi_Guang = 0;
        chongWuDate.JinHuaShi_An = 0;

        qiQiuShopDate.DateID = 7;
        // One consumed-stock counter per QiQiuShangPinKuCun entry, all starting at 0.
        uint[] spkc = new uint[PlayerDataModel.GetInstance().QiQiuShangPinKuCun.Length];
        for (int i = 0; i < spkc.Length; i++)
        {
            spkc[i] = 0;
        }
        qiQiuShopDate.ShangPinKuCunXiaoHaos = spkc;
        qiQiuShopDate.SuiJiShangPinID = 5;
        qiQiuShopDate.QiQiuGouMaiCiShu = 0;
        qiQiuShopDate.ChongZhiTime = 0;

        guanKaLevelDate.DateID = 8;
        guanKaLevelDate.GuanKaLevel = 1;
        guanKaLevelDate.IsGameOver = 0;
        guanKaLevelDate.GuanKaLoad = 0;
        guanKaLevelDate.GuanKaNaDu = 0;
        // One MoWangDate per boss, each holding one float per entry of that boss's ZuiSuTongGuan,
        // all set to 999999999. GetGameData later replaces these arrays with the pool's own.
        MoWangDate[] bsgbs = new MoWangDate[BossPool.Instens.SuoYouBoss.Count];
        for (int i = 0; i < bsgbs.Length; i++)
        {
            bsgbs[i] = new MoWangDate();
            bsgbs[i].SuTongTimes = new float[BossPool.Instens.SuoYouBoss[i].ZuiSuTongGuan.Length];
            for (int j = 0; j < bsgbs[i].SuTongTimes.Length; j++)
            {
                bsgbs[i].SuTongTimes[j] = 999999999;
            }
        }
        guanKaLevelDate.GuanKaSuTongTimes = bsgbs;
        guanKaLevelDate.GuanKaShengYuHP = 0;
        guanKaLevelDate.GuanKaShengYuXueTiaoShu = 0;
        guanKaLevelDate.GuanKaJinXingTime = 0;
        
        baoShiDongDate.DateID = 9;
        baoShiDongDate.DangQianTiLi = 0;
        baoShiDongDate.DangQianCengJi = 0;
        baoShiDongDate.ChongZhiTime = 0;
        baoShiDongDate.BaoShiSuiPian = 0;
        // A new BaoShiTongJi object with no data set here.
        baoShiDongDate.SuoYouBaoShiTongJi = new BaoShiTongJi();
        moShiKuDate.DateID = 10;
        moShiKuDate.MoGaoLevel = 1;
        moShiKuDate.MoShiShuLiang = 0;
        moShiKuDate.MoKuNanDuBest = 1;
        moShiKuDate.MoKuNanDuDangQian = 1;
        // The best-time table starts with a single default CengJiTimeClass entry rather than an
        // empty array. GetGameData instead sizes it from CengJiBestTimeList.
        moShiKuDate.TongGuanTimeBest = new MSK_CengJiTime();
        CengJiTimeClass cjtc_Temp = new CengJiTimeClass();
        moShiKuDate.TongGuanTimeBest.cengJiTimes = new CengJiTimeClass[1] { cjtc_Temp };
        moShiKuDate.MoWuSuiPian = 0;
        moShiKuDate.MoKuTiLi = 0;
        moShiKuDate.TiLiShopKuCun = 0;
        moShiKuDate.ChongZhiTime = 0;
        shengMingShuDate.DateID = 11;
        shengMingShuDate.IsJiHuo = 0;
        shengMingShuDate.IsHuangJin = 0;
        shengMingShuDate.GuoQiTime = 0;
        shengMingShuDate.JiHuoCiShu = 0;
        shengMingShuDate.GuoShiIsLingQu = 0;
        shengMingShuDate.GuoShiChongZhiTime = 0;

        fuLiGuanKaDate.DateID = 12;
        fuLiGuanKaDate.IsBaMao = 0;
        fuLiGuanKaDate.BaMaoChengGongShu = 0;
        fuLiGuanKaDate.WanMeiBaMaoCiShu = 0;
        fuLiGuanKaDate.ChongZhiBaMaoTime = 0;
        fuLiGuanKaDate.IsZhuaWaWa = 0;
        fuLiGuanKaDate.WaWaBiShuLiang = 0;
        fuLiGuanKaDate.ZhuaWaWaShu = 0;
        fuLiGuanKaDate.ChongZhiWaWaJiTime = 0;
        fuLiGuanKaDate.IsBaYa = 0;
        fuLiGuanKaDate.BaYaZongCiShu = 0;
        fuLiGuanKaDate.YaConst = 0;
        fuLiGuanKaDate.WanMeiBaYaConst = 0;
        fuLiGuanKaDate.ChongZhiBaYaTime = 0;

        tongJiDate.DateID = 13;
        tongJiDate.ZuanShi = 0;
        tongJiDate.JingYan = 0;
        tongJiDate.WeiYiMa = string.Empty;
        tongJiDate.ZhangHao = string.Empty;
        tongJiDate.ChenMiLevel = 0;
        tongJiDate.GameStartTime = 0;
        tongJiDate.LianJiBest = 0;
        tongJiDate.OuQiShuLiang = 0;
        tongJiDate.FeiQiShuLiang = 0;
        tongJiDate.NeiGouCiShu = 0;
        tongJiDate.NeiGouZuanShiZongShu = 0;
        tongJiDate.KanGuangGaoCiShu = 0;
        tongJiDate.DangQianGuangGaoCiShu = 0;
        tongJiDate.ChongZhiGuangGaoTime = 0;
        tongJiDate.JinJiRenShuCiShu = 0;
        tongJiDate.GameMiMiShu = 0;
        tongJiDate.JingLingGeShu = 0;
        // The gift ID list starts with the single value 2; GetGameData replaces it with the
        // contents of LiBaoDuiHuanList.
        int[] liBaoIDs = new int[] { 2 };
        tongJiDate.LiBaoIDs = liBaoIDs;
        tongJiDate.ZhiChiID = string.Empty;
    }
    #endregion

    #region 获取存档信息

    //来源于其他管理器
    private void GetGameData()
    {
        //主角数据---------------------------------------
        zhuJiaoDate.DateID = 0;
        // GetGameData copies live state from the managers into the records in place, converting
        // counters to uint or ulong and bools to 1 or 0. In unchecked C#, a negative int cast to
        // uint wraps (-1 becomes 4294967295), so these fields expect non-negative sources.
        zhuJiaoDate.XiangBieID = (byte)PlayerData.GetInstance().PlayerXingBie;
        zhuJiaoDate.PlayerName = PlayerData.GetInstance().XianShiName;
        zhuJiaoDate.TapLevel = (uint)PlayerDataModel.GetInstance().TapLevel;
        zhuJiaoDate.TapZongShu = (ulong)PlayerDataModel.GetInstance().TapCiShu;
        //皮肤列表
        uint[] peiFuLevels = new uint[ZhuangBeiPool.Instens.PlayerPiFu.Count];
        // Each player skin's current level, in pool order.
        for (int i = 0; i < peiFuLevels.Length; i++)
        {
            peiFuLevels[i] = (uint)ZhuangBeiPool.Instens.PlayerPiFu[i].Level;
        }
        zhuJiaoDate.PlayerPiFus = peiFuLevels;
        zhuJiaoDate.PlayerPiFuXuanZeID = (uint)PlayerData.GetInstance().PiFuXuanZe;

        //英雄相关数据-------------------------------------
        herosDate.DateID = 1;
        //数组长度
        herosDate.HerosDates = new HeroDate[6];
        // Rebuilt from scratch on every save. Equipment count comes from Hero01ZhuangBei for every
        // hero, so each HeroNNZhuangBei list needs at least that many entries for the index j
        // below.
        for (int i = 0; i < herosDate.HerosDates.Length; i++)
        {
            herosDate.HerosDates[i] = new HeroDate();
            //名称和ID
            herosDate.HerosDates[i].HeroID = (uint)i;
            // Name, level, skin choice and auto skill all come from the same SuoYouHero[i] entry.
            herosDate.HerosDates[i].HeroName = HeroPool.Instens.SuoYouHero[i].ShengWuName;
            //等级
            herosDate.HerosDates[i].HeroLevel = (uint)HeroPool.Instens.SuoYouHero[i].Level;
            //皮肤列表
            uint[] piFuIDs = new uint[ZhuangBeiPool.Instens.GetHeroPiFuList(i).Count];
            for (int j = 0; j < piFuIDs.Length; j++)
            {
                piFuIDs[j] = (uint)ZhuangBeiPool.Instens.GetHeroPiFuList(i)[j].Level;
            }
            herosDate.HerosDates[i].HeroPiFus = piFuIDs;
            herosDate.HerosDates[i].HeroPiFuXuanZeID = (uint)HeroPool.Instens.SuoYouHero[i].PiFuXUanZe;
            //装备列表
            ZhuangBeiDate[] zhuangBeis = new ZhuangBeiDate[ZhuangBeiPool.Instens.Hero01ZhuangBei.Count];
            for (int j = 0; j < zhuangBeis.Length; j++)
            {
                zhuangBeis[j] = new ZhuangBeiDate();
                zhuangBeis[j].ZhuangBeiID = (uint)j;
                switch (i)
                {
                    case 0:
                        zhuangBeis[j].ZhuangBeiLevel = (uint)ZhuangBeiPool.Instens.Hero01ZhuangBei[j].Level;
                        zhuangBeis[j].ZhuangBeiLevelMax = (uint)ZhuangBeiPool.Instens.Hero01ZhuangBei[j].LevelMax;
                        ulong[] id1 = new ulong[5];
                        // Five gem slots per item: GetDongBaoShi is asked for slots 0 to 4 and
                        // each baoShiID is copied.
                        for (byte k = 0; k < id1.Length; k++)
                        {
                            id1[k] = ZhuangBeiPool.Instens.Hero01ZhuangBei[j].GetDongBaoShi(k).baoShiID;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id1;
                        break;
                    case 1:
                        zhuangBeis[j].ZhuangBeiLevel = (uint)ZhuangBeiPool.Instens.Hero02ZhuangBei[j].Level;
                        zhuangBeis[j].ZhuangBeiLevelMax = (uint)ZhuangBeiPool.Instens.Hero02ZhuangBei[j].LevelMax;
                        ulong[] id2 = new ulong[5];
                        for (byte k = 0; k < id2.Length; k++)
                        {
                            id2[k] = ZhuangBeiPool.Instens.Hero02ZhuangBei[j].GetDongBaoShi(k).baoShiID;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id2;
                        break;
                    case 2:
                        zhuangBeis[j].ZhuangBeiLevel = (uint)ZhuangBeiPool.Instens.Hero03ZhuangBei[j].Level;
                        zhuangBeis[j].ZhuangBeiLevelMax = (uint)ZhuangBeiPool.Instens.Hero03ZhuangBei[j].LevelMax;
                        ulong[] id3 = new ulong[5];
                        for (byte k = 0; k < id3.Length; k++)
                        {
                            id3[k] = ZhuangBeiPool.Instens.Hero03ZhuangBei[j].GetDongBaoShi(k).baoShiID;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id3;
                        break;
                    case 3:
                        zhuangBeis[j].ZhuangBeiLevel = (uint)ZhuangBeiPool.Instens.Hero04ZhuangBei[j].Level;
                        zhuangBeis[j].ZhuangBeiLevelMax = (uint)ZhuangBeiPool.Instens.Hero04ZhuangBei[j].LevelMax;
                        ulong[] id4 = new ulong[5];
                        for (byte k = 0; k < id4.Length; k++)
                        {
                            id4[k] = ZhuangBeiPool.Instens.Hero04ZhuangBei[j].GetDongBaoShi(k).baoShiID;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id4;
                        break;
                    case 4:
                        zhuangBeis[j].ZhuangBeiLevel = (uint)ZhuangBeiPool.Instens.Hero05ZhuangBei[j].Level;
                        zhuangBeis[j].ZhuangBeiLevelMax = (uint)ZhuangBeiPool.Instens.Hero05ZhuangBei[j].LevelMax;
                        ulong[] id5 = new ulong[5];
                        for (byte k = 0; k < id5.Length; k++)
                        {
                            id5[k] = ZhuangBeiPool.Instens.Hero05ZhuangBei[j].GetDongBaoShi(k).baoShiID;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id5;
                        break;
                    case 5:
                        zhuangBeis[j].ZhuangBeiLevel = (uint)ZhuangBeiPool.Instens.Hero06ZhuangBei[j].Level;
                        zhuangBeis[j].ZhuangBeiLevelMax = (uint)ZhuangBeiPool.Instens.Hero06ZhuangBei[j].LevelMax;
                        ulong[] id6 = new ulong[5];
                        for (byte k = 0; k < id6.Length; k++)
                        {
                            id6[k] = ZhuangBeiPool.Instens.Hero06ZhuangBei[j].GetDongBaoShi(k).baoShiID;
                        }
                        zhuangBeis[j].XiangQianBaoShiID = id6;
                        break;
                }
            }
            herosDate.HerosDates[i].HeroZhuangBeis = zhuangBeis;
            //饰品
            List<ShenQiBaoShiClass> baoShiIDs = new List<ShenQiBaoShiClass> ();
            // The entries come from the hero's own list in ShenQiBaoShiDateModel. They are
            // collected into a new list and turned into an array, so later changes to the model
            // list's length do not alter the record.
            switch (i)
            {
                case 0:
                    for (int j = 0; j < ShenQiBaoShiDateModel.Instens.Hero01BaoShiList.Count; j++)
                    {
                        var temp = ShenQiBaoShiDateModel.Instens.Hero01BaoShiList[j];
                        baoShiIDs.Add(temp);
                    }
                    break;
                case 1:
                    for (int j = 0; j < ShenQiBaoShiDateModel.Instens.Hero02BaoShiList.Count; j++)
                    {
                        var temp = ShenQiBaoShiDateModel.Instens.Hero02BaoShiList[j];
                        baoShiIDs.Add(temp);
                    }
                    break;
                case 2:
                    for (int j = 0; j < ShenQiBaoShiDateModel.Instens.Hero03BaoShiList.Count; j++)
                    {
                        var temp = ShenQiBaoShiDateModel.Instens.Hero03BaoShiList[j];
                        baoShiIDs.Add(temp);
                    }
                    break;
                case 3:
                    for (int j = 0; j < ShenQiBaoShiDateModel.Instens.Hero04BaoShiList.Count; j++)
                    {
                        var temp = ShenQiBaoShiDateModel.Instens.Hero04BaoShiList[j];
                        baoShiIDs.Add(temp);
                    }
                    break;
                case 4:
                    for (int j = 0; j < ShenQiBaoShiDateModel.Instens.Hero05BaoShiList.Count; j++)
                    {
                        var temp = ShenQiBaoShiDateModel.Instens.Hero05BaoShiList[j];
                        baoShiIDs.Add(temp);
                    }
                    break;
                case 5:
                    for (int j = 0; j < ShenQiBaoShiDateModel.Instens.Hero06BaoShiList.Count; j++)
                    {
                        var temp = ShenQiBaoShiDateModel.Instens.Hero06BaoShiList[j];
                        baoShiIDs.Add(temp);
                    }
                    break;
            }
            herosDate.HerosDates[i].HeroBaoShis = baoShiIDs.ToArray();
            // ShenQi is indexed by hero position, like SuoYouHero.
            herosDate.HerosDates[i].HeroShenQiLevel = (uint)ZhuangBeiPool.Instens.ShenQi[i].ShenQiLevel;
            //魔石技能
            herosDate.HerosDates[i].MoShiJiNengs = new MoShiJiNengDate[ZhuangBeiPool.Instens.ShenQi[i].MSJiNeng.Length];
            for (int j = 0; j < herosDate.HerosDates[i].MoShiJiNengs.Length; j++)
            {
                herosDate.HerosDates[i].MoShiJiNengs[j] = new MoShiJiNengDate();
                // JiNengXuanZe[j] becomes a signed int so a negative value can mark an unchosen
                // slot. Only selected slots read a level, taken from ShenQi[i].GetMoShiJiNeng(),
                // which receives no slot index.
                herosDate.HerosDates[i].MoShiJiNengs[j].MoShiJNXuanZe = (int)ZhuangBeiPool.Instens.ShenQi[i].JiNengXuanZe[j];
                if (herosDate.HerosDates[i].MoShiJiNengs[j].MoShiJNXuanZe > -1)
                {
                    herosDate.HerosDates[i].MoShiJiNengs[j].MoShiJiNengLevel = (uint)ZhuangBeiPool.Instens.ShenQi[i].GetMoShiJiNeng().JiNengLevel;
                }
                else
                {
                    herosDate.HerosDates[i].MoShiJiNengs[j].MoShiJiNengLevel = 0;
                }
            }
            //自动技能
            herosDate.HerosDates[i].ZiDongJiNengID = (uint)HeroPool.Instens.SuoYouHero[i].JiNengXuanZe;
        }

        //资源数据--------------------------------
        ziYuanDate.DateID = 2;

        //住宅等级
        ziYuanDate.JiaYuanLevel = (uint)ShengChanDataModel.GetInstance().JiaYuanLevel;
        //当前人口
        ziYuanDate.JiaYuanRenKou = (uint)ShengChanDataModel.GetInstance().RenKou_JiaYuan;
        //法木场等级
        ziYuanDate.FaMuChangLevel = (uint)ShengChanDataModel.GetInstance().FaMuChangLevel;
        //法木场人口
        ziYuanDate.FaMuChangRenKou = (uint)ShengChanDataModel.GetInstance().RenKou_FaMuChang;
        //木材数量
        ziYuanDate.MuCaiShuLiang = (ulong)ShengChanDataModel.GetInstance().MuCaiShuLiang;
        //离线库木材数量
        ziYuanDate.MuCaiShuLiang_LiXianKu = (ulong)ShengChanDataModel.GetInstance().MuCaiShuLiang_LiXian;
        //矿石厂等级
        ziYuanDate.KuangShiChangLevel = (uint)ShengChanDataModel.GetInstance().KuangShiChangLevel;
        //矿石场人口
        ziYuanDate.KuangShiChangRenKou = (uint)ShengChanDataModel.GetInstance().RenKou_KuangShiChang;
        //铁矿石
        ziYuanDate.KuangShiShuLiang = (ulong)ShengChanDataModel.GetInstance().KuangShiShuLiang;
        //离线库矿石
        ziYuanDate.KuangShiShuLiang_LiXianKu = (ulong)ShengChanDataModel.GetInstance().KuangShiShuLiang_LiXian;

        //兵营相关
        ziYuanDate.PaiQianZongCiShu = (uint)ShengChanDataModel.GetInstance().ZhaoMuCiShu;
        ziYuanDate.PaiQianZhuangTai = (uint)ShengChanDataModel.GetInstance().PaiQianZhuangTai;
        ziYuanDate.PaiQianOverTime = (ulong)ShengChanDataModel.GetInstance().PaiQianTime;
        ziYuanDate.PaiQianGuanKaID = (uint)ShengChanDataModel.GetInstance().LevelID_PaiQian;
        ziYuanDate.PaiQianNanDu = (uint)ShengChanDataModel.GetInstance().LevelNanDu_PaiQian;
        ziYuanDate.PaiQianCiShu = (uint)ShengChanDataModel.GetInstance().CiShu_PaiQian;
        
        // Starts at {-1, -1}; HeroId and ZhuangBeiId are copied only when an auto-forge target
        // exists.
        int[] ids = new int[2] { -1, -1 };
        if (ShengChanDataModel.GetInstance().ZiDongZhuangBei != null)
        {
            ids[0] = ShengChanDataModel.GetInstance().ZiDongZhuangBei.HeroId;
            ids[1] = ShengChanDataModel.GetInstance().ZiDongZhuangBei.ZhuangBeiId;
        }
        ziYuanDate.ZiDongDuanZaoID = ids;

        qianDaoDate.DateID = 3;
        

        //签到等级
        qianDaoDate.QianDaoLevel = (uint)PlayerDataModel.GetInstance().QianDaoLevel;
        //签到进度
        qianDaoDate.QianDaoJinDu = (uint)PlayerDataModel.GetInstance().QianDaoJinDu;
        //签到过期时间
        qianDaoDate.QianDaoGuoQiTime = (ulong) PlayerDataModel.GetInstance().TimeQianDao_MuBiao;
        //是否完成签到
        qianDaoDate.QianDaoIsWanCheng = (uint) PlayerDataModel.GetInstance().QianDaoDengDai ;
        //累计天数
        qianDaoDate.QianDaoTianShu = (uint) PlayerDataModel.GetInstance().QianDaoTianShu ;
        //总签到时数
        qianDaoDate.QianDaoZongShu = (uint) PlayerDataModel.GetInstance().QianDaoZongShu ;

        chengJiuDate.DateID = 4;
        ChengJiuDate[] chengJiuDates = new ChengJiuDate[ChengJiuPool.Instance.SuoYouChengJiu.ChengJius.Length];
        for (int i = 0; i < chengJiuDates.Length; i++)
        {
            chengJiuDates[i] = new ChengJiuDate();
            chengJiuDates[i].ChengJiuID = ChengJiuPool.Instance.SuoYouChengJiu.ChengJius[i].ChengJiuID;
            // The level is fetched by position (uint)i, so GetChengJiuLevel must use the same
            // order as ChengJius.
            chengJiuDates[i].ChengJiuLevel = ChengJiuPool.Instance.GetChengJiuLevel((uint)i);
        }
        chengJiuDate.SuoYouChengJiu = chengJiuDates;

        daoZeiBaoZangDate.DateID = 5;
        daoZeiBaoZangDate.DaoZeiYaoShi = (uint)PlayerDataModel.GetInstance().DaoZeiYaoShi;
        daoZeiBaoZangDate.KaiXiangCiShu = (uint)PlayerDataModel.GetInstance().KaiXiangCiShu;
        uint[] isOpen = new uint[PlayerDataModel.GetInstance().DaoZeiBaoXiangIsOpen.Length];
        for (int i = 0; i < isOpen.Length; i++)
        {
            // Bool flags become 1 for open and 0 for closed, since the records store uint arrays.
            isOpen[i] = (uint)(PlayerDataModel.GetInstance().DaoZeiBaoXiangIsOpen[i] ? 1 : 0);
        }
        daoZeiBaoZangDate.BaoXiangIsOpen = isOpen;
        daoZeiBaoZangDate.BaoXiangLeiXingInt = PlayerDataModel.GetInstance().DaoZeiBaoXiangLeiXingInt;
        daoZeiBaoZangDate.ChongZhiTime = (ulong)PlayerDataModel.GetInstance().ChongZhiDaoZeiBaoXiangTime;

        chongWuDate.DateID = 6;
        ChongWuDate[] chongWuDates = new ChongWuDate[ChongWuPool.Instens.SuoYouChongWu.Count];
        for (int i = 0; i < chongWuDates.Length; i++)
        {
            chongWuDates[i] = new ChongWuDate();
            chongWuDates[i].ChongWuID = (uint)ChongWuPool.Instens.SuoYouChongWu[i].ChongWuID;
            chongWuDates[i].ChongWuLevel = (uint)ChongWuPool.Instens.SuoYouChongWu[i].Level;
            chongWuDates[i].ChongWuJinHua = (uint)ChongWuPool.Instens.SuoYouChongWu[i].JinHua;
            chongWuDates[i].ChongWuJinJie = (uint)ChongWuPool.Instens.SuoYouChongWu[i].JinJie;
            chongWuDates[i].IsXieDai = (uint)ChongWuPool.Instens.SuoYouChongWu[i].XieDai;
            // IsMaoXian stays signed, so negative MaoXianWeiZhi values survive; this matches
            // Init's -1 default.
            chongWuDates[i].IsMaoXian = (int)ChongWuPool.Instens.SuoYouChongWu[i].MaoXianWeiZhi;
            chongWuDates[i].ChongWuYongJiu_HP = (ulong)ChongWuPool.Instens.SuoYouChongWu[i].HPUpJiChu;
            chongWuDates[i].ChongWuYongJiu_Damage = (ulong)ChongWuPool.Instens.SuoYouChongWu[i].DamageUpJiChu;
        }
        chongWuDate.SuoYouChongWuDate = chongWuDates;
        // The auto-release flag is stored as 1 or 0.
        chongWuDate.ChongWuIsZiDongJiNeng = (uint)(ChongWuPool.Instens.IsZiDongShiFang ? 1 : 0);
        chongWuDate.ZhuaChongZongShu = (uint)ChongWuPool.Instens.ZhuaChongZongShu;
        chongWuDate.ZhuaChongShiBaiShu = (uint)PlayerDataModel.GetInstance().ChongWuShiBai;
        chongWuDate.HeChengChongWuCiShu = (uint)ChongWuPool.Instens.HeChengCiShu;
        chongWuDate.ChongWuSiLiao = (uint)PlayerDataModel.GetInstance().ChongWuSiLiao;
        chongWuDate.DangTianZhuaChongShu = (uint)ChongWuPool.Instens.ZhuaLeJiCi;
        chongWuDate.CaoCongChongZhiTime = (ulong)ChongWuPool.Instens.ChongZhiZhuaChongCiShuTime;
        uint[] cong = new uint[ChongWuPool.Instens.DanIsOpens.Length];
        for (int i = 0; i < cong.Length; i++)
        {
            cong[i] = (uint)(ChongWuPool.Instens.DanIsOpens[i] ? 1 : 0);
        }
        chongWuDate.DianIsOpen = cong;
        chongWuDate.ZaDanChongZhiTime = (ulong)ChongWuPool.Instens.ChongZhiDanTime;
        chongWuDate.JinHuaShi_Feng = (uint)PlayerDataModel.GetInstance().JinHuaShi(ShuXing.Feng);
        chongWuDate.JinHuaShi_Huo = (uint)PlayerDataModel.GetInstance().JinHuaShi(ShuXing.Huo);
        chongWuDate.JinHuaShi_Shui = (uint)PlayerDataModel.GetInstance().JinHuaShi(ShuXing.Shui);
        chongWuDate.JinHuaShi_Di = (uint)PlayerDataModel.GetInstance().JinHuaShi(ShuXing.Di);
        chongWuDate.JinHuaShi_Guang = (uint)PlayerDataModel.GetInstance().JinHuaShi(ShuXing.Guang);
        chongWuDate.JinHuaShi_An = (uint)PlayerDataModel.GetInstance().JinHuaShi(ShuXing.An);

        qiQiuShopDate.DateID = 7;
        uint[] spkc = new uint[PlayerDataModel.GetInstance().QiQiuShangPinKuCun.Length];
        for (int i = 0; i < spkc.Length; i++)
        {
            spkc[i] = (uint)PlayerDataModel.GetInstance().QiQiuShangPinKuCun[i];
        }
        qiQiuShopDate.ShangPinKuCunXiaoHaos = spkc;
        qiQiuShopDate.SuiJiShangPinID = (uint)PlayerDataModel.GetInstance().QiQiuSuiJiShangPinID;
        qiQiuShopDate.QiQiuGouMaiCiShu = (uint)PlayerDataModel.GetInstance().HeiShiGouMaiCiShu;
        qiQiuShopDate.ChongZhiTime = (ulong)PlayerDataModel.GetInstance().QiQiuChongZhiTime;

        guanKaLevelDate.DateID = 8;
        guanKaLevelDate.GuanKaLevel = (uint)PlayerDataModel.GetInstance().GuanKaLevel;
        // The game-over flag is stored as 1 or 0, like the other bool fields.
        guanKaLevelDate.IsGameOver = (uint)(PlayerDataModel.GetInstance().IsGameOver ? 1 : 0);
        guanKaLevelDate.GuanKaLoad = (uint)PlayerDataModel.GetInstance().LoadLevel_Int;
        guanKaLevelDate.GuanKaNaDu = (uint)PlayerDataModel.GetInstance().LevelNanDu;
        MoWangDate[] bsgbs = new MoWangDate[BossPool.Instens.SuoYouBoss.Count];
        for (int i = 0; i < bsgbs.Length; i++)
        {
            bsgbs[i] = new MoWangDate();
            bsgbs[i].SuTongTimes = BossPool.Instens.SuoYouBoss[i].ZuiSuTongGuan;
        }
        guanKaLevelDate.GuanKaSuTongTimes = bsgbs;
        guanKaLevelDate.GuanKaShengYuHP = PlayerDataModel.GetInstance().BossShengYuHp;
        guanKaLevelDate.GuanKaShengYuXueTiaoShu = (uint)PlayerDataModel.GetInstance().BossXueTiaoShu;
        guanKaLevelDate.GuanKaJinXingTime = (float)PlayerDataModel.GetInstance().TuiGuanTime;

        baoShiDongDate.DateID = 9;
        baoShiDongDate.DangQianTiLi = (uint)ShenQiBaoShiDateModel.Instens.BaoShiDongTiLi;
        baoShiDongDate.DangQianCengJi = (uint)ShenQiBaoShiDateModel.Instens.BaoShiDongDangQianCengJi;
        baoShiDongDate.ChongZhiTime = (ulong)ShenQiBaoShiDateModel.Instens.BaoShiDongChongZhiTime;
        baoShiDongDate.BaoShiSuiPian = ShenQiBaoShiDateModel.Instens.BaoShiSuiPian;
        // This new BaoShiTongJi is replaced on the next line by the model's own object.
        baoShiDongDate.SuoYouBaoShiTongJi = new BaoShiTongJi();
        baoShiDongDate.SuoYouBaoShiTongJi = ShenQiBaoShiDateModel.Instens.BaoShiTongJi;
        moShiKuDate.DateID = 10;
        moShiKuDate.MoGaoLevel = (uint)MoShiKuManager.Instens.MoGaoLevel;
        moShiKuDate.MoShiShuLiang = (ulong)MoShiKuManager.Instens.MoShiShuLiang;
        moShiKuDate.MoKuNanDuBest = (uint)MoShiKuManager.Instens.MoShiKuNanDu_Best;
        moShiKuDate.MoKuNanDuDangQian = (uint)MoShiKuManager.Instens.MoShiKuNanDu_DangQian;
        MSK_CengJiTime msk_CJ = new MSK_CengJiTime();
        // Each best-time entry is copied field by field into new CengJiTimeClass objects rather
        // than holding the manager's list items.
        msk_CJ.cengJiTimes = new CengJiTimeClass[MoShiKuManager.Instens.CengJiBestTimeList.Count];
        for (int i = 0; i < msk_CJ.cengJiTimes.Length; i++)
        {
            CengJiTimeClass cjTemp = new CengJiTimeClass();
            cjTemp.cengJi = MoShiKuManager.Instens.CengJiBestTimeList[i].cengJi;
            cjTemp.bestTime = MoShiKuManager.Instens.CengJiBestTimeList[i].bestTime;
            msk_CJ.cengJiTimes[i] = cjTemp;
        }
        moShiKuDate.TongGuanTimeBest = msk_CJ;
        moShiKuDate.MoWuSuiPian = (ulong)MoShiKuManager.Instens.MoWuSuiPianShuLiang;
        moShiKuDate.MoKuTiLi = (uint)MoShiKuManager.Instens.JiBenTiLi;
        moShiKuDate.TiLiShopKuCun = (uint)MoShiKuManager.Instens.JiBenTiLiKuCun;
        moShiKuDate.ChongZhiTime = (ulong)MoShiKuManager.Instens.TiLiChongZhiTime;
        shengMingShuDate.DateID = 11;
        // The three bool flags from the ShengMingShuDate singleton are stored as 1 or 0.
        shengMingShuDate.IsJiHuo = (uint)(ShengMingShuDate.GetIntance().IsJiHuo ? 1 : 0);
        shengMingShuDate.IsHuangJin = (uint)(ShengMingShuDate.GetIntance().IsHuangJin ? 1 : 0);
        shengMingShuDate.GuoQiTime = (ulong)ShengMingShuDate.GetIntance().GuoQiTime;
        shengMingShuDate.JiHuoCiShu = (uint)ShengMingShuDate.GetIntance().JiHuoCiShu;
        shengMingShuDate.GuoShiIsLingQu = (uint)(ShengMingShuDate.GetIntance().GuoShiIsLingQu ? 1 : 0);
        shengMingShuDate.GuoShiChongZhiTime = (ulong)ShengMingShuDate.GetIntance().ChongZhiGuoShiTime;

        fuLiGuanKaDate.DateID = 12;
        fuLiGuanKaDate.IsBaMao = (uint)(PlayerDataModel.GetInstance().IsBaMao ? 1 : 0);
        fuLiGuanKaDate.BaMaoChengGongShu = (uint)PlayerDataModel.GetInstance().BaMaoChengGongShu;
        // Written as 0 on every save instead of read from a manager.
        fuLiGuanKaDate.WanMeiBaMaoCiShu = 0;
        fuLiGuanKaDate.ChongZhiBaMaoTime = (ulong)PlayerDataModel.GetInstance().ChongZhiBaMaoTime;
        fuLiGuanKaDate.IsZhuaWaWa = (uint)(PlayerDataModel.GetInstance().IsZhuaWaWa ? 1 : 0);
        fuLiGuanKaDate.WaWaBiShuLiang = (uint)PlayerDataModel.GetInstance().WaWaBiShuLiang;
        fuLiGuanKaDate.ZhuaWaWaShu = (uint)PlayerDataModel.GetInstance().ZhuaWaWaGeShu;
        fuLiGuanKaDate.ChongZhiWaWaJiTime = (ulong)PlayerDataModel.GetInstance().ChongZhiWaWaJiTime;
        fuLiGuanKaDate.IsBaYa = (uint)(PlayerDataModel.GetInstance().IsBaYa ? 1 : 0);
        fuLiGuanKaDate.BaYaZongCiShu = (uint)PlayerDataModel.GetInstance().BaYaZongShu;
        fuLiGuanKaDate.YaConst = (uint)PlayerDataModel.GetInstance().YaConst;
        fuLiGuanKaDate.WanMeiBaYaConst = (uint)PlayerDataModel.GetInstance().WanMeiBaYaConst;
        fuLiGuanKaDate.ChongZhiBaYaTime = (ulong)PlayerDataModel.GetInstance().ChongZhiBaYaTime;

        tongJiDate.DateID =13;
        tongJiDate.ZuanShi =(uint) PlayerDataModel.GetInstance().BaoShi;
        tongJiDate.JingYan = (ulong)PlayerDataModel.GetInstance().EXP;
        tongJiDate.WeiYiMa = PlayerData.GetInstance().PlayerID;
        // The account name is stored inside the save as well as used as its lookup key in
        // LoadGame.
        tongJiDate.ZhangHao = PlayerZhangHao;
        tongJiDate.ChenMiLevel = (uint)PlayerData.GetInstance().PlayerChenMiLevel;
        tongJiDate.GameStartTime = (ulong) PlayerDataModel.GetInstance().GameStartTime;
        tongJiDate.LianJiBest =(ulong) PlayerDataModel.GetInstance().LianJiShu_Best;
        tongJiDate.OuQiShuLiang =(uint) PlayerDataModel.GetInstance().OuQiShuLiang;
        tongJiDate.FeiQiShuLiang =(uint) PlayerDataModel.GetInstance().FeiQiShuLiang;
        tongJiDate.NeiGouCiShu =(uint) PlayerDataModel.GetInstance().NeiGouCiShu;
        tongJiDate.NeiGouZuanShiZongShu =(uint) PlayerDataModel.GetInstance().NeiGouZuanShiShu;
        tongJiDate.KanGuangGaoCiShu =(uint) PlayerDataModel.GetInstance().KanGuangGaoCiShu;
        tongJiDate.DangQianGuangGaoCiShu =(uint) GuangGaoCiShu.GetIntance().GuangGaoDangQianCiShu;
        tongJiDate.ChongZhiGuangGaoTime =(ulong) GuangGaoCiShu.GetIntance().ChongZhiTime;
        tongJiDate.JinJiRenShuCiShu =(uint) PlayerDataModel.GetInstance().JinJiRenWuCiShu;
        tongJiDate.GameMiMiShu =(uint) PlayerDataModel.GetInstance().GameMiMiShuLiang;
        tongJiDate.JingLingGeShu =(uint) PlayerDataModel.GetInstance().JingLingGeShu;
        // Gift IDs are copied element by element in list order.
        int[] liBaoIDs = new int[LiBaoPool.Instens.LiBaoDuiHuanList.Count];
        for (int i = 0; i < liBaoIDs.Length; i++)
        {
            liBaoIDs[i] = LiBaoPool.Instens.LiBaoDuiHuanList[i];
        }
        tongJiDate.LiBaoIDs = liBaoIDs;
    }
    #endregion

    #region 存储方式

    /// <summary>
    /// DES-encrypts UTF-8 text, using the ASCII bytes of key as both key and IV, and returns the
    /// ciphertext as uppercase hex, two characters per byte. Padding rounds the ciphertext up to
    /// whole 8-byte blocks: a 10-byte input gives 16 bytes (32 hex characters), and a 16-byte input
    /// gets a full extra block, giving 24.
    /// </summary>
    private string Encrypt(string SourceText, string key)       //加密把string 加密成 string
    {
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();   //实例化一个对象
        byte[] inputByteArray = Encoding.UTF8.GetBytes(SourceText);      //将string转换成byte[]数组
        // DES needs an 8-byte Key and IV, so key must be exactly 8 ASCII characters. DesDecrypt
        // has to set both the same way to recover the text.
        des.Key = Encoding.ASCII.GetBytes(key);                          //建立加密对象的密钥和偏移量
        des.IV = Encoding.ASCII.GetBytes(key);          //原文使用ASCIIEncoding.ASCII方法的GetBytes方法
        MemoryStream ms = new MemoryStream();                            //实例化内存流对象      
        //使用内存流实例化加密流对象
        CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
        cs.Write(inputByteArray, 0, inputByteArray.Length);              //向加密流中写入数据 
        // FlushFinalBlock pads and writes the last block; without it the final block would be
        // missing from ms.
        cs.FlushFinalBlock ();                                           //释放加密流
        StringBuilder ret = new StringBuilder ();                             //实例化一个stringbuilder对象
        foreach (byte b in ms.ToArray ())                                //转换成string类型返回加密字符串
        {
            // {0:X2} writes each byte as two uppercase hex digits (10 becomes 0A), and DesDecrypt
            // reads them back two characters at a time.
            ret.AppendFormat ("{0:X2}", b);                                    //以十六进制写入ret
        }
        return ret.ToString ();                                          //ret 转换成 string类型 返回加密字符串
    }

    /// <summary>
    /// Inverse of Encrypt: turns hex text into bytes, decrypts with the same key-as-IV setup, and
    /// decodes UTF-8. Integer division drops an odd trailing character. A non-hex pair makes
    /// Convert throw, and a wrong key usually makes FlushFinalBlock throw on bad padding.
    /// </summary>
    private string DesDecrypt(string DecryptText, string sKey)  //解密的方法，解密一个加密过的字符串
    {
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();   //实例化DESC 一个对象
        // Two hex characters per byte, so the array is half the text length.
        byte[] inputByteArray = new byte[DecryptText.Length / 2];        //实例化数据长度等于原加密字符串长度一半的字节数组
        for (int x = 0; x < DecryptText.Length / 2; x++)
        {
            // Each pair is parsed in base 16; "3F" gives 63.
            int i = (Convert.ToInt32(DecryptText.Substring(x * 2, 2), 16));
            //Convert.ToInt32 按十六进制转换成32位整数
            inputByteArray[x] = (byte)i;
        } //上面的循环把十六进制字符串还原成字节数组
        des.Key = Encoding.ASCII.GetBytes(sKey);
        des.IV = Encoding.ASCII.GetBytes(sKey);      //建立解密对象的参数
        MemoryStream ms = new MemoryStream();        //实例化内存流对象
        // Decryption also writes through the stream into ms, and FlushFinalBlock strips the
        // padding Encrypt added.
        CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
        cs.Write(inputByteArray, 0, inputByteArray.Length);
        cs.FlushFinalBlock();                        //实例化加密流对象，释放加密流
        StringBuilder ret = new StringBuilder();
        return Encoding.UTF8.GetString(ms.ToArray());//返回内存流中解密后的字符串
    }

    /// <summary>
    /// Joins the parts with '$': {"a", "b", "c"} gives "a$b$c". A one-element array returns its
    /// element unchanged, an empty array throws at strArr[0], and a null element adds nothing
    /// between its separators.
    /// </summary>
    private string ZhuanHuanString(string[] strArr)
    {
        string arrstr = strArr[0];
        for (int i = 1; i< strArr.Length; i++)
        {
            arrstr = arrstr +'$'+ strArr[i];
        }
        return arrstr;
    }
    /// <summary>
    /// Inverse of ZhuanHuanString, but only when no part contains '$', since every '$' starts a new
    /// element. "a$b" gives {"a", "b"}, an empty string gives one empty element, and an extra '$'
    /// shifts every later record to the next index.
    /// </summary>
    private string[] ZhuanHuanStringArry(string str)
    {
        string[] arrstr= str.Split('$');
        return arrstr;
    }
    #endregion

    #region 存档信息获取

    /// <summary>
    /// Turns Update's delayed save on; it stays false until SetZiDongSave(true) is called.
    /// </summary>
    private bool isZiDongSave = false;

    public bool IsZiDongSave
    {
        get
        {
            return isZiDongSave;
        }
    }
    public void SetZiDongSave(bool b)
    {
        isZiDongSave = b;
    }

    #endregion

    #region 存档流程

    public int ShangChuanCiShu
    {
        get
        {
            return shangChuanCiShu;
        }
    }
    public int XiaZaiCiShu
    {
        get
        {
            return xiaZaiCiShu;
        }
    }
    public string ShangChuanTimeStr
    {
        get
        {
            return shangChuanTimeStr;
        }
    }
    public string XiaZaiTimeStr
    {
        get
        {
            return xiaZaiTimeStr;
        }
    }
    /// <summary>
    /// Both counts start at int.MaxValue, so XiaZaiCunDang's upload check passes until GetDateXinXi
    /// stores the real count from the server.
    /// </summary>
    private int shangChuanCiShu = int.MaxValue;
    private int xiaZaiCiShu = int.MaxValue;
    private string shangChuanTimeStr = "";
    private string xiaZaiTimeStr = "";
    //刷新信息
    public void SetDateXinXi()
    {
        // Starts the request and returns at once; the counts and times change only when the
        // coroutine's reply arrives.
        StartCoroutine(GetDateXinXi(playerZhangHao, playerMiMa));
    }
    //调用上传
    public void ShangChuanCunDang()
    {
        // Uploading requires a GuanKaLevel of at least 50.
        if (PlayerDataModel.GetInstance().GuanKaLevel > 49)
        {
            // GetDate saves locally before any credential check, so a local save happens even when
            // the upload is then refused.
            var dateStr = GetDate();
            // An empty account, empty password or empty data each stop the upload with their own
            // message, checked in that order.
            if (PlayerZhangHao == string.Empty)
            {
                TiShiManager.Instens.SetCuoWuTiShi("账号为空！");
                return;
            }
            else if (PlayerMiMa == string.Empty)
            {
                TiShiManager.Instens.SetCuoWuTiShi("密码为空！");
                return;
            }
            else if (dateStr == string.Empty)
            {
                TiShiManager.Instens.SetCuoWuTiShi("数据为空");
                return;
            }
            else
            {
                // The joined plain JSON is posted as is, not the encrypted hex that is stored
                // locally.
                StartCoroutine(ShangChuanDate(PlayerZhangHao, PlayerMiMa, dateStr));
            }
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("通关一周目才可以上传数据！");
        }
    }
    //调用下载
    public void XiaZaiCunDang()
    {
        // Any count above zero allows the request, including the initial int.MaxValue before
        // status has been fetched.
        if (shangChuanCiShu > 0)
        {
            StartCoroutine(XiaZaiDate(PlayerZhangHao, PlayerMiMa));
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("您还没有上传过存档！");
        }
    }

    /// <summary>
    /// Fetches backup status. A reply of "-1" means missing credentials; any other reply is split
    /// on '#', so "t1#3#t2#1" sets upload time t1, upload count 3, download time t2 and download
    /// count 1.
    /// </summary>
    private IEnumerator GetDateXinXi(string playerID, string playerMiMa)
    {
        WWWForm form = new WWWForm();
        form.AddField("playerID", playerID);
        form.AddField("playerMiMa", playerMiMa);
        // Posts playerID and playerMiMa as form fields to the backup server's status endpoint.
        UnityWebRequest uwr = UnityWebRequest.Post("https://www.save-backup.example/dateXinXi.asp", form);
        //发送验证请求
        yield return uwr.SendWebRequest();
        // Either error flag shows the connection message and leaves the stored status values
        // untouched.
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            TiShiManager.Instens.SetCuoWuTiShi("服务器连接失败！");
        }
        else
        {
            var text = uwr.downloadHandler.text;
            if (text == "-1")
            {
                TiShiManager.Instens.SetCuoWuTiShi("账号或者密码为空！");
            }
            else
            {
                //数据格式为 上传时间 # 上传次数 # 下载时间 # 下载次数
                string[] fenge = text.Split('#');
                // Both times are stored before the counts are converted, so a non-numeric count
                // throws after the new times are in place, leaving them next to the old counts. A
                // reply with fewer than four parts throws on indexing.
                shangChuanTimeStr = fenge[0];
                xiaZaiTimeStr = fenge[2];
                shangChuanCiShu = Convert.ToInt32(fenge[1]);
                xiaZaiCiShu = Convert.ToInt32(fenge[3]);
            }
        }
    }
    /// <summary>
    /// Posts the account, password and save text; the reply is a single status code string.
    /// </summary>
    private IEnumerator ShangChuanDate(string playerID, string playerMiMa, string playerDate)
    {
        WWWForm form = new WWWForm();
        form.AddField("playerID", playerID);
        form.AddField("playerMiMa", playerMiMa);
        form.AddField("playerDate", playerDate);
        UnityWebRequest uwr = UnityWebRequest.Post("https://www.save-backup.example/beiFen.asp", form);
        //发送验证请求
        yield return uwr.SendWebRequest();
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            TiShiManager.Instens.SetCuoWuTiShi("备份失败！服务器连接错误！");
        }
        else
        {
            //0为账号不存在 1为密码错误 2为未到下次备份时间 3为成功
            var text = uwr.downloadHandler.text;
            // Each listed code exits with yield break, so only an unlisted reply reaches the
            // generic 操作错误 message below. On "3", SetDateXinXi refreshes the upload counts and
            // times.
            switch (text)
            {
                case "-1":
                    TiShiManager.Instens.SetCuoWuTiShi("账户或密码或数据不能为空！");
                    yield break;
                case "0":
                    TiShiManager.Instens.SetCuoWuTiShi("该账号不存在！");
                    yield break;
                case "1":
                    TiShiManager.Instens.SetCuoWuTiShi("账号或密码错误！");
                    yield break;
                case "2":
                    TiShiManager.Instens.SetCuoWuTiShi("下次备份时间还未到，稍后再操作吧！");
                    yield break;
                case "3":
                    TiShiManager.Instens.SetTiShi("恭喜，上传成功～");
                    SetDateXinXi();
                    yield break;
            }
            TiShiManager.Instens.SetCuoWuTiShi("操作错误");
        }
    }
    /// <summary>
    /// Any reply other than the four listed codes is taken as the downloaded save itself:
    /// '$'-joined plain JSON as produced by GetDate.
    /// </summary>
    private IEnumerator XiaZaiDate(string playerID, string playerMiMa)
    {
        WWWForm form = new WWWForm();
        form.AddField("playerID", playerID);
        form.AddField("playerMiMa", playerMiMa);
        UnityWebRequest uwr = UnityWebRequest.Post("https://www.save-backup.example/xiaZai.asp", form);
        //发送验证请求
        yield return uwr.SendWebRequest();
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            TiShiManager.Instens.SetCuoWuTiShi("服务器连接失败！");
        }
        else
        {
            //0为账号不存在 1为密码错误 2为未到下次下载时间 
            var text = uwr.downloadHandler.text;
            // Error codes end the coroutine before FuGaiDate, so the local save is changed only by
            // a reply that is not one of these codes.
            switch (text)
            {
                case "-1":
                    TiShiManager.Instens.SetCuoWuTiShi("账户或密码不能为空！");
                    yield break;
                case "0":
                    TiShiManager.Instens.SetCuoWuTiShi("该账号不存在！");
                    yield break;
                case "1":
                    TiShiManager.Instens.SetCuoWuTiShi("账号或者密码错误！");
                    yield break;
                case "2":
                    TiShiManager.Instens.SetCuoWuTiShi("下次下载时间还未到，过段时间再试试吧！");
                    yield break;
            }
            //将接受的数据传入数据类 保存
            Instance.FuGaiDate(text);
            // FuGaiDate has already rewritten the local save and the records, but not the
            // managers, so the player is asked to restart manually.
            TiShiManager.Instens.SetQiangZhiTiShi("提示", "恭喜，数据恢复成功！请手动重启游戏~");
            // Blocks SaveGame and the delayed save for the rest of the session, so the managers'
            // older state cannot overwrite the downloaded save before the restart.
            IsZuDang = true;
            // Refreshes the counts and times so the download shows in the status values.
            SetDateXinXi();
        }
    }
    /// <summary>
    /// Loads the scene named "Level" through SceneManager.
    /// </summary>
    private void ChongQiGame()
    {
        SceneManager.LoadScene("Level");
    }

    #endregion

    #region 自动保存

    /// <summary>
    /// Starts or restarts the delay: calling at t=0 and again at t=4 moves the save to t=10,
    /// because the timer goes back to 0 on each call.
    /// </summary>
    public void YanShiSaveGame()
    {
        IsYanShiSave = true;
        yanShiSaveTime = 0;
    }
    //自动保存
    private const float ziDongSaveTime = 180;
    /// <summary>
    /// Set to 0 by every SaveGame.
    /// </summary>
    private float saveTime;
    //延时保存
    private const float YanShiTime = 6;
    /// <summary>
    /// Seconds gathered toward YanShiTime while a delayed save is pending.
    /// </summary>
    private float yanShiSaveTime;
    /// <summary>
    /// Pending-save flag. It is cleared only after the delayed save runs, so it stays set while
    /// saving is blocked.
    /// </summary>
    private bool IsYanShiSave = false;
    #endregion
    //延时保存
    private void Update()
    {
        // All three conditions must hold for the timer to advance. While auto save is off or
        // IsZuDang is set, the pending flag and elapsed time are kept, and counting resumes later.
        if (isZiDongSave&&IsYanShiSave&& !IsZuDang)
        {
            yanShiSaveTime += Time.deltaTime;
            // Once 6 seconds have built up, one save runs and the pending state is cleared.
            if (yanShiSaveTime >= YanShiTime)
            {
                SaveGame();
                IsYanShiSave = false;
                yanShiSaveTime = 0;
            }
        }
    }

    /// <summary>
    /// Runs each manager's load method in this fixed sequence once the records are ready, then
    /// clears IsZuDang. If any load throws, IsZuDang stays set and saving remains disabled.
    /// </summary>
    private void LoadOldDate()
    {
        PlayerData.GetInstance().LoadPlayerData();
        PlayerDataModel.GetInstance().LoadPlayerDataModel();
        GuangGaoCiShu.GetIntance().Load();
        ShengMingShuDate.GetIntance().Load();
        BossPool.Instens.LoadBossPool();
        ChongWuPool.Instens.LoadChongWuPool();
        ShenQiBaoShiDateModel.Instens.LoadShenQiBaoShiDate();
        ZhuangBeiPool.Instens.LoadZhuangBeiPool();
        LiBaoPool.Instens.LoadLiBaoPool();
        HeroPool.Instens.LoadHeroPool();
        MoShiKuManager.Instens.LoadMoShiKuManager();
        ShengChanDataController.Instance.LoadShengChanDate();
        ChengJiuPool.Instance.LoadChengJiuPool();
        IsZuDang = false;
    }
}
