/// <summary>
/// Singleton holding a timed ShengMingShu activation with a higher HuangJin tier, plus auto-refresh
/// settings, saved through ES2 under keys built by JiaMi.Encrypt_New. Load fills the state, either
/// from ShuJuDate's record or from ES2 depending on PlayerData's DateLoadLeiXing. While loading, it
/// clears the activation once the expiry has passed and resets the GuoShi claim flag once its reset
/// time arrives. Activation and renewal set an expiry ahead of TimeGetter's time, counted at
/// 86,400,000 units per day. The bonus getters derive their values only from isJiHuo and
/// isHuangJin.
/// </summary>
public class ShengMingShuDate {
    private int jiHuoCiShu;

    /// <summary>
    /// These flags and settings are static, so they belong to the class rather than to the one
    /// object that GetIntance hands out.
    /// </summary>
    private static bool isJiHuo;

    private static bool isHuangJin;

    private static bool isZiDongShua;

    private static float ziDongTime;

    private static bool isZiDongJiangLi;

    /// <summary>
    /// Expiry timestamp in TimeGetter.Instance.Time units; it is 0 when nothing was stored, which
    /// counts as expired once a time is available.
    /// </summary>
    private static long guoQiTime;

    private bool guoShiIsLingQu;

    /// <summary>
    /// The time at which the GuoShi claim flag is cleared again; it comes from
    /// TimeGetter.ChongZhiTime.
    /// </summary>
    private long chongZhiGuoShiTime;

    private string jiHuoCiShuKey_New;

    private string isJiHuoKey_New;

    private string isHuangJinKey_New;

    private string isZiDongKey_New;

    private string ziDongTimeKey_New;

    private string isZiDongJiangLiKey_New;

    private string guoQiKey_New;

    private const string shuMiMa = "HTGFROKU";

    private float ziYuanCD;

    private int ziYuanChanLiang;

    private const int baoShiTiLiJiaCheng = 20;

    private const float baoShiNextCengJiaCheng = 0.03f;

    private const int yaoShiMaxUP = 25;

    private const int siLiaoMaxUP = 99;

    private const int chongWuCaoCong = 2;

    private const float zhuaBuNengLi = 1.3f;

    private const int guangGaoMax = 30;

    private const float jiChengLv = 0.15f;

    private const int guoShi = 50;

    private const long paiQian = 1L;

    private const int paiQianCiShujiaCheng = 1;

    private const int waWaBiUp = 2;

    private const int moShiKuTiLiUp = 2;

    private const int moShiTiLiKuCunUp = 3;

    private const float moShiKuXingDongUp = 1f;

    private static ShengMingShuDate _instance;

    /// <summary>
    /// Both GuoShi keys use a different second argument to Encrypt_New from the other keys, and
    /// they are built at construction instead of being rebuilt before each use.
    /// </summary>
    private string guoShiLingQuKey = JiaMi.Encrypt_New("ShouHuoGuoShi_Key", "YHTGOLQA");

    private string chongZhiGuoShiTimeKey = JiaMi.Encrypt_New("GuoShiChongZhi_Key", "YHTGOLQA");

    private ShengMingShuDate() {
    }

    public int JiHuoCiShu {
        get {
            return jiHuoCiShu;
        }
    }

    public bool IsJiHuo {
        get {
            return isJiHuo;
        }
    }

    public bool IsHuangJin {
        get {
            return isHuangJin;
        }
    }

    public bool IsZiDongShua {
        get {
            return isZiDongShua;
        }
    }

    public float ZiDongTime {
        get {
            return ziDongTime;
        }
    }

    public bool IsZiDongJiangLi {
        get {
            return isZiDongJiangLi;
        }
    }

    public long GuoQiTime {
        get {
            return guoQiTime;
        }
    }

    public bool GuoShiIsLingQu {
        get {
            return guoShiIsLingQu;
        }
    }

    public long ChongZhiGuoShiTime {
        get {
            return chongZhiGuoShiTime;
        }
    }

    /// <summary>
    /// Marks the GuoShi reward as claimed and saves the flag; ChongZhiGuoShi clears it again.
    /// </summary>
    public void ZhaiGuoShi() {
        guoShiIsLingQu = true;
        ES2.Save(guoShiIsLingQu, guoShiLingQuKey);
    }

