/*
 * Drives the MoShiKu preview panel. Every frame, Update calls GengXinShuJu, which copies level,
 * damage, stamina, stone counts, difficulty and dispatch state from MoShiKuManager.Instens into
 * the texts and switches buttons on or off, so the panel has no other refresh path. Button
 * handlers wired in Start call manager methods and report results through TiShiManager. Choosing a
 * pet for a slot takes two steps: OpenXuanZeChongWuUI stores the slot in chongWuWeiZhi and opens
 * the selector, QueDingXuanZe or ChongWuXiuXi act on that slot, and CloseXuanZeChongWuUI resets it
 * to -1 and raises yinCangChongWuWeiTuo.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_MoShiKuYuLan : MonoBehaviour
{
    public Text moShiKuMoShiText;

    public Text moGaoDengJiText;

    public Text moGaoDamageText;

    public Text moShiMaxText;

    public Text moGaoTiLiText;

    public Text diYuZhiLiText;

    public Text xuanZeCengJiText;

    public Text zuiSuTongGuanText;

    #region 魔高状态，体力，剩下派遣时间
    public Image tiLiImage;

    /// <summary>
    /// GengXinShuJu indexes this array as 0 for zero or less stamina, 1 for exactly one, 3 for full
    /// and 2 otherwise, so it needs at least four sprites.
    /// </summary>
    public Sprite[] tiliIcon;
    #endregion

    public Text needMoShiText;

    public Text needZuanShiText;

    public Text paiQianTimeText;

    public Text paiQianNeedTiLiText;

    public Text paiQianNeedTimeText;

    public Text paiQianShouYiText;

    public Text huoDeZhanliPinText;

    public Text xiuFuLiangText;

    #region UI容器

    public GameObject xuanZeChongWuUIGO;
    public GameObject shuoMingUIGO;
    public GameObject gouMaiTiLiUIGO;
    public GameObject paiQianUIGO;
    public GameObject quXiaoPaiQianUIGO;
    public GameObject huoDeZhanLiPinUIGO;
    public GameObject chongWuZheZhaoGO;
    public GameObject lianJieWangLuo;
    #endregion

    #region 选择宠物后的各种东西
    private XuanZeUI xuanZeUI;
    //当前选的位置
    private int xuanKuangWeiZhi;

    /// <summary>
    /// Indexed by the slot number in chongWuWeiZhi, so element i must be the button for slot i.
    /// </summary>
    [SerializeField]
    private XuanZeButton[] xuanZeButtons;
    /// <summary>
    /// -1 means no slot is being edited. OpenXuanZeChongWuUI sets it and CloseXuanZeChongWuUI
    /// resets it.
    /// </summary>
    private int chongWuWeiZhi = -1;
    #endregion

    #region 按钮

    public Button shuoMingButton;

    public Button shengJiButton;

    public Button gouMaiTiLiButton;

    public Button paiQianButton;
    public Button quXiaoPaiQianButton;
    public Button queDingQuXiaoButton;
    public Button shouHuoButton;
    public Button chuFaButton;
    public Button maoXianButton;
    #endregion

    #region 滑竿

    /// <summary>
    /// GengXinShuJu writes its value, from 0 to 1, into MoShiKuManager.Instens.XiuFuBaiFenBi every
    /// frame; Start sets it to 0.5.
    /// </summary>
    public Slider huaGan;
    #endregion

    #region 属性

    public int ChongWuWeiZhi
    {
        get
        {
            return chongWuWeiZhi;
        }
    }

    #endregion

    #region UI功能

    public void OpenUI(GameObject g)
    {
        g.SetActive(true);
    }

    public void CloseUI(GameObject g)
    {
        g.SetActive(false);
    }

    /// <summary>
    /// Changes the difficulty through the manager and then rewrites the difficulty and best-time
    /// texts at once, without waiting for the next Update.
    /// </summary>
    public void AddNanDu(int n)
    {
        //设置难度
        MoShiKuManager.Instens.AddNanDu(n);
        //现实难度
        xuanZeCengJiText.text = MoShiKuManager.Instens.MoShiKuNanDu_DangQian + "/" + MoShiKuManager.Instens.MoShiKuNanDu_Best;
        zuiSuTongGuanText.text = "最速通过:" + MoShiKuManager.Instens.GetBestTime();
    }

    public void RemoveNanDu(int n)
    {
        //设置难度
        MoShiKuManager.Instens.ReMoveNanDu(n);
        //现实难度
        xuanZeCengJiText.text = MoShiKuManager.Instens.MoShiKuNanDu_DangQian + "/" + MoShiKuManager.Instens.MoShiKuNanDu_Best;
        zuiSuTongGuanText.text = "最速通过:" + MoShiKuManager.Instens.GetBestTime();
    }

    /// <summary>
    /// 打开选择宠物面板，位置
    /// </summary>
    /// <param name="weiZhi"></param>
    public void OpenXuanZeChongWuUI(int weiZhi)
    {
        // Stored here and read later by QueDingXuanZe and ChongWuXiuXi when the player picks a
        // pet.
        chongWuWeiZhi = weiZhi;
        //设置位置
        xuanZeChongWuUIGO.SetActive(true);

        // The selector is activated on the line before, and activating an object for the first
        // time runs its Awake, which is where XuanZeUI.Instens gets assigned.
        XuanZeUI.Instens.ShengChengChongWu();
    }

    public delegate void YCChongWuUIEventHandler();
    /// <summary>
    ///宠物委托任务
    /// </summary>
    public event YCChongWuUIEventHandler yinCangChongWuWeiTuo;

    public void CloseXuanZeChongWuUI()
    {
        // The reset happens before the event is raised, so handlers already see chongWuWeiZhi as
        // -1.
        chongWuWeiZhi =-1;
        //隐藏，功能
        xuanZeChongWuUIGO.SetActive(false);
        //消除选中的宠物碎片
        if (yinCangChongWuWeiTuo != null)//发送一个消息
        {
            yinCangChongWuWeiTuo();
        }
    }

    /// <summary>
    /// 确定选择位置
    /// </summary>
    /// <param name="chongWu"></param>
    public void QueDingXuanZe(ChongWuClass chongWu)
    {
        //把这个宠物的第几个位置设置为true
        chongWu.SetMaoXian(ChongWuWeiZhi, true);

        // The slot index must still be valid here, which is why this runs before
        // CloseXuanZeChongWuUI resets it; if it is called while the index is -1, the array access
        // throws.
        xuanZeButtons[chongWuWeiZhi].PanDuanJieSuo();

        //关闭，重新读取
        CloseXuanZeChongWuUI();
    }

    /// <summary>
    /// 宠物休息
    /// </summary>
    /// <param name="chongWu"></param>
    public void ChongWuXiuXi(ChongWuClass chongWu)
    {
        // Uses the same slot as QueDingXuanZe but passes false to SetMaoXian, and it leaves the
        // selector open.
        chongWu.SetMaoXian(ChongWuWeiZhi, false);

        xuanZeButtons[chongWuWeiZhi].PanDuanJieSuo();
    }
    #endregion

    #region 单机游戏需要的功能

    /// <summary>
    /// 刷新数据
    /// </summary>
    private void GengXinShuJu()
    {

        // The network panel is shown while TimeGetter.Instance.Time equals -1, and this is checked
        // again every frame.
        lianJieWangLuo.SetActive(TimeGetter.Instance.Time == -1);
        moGaoDengJiText.text = "等级：" + MoShiKuManager.Instens.MoGaoLevel;

        moGaoDamageText.text = "攻击：" + MoShiKuManager.Instens.MoGaoDamage;

        moShiMaxText.text = "魔石库存：" + MoShiKuManager.Instens.MoShiShuLiangMax;

        moGaoTiLiText.text = "体力：" + MoShiKuManager.Instens.TiLi + " / " + MoShiKuManager.Instens.TiLiMax;

        //难度
        xuanZeCengJiText.text = MoShiKuManager.Instens.MoShiKuNanDu_DangQian +"/"+ MoShiKuManager.Instens.MoShiKuNanDu_Best;
        zuiSuTongGuanText.text = "最速通过:"+ MoShiKuManager.Instens.GetBestTime();

        // Example with TiLiMax 5: TiLi 0 picks icon 0, 1 picks icon 1, 3 picks icon 2 and 5 picks
        // icon 3. When TiLiMax is 1, a TiLi of 1 still picks icon 1, because that branch is tested
        // first.
        if (MoShiKuManager.Instens.TiLi > 0)
        {
            if (MoShiKuManager.Instens.TiLi == 1)
            {
                tiLiImage.sprite = tiliIcon[1];
            }
            else if (MoShiKuManager.Instens.TiLi == MoShiKuManager.Instens.TiLiMax)
            {
                tiLiImage.sprite = tiliIcon[3];
            }
            else
            {
                tiLiImage.sprite = tiliIcon[2];
            }
        }
        else
        {
            tiLiImage.sprite = tiliIcon[0];
        }


        moShiKuMoShiText.text = MoShiKuManager.Instens.MoShiShuLiang + " / " + MoShiKuManager.Instens.MoShiShuLiangMax;

        diYuZhiLiText.text = "地狱之力：" + MoShiKuManager.Instens.DiYuZhiLi;

        needMoShiText.text = PlayerDataModel.HumanReadableByteCount(MoShiKuManager.Instens.LevelUpNeedMoShi);
        // A cost text turns red when the stock is short: MoShiShuLiang must be at least
        // LevelUpNeedMoShi, and BaoShi must be at least LevelUpNeedZuanShi.
        needMoShiText.color = MoShiKuManager.Instens.MoShiShuLiang >= MoShiKuManager.Instens.LevelUpNeedMoShi ? Color.white : Color.red;//也需要钻石
        needZuanShiText.text = MoShiKuManager.Instens.LevelUpNeedZuanShi.ToString();
        needZuanShiText.color = MoShiKuManager.Instens.LevelUpNeedZuanShi <= PlayerDataModel.GetInstance().BaoShi ? Color.white : Color.red;//也需要钻石
        // While a dispatch runs, the pet area is masked and the adventure button is hidden; the
        // collect button appears only once PaiQianIsOver returns true.
        if (MoShiKuManager.Instens.IsPaiQian)
        {
            chongWuZheZhaoGO.SetActive(true);
            maoXianButton.gameObject.SetActive(false);
            if (MoShiKuManager.Instens.PaiQianIsOver())
            {
                paiQianTimeText.text = "派遣已经完成！";
                shouHuoButton.gameObject.SetActive(true);
            }
            else
            {

                // The remaining time is PaiQianOverTime minus the current Time, divided by 1000,
                // so both values are in milliseconds; for example, 90000 ms left passes 90 to
                // JiSuanTime.
                paiQianTimeText.text = "派遣中，请等待：" + TimeGetter.Instance.JiSuanTime((MoShiKuManager.Instens.PaiQianOverTime - TimeGetter.Instance.Time) / 1000);
                shouHuoButton.gameObject.SetActive(false);
            }
        }
        else
        {
            chongWuZheZhaoGO.SetActive(false);
            shouHuoButton.gameObject.SetActive(false);
            maoXianButton.gameObject.SetActive(true);
        }

        //修复量
        xiuFuLiangText.text = "修复到:" + (huaGan.value * 100).ToString("0") + "%";
        // The text above shows the value × 100 with format "0", so 0.374 shows 37%; the manager
        // receives the raw 0–1 value.
        MoShiKuManager.Instens.XiuFuBaiFenBi = huaGan.value;
    }

    /// <summary>
    /// 说明按钮
    /// </summary>
    private void ShuoMing()
    {
        OpenUI(shuoMingUIGO);
    }

    /// <summary>
    /// 升级
    /// </summary>
    private void LevelUP()
    {
        //升级，如果没有道具逻辑，如果达到了上限逻辑
        int pD = MoShiKuManager.Instens.MoGaoLevelUP();//0是升级成功，-1是资源不足，-2是上限
        // MoGaoLevelUP returning 0 counts as success and -1 as missing resources; every other
        // value is reported as the level cap.
        if (pD == 0)
        {
            TiShiManager.Instens.SetTiShi("魔镐等级提升");
        }
        else if (pD == -1)
        {
            TiShiManager.Instens.SetCuoWuTiShi("资源不足！");
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("等级上限");
        }
    }

    public void GouMaiTiLi()
    {
        OpenUI(gouMaiTiLiUIGO);
    }

    private void QuMaoXian()
    {
        //获得冒险，开始冒险
        int qu = MoShiKuManager.Instens.MaoXian();
        // A result of 1 hides the adventure button and calls XuanZeGuanKa.Instens.GoMoShiKu.
        // Results 0, -1 and -2 show different errors, and any other value does nothing.
        if (qu == 0)
        {
            TiShiManager.Instens.SetCuoWuTiShi("魔镐耐久小于总耐久的30%！");
        }
        else if (qu == 1)
        {
            maoXianButton.gameObject.SetActive(false);
            XuanZeGuanKa.Instens.GoMoShiKu();
        }
        else if (qu == -1)
        {
            TiShiManager.Instens.SetCuoWuTiShi("体力不足！");
        }
        else if (qu == -2)
        {
            TiShiManager.Instens.SetCuoWuTiShi("没有添加宠物！");
        }
    }
    /// <summary>
    /// 派遣
    /// </summary>
    private void PaiQian()
    {
        // Checks stamina and that at least one fighting pet is assigned before showing the dialog;
        // the dispatch itself happens only in ChuFa, which asks the manager again.
        if (MoShiKuManager.Instens.TiLi >= MoShiKuManager.Instens.PaiQianNeedTiLi && MoShiKuManager.Instens.GetCanZhanChongWuShuLiang() > 0)
        {
            //弹出对话框
            OpenUI(paiQianUIGO);
            paiQianNeedTiLiText.text = "-" + MoShiKuManager.Instens.PaiQianNeedTiLi;
            // PaiQianNeedTime is divided by 1000 before formatting, the same millisecond-to-second
            // step as the countdown.
            paiQianNeedTimeText.text = TimeGetter.Instance.JiSuanTime(MoShiKuManager.Instens.PaiQianNeedTime / 1000);
            paiQianShouYiText.text = "+" + MoShiKuManager.Instens.PaiQianShouYi;
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("没有添加宠物或者体力不支！");
        }
    }

    private void QuXiaoPaiQian()
    {
        OpenUI(quXiaoPaiQianUIGO);
    }

    private void QueDingQuXiaoPaiQian()
    {
        CloseUI(quXiaoPaiQianUIGO);
        // The dialog closes first and the manager then cancels; the next GengXinShuJu shows the
        // new IsPaiQian state.
        MoShiKuManager.Instens.QuXiaoPaiQian();
    }

    /// <summary>
    /// 出发
    /// </summary>
    private void ChuFa()
    {
        // When PaiQian returns false, the dialog stays open and only an error is shown.
        if (MoShiKuManager.Instens.PaiQian() == true)
        {
            TiShiManager.Instens.SetTiShi("派遣成功～");
            CloseUI(paiQianUIGO);
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("派遣资源不足！");
        }
    }

    private void HuoDeZhanLiPin()
    {
        OpenUI(huoDeZhanLiPinUIGO);

        // The reward amount is whatever PaiQianOver returns when the dialog opens, and it is shown
        // after the "+".
        huoDeZhanliPinText.text = "魔石 + "+MoShiKuManager.Instens.PaiQianOver();
    }

    #endregion

    public static UI_MoShiKuYuLan Instens { get; private set; }
    private void Awake()
    {
        // Assigned in Awake so that it is set before any Start runs in the same scene load.
        Instens = this;
    }

    private void OnEnable()
    {
        // Runs on every enable, and before Start on the first enable, so these manager checks
        // happen before Start clears the lists.
        MoShiKuManager.Instens.PanDuanChongZhi();
        MoShiKuManager.Instens.JianCeChongFu();
    }

    // Use this for initialization
    void Start()
    {
        // Start runs once per component lifetime, so these four lists are cleared only the first
        // time; enabling the panel again does not clear them.
        MoShiKuManager.Instens.CanZhanChongWu.Clear();
        MoShiKuManager.Instens.HuoZheDeChongWu.Clear();
        MoShiKuManager.Instens.MoShiKuShengWu.Clear();
        MoShiKuManager.Instens.ZhuGongDuiXiang.Clear();
        #region 按钮功能

        //说明按钮
        shuoMingButton.onClick.AddListener(ShuoMing);

        //等级提升
        shengJiButton.onClick.AddListener(LevelUP);

        //出发
        chuFaButton.onClick.AddListener(ChuFa);

        //获得战利品
        shouHuoButton.onClick.AddListener(HuoDeZhanLiPin);

        //确定取消派遣
        queDingQuXiaoButton.onClick.AddListener(QueDingQuXiaoPaiQian);

        //冒险
        maoXianButton.onClick.AddListener(QuMaoXian);

        // Listeners are added only in Start, so they are never registered twice.
        gouMaiTiLiButton.onClick.AddListener(GouMaiTiLi);
        paiQianButton.onClick.AddListener(PaiQian);
        quXiaoPaiQianButton.onClick.AddListener(QuXiaoPaiQian);

        #endregion

        //滑竿
        huaGan.value = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs a full refresh every frame; every panel text depends on it, and it also sends the
        // slider value to the manager.
        GengXinShuJu();
    }
}
