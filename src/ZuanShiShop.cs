/*
 * Drives the diamond shop panel. Six purchase callbacks credit a base diamond amount times the
 * current event multiplier, and each buy button is disabled whenever its credit would push the
 * balance past the cap. Start picks the notice text and wires the buttons; Start and OnEnable both
 * recheck the cap and look up a purchase event, and Update rechecks the cap every frame and
 * refreshes the event countdown. An event applies only when a real time is known and is earlier
 * than the event's end time. Tapping the title five times in the Level_GuanKa scene opens the
 * support panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ZuanShiShop : MonoBehaviour
{
    [SerializeField]
    private Text tiShiText;
    [SerializeField]
    private Button zhiFuButton01;
    [SerializeField]
    private Button zhiFuButton02;
    [SerializeField]
    private Button zhiFuButton03;
    [SerializeField]
    private Button zhiFuButton04;
    [SerializeField]
    private Button zhiFuButton05;
    [SerializeField]
    private Button zhiFuButton06;
    [SerializeField]
    private Button taiTouButton;

    public GameObject ZhiChiUIGO;
    public GameObject ZhiFuZheZhao;

    /// <summary>
    /// Taps on the title counted toward opening the support panel.
    /// </summary>
    private int t = 0;
    private NeiGouHuoDongClass huoDongClass;
    public Button HuoDongTiShiButton;
    public Text HuoDongName;
    public Text HuoDongTime;
    public Text[] HuoDongZengYiBeiShuTexts;
    /// <summary>
    /// Multiplier applied to every purchase amount and to the cap check; 1 when no event is active.
    /// </summary>
    private int huoDongBeiShu = 1;
    /// <summary>
    /// True while an event is active; tells Update to refresh the countdown text.
    /// </summary>
    private bool isDaoJiShi;

    /// <summary>
    /// Credits 120 diamonds times the multiplier, records them as purchased diamonds, bumps the
    /// purchase count and shows a message; with a multiplier of 2 this credits 240. The other five
    /// callbacks differ only in base amount and statement order.
    /// </summary>
    public void zhiFuChengGong01()
    {
        int zuanshi = 120 * huoDongBeiShu;
        PlayerDataModel.GetInstance().AddZuanShi(zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
        TiShiManager.Instens.SetTiShi("购买成功，获得钻石+" + zuanshi);
    }
    public void zhiFuChengGong02()
    {
        int zuanshi = 300 * huoDongBeiShu;
        PlayerDataModel.GetInstance().AddZuanShi(zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(zuanshi);
        TiShiManager.Instens.SetTiShi("购买成功，获得钻石+" + zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
    }
    public void zhiFuChengGong03()
    {
        int zuanshi = 1800 * huoDongBeiShu;
        PlayerDataModel.GetInstance().AddZuanShi(zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(zuanshi);
        TiShiManager.Instens.SetTiShi("购买成功，获得钻石+" + zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
    }
    public void zhiFuChengGong05()
    {
        int zuanshi = 5120 * huoDongBeiShu;
        PlayerDataModel.GetInstance().AddZuanShi(zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(zuanshi);
        TiShiManager.Instens.SetTiShi("购买成功，获得钻石+" + zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
    }
    public void zhiFuChengGong06()
    {
        int zuanshi = 12900 * huoDongBeiShu;
        PlayerDataModel.GetInstance().AddZuanShi(zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(zuanshi);
        TiShiManager.Instens.SetTiShi("购买成功，获得钻石+" + zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
    }
    /// <summary>
    /// Callback 04 carries the largest amount, 37080, and matches zhiFuButton04 in PanDuanAnAniu.
    /// </summary>
    public void zhiFuChengGong04()
    {
        int zuanshi = 37080 * huoDongBeiShu;
        PlayerDataModel.GetInstance().AddZuanShi(zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(zuanshi);
        TiShiManager.Instens.SetTiShi("购买成功，获得钻石+" + zuanshi);
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
    }

    void Start()
    {
        // AnZhuoQuDaoID picks the notice: 0 and 1 have their own texts and any other value gets
        // the generic one.
        if (PlayerDataModel.GetInstance().AnZhuoQuDaoID == 0)
        {
            tiShiText.text = "提示：抱歉目前不支持线上充值，官方QQ1群：100000001\n官方QQ2群：100000002，加群可领取福利码，有任何问题请联系群主，群主(VELRINIX)就是本游戏作者。";
        }
        else if (PlayerDataModel.GetInstance().AnZhuoQuDaoID == 1)
        {
            tiShiText.text = "提示：钻石是有上限的，如果您的钻石将近到达上限，购买按钮将不能使用,需要消耗一部分后才能正常购买。 ";
        }
        else
        {
            tiShiText.text = "提示：本游戏目前不支持充值！ ";
        }
        taiTouButton.onClick.AddListener(DianJi);
        PanDuanAnAniu();
        PanDuanHuoDong();
        HuoDongTiShiButton.onClick.AddListener(HuoDongTiShi);
    }

    private void HuoDongTiShi()
    {
        if(huoDongClass != null)
        {
            TiShiManager.Instens.SetWenBenTiShi(huoDongClass.HuoDongName, huoDongClass.HuoDongJieShao);
        }
    }

    /// <summary>
    /// Counts taps only in the Level_GuanKa scene. On the fifth tap the support panel opens through
    /// XuanZeGuanKa and the counter resets, so the next opening needs five more taps.
    /// </summary>
    private void DianJi()
    {
        string sceneName = SceneManager.GetActiveScene().name;
        if(sceneName == "Level_GuanKa")
        {
            t++;
            if (t >= 5)
            {
                XuanZeGuanKa.Instens.OpenCloseUI(ZhiChiUIGO);
                t = 0;
            }
        }
    }

    private void OnEnable()
    {
        PanDuanAnAniu();
        PanDuanHuoDong();
    }

    /// <summary>
    /// A Time of -1 means no real time was obtained, and then no event applies. Otherwise the event
    /// from NeiGouManager applies while the current time is before its end time.
    /// </summary>
    private void PanDuanHuoDong()
    {
        //是否拿到真时间
        if (TimeGetter.Instance.Time != -1)
        {
            huoDongClass = NeiGouManager.Instance.NeiGouHuoDong;
            if (huoDongClass != null && TimeGetter.Instance.Time < huoDongClass.HuoDongJieShuTime)
            {
                //有活动
                SetHuoDong(true);
            }
            else
            {
                SetHuoDong(false);
            }
        }
        else
        {
            SetHuoDong(false);
        }
    }

    private void SetHuoDong(bool b)
    {
        //设置UI
        huoDongBeiShu = b ? huoDongClass.HuoDongBeiShu : 1;

        HuoDongTiShiButton.gameObject.SetActive(b);

        if (b)
        {
            HuoDongName.text = huoDongClass.HuoDongName;
        }

        for (int i=0;i< HuoDongZengYiBeiShuTexts.Length; i++)
        {
            HuoDongZengYiBeiShuTexts[i].gameObject.SetActive(b);
            if (b)
            {
                HuoDongZengYiBeiShuTexts[i].text = "x" + huoDongBeiShu;
            }
        }
        isDaoJiShi = b;
    }

    /// <summary>
    /// Disables each buy button whose credit would push BaoShi above BaoShi_Max: with BaoShi 9800,
    /// a cap of 10000 and multiplier 1, only the 120 tier stays usable. Start and OnEnable call
    /// this before PanDuanHuoDong, so a newly set multiplier takes effect on the Update call of the
    /// next frame.
    /// </summary>
    private void PanDuanAnAniu()
    {
        if (PlayerDataModel.GetInstance().BaoShi + 37080 * huoDongBeiShu > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton04.interactable = false;
        }
        else
        {
            zhiFuButton04.interactable = true;
        }

        if (PlayerDataModel.GetInstance().BaoShi + 12900 * huoDongBeiShu > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton06.interactable = false;
        }
        else
        {
            zhiFuButton06.interactable = true;
        }
        if (PlayerDataModel.GetInstance().BaoShi + 5120 * huoDongBeiShu > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton05.interactable = false;
        }
        else
        {
            zhiFuButton05.interactable = true;
        }

        if (PlayerDataModel.GetInstance().BaoShi + 1800 * huoDongBeiShu > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton03.interactable = false;
        }
        else
        {
            zhiFuButton03.interactable = true;
        }

        if (PlayerDataModel.GetInstance().BaoShi + 300 * huoDongBeiShu > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton02.interactable = false;
        }
        else
        {
            zhiFuButton02.interactable = true;
        }

        if (PlayerDataModel.GetInstance().BaoShi + 120 * huoDongBeiShu > PlayerDataModel.GetInstance().BaoShi_Max)
        {
            zhiFuButton01.interactable = false;
        }
        else
        {
            zhiFuButton01.interactable = true;
        }
    }

    public void OpenCloseZheZhao(bool b)
    {
        ZhiFuZheZhao.SetActive(b);
    }

    /// <summary>
    /// Restores timeScale to 1 if it was changed, then hides the given panel.
    /// </summary>
    public void CloseShopUI(GameObject g)
    {
        if (Time.timeScale != 1f)
        {
            Time.timeScale = 1f;
        }
        g.SetActive(false);
    }

    public void ZhiFuShiBai()
    {
        TiShiManager.Instens.SetCuoWuTiShi("支付失败！");
    }

    private void Update()
    {
        PanDuanAnAniu();
        if(TimeGetter.Instance.Time != -1 && isDaoJiShi)
        {
            // Remaining time is the end time minus the current time, divided by 1000 before
            // JiSuanTime formats it.
            HuoDongTime.text = TimeGetter.Instance.JiSuanTime((huoDongClass.HuoDongJieShuTime- TimeGetter.Instance.Time) / 1000) + "结束";
        }
    }
}