    /// <summary>
    /// Clears the claim flag and stores the next reset time, so Load resets the flag again only
    /// after that time passes.
    /// </summary>
    public void ChongZhiGuoShi() {
        guoShiIsLingQu = false;
        ES2.Save(guoShiIsLingQu, guoShiLingQuKey);
        chongZhiGuoShiTime = TimeGetter.Instance.ChongZhiTime();
        ES2.Save(chongZhiGuoShiTime, chongZhiGuoShiTimeKey);
    }

    /// <summary>
    /// Whole days left: the difference divided by 1000 and then by 86400, truncated toward zero.
    /// For example, 216,000,000 left gives 216,000 and then 2. It returns 0 when the time is -1,
    /// and it becomes negative once a full day past expiry.
    /// </summary>
    public long GuoQiDay {
        get {
            return TimeGetter.Instance.Time == -1L ? 0L : (GuoQiTime - TimeGetter.Instance.Time) / 1000L / 86400L;
        }
    }

    /// <summary>
    /// When DateLoadLeiXing is true, the activation data comes from ShuJuDate's record, where 1u
    /// means true; otherwise it comes from ES2. The auto-refresh settings after the branch are
    /// always read from ES2.
    /// </summary>
    public void Load() {
        if (PlayerData.GetInstance().DateLoadLeiXing) {
            jiHuoCiShu = (int) ShuJuDate.Instance.ShengMingShuDateShuJu.JiHuoCiShu;
            guoQiTime = (long) ShuJuDate.Instance.ShengMingShuDateShuJu.GuoQiTime;
            // With time -1, only the count and expiry are read here, so isJiHuo, isHuangJin and
            // the claim flag keep their current values.
            if (TimeGetter.Instance.Time != -1L) {
                if (TimeGetter.Instance.Time >= GuoQiTime) {
                    SMSKuWei();
                } else {
                    isJiHuo = ShuJuDate.Instance.ShengMingShuDateShuJu.IsJiHuo == 1u ? true : false;
                    // HuangJin is read only for an active tree; otherwise it keeps its previous
                    // value.
                    if (isJiHuo) {
                        isHuangJin = ShuJuDate.Instance.ShengMingShuDateShuJu.IsHuangJin == 1u ? true : false;
                    }

                    chongZhiGuoShiTime = (long) ShuJuDate.Instance.ShengMingShuDateShuJu.GuoShiChongZhiTime;
                    if (isJiHuo) {
                        // Once the reset time has passed, the claim flag is cleared and a new
                        // reset time is stored; before that, the saved flag is used.
                        if (TimeGetter.Instance.Time >= chongZhiGuoShiTime) {
                            ChongZhiGuoShi();
                        } else {
                            guoShiIsLingQu = ShuJuDate.Instance.ShengMingShuDateShuJu.GuoShiIsLingQu == 1u ? true : false;
                        }
                    }
                }
            }
        } else {
            // The key fields stay null until a method sets them, so they are rebuilt before being
            // used here.
            jiHuoCiShuKey_New = JiaMi.Encrypt_New("ShengMingShuJiHuoCiShu_Key", "HTGFROKU");
            isJiHuoKey_New = JiaMi.Encrypt_New("ShengMingShuJiHuo_Key", "HTGFROKU");
            isHuangJinKey_New = JiaMi.Encrypt_New("ShengMingShuHuangJin_Key", "HTGFROKU");
            guoQiKey_New = JiaMi.Encrypt_New("ShengMingShuGuoQiTime_Key", "HTGFROKU");
            // Missing keys fall back to a count of 0, an inactive tree and an expiry of 0.
            if (ES2.Exists(jiHuoCiShuKey_New)) {
                jiHuoCiShu = ES2.Load<int>(jiHuoCiShuKey_New);
            } else {
                jiHuoCiShu = 0;
            }

            if (ES2.Exists(isJiHuoKey_New)) {
                isJiHuo = ES2.Load<bool>(isJiHuoKey_New);
            } else {
                isJiHuo = false;
            }

            if (isJiHuo) {
                if (ES2.Exists(isHuangJinKey_New)) {
                    isHuangJin = ES2.Load<bool>(isHuangJinKey_New);
                } else {
                    isHuangJin = false;
                }
            }

            if (ES2.Exists(guoQiKey_New)) {
                guoQiTime = ES2.Load<long>(guoQiKey_New);
            } else {
                guoQiTime = 0L;
            }

            // With a stored or default expiry of 0, any non-negative time deactivates the tree
            // here.
            if (TimeGetter.Instance.Time != -1L && TimeGetter.Instance.Time >= GuoQiTime) {
                SMSKuWei();
            }

            if (ES2.Exists(chongZhiGuoShiTimeKey)) {
                chongZhiGuoShiTime = ES2.Load<long>(chongZhiGuoShiTimeKey);
            } else {
                chongZhiGuoShiTime = 0L;
            }

            // The claim flag is handled only for an active tree with a valid time; SMSKuWei above
            // has already cleared isJiHuo if it expired.
            if (isJiHuo && TimeGetter.Instance.Time != -1L) {
                if (TimeGetter.Instance.Time >= chongZhiGuoShiTime) {
                    ChongZhiGuoShi();
                } else if (ES2.Exists(guoShiLingQuKey)) {
                    guoShiIsLingQu = ES2.Load<bool>(guoShiLingQuKey);
                } else {
                    guoShiIsLingQu = false;
                }
            }
        }

        isZiDongKey_New = JiaMi.Encrypt_New("IsZiDongShua_Key", "HTGFROKU");
        ziDongTimeKey_New = JiaMi.Encrypt_New("ZiDongTime_Key", "HTGFROKU");
        isZiDongJiangLiKey_New = JiaMi.Encrypt_New("IsZiDongJiangLi_Key", "HTGFROKU");
        // This prefers the encrypted key; otherwise it moves a value found under the plain key to
        // the encrypted key and deletes the plain one. With neither key present, auto-refresh
        // defaults to on.
        if (ES2.Exists(isZiDongKey_New)) {
            isZiDongShua = ES2.Load<bool>(isZiDongKey_New);
        } else if (ES2.Exists("IsZiDongShua_Key")) {
            isZiDongShua = ES2.Load<bool>("IsZiDongShua_Key");
            ES2.Save(isZiDongShua, isZiDongKey_New);
            ES2.Delete("IsZiDongShua_Key");
        } else {
            isZiDongShua = true;
        }

        // The interval defaults to 6; SetZiDongTime keeps it between 1 and 10.
        if (ES2.Exists(ziDongTimeKey_New)) {
            ziDongTime = ES2.Load<float>(ziDongTimeKey_New);
        } else {
            ziDongTime = 6f;
        }

        if (ES2.Exists(isZiDongJiangLiKey_New)) {
            isZiDongJiangLi = ES2.Load<bool>(isZiDongJiangLiKey_New);
        } else {
            isZiDongJiangLi = false;
        }
    }

