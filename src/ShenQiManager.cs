/*
 * Drives the upgrade panel for one ShenQi, chosen by the 1-based shenQiID into
 * ZhuangBeiPool.Instens.ShenQi. Init finds the text, image and resource objects by fixed child
 * paths; the stat texts, cost rows and sprites are then filled from the ShenQi. Level 10 is
 * treated as the cap: the cost block is hidden, the panel is stretched down, the maxed sprites are
 * used, and a failed upgrade reports the cap. Cost rows are rebuilt every frame so their red or
 * white color follows the player's stock. LevelUpShenQi refreshes everything after a successful
 * ShenQi.ShenQiLevelUp.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShenQiManager : MonoBehaviour {

    ShenQi shenQi;
    [SerializeField] RectTransform shenQiRTransform;
    [SerializeField] GameObject wuZiGO;

    public int shenQiID;
    /// <summary>
    /// Cached copy of ShenQi.ShenQiLevel, written only in SetShenQiShuXing; GetWuZi, SetShenQiImage
    /// and the failure branch of LevelUpShenQi read this copy, so SetShenQiShuXing must run before
    /// them.
    /// </summary>
    int shenQiLevel;

    Image shenQi_Guang_Image;
    public Sprite[] shenQi_Guang_Sprite;

    Image shenQi_Image;
    public Sprite[] shenQi_Sprite;


    Text shenQiLevelText;//神器等级
    Text shenQiDamageBeiShuText;//攻击倍数
    Text shenQiDamageCDText;//攻击速度增加
    Text shenQiJiNengCDText;//技能冷却减少
    Text shenQiDuoBiText;//技能躲避增加
    Text shenQiDuoBi_JiNengText;//技能躲避增加
    Text shenQiBaoJiText;//暴击机率增加

    //升级所需物资
    GameObject muCaiGO;
    /// <summary>
    /// Last nonzero wood cost shown; it keeps its old value when the cost turns zero or the cap is
    /// reached.
    /// </summary>
    long muCaiXiaoHao;
    Text muCaiShuLiangText;
    /// <summary>
    /// True when wood is not needed or the stock covers the cost; written by GetWuZi.
    /// </summary>
    bool muCaiBool;

    GameObject kuangShiGO;
    long kuangShiXiaoHao;
    Text kuangShiShuLiangText;
    bool kuangShiBool;

    GameObject zuanShiGO;
    int zuanShiXiaoHao;
    Text zuanShiShuLiangText;
    bool zuanShiBool;

    /// <summary>
    /// Costs copied from the ShenQi by SetWuZi on every call, which Update makes every frame.
    /// </summary>
    long wuZi_MuCai;
    long wuZi_KuangShi;
    int wuZi_ZuanShi;

    void Start() {
        // Init must come first: every later step writes to the components it finds, and
        // Transform.Find returns null if the child path is missing.
        Init();

        SetShenQiShuXing();
        SetWuZi();
        SetShenQiImage();
    }

    void Init() {
        // shenQiID is 1-based, so ID 1 reads ShenQi[0].
        shenQi = ZhuangBeiPool.Instens.ShenQi[shenQiID-1];

        shenQiLevelText = gameObject.transform.Find("ShenQi/Mask/ShuXing/Level/Text").GetComponent<Text>();
        shenQiDamageBeiShuText = gameObject.transform.Find("ShenQi/Mask/ShuXing/GongJi/Text").GetComponent<Text>();
        shenQiDamageCDText = gameObject.transform.Find("ShenQi/Mask/ShuXing/SuDu/Text").GetComponent<Text>();
        shenQiJiNengCDText = gameObject.transform.Find("ShenQi/Mask/ShuXing/JiNeng/Text").GetComponent<Text>();
        shenQiDuoBiText = gameObject.transform.Find("ShenQi/Mask/ShuXing/DuoBi/Text").GetComponent<Text>();
        shenQiDuoBi_JiNengText = gameObject.transform.Find("ShenQi/Mask/ShuXing/DuoBi_MoFa/Text").GetComponent<Text>();
        shenQiBaoJiText = gameObject.transform.Find("ShenQi/Mask/ShuXing/BaoJi/Text").GetComponent<Text>();


        muCaiGO = gameObject.transform.Find("WuZiXuQiu/WuZi/WuZi_MuCai").gameObject;
        muCaiShuLiangText = gameObject.transform.Find("WuZiXuQiu/WuZi/WuZi_MuCai/Text").GetComponent<Text>();

        kuangShiGO = gameObject.transform.Find("WuZiXuQiu/WuZi/WuZi_KuangShi").gameObject;
        kuangShiShuLiangText = gameObject.transform.Find("WuZiXuQiu/WuZi/WuZi_KuangShi/Text").GetComponent<Text>();

        zuanShiGO = gameObject.transform.Find("WuZiXuQiu/WuZi/WuZi_ZuanShi").gameObject;
        zuanShiShuLiangText = gameObject.transform.Find("WuZiXuQiu/WuZi/WuZi_ZuanShi/Text").GetComponent<Text>();

        shenQi_Image = gameObject.transform.Find("ShenQi/Mask/ShenQiMoXing/ShenQi_Image").GetComponent<Image>();
        shenQi_Guang_Image = gameObject.transform.Find("ShenQi/Mask/ShenQiMoXing/ShenQi_Guang").GetComponent<Image>();
    }

    void SetShenQiShuXing() {
        shenQiLevel = shenQi.ShenQiLevel;
        // At level 10 the cost block is hidden and the bottom offset drops from 400 to 40, so the
        // rect's lower edge moves down into the freed space.
        if (shenQiLevel == 10) {
            wuZiGO.SetActive(false);
            shenQiRTransform.offsetMin = new Vector2(shenQiRTransform.offsetMin.x, 40);
        }
        else {
            wuZiGO.SetActive(true);
            shenQiRTransform.offsetMin = new Vector2(shenQiRTransform.offsetMin.x, 400);
        }
        if (shenQiLevel == 10) {
            shenQiLevelText.text = "神器等级：" + shenQiLevel + " (满级)";
        }
        else {
            // Below the cap the label shows the next step, for example "神器等级：3 + 1".
            shenQiLevelText.text = "神器等级：" + shenQiLevel + " + 1";
        }
        shenQiDamageBeiShuText.text = "攻击力加成：" + (shenQi.ShenQiDamageUp) + "倍";
        // These values are treated as fractions and shown as percentages with one decimal, for
        // example 0.125 becomes "12.5%"; the damage bonus above is shown unscaled as a multiplier.
        shenQiDamageCDText.text = "攻击冷却减少：" + (shenQi.ShenQiDamageCdUp * 100).ToString("0.0") + "%";
        shenQiJiNengCDText.text = "技能冷却减少：" + (shenQi.ShenQiSpellCdUp * 100).ToString("0.0") + "%";
        shenQiDuoBiText.text = "物理躲避增加：" + (shenQi.ShenQiDuoBiUp * 100).ToString("0.0") + "%";
        shenQiDuoBi_JiNengText.text = "魔法躲避增加：" + (shenQi.ShenQiSpellDuoBiUp * 100).ToString("0.0") + "%";
        shenQiBaoJiText.text = "暴击机率增加：" + (shenQi.ShenQiBaoJiUp * 100).ToString("0.0") + "%";
    }

    void GetWuZi(long m, long k, int z) {
        // A zero cost or the level cap hides the row and counts it as met. Otherwise the row shows
        // the formatted amount, red when the cost exceeds the stock in ShengChanDataModel and
        // white when it does not; for example, a cost of 500 against 300 wood turns red.
        if (m == 0 || shenQiLevel == 10) {
            muCaiGO.SetActive(false);
            muCaiBool = true;
        }
        else {
            muCaiGO.SetActive(true);
            muCaiXiaoHao = m;
            muCaiShuLiangText.text = PlayerDataModel.HumanReadableByteCount(m);
            if (m > ShengChanDataModel.GetInstance().MuCaiShuLiang) {
                muCaiShuLiangText.color = Color.red;
                muCaiBool = false;
            }
            else {
                muCaiShuLiangText.color = Color.white;
                muCaiBool = true;
            }
        }

        // Ore follows the same rule, checked against KuangShiShuLiang.
        if (k == 0 || shenQiLevel == 10) {
            kuangShiGO.SetActive(false);
            kuangShiBool = true;
        }
        else {
            kuangShiGO.SetActive(true);
            kuangShiXiaoHao = k;
            kuangShiShuLiangText.text = PlayerDataModel.HumanReadableByteCount(k);
            if (k > ShengChanDataModel.GetInstance().KuangShiShuLiang) {
                kuangShiShuLiangText.color = Color.red;
                kuangShiBool = false;
            }
            else {
                kuangShiShuLiangText.color = Color.white;
                kuangShiBool = true;
            }
        }
        // Diamonds follow the same rule but are checked against PlayerDataModel.BaoShi instead of
        // the production stock.
        if (z == 0 || shenQiLevel == 10) {
            zuanShiGO.SetActive(false);
            zuanShiBool = true;
        }
        else {
            zuanShiGO.SetActive(true);
            zuanShiXiaoHao = z;
            zuanShiShuLiangText.text = PlayerDataModel.HumanReadableByteCount(z);
            if (z > PlayerDataModel.GetInstance().BaoShi) {
                zuanShiShuLiangText.color = Color.red;
                zuanShiBool = false;
            }
            else {
                zuanShiShuLiangText.color = Color.white;
                zuanShiBool = true;
            }
        }

    }

    /// <summary>
    /// 设置所需物资
    /// </summary>
    void SetWuZi() {
        // Reads the costs the ShenQi reports now, so the rows follow its state after a level
        // change.
        wuZi_MuCai = shenQi.NeedMuCai;
        wuZi_KuangShi = shenQi.NeedKuangShi;
        wuZi_ZuanShi = shenQi.NeedZuanShi;
        GetWuZi(wuZi_MuCai, wuZi_KuangShi, wuZi_ZuanShi);
    }

    void SetShenQiImage() {
        // Index 1 of both sprite arrays is the maxed look and index 0 the normal one, so each
        // array needs two entries; the glow tint depends on shenQiID, and IDs outside 1–6 keep the
        // previous color.
        if (shenQiLevel == 10) {
            shenQi_Image.sprite = shenQi_Sprite[1];
            shenQi_Guang_Image.sprite = shenQi_Guang_Sprite[1];
            switch (shenQiID) {
                case 1: shenQi_Guang_Image.color = new Color(1f, 0f, 1f); break;
                case 2: shenQi_Guang_Image.color = new Color(0.3f, 0.7f, 0.8f); break;
                case 3: shenQi_Guang_Image.color = new Color(1f, 0.68f, 0f); break;
                case 4: shenQi_Guang_Image.color = new Color(1f, 0.4f, 0f); break;
                case 5: shenQi_Guang_Image.color = new Color(1f, 0f, 1f); break;
                case 6: shenQi_Guang_Image.color = new Color(1f, 0f, 0f); break;
                default:
                    break;
            }
        }
        else {
            shenQi_Image.sprite = shenQi_Sprite[0];
            shenQi_Guang_Image.sprite = shenQi_Guang_Sprite[0];
            switch (shenQiID) {
                case 1: shenQi_Guang_Image.color = new Color(0f, 1f, 1f); break;
                case 2: shenQi_Guang_Image.color = new Color(0.5f, 0.5f, 0f); break;
                case 3: shenQi_Guang_Image.color = new Color(0.5f, 1f, 0f); break;
                case 4: shenQi_Guang_Image.color = new Color(0f, 0.5f, 1f); break;
                case 5: shenQi_Guang_Image.color = new Color(0f, 1f, 1f); break;
                case 6: shenQi_Guang_Image.color = new Color(1f, 0.5f, 0f); break;
                default:
                    break;
            }

        }
    }

    public void LevelUpShenQi() {
        // On success the stats, costs and sprites are rebuilt in this order, because the last two
        // read the shenQiLevel that SetShenQiShuXing refreshes.
        if (shenQi.ShenQiLevelUp()) {
            TiShiManager.Instens.SetTiShi("神器等级+1");
            SetShenQiShuXing();
            SetWuZi();
            SetShenQiImage();

            XuanZeGuanKa.Instens.SetDiTuJianZhuText();
        }
        else {
            // The cached level separates the cap from a lack of resources; any other refusal from
            // ShenQiLevelUp is also reported as missing resources.
            if (shenQiLevel == 10) {
                TiShiManager.Instens.SetCuoWuTiShi("神器等级已上限!!");
            }
            else {
                TiShiManager.Instens.SetCuoWuTiShi("物资不足!!");
            }
        }
    }

    /// <summary>
    /// Rebuilding the costs each frame keeps the red and white coloring current when resources
    /// change while the panel is open.
    /// </summary>
    void Update() {
        SetWuZi();
    }
}
