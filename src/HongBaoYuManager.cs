/*
 * Runs a timed red-envelope reward event. PeiZhiHuoDong copies a HuoDongPeiZhi into the manager
 * and starts downloads for the icon, the two envelope sprites and the description text. Load then
 * builds encrypted ES2 save keys from HuoDongKey and restores the per-reward totals, the
 * next-envelope time and two flags, so it must run after PeiZhiHuoDong. The time-window properties
 * compare TimeGetter.Instance.Time against the configured start and duration, and treat -1 as
 * unknown time. The reward properties roll random amounts scaled by HongBaoLevel, and each Add
 * method updates a total and saves it at once.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class HongBaoYuManager : MonoBehaviour {
    /// <summary>
    /// Prefix for every save key built in Load, so each event keeps its own saved progress; it is
    /// set only by PeiZhiHuoDong.
    /// </summary>
    string HuoDongKey;
    public string HuoDongName;
    int zhongJiJiangLi = 0;
    int chongWuID = 0;
    const int moRenZuanShi = 5;

    const string MIMA = "HONGBAOM";

    /// <summary>
    /// Encrypted ES2 keys, one per saved value, derived in Load from HuoDongKey plus a fixed suffix
    /// and MIMA.
    /// </summary>
    private string geShuKey;
    private string zuanShiKey;
    private string chongWuKey;
    private string jinHuaShiKey;
    private string moShiKey;
    private string ouQiKey;
    private string feiQiKey;
    private string nextTimeKey;
    private string chaoJiHongBaoKey;
    private string baoShiKey;
    private string baoShiSuiPianKey;
    private string isTiShiKey;

    /// <summary>
    /// Running totals of what the player has collected this event, restored by Load and saved by
    /// the Add methods.
    /// </summary>
    int getGeShu;
    int getZuanShi;
    int getChongWu;
    int getJinHuaShi;
    int getMoShi;
    int getOuQi;
    int getFeiQi;
    int getBaoShi;
    int getBaoShiSuiPian;

    bool isLingQuChaoJiHongBao;
    bool isTiShiHuoDong;

    /// <summary>
    /// Configured event timing, in the same units as TimeGetter.Instance.Time, so that StartTime
    /// plus chiXuTime gives OverTime.
    /// </summary>
    long hongBaoJianGeTime;
    long startTime = 0;
    long chiXuTime = 0;
    /// <summary>
    /// 10800000 is three hours in milliseconds; the super envelope window opens this long after
    /// OverTime.
    /// </summary>
    const long chaoJiTime = 10800000;

    /// <summary>
    /// Earliest time the next envelope can be opened; HongBaoFei moves it forward and Load falls
    /// back to StartTime.
    /// </summary>
    long nextTime;

    public Sprite HuoDongIcon;
    public string huoDongNeiRong;
    public Color[] huoDongUIColors;
    public Sprite[] hongBaoSprites;

    public int ZhongJiJiangLi { get { return zhongJiJiangLi; } }
    public int ChongWuID { get { return chongWuID; } }
    public int MoRenZuanShi { get { return moRenZuanShi; } }
    /// <summary>
    /// Random.Range with ints excludes max, so at level 2 this yields 40 to 199. HongBaoLevel is
    /// read separately for min and max, so in the first 30% of the event each bound can come from a
    /// different level.
    /// </summary>
    public int JiangLi_ZuanShi {
        get {
            int min = 20 * HongBaoLevel;
            int max = 100 * HongBaoLevel;
            return Random.Range(min, max);
        }
    }
    /// <summary>
    /// At level 1 this is Random.Range(1, 3), giving 1 or 2; at level 3 it gives 1 to 4.
    /// </summary>
    public int JiangLi_JinHuaShi {
        get {
            int min = 1;
            int max = 2 + HongBaoLevel;
            return Random.Range(min, max);
        }
    }
    public int JiangLi_OuQi {
        get {
            int min = 1;
            int max = 2 + HongBaoLevel;
            return Random.Range(min, max);
        }
    }
    public int JiangLi_FeiQi {
        get {
            int min = 1;
            int max = 2 + HongBaoLevel;
            return Random.Range(min, max);
        }
    }
    /// <summary>
    /// min stays 20 while max scales: level 1 gives 20 to 29 and level 3 gives 20 to 89.
    /// </summary>
    public int JiangLi_MoShi {
        get {
            int min = 20;
            int max = 30 * HongBaoLevel;
            return Random.Range(min, max);
        }
    }
    /// <summary>
    /// Picks a random colour and a level-dependent kuangShiSeDu, then builds a gem of fixed rarity
    /// BaoShiXiYouDu.ChuanShuo. At level 3 kuangShiSeDu is 2 to 5 because the upper bound is
    /// exclusive.
    /// </summary>
    public ShenQiBaoShiClass JiangLi_BaoShi {
        get {
            uint yanSe = ShenQiBaoShiDateModel.Instens.RandomYanSeBaoShi();
            uint kuangShiSeDu = 0;
            switch (HongBaoLevel) {
                case 1:
                    kuangShiSeDu = (uint)Random.Range(0, 4);
                    break;
                case 2:
                    kuangShiSeDu = (uint)Random.Range(1, 5);
                    break;
                case 3:
                    kuangShiSeDu = (uint)Random.Range(2, 6);
                    break;
                default:
                    kuangShiSeDu = (uint)Random.Range(0, 4);
                    break;
            }
            return ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(yanSe, kuangShiSeDu, BaoShiXiYouDu.ChuanShuo);
        }
    }
    /// <summary>
    /// Level 3 gives 1200 to 2999 pieces.
    /// </summary>
    public int JingLi_BaoShiSuiPian {
        get {
            int min = 400 * HongBaoLevel;
            int max = 1000 * HongBaoLevel;
            return Random.Range(min, max);
        }
    }

    public bool IsLingQuChaoJiHongBao { get { return isLingQuChaoJiHongBao; } }
    public bool IsTiShiHuoDong { get { return isTiShiHuoDong; } }

    public int GetGeShu { get { return getGeShu; } }
    public int GetZuanShi { get { return getZuanShi; } }
    public int GetChongWu { get { return getChongWu; } }
    public int GetJinHuaShi { get { return getJinHuaShi; } }
    public int GetMoShi { get { return getMoShi; } }
    public int GetOuQi { get { return getOuQi; } }
    public int GetFeiQi { get { return getFeiQi; } }
    public int GetBaoShi { get { return getBaoShi; } }
    public int GetBaoShiSuiPian { get { return getBaoShiSuiPian; } }

    public long StartTime { get { return startTime; } }
    public long OverTime { get { return startTime + chiXuTime; } }
    /// <summary>
    /// 86400000 is one day in milliseconds, so this is ten days before the event starts.
    /// </summary>
    public long YuGaoTime {
        get {
            return startTime - 86400000 * 10;
        }
    }
    /// <summary>
    /// 604800000 is seven days in milliseconds after OverTime.
    /// </summary>
    public long ChaoJiOverTime { get { return OverTime + 604800000; } }
    public long NextTime { get { return nextTime; } }
    /// <summary>
    /// Splits the event into thirds by progress. With chiXuTime 1000000, times up to
    /// StartTime+300000 roll 1 or 2 on every read, times up to StartTime+600000 give 2, and times
    /// up to OverTime give 3. Outside the event the level is 1.
    /// </summary>
    public int HongBaoLevel {
        get {
            if (IsKaiShi) {
                if (TimeGetter.Instance.Time >= StartTime && TimeGetter.Instance.Time <= StartTime + (long)(chiXuTime * 0.3f)) {
                    return Random.Range(1, 3);
                }
                else if (TimeGetter.Instance.Time > StartTime + (long)(chiXuTime * 0.3f) &&
                    TimeGetter.Instance.Time <= StartTime + (long)(chiXuTime * 0.6f)) {
                    return 2;
                }
                else if (TimeGetter.Instance.Time > StartTime + (long)(chiXuTime * 0.6f) && TimeGetter.Instance.Time <= OverTime) {
                    return 3;
                }
                else {
                    return 1;
                }
            }
            else {
                return 1;
            }
        }
    }
    /// <summary>
    /// True only while the known time lies inside [StartTime, OverTime], both ends included.
    /// </summary>
    public bool IsKaiShi {
        get {
            if(TimeGetter.Instance.Time != -1) {
                if (TimeGetter.Instance.Time >= StartTime && TimeGetter.Instance.Time <= OverTime) {
                    return true;
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
    }
    /// <summary>
    /// True from three hours after OverTime through seven days after OverTime, so it never overlaps
    /// the running event.
    /// </summary>
    public bool IsChaoJiHongBao {
        get {
            if (TimeGetter.Instance.Time != -1) {
                if (TimeGetter.Instance.Time >= OverTime + chaoJiTime && TimeGetter.Instance.Time <= ChaoJiOverTime) {
                    return true;
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }
    }

    /// <summary>
    /// Marks an envelope as used by pushing nextTime one interval past now and saving it, so the
    /// value survives a restart.
    /// </summary>
    public void HongBaoFei() {
        nextTime = TimeGetter.Instance.Time + hongBaoJianGeTime;
        ES2.Save(nextTime, nextTimeKey);
    }
    /// <summary>
    /// Every key depends on HuoDongKey, so PeiZhiHuoDong must run first or all events share one key
    /// set. Values that are missing default to zero or false, and nextTime defaults to StartTime so
    /// that the first envelope is ready when the event opens.
    /// </summary>
    public void Load() {
        geShuKey = JiaMi.Encrypt_New(HuoDongKey + "GeShuKey",MIMA);
        zuanShiKey = JiaMi.Encrypt_New(HuoDongKey + "ZuanShiKey", MIMA);
        chongWuKey = JiaMi.Encrypt_New(HuoDongKey + "ChongWuKey", MIMA);
        jinHuaShiKey = JiaMi.Encrypt_New(HuoDongKey + "JinHuaShiKey", MIMA);
        moShiKey = JiaMi.Encrypt_New(HuoDongKey + "MoShiKey", MIMA);
        ouQiKey = JiaMi.Encrypt_New(HuoDongKey + "OuQiKey", MIMA);
        feiQiKey = JiaMi.Encrypt_New(HuoDongKey + "FeiQiKey", MIMA);
        nextTimeKey = JiaMi.Encrypt_New(HuoDongKey + "NextTimeKey", MIMA);
        chaoJiHongBaoKey = JiaMi.Encrypt_New(HuoDongKey + "ChaoJiHongBaoKey", MIMA);
        baoShiKey = JiaMi.Encrypt_New(HuoDongKey + "BaoShiKey", MIMA);
        baoShiSuiPianKey = JiaMi.Encrypt_New(HuoDongKey + "BaoShiSuiPianKey", MIMA);
        isTiShiKey = JiaMi.Encrypt_New(HuoDongKey + "HuoDongTiShiKey", MIMA);
        getGeShu = ES2.Exists(geShuKey) ? ES2.Load<int>(geShuKey) : 0;
        getZuanShi = ES2.Exists(zuanShiKey) ? ES2.Load<int>(zuanShiKey) : 0;
        getChongWu = ES2.Exists(chongWuKey) ? ES2.Load<int>(chongWuKey) : 0;
        getJinHuaShi = ES2.Exists(jinHuaShiKey) ? ES2.Load<int>(jinHuaShiKey) : 0;
        getMoShi = ES2.Exists(moShiKey) ? ES2.Load<int>(moShiKey) : 0;
        getOuQi = ES2.Exists(ouQiKey) ? ES2.Load<int>(ouQiKey) : 0;
        getFeiQi = ES2.Exists(feiQiKey) ? ES2.Load<int>(feiQiKey) : 0;
        getBaoShi = ES2.Exists(baoShiKey) ? ES2.Load<int>(baoShiKey) : 0;
        getBaoShiSuiPian = ES2.Exists(baoShiSuiPianKey) ? ES2.Load<int>(baoShiSuiPianKey) : 0;
        nextTime = ES2.Exists(nextTimeKey) ? ES2.Load<long>(nextTimeKey) : StartTime;
        isLingQuChaoJiHongBao = ES2.Exists(chaoJiHongBaoKey) ? ES2.Load<bool>(chaoJiHongBaoKey) : false;
        isTiShiHuoDong = ES2.Exists(isTiShiKey) ? ES2.Load<bool>(isTiShiKey) : false;
    }
    /// <summary>
    /// The cap is the number of intervals in the event plus 3. With a one-day event and a one-hour
    /// interval the cap is 27, so the 28th call loads the Level_ZuoBi scene. hongBaoJianGeTime must
    /// be nonzero or the division throws.
    /// </summary>
    public void AddGeShu() {
        getGeShu++;
        ES2.Save(getGeShu, geShuKey);
        long _zui = (chiXuTime / hongBaoJianGeTime) + 3;
        if(getGeShu > _zui) {
            SceneManager.LoadScene("Level_ZuoBi");
        }
    }
    /// <summary>
    /// The Add methods all add their argument to a total and save it at once, so a crash does not
    /// lose the update.
    /// </summary>
    public void AddZuanShi(int z) {
        getZuanShi += z;
        ES2.Save(getZuanShi, zuanShiKey);
    }
    public void AddChongWu(int c) {
        getChongWu += c;
        ES2.Save(getChongWu, chongWuKey);
    }
    public void AddJinHuaShi(int j) {
        getJinHuaShi += j;
        ES2.Save(getJinHuaShi, jinHuaShiKey);
    }
    public void AddMoShi(int m) {
        getMoShi += m;
        ES2.Save(getMoShi, moShiKey);
    }
    public void AddOuQi(int o) {
        getOuQi += o;
        ES2.Save(getOuQi, ouQiKey);
    }
    public void AddFeiQi(int f) {
        getFeiQi += f;
        ES2.Save(getFeiQi, feiQiKey);
    }
    public void AddBaoShi(int b) {
        getBaoShi += b;
        ES2.Save(getBaoShi, baoShiKey);
    }
    public void AddBaoShiSuiPian(int b) {
        getBaoShiSuiPian += b;
        ES2.Save(getBaoShiSuiPian,baoShiSuiPianKey);
    }
    /// <summary>
    /// The flag is saved as true and only QingChuCunDang clears it, so the super envelope can be
    /// claimed once per save.
    /// </summary>
    public void LingQuChaoJiHongBao() {
        isLingQuChaoJiHongBao = true;
        ES2.Save(isLingQuChaoJiHongBao, chaoJiHongBaoKey);
    }
    public void TiShiHuoDong() {
        isTiShiHuoDong = true;
        ES2.Save(isTiShiHuoDong, isTiShiKey);
    }
    /// <summary>
    /// Resets all totals, rewinds nextTime to the event start and clears the super-envelope flag.
    /// isTiShiHuoDong is left as it is.
    /// </summary>
    public void QingChuCunDang() {
        getGeShu = getZuanShi = getChongWu = getJinHuaShi = getMoShi = getOuQi = getFeiQi = getBaoShi = getBaoShiSuiPian = 0;
        ES2.Save(getGeShu, geShuKey);
        ES2.Save(getZuanShi, zuanShiKey);
        ES2.Save(getChongWu, chongWuKey);
        ES2.Save(getJinHuaShi, jinHuaShiKey);
        ES2.Save(getMoShi, moShiKey);
        ES2.Save(getOuQi, ouQiKey);
        ES2.Save(getFeiQi, feiQiKey);
        ES2.Save(getBaoShi, baoShiKey);
        ES2.Save(getBaoShiSuiPian, baoShiSuiPianKey);

        nextTime = startTime;
        ES2.Save(nextTime, nextTimeKey);
        isLingQuChaoJiHongBao = false;
        ES2.Save(isLingQuChaoJiHongBao, chaoJiHongBaoKey);
    }

    /// <summary>
    /// Only the first three entries of each colour array are used, as RGB with default alpha. The
    /// sprite slots start empty and are filled only when their downloads finish, so readers may see
    /// null until then. HongBaoSprites must have at least two entries.
    /// </summary>
    public void PeiZhiHuoDong(HuoDongPeiZhi huoDong) {
        HuoDongName = huoDong.HuoDongName;
        StartCoroutine(DownSprite_Icon(huoDong.HuoDongIcon));
        StartCoroutine(DownString_NeiRong(huoDong.HuoDongNeiRong));
        huoDongUIColors = new Color[2];
        huoDongUIColors[0] = new Color(huoDong.HuoDongUIColor_00[0], huoDong.HuoDongUIColor_00[1], huoDong.HuoDongUIColor_00[2]);
        huoDongUIColors[1] = new Color(huoDong.HuoDongUIColor_01[0], huoDong.HuoDongUIColor_01[1], huoDong.HuoDongUIColor_01[2]);
        HuoDongKey = huoDong.HuoDongKey;
        // ZhuanHuanShiJianChuo turns the configured int array into a timestamp that can be
        // compared with TimeGetter.Instance.Time.
        startTime = TimeGetter.Instance.ZhuanHuanShiJianChuo(huoDong.HuoDongStartTime);
        chiXuTime = huoDong.HuoDongChiXuTime;
        hongBaoJianGeTime = huoDong.HongBaoJianGeTime;
        hongBaoSprites = new Sprite[2];
        StartCoroutine(DownSprite_00(huoDong.HongBaoSprites[0]));
        StartCoroutine(DownSprite_01(huoDong.HongBaoSprites[1]));
        zhongJiJiangLi = huoDong.SuperHongBaoJiangli_ZuanShi;
        chongWuID = huoDong.SuperHongBaoJiangli_ChongWu;
    }

    /// <summary>
    /// Downloads a texture and wraps all of it in a sprite with a centred pivot and point
    /// filtering. On a network error HuoDongIcon keeps its previous value.
    /// </summary>
    IEnumerator DownSprite_Icon(string url) {
        UnityWebRequest wr = new UnityWebRequest(url);
        DownloadHandlerTexture texDl = new DownloadHandlerTexture(true);
        wr.downloadHandler = texDl;

        yield return wr.SendWebRequest();

        int width = 200, high = 200;
        if (!wr.isNetworkError) {
            Texture2D t = new Texture2D(width, high);
            // The 200x200 texture made above is replaced by the downloaded one, so the sprite
            // takes its size from the download.
            t = texDl.texture;
            t.filterMode = FilterMode.Point;
            Sprite mSprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            HuoDongIcon = mSprite;
        }

    }
    /// <summary>
    /// Same download as DownSprite_Icon, but the result goes into slot 0 of hongBaoSprites.
    /// </summary>
    IEnumerator DownSprite_00(string url) {
        UnityWebRequest wr = new UnityWebRequest(url);
        DownloadHandlerTexture texDl = new DownloadHandlerTexture(true);
        wr.downloadHandler = texDl;

        yield return wr.SendWebRequest();

        int width = 200, high = 200;
        if (!wr.isNetworkError) {
            Texture2D t = new Texture2D(width, high);
            t = texDl.texture;
            t.filterMode = FilterMode.Point;
            Sprite mSprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            hongBaoSprites[0] = mSprite;
        }

    }
    /// <summary>
    /// Same again for slot 1 of hongBaoSprites.
    /// </summary>
    IEnumerator DownSprite_01(string url) {
        UnityWebRequest wr = new UnityWebRequest(url);
        DownloadHandlerTexture texDl = new DownloadHandlerTexture(true);
        wr.downloadHandler = texDl;

        yield return wr.SendWebRequest();

        int width = 200, high = 200;
        if (!wr.isNetworkError) {
            Texture2D t = new Texture2D(width, high);
            t = texDl.texture;
            t.filterMode = FilterMode.Point;
            Sprite mSprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            hongBaoSprites[1] = mSprite;
        }

    }
    /// <summary>
    /// Sets placeholder text before the first yield so the UI has something to show at once. On an
    /// HTTP or network error it shows a failure message, otherwise the response body.
    /// </summary>
    IEnumerator DownString_NeiRong(string url) {
        huoDongNeiRong = "\n正在获取内容，请稍等...\n";
        UnityWebRequest uwr = UnityWebRequest.Get(url);
        yield return uwr.SendWebRequest();
        if (uwr.isHttpError || uwr.isNetworkError) {
            huoDongNeiRong = "\n网络请求失败！或者网络错误！\n";
        }
        else {
            huoDongNeiRong = uwr.downloadHandler.text;
        }
    }
}
/// <summary>
/// Serializable event configuration consumed by PeiZhiHuoDong. HuoDongChiXuTime and
/// HongBaoJianGeTime use the same units as TimeGetter.Instance.Time, and their ratio bounds the
/// envelope count in AddGeShu.
/// </summary>
[System.Serializable]
public class HuoDongPeiZhi {
    public string HuoDongName;
    public string HuoDongIcon;
    public string HuoDongNeiRong;
    public float[] HuoDongUIColor_00;
    public float[] HuoDongUIColor_01;
    public string HuoDongKey;
    public int[] HuoDongStartTime;
    public long HuoDongChiXuTime;
    public int HongBaoJianGeTime;
    public string[] HongBaoSprites;
    public int SuperHongBaoJiangli_ZuanShi;
    public int SuperHongBaoJiangli_ChongWu;
}