    /// <summary>
    /// Clears both tier flags and saves them; the count and expiry stay as they are, so
    /// ShengMingShuXuMing then restarts from the current time.
    /// </summary>
    public void SMSKuWei() {
        isJiHuoKey_New = JiaMi.Encrypt_New("ShengMingShuJiHuo_Key", "HTGFROKU");
        isJiHuo = false;
        ES2.Save(isJiHuo, isJiHuoKey_New);
        isHuangJinKey_New = JiaMi.Encrypt_New("ShengMingShuHuangJin_Key", "HTGFROKU");
        isHuangJin = false;
        ES2.Save(isHuangJin, isHuangJinKey_New);
    }

    /// <summary>
    /// Multiplier of 1 when inactive, 0.5 when active, and 0.25 with HuangJin.
    /// </summary>
    public float ZiYuanCD {
        get {
            float huangJinHengCheng = isHuangJin ? 0.5f : 1f;
            return isJiHuo ? 0.5f * huangJinHengCheng : 1f;
        }
    }

    /// <summary>
    /// This depends only on isHuangJin, returning 2 with it and 1 without.
    /// </summary>
    public int ZiYuanChanLiang {
        get {
            return isHuangJin ? 2 : 1;
        }
    }

    /// <summary>
    /// Most getters below follow one pattern: 0 when inactive, the base value when active, and the
    /// base times the HuangJin factor with HuangJin; here that gives 0, 3 or 6.
    /// </summary>
    public int BaoXiangShu {
        get {
            int huangJinHengCheng = isHuangJin ? 2 : 1;
            return isJiHuo ? 3 * huangJinHengCheng : 0;
        }
    }

    public int BaoShiTiLiJiaCheng {
        get {
            int huangJinHengCheng = isHuangJin ? 2 : 1;
            return isJiHuo ? 20 * huangJinHengCheng : 0;
        }
    }

