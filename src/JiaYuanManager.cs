/*
 * Runs the home-base panel. It unlocks building buttons by stage progress, shows home level,
 * population and offline wood and ore stock, and lists the wood, ore and gem cost of the next home
 * upgrade. Start sets the button states once from GuanKaLevel and hooks up the restock button.
 * SetText and SetWuZi then fill the labels, and Update calls both every frame so they follow
 * ShengChanDataModel and PlayerDataModel as those change. LeveUpJiaYuan asks the data model to do
 * the upgrade and reports the outcome through TiShiManager.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 家园，生成器、建造升级按钮
/// </summary>
public class JiaYuanManager : MonoBehaviour
{
    public GameObject xuanZeGuanKaGO;

    XuanZeGuanKa xuanZeGuanKa;

    public Text jiaYuanLevel;
    public Text jiaYuanRenKou_Max;
    public Text jiaYuanRenKou_KongXian;

    /// <summary>
    /// 木材和矿产的离线数目文字显示
    /// </summary>
    public Text liXianMuCaiText;
    public Text liXianKuangShiText;

    public GameObject muCaiGO;
    /// <summary>
    /// The cost fields and the matching bools are written by GetWuZi. A bool is true when the
    /// player holds enough of that resource or when none is needed.
    /// </summary>
    private long muCaiXiaoHao;
    private Text muCaiShuLiangText;
    private bool muCaiBool;

    public GameObject kuangShiGO;
    private long kuangShiXiaoHao;
    private Text kuangShiShuLiangText;
    private bool kuangShiBool;

    public GameObject zuanShiGO;
    private int zuanShiXiaoHao;
    private Text zuanShiShuLiangText;
    private bool zuanShiBool;

    private long wuZi_MuCai;

    private long wuZi_KuangShi;

    private int wuZi_ZuanShi;

    public Button jiaYuanButton;
    public Button cunZhuangButton;
    public Image cunZhuangImage;
    public Button duanZaoButton;
    public Button duanZaoDiTuButton;
    public Image duanZaoImage;
    public Button zhaoMuButton;
    public Button zhaoMuDiTuButton;
    public Image zhaoMuImage;

    public Button buHuoButton;

    void Start()
    {
        Init();

        // The stage level must be strictly above 10. At level 10 the home, village and forge
        // buttons are still disabled; at 11 they unlock.
        if (PlayerDataModel.GetInstance().GuanKaLevel > 10)
        {
            cunZhuangImage.color = Color.white;
            duanZaoImage.color = Color.white;

            jiaYuanButton.interactable = true;
            cunZhuangButton.interactable = true;
            duanZaoButton.interactable = true;
            duanZaoDiTuButton.interactable = true;
        }
        else
        {
            // Locked buttons get a half-transparent black image colour to show they are
            // unavailable.
            cunZhuangImage.color = new Color(0f, 0f, 0f, 0.5f);
            duanZaoImage.color = new Color(0f, 0f, 0f, 0.5f);

            jiaYuanButton.interactable = false;
            cunZhuangButton.interactable = false;
            duanZaoButton.interactable = false;
            duanZaoDiTuButton.interactable = false;
        }

        // Recruiting unlocks on its own threshold, at stage level 16 and above.
        if (PlayerDataModel.GetInstance().GuanKaLevel > 15)
        {
            zhaoMuImage.color = Color.white;

            zhaoMuButton.interactable = true;
            zhaoMuDiTuButton.interactable = true;
        }
        else
        {
            zhaoMuImage.color = new Color(0f, 0f, 0f, 0.5f);

            zhaoMuButton.interactable = false;
            zhaoMuDiTuButton.interactable = false;
        }

        SetText();

        SetWuZi();

        // The listener is added once, in Start. Adding it again elsewhere would make one click run
        // BuHuo twice.
        buHuoButton.onClick.AddListener(BuHuo);
    }

    /// <summary>
    /// Restocks wood, then ore, through the data model and refreshes the labels. The cost rows
    /// refresh on the next Update.
    /// </summary>
    void BuHuo()
    {
        ShengChanDataModel.GetInstance().BuChongMuCai();
        ShengChanDataModel.GetInstance().BuChongKuangShi();

        SetText();
    }

    private void Init()
    {
        muCaiShuLiangText = muCaiGO.transform.Find("Text").GetComponent<Text>();
        kuangShiShuLiangText = kuangShiGO.transform.Find("Text").GetComponent<Text>();
        zuanShiShuLiangText = zuanShiGO.transform.Find("Text").GetComponent<Text>();

        xuanZeGuanKa = xuanZeGuanKaGO.GetComponent<XuanZeGuanKa>();
    }

    private void SetText()
    {
        jiaYuanLevel.text = "等级：" + ShengChanDataModel.GetInstance().JiaYuanLevel;

        jiaYuanRenKou_Max.text = "人口上限：" + ShengChanDataModel.GetInstance().JiaYuanRenKouMax;

        jiaYuanRenKou_KongXian.text = "闲置人口：" + ShengChanDataModel.GetInstance().RenKou_JiaYuan;


        // Offline wood is shown as current/max, with both values formatted by
        // HumanReadableByteCount.
        liXianMuCaiText.text = "离线木材：" + PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().MuCaiShuLiang_LiXian) + "/" + PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().MuCaiShuLiang_LiXian_Max);

        // The text is green while offline stock is below its cap and red once it reaches or passes
        // the cap.
        if (ShengChanDataModel.GetInstance().MuCaiShuLiang_LiXian < ShengChanDataModel.GetInstance().MuCaiShuLiang_LiXian_Max)
        {
            liXianMuCaiText.color = Color.green;

        }
        else
        {
            liXianMuCaiText.color = Color.red;
        }


        liXianKuangShiText.text = "离线矿石：" + PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiShuLiang_LiXian) + "/" + PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiShuLiang_LiXian_Max);

        if (ShengChanDataModel.GetInstance().KuangShiShuLiang_LiXian < ShengChanDataModel.GetInstance().KuangShiShuLiang_LiXian_Max)
        {
            liXianKuangShiText.color = Color.green;

        }
        else
        {
            liXianKuangShiText.color = Color.red;
        }
    }

    /// <summary>
    /// 获取需求物资
    /// </summary>
    private void GetWuZi(long m, long k, int z)
    {
        // A cost of 0 hides that resource's row and counts the resource as enough.
        if (m == 0)
        {

            muCaiGO.SetActive(false);

            muCaiBool = true;
        }
        else
        {
            muCaiGO.SetActive(true);

            muCaiXiaoHao = m;

            muCaiShuLiangText.text = PlayerDataModel.HumanReadableByteCount(m);

            // The row turns red with a false flag only when the cost exceeds the stock. An equal
            // amount counts as enough: a cost of 500 against 500 wood stays white.
            if (m > ShengChanDataModel.GetInstance().MuCaiShuLiang)
            {
                muCaiShuLiangText.color = Color.red;

                muCaiBool = false;

            }
            else
            {
                muCaiShuLiangText.color = Color.white;

                muCaiBool = true;
            }
        }

        if (k == 0)
        {

            kuangShiGO.SetActive(false);

            kuangShiBool = true;
        }
        else
        {
            kuangShiGO.SetActive(true);

            kuangShiXiaoHao = k;

            kuangShiShuLiangText.text = PlayerDataModel.HumanReadableByteCount(k);

            if (k > ShengChanDataModel.GetInstance().KuangShiShuLiang)
            {
                kuangShiShuLiangText.color = Color.red;

                kuangShiBool = false;
            }
            else
            {
                kuangShiShuLiangText.color = Color.white;

                kuangShiBool = true;
            }
        }

        if (z == 0)
        {
            zuanShiGO.SetActive(false);

            zuanShiBool = true;
        }
        else
        {
            zuanShiGO.SetActive(true);

            zuanShiXiaoHao = z;

            zuanShiShuLiangText.text = PlayerDataModel.HumanReadableByteCount(z);

            // Gems are checked against PlayerDataModel.BaoShi, not against a ShengChanDataModel
            // field.
            if (z > PlayerDataModel.GetInstance().BaoShi)
            {
                zuanShiShuLiangText.color = Color.red;

                zuanShiBool = false;
            }
            else
            {
                zuanShiShuLiangText.color = Color.white;

                zuanShiBool = true;
            }
        }
    }

    /// <summary>
    /// 获取需求物资
    /// </summary>
    private void SetWuZi()
    {
        // The next upgrade's costs are read fresh on each call, so the new costs appear right
        // after a successful level-up.
        wuZi_MuCai = ShengChanDataModel.GetInstance().JiaYuanNeedMuCai;
        wuZi_KuangShi = ShengChanDataModel.GetInstance().JiaYuanNeedKuangShi;
        wuZi_ZuanShi = ShengChanDataModel.GetInstance().JiaYuanNeedZuanShi;

        GetWuZi(wuZi_MuCai, wuZi_KuangShi, wuZi_ZuanShi);
    }

    #region 家园建造后效果，暂时都是家园建筑等级+1
    public void LeveUpJiaYuan()
    {
        // JiaYuanLevelUp reports whether the upgrade happened. This class deducts no resources
        // itself.
        if (ShengChanDataModel.GetInstance().JiaYuanLevelUp())
        {
            TiShiManager.Instens.SetTiShi("家园等级+1");

            SetText();

            SetWuZi();
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("物资不足!!");
        }
    }
    #endregion

    /// <summary>
    /// Costs are refreshed before the text each frame.
    /// </summary>
    void Update()
    {
        SetWuZi();

        SetText();
    }
}
