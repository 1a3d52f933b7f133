/*
 * Holds the state of the cave mode in one scene-persistent singleton. That state covers stamina
 * and its daily reset, stamina purchases, capped currencies, current and best difficulty with
 * per-level best times, the tower level, the one-hour dispatch timer, six guard slots and the
 * lists of active monsters and relics. Awake publishes the instance through Instens, and Start
 * restores the dispatch state and reads the relic table. LoadMoShiKuManager must run before the
 * caps are relied on, because MoShiShuLiangMax scales with moGaoLevel, which stays 0 until loaded.
 * Saved values come either from ShuJuDate or from ES2, chosen by PlayerData's DateLoadLeiXing, and
 * each ES2 write first rebuilds its key with JiaMi.Encrypt_New and MiMa.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.SceneManagement;

//魔石窟管理器
public class MoShiKuManager : MonoBehaviour
{

    /// <summary>
    /// Running totals of what has been gained, one field per drop kind: AddShouYiTongJi fills it,
    /// GetTongJi reads it and QingKongTongJi zeroes every field.
    /// </summary>
    public MoKuTongJiClass ShouYiTongJi = new MoKuTongJiClass();

    /// <summary>
    /// Replaced in Start by the JSON table from Resources; GetMoWuDate searches its shengWu array.
    /// </summary>
    [SerializeField]
    private ShengWuDate shengWuDate = new ShengWuDate();
    //金幼石
    private int jinYaoShi;
    /// <summary>
    /// Upper bound applied by AddJinYaoShi; RemoveJinYaoShi is bounded only by the current balance.
    /// </summary>
    private const int jinYaoShiMax = 10;

    //魔晶
    private int moJing;
    /// <summary>
    /// Same cap rule as jinYaoShiMax, applied in AddMoJing.
    /// </summary>
    private const int moJingMax = 10;

    //精英概率
    private float jingYingGaiLv;

    //这个是关键，让碎片掉落不同的组合（避免重复）
    private int[] chongWuID = { 71, 76, 78, 82 };

    //出战斗结果和无结果的悬赏
    #region 悬赏

    //while循环的布尔，控制魔石怪生成的
    private bool isMoShiKuMaoXian;

    //魔石窟体力
    private int tiLi;
    /// <summary>
    /// tiLi counts spent points, not remaining ones: TiLi returns TiLiMax minus it, so AddTiLi
    /// spends, RemoveTiLi refunds, and a reset to 0 makes the full amount available.
    /// </summary>
    private const int tiLiMax = 3;

    //购买剩余次数
    private int gouMaiTiLiKuCun;
    /// <summary>
    /// gouMaiTiLiKuCun likewise counts purchases already made; GouMaiTiLiKuCun returns what is left
    /// against GouMaiTiLiKuCunMax.
    /// </summary>
    private const int gouMaiTiLiKuCunMax = 4;

    //消耗体力
    private const int maoXianNeedTiLi = 1;

    //持续时间
    private const float maoXianTime_Max = 300;

    //探险成功的布尔变量
    private bool isMaoXianChengGong;

    //体力单价
    private const int tiLiDanJia = 300;


    //每天重置的市场
    private long tiLiChongZhiTime;

    #endregion

    #region 魔石材料

    private long moShiShuLiang;
    /// <summary>
    /// Cap per tower level: MoShiShuLiangMax multiplies this by MoGaoLevel, so level 3 allows 300
    /// stones.
    /// </summary>
    private const long moShiShuLiangMax = 100;

    private long moWuSuiPianShuLiang;
    /// <summary>
    /// Fixed cap used by AddMoWuSuiPian, independent of the tower level.
    /// </summary>
    private const long moWuSuiPianMax = 1000;

    #endregion

    #region 难度

    /// <summary>
    /// Current difficulty, read by GetSuiJiShu to scale drop chances, and used directly in the
    /// amount ranges of LZBXDiaoLuo; AddNanDu keeps it at or below the best level and ReMoveNanDu
    /// at or above 1.
    /// </summary>
    private int moShiKuNanDu_DangQian = 1;
    /// <summary>
    /// Highest unlocked difficulty; only AddBestCeng raises it, one step at a time, up to
    /// moShiKuNanDu_Max.
    /// </summary>
    private int moShiKuNanDu_Best;
    private const int moShiKuNanDu_Max = 30;

    //关卡的最佳时间
    [SerializeField]
    private List<CengJiTimeClass> cengJiBestTimeList = new List<CengJiTimeClass>();
    /// <summary>
    /// Wrapper whose cengJiTimes array carries the best-time list through JsonUtility in
    /// SetBestTime and in the ES2 load.
    /// </summary>
    private MSK_CengJiTime cengJiTimeDate = new MSK_CengJiTime();

    #endregion

    #region 拍卖会市场

    private int renWuConst_DangQian;
    private int renWuConst_Max;

    /// <summary>
    /// Whether a dispatch is running; mirrored in ES2 so PaiQianIsOver can restore it after a
    /// restart.
    /// </summary>
    private bool isPaiQian;
    private const int paiQianNeedTiLi = 1;
    private const long paiQianNeedTime = 3600000;       //1小时的毫秒数
    /// <summary>
    /// Absolute end moment: TimeGetter.Time at dispatch plus paiQianNeedTime.
    /// </summary>
    private long paiQianOverTime;
    /// <summary>
    /// Base payout per tower level per occupied guard slot; see PaiQianShouYi.
    /// </summary>
    private long paiQianShouYi = 5;
    /// <summary>
    /// Payout fixed and saved at dispatch, so PaiQianOver pays the stored figure even if the tower
    /// level or slots change meanwhile.
    /// </summary>
    private long shouYi_Save;

    #endregion

    //魔石窟当前的怪物挑战的存储
    [SerializeField]
    private List<MoShiKuChongWu> canZhanChongWu = new List<MoShiKuChongWu>();
    //魔石窟失落羁绊的怪物
    [SerializeField]
    private List<MoShiKuChongWu> huoZheDeChongWu = new List<MoShiKuChongWu>();

    //魔石窟的圣物列表（区分哪些摆在挂件上使用的，哪些是Boss模式才会使用的）
    [SerializeField]
    private List<MoShiShengWuClass> moShiKuShengWu = new List<MoShiShengWuClass>();

    //主攻对象（用于判断是否发动圣物效果的）
    [SerializeField]
    private List<MoShiShengWuClass> zhuGongDuiXiang = new List<MoShiShengWuClass>();

    //存储
    private string moShiShuLiangKey;
    /// <summary>
    /// The key fields are recomputed with JiaMi.Encrypt_New right before each ES2 access, so none
    /// of them needs setting in advance.
    /// </summary>
    private string moShiKuTiLiKey;
    private string tiLiChongZhiKey;
    private string moShiKuLevelBestKey;
    private string moGaoNaiJiuKey;
    private string moGaoLevelKey;
    private string moShiTiLiKuCunKey;

    public string moWuSuiPianKey;

    private string isPaiQianKey;
    private string paiQianOverKey;
    private string paiQianShouYiKey;
    private string nanDuKey;
    private string nanDuBestKey;
    //时间存储的是时间戳，扩充性高，结构快
    private string moShiTimeKey;
    /// <summary>
    /// Cached JSON of cengJiTimeDate, as written in SetBestTime and as read in LoadMoShiKuManager.
    /// </summary>
    private string moShiTimeStr;

    //简易加密
    private const string MiMa = "MJHNMJKL";

    //挂件
    #region 挂件
    [SerializeField]
    private ChongWuClass waKuangChongWu_01;
    [SerializeField]
    private ChongWuClass waKuangChongWu_02;
    [SerializeField]
    private ChongWuClass waKuangChongWu_03;
    [SerializeField]
    private ChongWuClass waKuangChongWu_04;
    [SerializeField]
    private ChongWuClass waKuangChongWu_05;
    [SerializeField]
    private ChongWuClass waKuangChongWu_06;

    /// <summary>
    /// Chest currently interactable in the cave; AddBaoXiang replaces it and RemoveBaoXiang sets it
    /// to null.
    /// </summary>
    [SerializeField]
    private MoShiKuBaoXiang huDongBaoXiang;

    /// <summary>
    /// The three global buff flags: SetQuanJuZengYi and GetZengYiXiaoGuoBool map Buff values onto
    /// them, and ChongZhiZengYiTa clears all three.
    /// </summary>
    [SerializeField]
    private bool isQuanJuJiSu;
    [SerializeField]
    private bool isQuanJuHuDun;
    [SerializeField]
    private bool isQuanJuDamageUp;
    /// <summary>
    /// Placed buff tower, or null when none has been added or after RemoveZengYiTa.
    /// </summary>
    private MSK_ZengYiTa zengYiTa;

    private MSK_JLBaoXiang jiangLiBaoXiang;
    #endregion

    #region 魔塔

    /// <summary>
    /// The field default is 0, and the ES2 branch of LoadMoShiKuManager sets 1 when nothing is
    /// stored; while it is 0, MoShiShuLiangMax, LevelUpNeedMoShi and PaiQianShouYi all evaluate to
    /// 0.
    /// </summary>
    private int moGaoLevel;
    private const int moGaoLevelMax = 100;
    private const int moGaoDamage = 1;
    /// <summary>
    /// Multiplied by MoGaoLevel in LevelUpNeedMoShi, so an upgrade from level 4 needs 340 stones.
    /// </summary>
    private const long levelUpNeedMoShi = 85;
    /// <summary>
    /// Base diamond price; LevelUpNeedZuanShi adds 20 for each level above 1.
    /// </summary>
    private const int levelUpNeedZuanShi = 200;

    //当前修复塔的百分比
    public float XiuFuBaiFenBi { get; set; }

    #endregion

    #region 掉落物
    //掉落图标
    [SerializeField]
    private Sprite[] diaoLuoSprite;
    #endregion

    #region 读取获取设置主要内容

    //获取物品的统计
    public long GetTongJi(MoShiKuDiaoLuo diaoLuo)
    {
        // All seven evolution-stone kinds share one counter; any kind without a case, such as
        // JingYan, falls through to 0.
        switch (diaoLuo)
        {
            case MoShiKuDiaoLuo.MuCai:
                return ShouYiTongJi.MuCai;
            case MoShiKuDiaoLuo.KuangShi:
                return ShouYiTongJi.KuangShi;
            case MoShiKuDiaoLuo.BaoShiSuiPian:
                return ShouYiTongJi.SuiPian;
            case MoShiKuDiaoLuo.BaoShi:
                return ShouYiTongJi.BaoShi;
            case MoShiKuDiaoLuo.SiLiao:
                return ShouYiTongJi.SiLiao;
            case MoShiKuDiaoLuo.JinHuaShi_SuiJi:
            case MoShiKuDiaoLuo.JinHuaShi_Shui:
            case MoShiKuDiaoLuo.JinHuaShi_Huo:
            case MoShiKuDiaoLuo.JinHuaShi_Feng:
            case MoShiKuDiaoLuo.JinHuaShi_Di:
            case MoShiKuDiaoLuo.JinHuaShi_Guang:
            case MoShiKuDiaoLuo.JinHuaShi_An:
                return ShouYiTongJi.JinHuaShi;
            case MoShiKuDiaoLuo.ChongWu:
                return ShouYiTongJi.ChongWu;
            case MoShiKuDiaoLuo.MoShiSuiPian:
                return ShouYiTongJi.MoShi;
            case MoShiKuDiaoLuo.ZuanShi:
                return ShouYiTongJi.ZuanShi;
            case MoShiKuDiaoLuo.MoWuSuiPian:
                return ShouYiTongJi.MoWuSuiPian;
        }
        return 0;
    }

    public void AddShouYiTongJi(MoShiKuDiaoLuo diaoLuo, long shuLiang)
    {
        switch (diaoLuo)
        {
            case MoShiKuDiaoLuo.MuCai:
                ShouYiTongJi.MuCai += shuLiang;
                break;
            case MoShiKuDiaoLuo.KuangShi:
                ShouYiTongJi.KuangShi += shuLiang;
                break;
            case MoShiKuDiaoLuo.BaoShiSuiPian:
                ShouYiTongJi.SuiPian += shuLiang;
                break;
            case MoShiKuDiaoLuo.BaoShi:
                // BaoShi, evolution stones and ChongWu count drops, not amounts: each call adds 1
                // whatever shuLiang is, and for ChongWu HuoDeWuPin passes a pet index in shuLiang.
                ShouYiTongJi.BaoShi += 1;
                break;
            case MoShiKuDiaoLuo.SiLiao:
                ShouYiTongJi.SiLiao += shuLiang;
                break;
            case MoShiKuDiaoLuo.JinHuaShi_SuiJi:
            case MoShiKuDiaoLuo.JinHuaShi_Shui:
            case MoShiKuDiaoLuo.JinHuaShi_Huo:
            case MoShiKuDiaoLuo.JinHuaShi_Feng:
            case MoShiKuDiaoLuo.JinHuaShi_Di:
            case MoShiKuDiaoLuo.JinHuaShi_Guang:
            case MoShiKuDiaoLuo.JinHuaShi_An:
                ShouYiTongJi.JinHuaShi += 1;
                break;
            case MoShiKuDiaoLuo.ChongWu:
                ShouYiTongJi.ChongWu += 1;
                break;
            case MoShiKuDiaoLuo.MoShiSuiPian:
                ShouYiTongJi.MoShi += shuLiang;
                break;
            case MoShiKuDiaoLuo.ZuanShi:
                ShouYiTongJi.ZuanShi += shuLiang;
                break;
            case MoShiKuDiaoLuo.MoWuSuiPian:
                ShouYiTongJi.MoWuSuiPian += shuLiang;
                break;
        }
    }

    public void QingKongTongJi()
    {
        // Chained assignment sets every counter to 0 in one statement.
        ShouYiTongJi.MuCai = ShouYiTongJi.KuangShi = ShouYiTongJi.SuiPian = ShouYiTongJi.BaoShi = ShouYiTongJi.SiLiao = ShouYiTongJi.JinHuaShi = ShouYiTongJi.ChongWu = ShouYiTongJi.MoShi = ShouYiTongJi.ZuanShi = ShouYiTongJi.MoWuSuiPian = 0;
    }

    public MoWuClass GetMoWuDate(int id)
    {
        MoWuClass res = null;
        // Linear scan without an early exit, so when several entries share an ID the last one
        // wins; null is returned when none matches.
        for (int i = 0; i < shengWuDate.shengWu.Length; i++)
        {
            if (shengWuDate.shengWu[i].ID == id)
            {
                res = shengWuDate.shengWu[i];
            }
        }
        return res;
    }

    //金幼石
    public int JinYaoShi { get { return jinYaoShi; } }
    public void AddJinYaoShi(int j)
    {
        // Adds, then clamps to jinYaoShiMax: holding 9 and adding 3 leaves 10.
        jinYaoShi += j;
        if (JinYaoShi > jinYaoShiMax)
        {
            jinYaoShi = jinYaoShiMax;
        }
    }
    public bool RemoveJinYaoShi(int j)
    {
        // All-or-nothing: with too small a balance it returns false and changes nothing.
        if (JinYaoShi >= j)
        {
            jinYaoShi -= j;
            return true;
        }
        else
        {
            return false;
        }
    }
    public void ClearJinYaoShi()
    {
        if (jinYaoShi > 0)
        {
            jinYaoShi = 0;
        }
    }

    //魔晶
    public int MoJing { get { return moJing; } }
    public void AddMoJing(int m)
    {
        // Adds, then clamps to moJingMax: holding 8 and adding 5 leaves 10.
        moJing += m;
        if (moJing > moJingMax)
        {
            moJing = moJingMax;
        }
    }
    public bool RemoveMoJing(int m)
    {
        // All-or-nothing like RemoveJinYaoShi.
        if (moJing >= m)
        {
            moJing -= m;
            return true;
        }
        else
        {
            return false;
        }
    }
    public void ClearMoJing()
    {
        if (moJing > 0)
        {
            moJing = 0;
        }
    }

    //精英概率
    public float JiangYingGaiLv
    {
        get
        {
            // Starts at 0.01 on difficulty 1 and grows by 0.01 per level, capped at 0.3, which is
            // reached at the top difficulty 30.
            return GetSuiJiShu(0.01f, 0.3f, 0.01f);
        }
    }


    //初始化 掉落概率和掉落物品的
    #region 初始化 掉落概率和掉落物品
    //顺序：0-随机；1-木材；2-矿石；3-宝石碎片；4-宝石；5-进化石；6-私聊；7-金幼石；8-羁绊
    public float[] LZBXDiaoLuoGaiLv
    {
        get
        {
            // Rebuilt on every read, so the GetSuiJiShu entries follow the current difficulty: at
            // difficulty 3 the gem-fragment chance is 0.3 + 0.1 * 2 = 0.5, clamped to 0.45.
            float[] liZiBaoXiang_DiaoLuoGaiLv =
            {
                //随机
                1f,
                //木材
                1f,
                //矿石
                1f,
                //宝石碎片
                GetSuiJiShu(0.3f,0.45f,0.1f),
                //宝石
                GetSuiJiShu(0.0005f,0.008f,0.0002f),
                //进化石
                GetSuiJiShu(0.05f,0.20f,0.001f),
                //私聊
                1f,
                //金幼石
                0.2f,
                //羁绊
                GetSuiJiShu(0.08f,0.15f,0.02f)
            };

            return liZiBaoXiang_DiaoLuoGaiLv;
        }
    }
    public int GetChongWuID
    {
        get
        {
            // The int Random.Range excludes its upper bound, so the index runs 0..3 and each of
            // the four IDs is equally likely.
            return chongWuID[UnityEngine.Random.Range(0, chongWuID.Length)];
        }
    }

    /// <summary>
    /// Rolls a drop table on each read: each slot compares a fresh 0..1 roll with its chance from
    /// LZBXDiaoLuoGaiLv and yields an amount or 0. The int Random.Range upper bounds are exclusive,
    /// so at difficulty 1 the first slot gives 2000..2999 and the 矿石 slot 50..99, and at difficulty
    /// 2 the 矿石 slot gives 100..199. The 私聊 lower bound uses (int)(1 + 0.3 * n): n = 1 gives 10 and
    /// n = 4 gives 20. Slot 4 uses the chance at index 4 to draw a pet ID, and slot 5 yields 1..6.
    /// </summary>
    public long[] LZBXDiaoLuo
    {
        get
        {
            //随机；木材；矿石；宝石碎片；宝石；钥匙；私聊；Boss概率加成；羁绊
            long[] liZiBaoXiang_DiaoLu =
            {
                //随机掉落之经验值
                UnityEngine.Random.Range(0f,1f) <= LZBXDiaoLuoGaiLv[0]?UnityEngine.Random.Range(2000,3000*moShiKuNanDu_DangQian):0,
                //木材
                UnityEngine.Random.Range(0f,1f) <= LZBXDiaoLuoGaiLv[1]?UnityEngine.Random.Range(1000,2000*moShiKuNanDu_DangQian):0,
                //矿石
                UnityEngine.Random.Range(0f,1f) <= LZBXDiaoLuoGaiLv[2]?UnityEngine.Random.Range(50*moShiKuNanDu_DangQian,moGaoLevelMax*moShiKuNanDu_DangQian):0,
                //宝石碎片
                UnityEngine.Random.Range(0f,1f) <= LZBXDiaoLuoGaiLv[3]?1:0,
                //宠物
                UnityEngine.Random.Range(0f,1f) <= LZBXDiaoLuoGaiLv[4]?GetChongWuID:0,
                //钥匙
                UnityEngine.Random.Range(0f,1f) <= LZBXDiaoLuoGaiLv[5]?UnityEngine.Random.Range(1,7):0,
                //私聊
                UnityEngine.Random.Range(0f,1f) <= LZBXDiaoLuoGaiLv[6]?UnityEngine.Random.Range(10*(int)(1+0.3*moShiKuNanDu_DangQian),20*moShiKuNanDu_DangQian):0,
                //Boss概率加成
                UnityEngine.Random.Range(0f,1f) <= LZBXDiaoLuoGaiLv[7]?10:0,
                //羁绊
                0
            };
            // The 羁绊 roll happens only when slot 4 produced no pet; otherwise the slot stays 0
            // without rolling.
            liZiBaoXiang_DiaoLu[8] = liZiBaoXiang_DiaoLu[4] == 0 ? UnityEngine.Random.Range(0f, 1f) <= LZBXDiaoLuoGaiLv[8] ? 1 : 0 : 0;
            return liZiBaoXiang_DiaoLu;
        }
    }

    #endregion

    //高清方法 (难度提升的可能要写死)
    public float GetSuiJiShu(float min, float max, float jiShu)
    {
        float res;
        // Linear in difficulty: min at level 1 plus jiShu per level above it, clamped to max. For
        // 进化石 (0.05, 0.20, 0.001), level 11 gives 0.06.
        res = min + jiShu * (MoShiKuNanDu_DangQian - 1);
        if (res > max)
        {
            res = max;
        }
        return res;

    }
    public int GetSuiJiShu(int min, int max, float jiShu)
    {
        int res;
        // Same rule as the float overload, but the growth is truncated before adding: min 10 and
        // jiShu 0.5 at level 4 give 10 + (int)1.5 = 11. The calls in this class pass float
        // literals and so use the float overload.
        res = min + (int)(jiShu * (MoShiKuNanDu_DangQian - 1));
        if (res > max)
        {
            res = max;
        }
        return res;

    }

    //悬赏的相关设定
    #region 悬赏的相关设定

    //布尔标志
    public bool IsMoShiKuMaoXian { get { return isMoShiKuMaoXian; } }
    //魔石窟体力
    public int JiBenTiLi { get { return tiLi; } }

    /// <summary>
    /// Remaining stamina: TiLiMax minus the spent count, so with no bonus and 1 point spent this
    /// gives 2.
    /// </summary>
    public int TiLi { get { return TiLiMax - tiLi; } }

    /// <summary>
    /// Reads the ShengMingShuDate bonus on every call, so a change to MoShiKuTiLiUp applies without
    /// reloading.
    /// </summary>
    public int TiLiMax { get { return tiLiMax + ShengMingShuDate.GetIntance().MoShiKuTiLiUp; } }

    //购买剩余次数
    public int JiBenTiLiKuCun { get { return gouMaiTiLiKuCun; } }

    /// <summary>
    /// Remaining purchases: a maximum of 4 with 1 already bought gives 3.
    /// </summary>
    public int GouMaiTiLiKuCun { get { return GouMaiTiLiKuCunMax - gouMaiTiLiKuCun; } }
    public int GouMaiTiLiKuCunMax { get { return gouMaiTiLiKuCunMax + ShengMingShuDate.GetIntance().MoShiTiLiKuCunUp; } }

    //消耗体力
    public int MaoXianNeedTiLi { get { return maoXianNeedTiLi; } }

    //持续时间
    public float MaoXianTime_Max { get { return maoXianTime_Max; } }

    //探险成功的布尔变量
    public bool IsMaoXianChengGong
    {
        get
        {
            return isMaoXianChengGong;
        }
    }

    public void SetMaoXianChengGongBool(bool b)
    {
        // The flag is set before the reward is computed, because HuoDeJianYaoShiJiangLi returns
        // zeros while it is false; on success the three parts are summed and credited straight
        // away.
        isMaoXianChengGong = b;
        if (b)
        {
            this.AddJinYaoShi(HuoDeJianYaoShiJiangLi()[0] + HuoDeJianYaoShiJiangLi()[1] + HuoDeJianYaoShiJiangLi()[2]);
        }
    }

    public int[] HuoDeJianYaoShiJiangLi()
    {
        // Three parts, each 0 or 1: a base 1 for success, 1 more when SiWangConst is 0, and 1 more
        // when ShengMingShuDate reports IsHuangJin. A success with no counted deaths and
        // IsHuangJin set yields 3, which AddJinYaoShi still clamps to 10.
        int[] res = new int[3];
        if (IsMaoXianChengGong)
        {
            res[0] = 1;
            res[1] = SiWangConst == 0 ? 1 : 0;
            res[2] = ShengMingShuDate.GetIntance().IsHuangJin ? 1 : 0;
        }
        return res;
    }

    //体力单价
    public int TiLiDanJia { get { return tiLiDanJia; } }

    //体力的存储和重置
    public long TiLiChongZhiTime { get { return tiLiChongZhiTime; } }

    #endregion

    //魔石数量的相关设定
    #region 魔石数量的相关设定
    public long MoShiShuLiang { get { return moShiShuLiang; } }

    public long MoShiShuLiangMax { get { return moShiShuLiangMax * MoGaoLevel; } }

    public long MoWuSuiPianShuLiang { get { return moWuSuiPianShuLiang; } }

    public long MoWuSuiPianMax { get { return moWuSuiPianMax; } }
    #endregion

    /// <summary>
    /// 魔石怪死亡计数器
    /// 用于战斗胜利后 发动特殊效果
    /// </summary>
    [SerializeField] private int siWangConst;
    public int SiWangConst { get { return siWangConst; } }

    //杀死魔石怪 设置为true 也就代表战斗胜利
    public void SetMaoXianBool(bool b)
    {
        isMoShiKuMaoXian = b;
    }

    //增加死亡魔石怪计数器的量
    public void AddSiWangConst()
    {
        // Only ChongZhiSiWangConst resets this; any nonzero count removes the second part of
        // HuoDeJianYaoShiJiangLi.
        siWangConst += 1;
    }
    //重置死亡魔石怪计数器的量
    public void ChongZhiSiWangConst()
    {
        siWangConst = 0;
    }

    //层级的相关设定
    #region 层级的相关设定

    public int MoShiKuNanDu_DangQian { get { return moShiKuNanDu_DangQian; } }

    public int MoShiKuNanDu_Best { get { return moShiKuNanDu_Best; } }

    public int MoShiKuNanDu_Max { get { return moShiKuNanDu_Max; } }

    public void AddNanDu(int n)
    {
        nanDuKey = JiaMi.Encrypt_New("NanDuKey", MiMa);
        // Goes up but never past the best unlocked level: with best 5 and current 4, AddNanDu(3)
        // leaves 5. The result is saved at once.
        moShiKuNanDu_DangQian += n;
        if (MoShiKuNanDu_DangQian > MoShiKuNanDu_Best)
        {
            moShiKuNanDu_DangQian = MoShiKuNanDu_Best;
        }
        ES2.Save(moShiKuNanDu_DangQian, nanDuKey);
    }

    public void ReMoveNanDu(int n)
    {
        nanDuKey = JiaMi.Encrypt_New("NanDuKey", MiMa);
        moShiKuNanDu_DangQian -= n;
        // Floors at 1, the level at which GetSuiJiShu returns its min values.
        if (moShiKuNanDu_DangQian < 1)
        {
            moShiKuNanDu_DangQian = 1;
        }
        ES2.Save(moShiKuNanDu_DangQian, nanDuKey);
    }

    //设置最高难度，击败Boss的那一瞬间
    public bool AddBestCeng()
    {
        // Unlocks the next level only while playing at the current best and while the best is
        // under 30, and returns true only then; the current level itself stays where it is.
        if (moShiKuNanDu_DangQian == moShiKuNanDu_Best)
        {
            if (moShiKuNanDu_Best < moShiKuNanDu_Max)
            {
                nanDuBestKey = JiaMi.Encrypt_New("NanDuBestKey", MiMa);
                moShiKuNanDu_Best += 1;
                ES2.Save(moShiKuNanDu_Best, nanDuBestKey);
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public List<CengJiTimeClass> CengJiBestTimeList { get { return cengJiBestTimeList; } }

    //考虑到不同难度下的时间，所以方法进行了复写
    public string GetBestTime()
    {
        // Finds the entry for the current difficulty and formats it with TimeGetter.JiSuanTime;
        // "无" is also the not-found marker that SetBestTime tests for, and among duplicate entries
        // the last one is used.
        string s = "无";
        int len = 0;
        for (int i = 0; i < cengJiBestTimeList.Count; i++)
        {
            if (cengJiBestTimeList[i].cengJi == MoShiKuNanDu_DangQian)
            {
                s = TimeGetter.Instance.JiSuanTime((long)cengJiBestTimeList[i].bestTime);
                len += 1;
            }
        }
        if (len == 0)
        {
            return "无";
        }
        return s;
    }

    //考虑到外部需要判的问题
    public float GetBestTime(int ID)
    {
        // Returns -1 when level ID has no entry, which callers can tell apart from any recorded
        // time.
        float s = 0;
        int len = 0;
        for (int i = 0; i < cengJiBestTimeList.Count; i++)
        {
            if (cengJiBestTimeList[i].cengJi == ID)
            {
                s = cengJiBestTimeList[i].bestTime;
                len += 1;
            }
        }
        if (len == 0)
        {
            return -1;
        }
        return s;
    }

    public void SetBestTime(float dangQianTime)
    {
        // On the first clear of a level a new entry is added; later the entry is overwritten only
        // by a strictly smaller time, so equal or slower runs keep the old record.
        if (GetBestTime() == "无")
        {
            CengJiTimeClass jiXu = new CengJiTimeClass();
            jiXu.cengJi = MoShiKuNanDu_DangQian;
            jiXu.bestTime = dangQianTime;
            cengJiBestTimeList.Add(jiXu);
        }
        else
        {
            for (int i = 0; i < cengJiBestTimeList.Count; i++)
            {
                if (cengJiBestTimeList[i].cengJi == MoShiKuNanDu_DangQian && cengJiBestTimeList[i].bestTime > dangQianTime)
                {
                    cengJiBestTimeList[i].bestTime = dangQianTime;
                }
            }
        }

        moShiTimeKey = JiaMi.Encrypt_New("MoShiKuBestTime_Key", MiMa);
        // Sorted ascending by level before the array is copied into the wrapper, serialized to
        // JSON and saved.
        cengJiBestTimeList.Sort(new Comparison<CengJiTimeClass>(BiJiaoCengJi));
        cengJiTimeDate.cengJiTimes = cengJiBestTimeList.ToArray();
        moShiTimeStr = JsonUtility.ToJson(cengJiTimeDate);
        Debug.Log(moShiTimeStr);
        ES2.Save(moShiTimeStr, moShiTimeKey);
    }

    private int BiJiaoCengJi(CengJiTimeClass a, CengJiTimeClass b)
    {
        // A negative result puts a before b, giving ascending cengJi.
        return a.cengJi - b.cengJi;
    }

    #endregion

    //拍卖会市场的相关设定
    #region 拍卖会市场的相关设定
    public int RenWuConst_DangQian { get { return renWuConst_DangQian; } }
    public int RenWuConst_Max { get { return renWuConst_Max; } }
    public bool IsPaiQian { get { return isPaiQian; } }

    public int PaiQianNeedTiLi
    {
        get { return paiQianNeedTiLi; }
    }

    public long PaiQianNeedTime
    {
        get { return paiQianNeedTime; }
    }

    public long PaiQianOverTime
    {
        get { return paiQianOverTime; }
    }

    public long PaiQianShouYi
    {
        // Computed live as 5 × tower level × occupied guard slots: level 3 with 4 guards gives 60,
        // and no guards gives 0.
        get { return paiQianShouYi * MoGaoLevel * GetCanZhanChongWuShuLiang(); }
    }

    public void AddMoShiShuLiang(long s)
    {
        // Anything over MoShiShuLiangMax is cut off; dispatch payouts and 魔石碎片 drops also arrive
        // through this method.
        moShiShuLiangKey = JiaMi.Encrypt_New("MoShiShuLiang_Key", MiMa);
        moShiShuLiang += s;
        if (moShiShuLiang >= MoShiShuLiangMax)
        {
            moShiShuLiang = MoShiShuLiangMax;
        }
        ES2.Save(moShiShuLiang, moShiShuLiangKey);
    }

    public void RemoveMoShiShuLiang(long s)
    {
        moShiShuLiangKey = JiaMi.Encrypt_New("MoShiShuLiang_Key", MiMa);
        // A negative s adds stones instead, and in that case there is a 10% chance that the scene
        // "Level_ZuoBi" loads; the balance is then floored at 0.
        if (s < 0 && UnityEngine.Random.Range(0f, 1f) <= 0.1)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level_ZuoBi");
        }
        moShiShuLiang -= s;
        if (moShiShuLiang < 0)
        {
            moShiShuLiang = 0;
        }
        ES2.Save(moShiShuLiang, moShiShuLiangKey);
    }

    public void AddMoWuSuiPian(long m)
    {
        moWuSuiPianKey = JiaMi.Encrypt_New("MoWuSuiPian_Key", MiMa);
        // Clamped to moWuSuiPianMax, so holding 990 and adding 20 leaves 1000.
        moWuSuiPianShuLiang += m;
        if (moWuSuiPianShuLiang > MoWuSuiPianMax)
        {
            moWuSuiPianShuLiang = MoWuSuiPianMax;
        }
        ES2.Save(moWuSuiPianShuLiang, moWuSuiPianKey);
    }

    public void RemoveMoWuSuiPian(long m)
    {
        moWuSuiPianKey = JiaMi.Encrypt_New("MoWuSuiPian_Key", MiMa);
        // Same rule as RemoveMoShiShuLiang: a negative m has a 10% chance of loading
        // "Level_ZuoBi", and the result is floored at 0.
        if (m < 0 && UnityEngine.Random.Range(0f, 1f) <= 0.1)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level_ZuoBi");
        }
        moWuSuiPianShuLiang -= m;
        if (moWuSuiPianShuLiang < 0)
        {
            moWuSuiPianShuLiang = 0;
        }
        ES2.Save(moWuSuiPianShuLiang, moWuSuiPianKey);
    }

    #endregion

    //个人魔塔的相关设定
    #region 魔塔游戏玩法的相关设定

    public int MoGaoLevel { get { return moGaoLevel; } }
    public int MoGaoLevelMax { get { return moGaoLevelMax; } }

    public int MoGaoDamage { get { return MoGaoLevel; } }

    /// <summary>
    /// 85 stones per level: an upgrade from level 2 costs 170.
    /// </summary>
    public long LevelUpNeedMoShi { get { return levelUpNeedMoShi * MoGaoLevel; } }

    public int LevelUpNeedZuanShi {
        get
        {
            // Level 5 costs 200 + (int)(0.1 * 4 * 200) = 280 diamonds, and level 100 costs 2180,
            // below the 3000 cap.
            int res = levelUpNeedZuanShi + (int)(0.1 * (MoGaoLevel - 1) * 200);
            if (res > 3000)
            {
                res = 3000;
            }
            return res;
        }
    }
    public int DiYuZhiLi { get { return MoGaoLevel; } }

    #endregion

    //塔防的相关设定
    #region 塔防的相关设定

    //获取挂机的宠物
    public ChongWuClass GetWaKuangChongWu(int weiZhi)
    {
        // Slots 0..5 map to the six fields; any other index returns null, which
        // GetCanZhanChongWuShuLiang counts as empty.
        switch (weiZhi)
        {
            case 0:
                return waKuangChongWu_01;
            case 1:
                return waKuangChongWu_02;
            case 2:
                return waKuangChongWu_03;
            case 3:
                return waKuangChongWu_04;
            case 4:
                return waKuangChongWu_05;
            case 5:
                return waKuangChongWu_06;
        }
        return null;
    }

    public int GetGongJiFanWei()
    {
        int res = 0;
        // Sums GongJiFanWei over huoZheDeChongWu; an empty list gives 0.
        for (int i = 0; i < HuoZheDeChongWu.Count; i++)
        {
            res += HuoZheDeChongWu[i].GongJiFanWei;
        }
        return res;
    }

    public int GetCanZhanChongWuShuLiang()
    {
        // Counts non-null guard slots among the six fields, not entries of canZhanChongWu;
        // MaoXian, PaiQian and PaiQianShouYi all depend on this count.
        int res = 0;
        for (int i = 0; i < 6; i++)
        {
            if (GetWaKuangChongWu(i) != null)
            {
                res += 1;
            }
        }
        return res;
    }


    public List<MoShiKuChongWu> CanZhanChongWu { get { return canZhanChongWu; } }
    public List<MoShiKuChongWu> HuoZheDeChongWu { get { return huoZheDeChongWu; } }
    public List<MoShiShengWuClass> MoShiKuShengWu { get { return moShiKuShengWu; } }
    public List<MoShiShengWuClass> ZhuGongDuiXiang { get { return zhuGongDuiXiang; } }

    public MoShiKuBaoXiang HuDongBaoXiang { get { return huDongBaoXiang; } }
    public void AddBaoXiang(MoShiKuBaoXiang b)
    {
        huDongBaoXiang = b;
    }
    public void RemoveBaoXiang()
    {
        huDongBaoXiang = null;
    }

    //增益效果相关
    public bool GetZengYiXiaoGuoBool(Buff f)
    {
        switch (f)
        {
            case Buff.quanJu_JiSu:
                return isQuanJuJiSu;
            case Buff.quanJu_HuDun:
                return isQuanJuHuDun;
            case Buff.quanJu_GongJiQiangHua:
                return isQuanJuDamageUp;
        }
        return false;
    }

    public void SetQuanJuZengYi(Buff buff, bool b)
    {
        switch (buff)
        {
            case Buff.quanJu_JiSu:
                isQuanJuJiSu = b;
                break;
            case Buff.quanJu_HuDun:
                isQuanJuHuDun = b;
                break;
            case Buff.quanJu_GongJiQiangHua:
                isQuanJuDamageUp = b;
                break;
        }
    }

    public MSK_ZengYiTa ZengYiTa { get { return zengYiTa; } }

    //增益塔相关
    public void AddZengYiTa(MSK_ZengYiTa ta)
    {
        zengYiTa = ta;
    }
    public void RemoveZengYiTa()
    {
        zengYiTa = null;
    }

    public void ChongZhiZengYiTa()
    {
        isQuanJuJiSu = isQuanJuHuDun = isQuanJuDamageUp = false;
    }

    public MSK_JLBaoXiang JiangLiBaoXiang { get { return jiangLiBaoXiang; } }
    public void AddJLBaoXiang(MSK_JLBaoXiang b)
    {
        jiangLiBaoXiang = b;
    }
    public void RemoveJLBaoXiang()
    {
        jiangLiBaoXiang = null;
    }

    //挂机栏的宠物
    public void AddChongWu(int weiZhi, ChongWuClass chongWu)
    {
        // The previous occupant of a slot gets SetMaoXian(-1, false) before it is replaced;
        // JianCeChongFu then runs even for an out-of-range weiZhi, which changes no slot.
        switch (weiZhi)
        {
            case 0:
                if (waKuangChongWu_01 != null)
                {
                    waKuangChongWu_01.SetMaoXian(-1, false);
                }
                waKuangChongWu_01 = chongWu;
                break;
            case 1:
                if (waKuangChongWu_02 != null)
                {
                    waKuangChongWu_02.SetMaoXian(-1, false);
                }
                waKuangChongWu_02 = chongWu;
                break;
            case 2:
                if (waKuangChongWu_03 != null)
                {
                    waKuangChongWu_03.SetMaoXian(-1, false);
                }
                waKuangChongWu_03 = chongWu;
                break;
            case 3:
                if (waKuangChongWu_04 != null)
                {
                    waKuangChongWu_04.SetMaoXian(-1, false);
                }
                waKuangChongWu_04 = chongWu;
                break;
            case 4:
                if (waKuangChongWu_05 != null)
                {
                    waKuangChongWu_05.SetMaoXian(-1, false);
                }
                waKuangChongWu_05 = chongWu;
                break;
            case 5:
                if (waKuangChongWu_06 != null)
                {
                    waKuangChongWu_06.SetMaoXian(-1, false);
                }
                waKuangChongWu_06 = chongWu;
                break;
        }
        JianCeChongFu();
    }

    //这里没有还原战斗状态，因为物体本身状态没有改变，改变的是面板显示的，要注意
    public void JianCeChongFu()
    {
        // Slots are checked in order 1 to 6, and a slot is cleared when any other slot holds an
        // equal pet, so of two equal slots the lower-numbered one ends up empty whichever was
        // filled last. A pet in slot 5 placed into slot 2 leaves slot 2 empty and stays in 5; a
        // pet in slot 1 placed into slot 3 leaves slot 1 empty.
        if (waKuangChongWu_01 != null)
        {
            if (waKuangChongWu_01 == waKuangChongWu_02 || waKuangChongWu_01 == waKuangChongWu_03 || waKuangChongWu_01 == waKuangChongWu_04 || waKuangChongWu_01 == waKuangChongWu_05 || waKuangChongWu_01 == waKuangChongWu_06)
            {
                waKuangChongWu_01 = null;
            }
        }
        if (waKuangChongWu_02 != null)
        {
            if (waKuangChongWu_02 == waKuangChongWu_01 || waKuangChongWu_02 == waKuangChongWu_03 || waKuangChongWu_02 == waKuangChongWu_04 || waKuangChongWu_02 == waKuangChongWu_05 || waKuangChongWu_02 == waKuangChongWu_06)
            {
                waKuangChongWu_02 = null;
            }
        }
        if (waKuangChongWu_03 != null)
        {
            if (waKuangChongWu_03 == waKuangChongWu_01 || waKuangChongWu_03 == waKuangChongWu_02 || waKuangChongWu_03 == waKuangChongWu_04 || waKuangChongWu_03 == waKuangChongWu_05 || waKuangChongWu_03 == waKuangChongWu_06)
            {
                waKuangChongWu_03 = null;
            }
        }
        if (waKuangChongWu_04 != null)
        {
            if (waKuangChongWu_04 == waKuangChongWu_01 || waKuangChongWu_04 == waKuangChongWu_02 || waKuangChongWu_04 == waKuangChongWu_03 || waKuangChongWu_04 == waKuangChongWu_05 || waKuangChongWu_04 == waKuangChongWu_06)
            {
                waKuangChongWu_04 = null;
            }
        }
        if (waKuangChongWu_05 != null)
        {
            if (waKuangChongWu_05 == waKuangChongWu_01 || waKuangChongWu_05 == waKuangChongWu_02 || waKuangChongWu_05 == waKuangChongWu_03 || waKuangChongWu_05 == waKuangChongWu_04 || waKuangChongWu_05 == waKuangChongWu_06)
            {
                waKuangChongWu_05 = null;
            }
        }
        if (waKuangChongWu_06 != null)
        {
            if (waKuangChongWu_06 == waKuangChongWu_01 || waKuangChongWu_06 == waKuangChongWu_02 || waKuangChongWu_06 == waKuangChongWu_03 || waKuangChongWu_06 == waKuangChongWu_04 || waKuangChongWu_06 == waKuangChongWu_05)
            {
                waKuangChongWu_06 = null;
            }
        }
    }

    public void RemoveChongWu(int weiZhi)
    {
        // Unlike AddChongWu, this does not call SetMaoXian on the pet leaving the slot.
        switch (weiZhi)
        {
            case 0:
                waKuangChongWu_01 = null;
                break;
            case 1:
                waKuangChongWu_02 = null;
                break;
            case 2:
                waKuangChongWu_03 = null;
                break;
            case 3:
                waKuangChongWu_04 = null;
                break;
            case 4:
                waKuangChongWu_05 = null;
                break;
            case 5:
                waKuangChongWu_06 = null;
                break;
        }
    }

    //魔石窟当前的怪物挑战的存储
    public void AddCanZhanChongWu(MoShiKuChongWu chongWu)
    {
        // List.Add accepts duplicates, and Remove takes out only the first equal entry.
        canZhanChongWu.Add(chongWu);
    }
    public void RemoveCanZhanChongWu(MoShiKuChongWu chongWu)
    {
        canZhanChongWu.Remove(chongWu);
    }
    //魔石窟失落羁绊的怪物
    public void AddHuoZheDeChongWu(MoShiKuChongWu chongWu)
    {
        huoZheDeChongWu.Add(chongWu);
    }
    public void RemoveHuoZheDeChongWu(MoShiKuChongWu chongWu)
    {
        huoZheDeChongWu.Remove(chongWu);
    }

    //魔石窟的圣物列表（区分哪些摆在挂件上使用的，哪些是Boss模式才会使用的）
    public void AddShengWu(MoShiShengWuClass shengWu)
    {
        moShiKuShengWu.Add(shengWu);
    }
    public void RemoveShengWu(MoShiShengWuClass shengWu)
    {
        moShiKuShengWu.Remove(shengWu);
    }

    //主攻对象（用于判断是否发动圣物效果的）
    public void AddZhuGong(MoShiShengWuClass shengWu)
    {
        zhuGongDuiXiang.Add(shengWu);
    }
    public void RemoveZhuGong(MoShiShengWuClass shengWu)
    {
        zhuGongDuiXiang.Remove(shengWu);
    }

    #endregion

    //读取存储相关（需要暴露公共接口并没有继承MVC框架）
    #region 读取存储相关
    public int MoGaoLevelUP()
    {
        // Return codes: 1 at the top level, 0 after a paid upgrade, -1 when stones or diamonds
        // fall short.
        if (MoGaoLevel >= MoGaoLevelMax)
        {
            return 1;
        }
        else
        {
            // Both balances are checked before either is charged, so a failed upgrade costs
            // nothing; the prices are those of the current level, read before the increment.
            if (moShiShuLiang >= LevelUpNeedMoShi && PlayerDataModel.GetInstance().BaoShi >= LevelUpNeedZuanShi)
            {
                RemoveMoShiShuLiang(LevelUpNeedMoShi);
                PlayerDataModel.GetInstance().RemoveZuanShi(LevelUpNeedZuanShi);

                moGaoLevelKey = JiaMi.Encrypt_New("MoGaoLevel_Key", MiMa);
                moGaoLevel += 1;
                if (moGaoLevel > moGaoLevelMax)
                {
                    moGaoLevel = moGaoLevelMax;
                }
                ES2.Save(moGaoLevel, moGaoLevelKey);
                return 0;
            }
            else
            {
                return -1;
            }
        }
    }

    public void MoShiMiMi(int a)
    {

        moGaoLevelKey = JiaMi.Encrypt_New("MoGaoLevel_Key", MiMa);
        // The level is stored as given and set before the refill, so MoShiShuLiangMax already
        // reflects it: a = 4 fills the balance to 400.
        moGaoLevel = a;
        ES2.Save(moGaoLevel, moGaoLevelKey);

        //魔石数量补满
        moShiShuLiang = MoShiShuLiangMax;
        moShiShuLiangKey = JiaMi.Encrypt_New("MoShiShuLiang_Key", MiMa);
        ES2.Save(moShiShuLiang, moShiShuLiangKey);

    }

    private void AddTiLi(int n)
    {
        // Spends stamina by raising the spent count; n <= 0 is ignored, and the count is capped at
        // TiLiMax so remaining stamina does not go below 0.
        if (n > 0)
        {
            moShiKuTiLiKey = JiaMi.Encrypt_New("MoShiKuTiLiKey", MiMa);
            tiLi += n;
            if (tiLi > TiLiMax)
            {
                tiLi = TiLiMax;
            }
            ES2.Save(tiLi, moShiKuTiLiKey);
        }
    }

    private void RemoveTiLi(int n)
    {
        moShiKuTiLiKey = JiaMi.Encrypt_New("MoShiKuTiLiKey", MiMa);
        // Refunds stamina by lowering the spent count, floored at 0, which means full stamina.
        tiLi -= n;
        if (tiLi < 0)
        {
            tiLi = 0;
        }
        ES2.Save(tiLi, moShiKuTiLiKey);
    }

    private void ChongZhiTiLi()
    {
        moShiKuTiLiKey = JiaMi.Encrypt_New("MoShiKuTiLiKey", MiMa);
        tiLiChongZhiKey = JiaMi.Encrypt_New("MoShiKuChongZhi_Key", MiMa);
        // Restores full stamina and saves the next reset moment from TimeGetter.ChongZhiTime, so
        // the reset runs again only once the clock passes that value.
        tiLi = 0;
        ES2.Save(tiLi, moShiKuTiLiKey);

        tiLiChongZhiTime = TimeGetter.Instance.ChongZhiTime();
        ES2.Save(tiLiChongZhiTime, tiLiChongZhiKey);
    }

    private void ChongZhiKuCun()
    {
        moShiTiLiKuCunKey = JiaMi.Encrypt_New("MoShiKuGouMaiTiLiKuCun_Key", MiMa);
        // Makes every purchase available again; called together with ChongZhiTiLi at each reset.
        gouMaiTiLiKuCun = 0;
        ES2.Save(gouMaiTiLiKuCun, moShiTiLiKuCunKey);
    }

    public int GouMaiTiLi(int n)
    {
        // Return codes: 3 when fewer than n purchases remain, 0 when n * 300 diamonds are not
        // available, 2 when n more points would exceed TiLiMax, and 1 on success. On success
        // diamonds are charged, n points are refunded via RemoveTiLi, and the purchase count rises
        // by one. With a maximum of 3 and 2 left, n = 1 costs 300 and leaves 3.
        if (GouMaiTiLiKuCun >= n)
        {
            if (n * tiLiDanJia <= PlayerDataModel.GetInstance().BaoShi)
            {
                if (TiLi + n <= TiLiMax)
                {
                    moShiKuTiLiKey = JiaMi.Encrypt_New("MoShiKuTiLiKey", MiMa);
                    PlayerDataModel.GetInstance().RemoveZuanShi(n * tiLiDanJia);
                    RemoveTiLi(n);
                    moShiTiLiKuCunKey = JiaMi.Encrypt_New("MoShiKuGouMaiTiLiKuCun_Key", MiMa);
                    gouMaiTiLiKuCun += 1;
                    if (gouMaiTiLiKuCun >= GouMaiTiLiKuCunMax)
                    {
                        gouMaiTiLiKuCun = GouMaiTiLiKuCunMax;
                    }
                    ES2.Save(gouMaiTiLiKuCun, moShiTiLiKuCunKey);
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 3;
        }
    }

    //当体力购买过上限时，是不会消失的
    public void ZuoBiGouMai()
    {
        moShiKuTiLiKey = JiaMi.Encrypt_New("MoShiKuTiLiKey", MiMa);
        // Gives one point back with no diamond cost and no purchase recorded; at full stamina the
        // floor at 0 leaves it unchanged.
        tiLi -= 1;
        if (tiLi < 0)
        {
            tiLi = 0;
        }
        ES2.Save(tiLi, moShiKuTiLiKey);
    }

    public bool PaiQian()
    {
        //返回true表示拍卖会一小时有效
        if (TiLi >= paiQianNeedTiLi && GetCanZhanChongWuShuLiang() > 0 && TimeGetter.Instance.Time != -1)
        {
            isPaiQianKey = JiaMi.Encrypt_New("IsPaiQianKey", MiMa);
            paiQianShouYiKey = JiaMi.Encrypt_New("PaiQianShouYiKey", MiMa);
            paiQianOverKey = JiaMi.Encrypt_New("PaiQianOverKey", MiMa);

            AddTiLi(1);
            isPaiQian = true;
            ES2.Save(isPaiQian, isPaiQianKey);

            // The saved payout is the one the dispatch panel shows, fixed at the moment of dispatch:
            // PaiQianShouYi scales by tower level and guard count.
            shouYi_Save = PaiQianShouYi;
            ES2.Save(shouYi_Save, paiQianShouYiKey);

            paiQianOverTime = TimeGetter.Instance.Time + paiQianNeedTime;
            ES2.Save(paiQianOverTime, paiQianOverKey);
            return true;
        }
        else
        {
            return false;
        }
    }

    public void QuXiaoPaiQian()
    {
        // Clears only the flag: the saved payout and end time stay stored, and the spent point is
        // not returned.
        isPaiQianKey = JiaMi.Encrypt_New("IsPaiQianKey", MiMa);
        isPaiQian = false;
        ES2.Save(isPaiQian, isPaiQianKey);
    }

    public long PaiQianOver()
    {
        //拍卖会完成，返回收益
        isPaiQianKey = JiaMi.Encrypt_New("IsPaiQianKey", MiMa);
        paiQianShouYiKey = JiaMi.Encrypt_New("PaiQianShouYiKey", MiMa);
        // The stored payout takes precedence, so it survives a restart; without it the in-memory
        // shouYi_Save is used.
        if (ES2.Exists(paiQianShouYiKey))
        {
            shouYi_Save = ES2.Load<long>(paiQianShouYiKey);
        }
        // Credited through AddMoShiShuLiang, whose cap can cut it, while the full saved value is
        // still returned; elapsed time is not checked here, which is the job of PaiQianIsOver.
        AddMoShiShuLiang(shouYi_Save);
        isPaiQian = false;
        ES2.Save(isPaiQian, isPaiQianKey);
        return shouYi_Save;
    }

    public bool PaiQianIsOver()
    {
        //返回true表示拍卖会完成
        isPaiQianKey = JiaMi.Encrypt_New("IsPaiQianKey", MiMa);
        // Reloads flag and end time from ES2 (Start calls this to restore them); the result is
        // true only when the clock is known, a dispatch is active and the end time has been
        // reached, so an unknown clock reports not finished.
        if (ES2.Exists(isPaiQianKey))
        {
            isPaiQian = ES2.Load<bool>(isPaiQianKey);
        }
        else
        {
            isPaiQian = false;
        }

        paiQianOverKey = JiaMi.Encrypt_New("PaiQianOverKey", MiMa);
        if (ES2.Exists(paiQianOverKey))
        {
            paiQianOverTime = ES2.Load<long>(paiQianOverKey);
        }
        if (TimeGetter.Instance.Time != -1 && isPaiQian)
        {
            if (TimeGetter.Instance.Time >= paiQianOverTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public int MaoXian()
    {
        //返回1表示冒险成功
        if (MaoXianNeedTiLi <= TiLi && GetCanZhanChongWuShuLiang() > 0)
        {
            moShiKuTiLiKey = JiaMi.Encrypt_New("MoShiKuTiLiKey", MiMa);
            AddTiLi(MaoXianNeedTiLi);
            return 1;
        }
        else if (MaoXianNeedTiLi > TiLi)
        {
            return -1;//体力不足
        }
        else if (GetCanZhanChongWuShuLiang() <= 0)
        {
            return -2;//挂机怪物不足
        }
        else
        {
            return 0;
        }
    }

    public Sprite GetDiaoLuoWuIcon(MoShiKuDiaoLuo diaoLuo)
    {
        // Indexes diaoLuoSprite by the enum's integer value, so the array has to follow the enum
        // order and cover every value asked for.
        return diaoLuoSprite[(int)diaoLuo];
    }

    public void LoadMoShiKuManager()
    {
        // Picks the source by DateLoadLeiXing: the ShuJuDate snapshot or the ES2 keys. In both
        // cases, a known clock at or past the reset time resets stamina and purchases instead of
        // keeping the loaded values, and best times are appended to cengJiBestTimeList without
        // clearing it first.
        if (PlayerData.GetInstance().DateLoadLeiXing)
        {
            moGaoLevel = (int)ShuJuDate.Instance.MoShiKuDate.MoGaoLevel;
            moShiKuNanDu_DangQian = (int)ShuJuDate.Instance.MoShiKuDate.MoKuNanDuDangQian;
            moShiKuNanDu_Best = (int)ShuJuDate.Instance.MoShiKuDate.MoKuNanDuBest;
            if (ShuJuDate.Instance.MoShiKuDate.TongGuanTimeBest.cengJiTimes.Length > 0)
            {

                for (int i = 0; i < ShuJuDate.Instance.MoShiKuDate.TongGuanTimeBest.cengJiTimes.Length; i++)
                {

                    CengJiTimeClass temp = new CengJiTimeClass();
                    temp.cengJi = ShuJuDate.Instance.MoShiKuDate.TongGuanTimeBest.cengJiTimes[i].cengJi;
                    temp.bestTime = ShuJuDate.Instance.MoShiKuDate.TongGuanTimeBest.cengJiTimes[i].bestTime;
                    cengJiBestTimeList.Add(temp);
                }
            }
            moShiShuLiang = (long)ShuJuDate.Instance.MoShiKuDate.MoShiShuLiang;
            moWuSuiPianShuLiang = (long)ShuJuDate.Instance.MoShiKuDate.MoWuSuiPian;
            tiLiChongZhiTime = (long)ShuJuDate.Instance.MoShiKuDate.ChongZhiTime;
            // In this branch, stamina and purchases are read only when the clock is known and no
            // reset is due; with Time == -1 they keep their current values.
            if (TimeGetter.Instance.Time != -1)
            {
                if (TimeGetter.Instance.Time >= tiLiChongZhiTime)
                {
                    ChongZhiTiLi();
                    ChongZhiKuCun();
                }
                else
                {
                    tiLi = (int)ShuJuDate.Instance.MoShiKuDate.MoKuTiLi;
                    gouMaiTiLiKuCun = (int)ShuJuDate.Instance.MoShiKuDate.TiLiShopKuCun;
                }
            }

        }
        else
        {
            moShiShuLiangKey = JiaMi.Encrypt_New("MoShiShuLiang_Key", MiMa);
            moShiKuTiLiKey = JiaMi.Encrypt_New("MoShiKuTiLiKey", MiMa);
            tiLiChongZhiKey = JiaMi.Encrypt_New("MoShiKuChongZhi_Key", MiMa);
            moShiKuLevelBestKey = JiaMi.Encrypt_New("MoShiKuLevelBest_Key", MiMa);
            moGaoLevelKey = JiaMi.Encrypt_New("MoGaoLevel_Key", MiMa);
            moGaoNaiJiuKey = JiaMi.Encrypt_New("MoShiNaiJiu_Key", MiMa);
            moShiTiLiKuCunKey = JiaMi.Encrypt_New("MoShiKuGouMaiTiLiKuCun_Key", MiMa);
            moShiTimeKey = JiaMi.Encrypt_New("MoShiKuBestTime_Key", MiMa);
            moWuSuiPianKey = JiaMi.Encrypt_New("MoWuSuiPian_Key", MiMa);
            nanDuKey = JiaMi.Encrypt_New("NanDuKey", MiMa);
            nanDuBestKey = JiaMi.Encrypt_New("NanDuBestKey", MiMa);
            //读取存储数据
            #region 魔石窟
            if (ES2.Exists(moShiShuLiangKey))
            {
                moShiShuLiang = ES2.Load<long>(moShiShuLiangKey);
            }
            else
            {
                moShiShuLiang = 0;
            }
            if (ES2.Exists(moWuSuiPianKey))
            {
                moWuSuiPianShuLiang = ES2.Load<long>(moWuSuiPianKey);
            }
            else
            {
                moWuSuiPianShuLiang = 0;
            }
            if (ES2.Exists(moShiKuTiLiKey))
            {
                tiLi = ES2.Load<int>(moShiKuTiLiKey);
            }
            else
            {
                tiLi = 0;
            }
            if (ES2.Exists(moShiTiLiKuCunKey))
            {
                gouMaiTiLiKuCun = ES2.Load<int>(moShiTiLiKuCunKey);
            }
            else
            {
                gouMaiTiLiKuCun = 0;
            }
            // Stamina and purchases were loaded above; a due reset overwrites them. With no stored
            // reset time the value is 0, which any non-negative clock passes.
            if (TimeGetter.Instance.Time != -1)
            {
                if (ES2.Exists(tiLiChongZhiKey))
                {
                    tiLiChongZhiTime = ES2.Load<long>(tiLiChongZhiKey);
                }
                else
                {
                    tiLiChongZhiTime = 0;
                }
                if (TimeGetter.Instance.Time >= tiLiChongZhiTime)
                {
                    ChongZhiTiLi();
                    ChongZhiKuCun();
                }
            }
            #endregion


            #region 魔塔


            if (ES2.Exists(moGaoLevelKey))
            {
                moGaoLevel = ES2.Load<int>(moGaoLevelKey);
            }
            else
            {
                // Tower level, current difficulty and best difficulty each default to 1 when
                // nothing is stored.
                moGaoLevel = 1;
            }


            if (ES2.Exists(nanDuKey))
            {
                moShiKuNanDu_DangQian = ES2.Load<int>(nanDuKey);
            }
            else
            {
                moShiKuNanDu_DangQian = 1;
            }

            if (ES2.Exists(nanDuBestKey))
            {
                moShiKuNanDu_Best = ES2.Load<int>(nanDuBestKey);
            }
            else
            {
                moShiKuNanDu_Best = 1;
            }

            if (ES2.Exists(moShiTimeKey))
            {
                // JSON written by SetBestTime; its entries are added exactly as stored.
                moShiTimeStr = ES2.Load<string>(moShiTimeKey);
                cengJiTimeDate = JsonUtility.FromJson<MSK_CengJiTime>(moShiTimeStr);
                for (int i = 0; i < cengJiTimeDate.cengJiTimes.Length; i++)
                {
                    cengJiBestTimeList.Add(cengJiTimeDate.cengJiTimes[i]);
                }
            }
            #endregion
        }
    }

    //进入魔石窟检查是否重置（放在读取的方法里进行统一调用）
    public void PanDuanChongZhi()
    {
        // Repeats only the reset check of LoadMoShiKuManager: the reset time is reread from the
        // active source, and stamina and purchases reset once a known clock has passed it.
        if (PlayerData.GetInstance().DateLoadLeiXing)
        {
            tiLiChongZhiTime = (long)ShuJuDate.Instance.MoShiKuDate.ChongZhiTime;
            if (TimeGetter.Instance.Time != -1 && TimeGetter.Instance.Time >= tiLiChongZhiTime)
            {
                ChongZhiTiLi();
                ChongZhiKuCun();
            }
        }
        else
        {
            if (TimeGetter.Instance.Time != -1)
            {
                tiLiChongZhiKey = JiaMi.Encrypt_New("MoShiKuChongZhi_Key", MiMa);
                if (ES2.Exists(tiLiChongZhiKey))
                {
                    tiLiChongZhiTime = ES2.Load<long>(tiLiChongZhiKey);
                }
                else
                {
                    tiLiChongZhiTime = 0;
                }
                if (TimeGetter.Instance.Time >= tiLiChongZhiTime)
                {
                    ChongZhiTiLi();
                    ChongZhiKuCun();
                }
            }
        }
    }
    #endregion

    //获取的另一个方法
    public void HuoDeWuPin(MoShiKuDiaoLuo wuPin, int shuLiang)
    {
        // The drop is recorded in ShouYiTongJi first, then handed to the model that owns it.
        this.AddShouYiTongJi(wuPin, shuLiang);
        switch (wuPin)
        {
            case MoShiKuDiaoLuo.Wu:
                //这个项目不会出现这种情况.....
                break;
            case MoShiKuDiaoLuo.JingYan:
                PlayerDataModel.GetInstance().AddJingYan((int)shuLiang);
                break;
            case MoShiKuDiaoLuo.MuCai:
                ShengChanDataModel.GetInstance().AddMuCaiShuLiang((int)shuLiang);
                break;
            case MoShiKuDiaoLuo.KuangShi:
                ShengChanDataModel.GetInstance().AddKuangShiShuLiang((int)shuLiang);
                break;
            case MoShiKuDiaoLuo.SiLiao:
                PlayerDataModel.GetInstance().AddSiLiao(shuLiang);
                break;
            case MoShiKuDiaoLuo.ZuanShi:
                PlayerDataModel.GetInstance().AddZuanShi((int)shuLiang);
                break;
            case MoShiKuDiaoLuo.JinHuaShi_SuiJi:
                // The int Random.Range excludes 6, so each of the six elements is equally likely.
                switch (UnityEngine.Random.Range(0, 6))
                {
                    case 0:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Shui, (int)shuLiang);
                        break;
                    case 1:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Huo, (int)shuLiang);
                        break;
                    case 2:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Feng, (int)shuLiang);
                        break;
                    case 3:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Di, (int)shuLiang);
                        break;
                    case 4:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Guang, (int)shuLiang);
                        break;
                    case 5:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.An, (int)shuLiang);
                        break;
                }
                break;
            case MoShiKuDiaoLuo.JinHuaShi_Shui:
                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Shui, (int)shuLiang);
                break;
            case MoShiKuDiaoLuo.JinHuaShi_Huo:
                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Huo, (int)shuLiang);
                break;
            case MoShiKuDiaoLuo.JinHuaShi_Feng:
                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Feng, (int)shuLiang);
                break;
            case MoShiKuDiaoLuo.JinHuaShi_Di:
                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Di, (int)shuLiang);
                break;
            case MoShiKuDiaoLuo.JinHuaShi_Guang:
                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Guang, (int)shuLiang);
                break;
            case MoShiKuDiaoLuo.JinHuaShi_An:
                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.An, (int)shuLiang);
                break;
            case MoShiKuDiaoLuo.MoShiSuiPian:
                // Goes through the static Instens rather than this, so the stones are capped by
                // MoShiShuLiangMax of the published instance.
                Instens.AddMoShiShuLiang((int)shuLiang);
                break;
            case MoShiKuDiaoLuo.ChongWu:
                // For ChongWu, shuLiang is an index into ChongWuPool.Instens.SuoYouChongWu; the
                // new ChongWuClass is replaced at once by that pool entry.
                ChongWuClass temp = new ChongWuClass();
                temp = ChongWuPool.Instens.SuoYouChongWu[shuLiang];
                ChongWuPool.Instens.ZhuBuChengGong(temp);
                break;
            case MoShiKuDiaoLuo.BaoShiSuiPian:
                ShenQiBaoShiDateModel.Instens.AddBaoShiSuiPian((UInt64)shuLiang);
                break;
            case MoShiKuDiaoLuo.MoWuSuiPian:
                Instens.AddMoWuSuiPian(shuLiang);
                break;
        }
    }

    public static MoShiKuManager Instens { get; private set; }
    void Awake()
    {
        // Any later instance's Awake would replace this reference, while Start keeps the object
        // alive across scenes with DontDestroyOnLoad.
        Instens = this;
    }
    // Use this for initialization
    void Start()
    {
        // Restores isPaiQian and paiQianOverTime from ES2 before other code reads them; the
        // returned bool is dropped.
        PaiQianIsOver();
        string a = Resources.Load<TextAsset>("MoShiKu/MoShiKuGuaiDate").text;

        // Replaces the serialized shengWuDate with the table from
        // Resources/MoShiKu/MoShiKuGuaiDate, which GetMoWuDate then searches.
        shengWuDate = JsonUtility.FromJson<ShengWuDate>(a);

        DontDestroyOnLoad(this.gameObject);
    }

    #endregion
}