    public float BaoShiNextCengJiaCheng {
        get {
            int huangJinHengCheng = isHuangJin ? 2 : 1;
            return isJiHuo ? 0.03f * huangJinHengCheng : 0f;
        }
    }

    public int YaoShiMaxUP {
        get {
            int huangJinHengCheng = isHuangJin ? 3 : 1;
            return isJiHuo ? 25 * huangJinHengCheng : 0;
        }
    }

    public int SiLiaoMaxUP {
        get {
            int huangJinHengCheng = isHuangJin ? 3 : 1;
            return isJiHuo ? 99 * huangJinHengCheng : 0;
        }
    }

    public int ChongWuCaoCong {
        get {
            int huangJinHengCheng = isHuangJin ? 2 : 1;
            return isJiHuo ? 2 * huangJinHengCheng : 0;
        }
    }

    /// <summary>
    /// Gives 1 when inactive, 1.3 when active, and 1.3 × 1.3 = 1.69 with HuangJin.
    /// </summary>
    public float ZhuaBuNengLi {
        get {
            float huangJinHengCheng = isHuangJin ? 1.3f : 1f;
            return isJiHuo ? 1.3f * huangJinHengCheng : 1f;
        }
    }

    public int GuangGaoMax {
        get {
            int huangJinHengCheng = isHuangJin ? 2 : 1;
            return isJiHuo ? 30 * huangJinHengCheng : 0;
        }
    }

    /// <summary>
    /// Gives 0.1 when inactive and 0.15 when active; HuangJin has no effect.
    /// </summary>
    public float JiChengLv {
        get {
            return isJiHuo ? 0.15f : 0.1f;
        }
    }

    public int GuoShi {
        get {
            int huangJinHengCheng = isHuangJin ? 2 : 1;
            return isJiHuo ? 50 * huangJinHengCheng : 0;
        }
    }

    /// <summary>
    /// The factor is added rather than multiplied: 1 when inactive, 2 when active, 3 with HuangJin.
    /// </summary>
    public long PaiQian {
        get {
            long huangJinHengCheng = isHuangJin ? 2 : 1;
            return isJiHuo ? 1L + huangJinHengCheng : 1L;
        }
    }

    public int PaiQianCiShuJiaCheng {
        get {
            int jiaCheng = isHuangJin ? 5 : 2;
            return isJiHuo ? jiaCheng : 1;
        }
    }

    /// <summary>
    /// The inactive value is 1 here rather than 0, giving 1, 2 or 4.
    /// </summary>
    public int WaWaBiUp {
        get {
            int huangJinHengCheng = isHuangJin ? 2 : 1;
            return isJiHuo ? 2 * huangJinHengCheng : 1;
        }
    }

    public int MoShiKuTiLiUp {
        get {
            int huangJinHengCheng = isHuangJin ? 2 : 1;
            return isJiHuo ? 2 * huangJinHengCheng : 0;
        }
    }

    public int MoShiTiLiKuCunUp {
        get {
            int huangJinHengCheng = isHuangJin ? 2 : 1;
            return isJiHuo ? 3 * huangJinHengCheng : 0;
        }
    }

    /// <summary>
    /// Gives 1 when inactive, 0.5 when active, and 0.25 with HuangJin.
    /// </summary>
    public float MoShiKuXingDongUp {
        get {
            float huangJinHengCheng = isHuangJin ? 0.25f : 0.5f;
            return isJiHuo ? 1f * huangJinHengCheng : 1f;
        }
    }

    public void SetZiDongShua() {
        isZiDongKey_New = JiaMi.Encrypt_New("IsZiDongShua_Key", "HTGFROKU");
        isZiDongShua = !isZiDongShua;
        ES2.Save(isZiDongShua, isZiDongKey_New);
    }

    /// <summary>
    /// An argument of 1 adds one; any other value subtracts one. The result is clamped to 1..10 and
    /// saved, so 10 stays 10 on an increase and 1 stays 1 on a decrease.
    /// </summary>
    public void SetZiDongTime(int l) {
        ziDongTimeKey_New = JiaMi.Encrypt_New("ZiDongTime_Key", "HTGFROKU");
        if (l == 1) {
            ++ziDongTime;
            if (ziDongTime > 10f) {
                ziDongTime = 10f;
            }
        } else {
            --ziDongTime;
            if (ziDongTime < 1f) {
                ziDongTime = 1f;
            }
        }

        ES2.Save(ziDongTime, ziDongTimeKey_New);
    }

    public void SetZiDongJiangLi() {
        isZiDongJiangLiKey_New = JiaMi.Encrypt_New("IsZiDongJiangLi_Key", "HTGFROKU");
        isZiDongJiangLi = !isZiDongJiangLi;
        ES2.Save(isZiDongJiangLi, isZiDongJiangLiKey_New);
    }

    public void JiHuoShengMingShu() {
        JiHuoShu(true, false);
    }

    public void JiHuoHuangJinShu() {
        JiHuoShu(true, true);
    }

    /// <summary>
    /// With a valid time, this increments the count, sets both tier flags from the arguments, and
    /// sets the expiry 30 × 86,400,000 after now. Any remaining time is replaced, not extended. It
    /// saves each value and asks ShuJuDate for a save. With time -1 it only shows an error tip and
    /// changes nothing.
    /// </summary>
    private void JiHuoShu(bool l, bool h) {
        if (TimeGetter.Instance.Time != -1L) {
            jiHuoCiShuKey_New = JiaMi.Encrypt_New("ShengMingShuJiHuoCiShu_Key", "HTGFROKU");
            isJiHuoKey_New = JiaMi.Encrypt_New("ShengMingShuJiHuo_Key", "HTGFROKU");
            isHuangJinKey_New = JiaMi.Encrypt_New("ShengMingShuHuangJin_Key", "HTGFROKU");
            guoQiKey_New = JiaMi.Encrypt_New("ShengMingShuGuoQiTime_Key", "HTGFROKU");
            ++jiHuoCiShu;
            ES2.Save(jiHuoCiShu, jiHuoCiShuKey_New);
            isJiHuo = l;
            ES2.Save(isJiHuo, isJiHuoKey_New);
            isHuangJin = h;
            ES2.Save(isHuangJin, isHuangJinKey_New);
            guoQiTime = TimeGetter.Instance.Time + 86400000L * 30;
            ES2.Save(guoQiTime, guoQiKey_New);
            ShuJuDate.Instance.YanShiSaveGame();
        } else {
            TiShiManager.Instens.SetCuoWuTiShi("没有链接网络，激活失败！");
        }
    }

    /// <summary>
    /// Spends the cost only when BaoShi is at least needZuanShi; for example, 100 against a need of
    /// 100 succeeds. It sets HuangJin without changing the activation flag or the expiry.
    /// </summary>
    public bool UpHuangJinShu(int needZuanShi) {
        if (PlayerDataModel.GetInstance().BaoShi >= needZuanShi) {
            PlayerDataModel.GetInstance().RemoveZuanShi(needZuanShi);
            isHuangJinKey_New = JiaMi.Encrypt_New("ShengMingShuHuangJin_Key", "HTGFROKU");
            isHuangJin = true;
            ES2.Save(isHuangJin, isHuangJinKey_New);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true when already active, after adding the days to the current expiry. Otherwise it
    /// activates the tree and counts the expiry from now, then returns false. The product is a
    /// long, so 30 days gives 2,592,000,000 with no int overflow.
    /// </summary>
    public bool ShengMingShuXuMing(int day) {
        isJiHuoKey_New = JiaMi.Encrypt_New("ShengMingShuJiHuo_Key", "HTGFROKU");
        guoQiKey_New = JiaMi.Encrypt_New("ShengMingShuGuoQiTime_Key", "HTGFROKU");
        long zengJiaTime = day * 86400000L;
        if (isJiHuo) {
            guoQiTime += zengJiaTime;
            ES2.Save(guoQiTime, guoQiKey_New);
            return true;
        }

        isJiHuo = true;
        ES2.Save(isJiHuo, isJiHuoKey_New);
        guoQiTime = TimeGetter.Instance.Time + zengJiaTime;
        ES2.Save(guoQiTime, guoQiKey_New);
        return false;
    }

    /// <summary>
    /// Only a time strictly later than the expiry counts as expired, and that case also deactivates
    /// the tree.
    /// </summary>
    public bool IsGuoQi() {
        if (TimeGetter.Instance.Time > guoQiTime) {
            SMSKuWei();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Creates the single object on the first call; Load is not called here, so callers must load
    /// it themselves.
    /// </summary>
    public static ShengMingShuDate GetIntance() {
        if (_instance == null) {
            _instance = new ShengMingShuDate();
        }

        return _instance;
    }
}
