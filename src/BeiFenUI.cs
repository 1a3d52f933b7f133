/*
 * Drives a backup panel for the save data. It shows the account, a password that can be masked,
 * and the last upload and download times with their counts. Before it pushes the local save to the
 * server, or pulls the server save over the local one, it asks for confirmation. Enabling the
 * panel refreshes the data from ShuJuDate and turns auto-save off, and CloseUI hides the panel and
 * turns auto-save back on. The confirm dialog keeps the chosen direction in QueDingID until the
 * confirm button runs QueDing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BeiFenUI : MonoBehaviour
{
    /// <summary>
    /// 账号
    /// </summary>
    public Text ZhangHaoText;
    /// <summary>
    /// 密码
    /// </summary>
    public Text MiMaText;
    /// <summary>
    /// 存档时间
    /// </summary>
    public Text CunDangTimeText;
    /// <summary>
    /// 下载存档时间
    /// </summary>
    public Text XiaZaiTimeText;
    /// <summary>
    /// 确定提示内容
    /// </summary>
    public Text QueDingTiShiNeiRongText;
    /// <summary>
    /// 密码显示或隐藏
    /// </summary>
    public Button XianShiButton;
    /// <summary>
    /// 确定选择
    /// </summary>
    public Button QueDingButton;
    /// <summary>
    /// 取消选择
    /// </summary>
    public Button FanHuiButton;
    /// <summary>
    /// 下载存档
    /// </summary>
    public Button XiaZaiButton;
    /// <summary>
    /// 确定上传或下载提示UI
    /// </summary>
    public GameObject QueDingUI;
    /// <summary>
    /// 0 means upload the local save to the server; any other value means download the server save
    /// over the local one.
    /// </summary>
    private int QueDingID;
    private bool miMaIsXianShi;
    private int shangChuanCiShu;
    private int xiaZaiCiShu;
    private string playerZhangHao;
    private string playerMiMa;
    /// <summary>
    /// Awake runs before OnEnable, so these cached values exist before the first refresh.
    /// </summary>
    private void Awake()
    {
        playerZhangHao = ShuJuDate.Instance.PlayerZhangHao;
        playerMiMa = ShuJuDate.Instance.PlayerMiMa;
    }

    private void Start()
    {
        XianShiButton.onClick.AddListener(SetMiMaXianShi);
        QueDingButton.onClick.AddListener(QueDing);
        FanHuiButton.onClick.AddListener(CloseQueDingUI);
    }

    public void GetShuJu()
    {
        // Download can only be pressed while PlayerData reports DateLoadLeiXing as true.
        XiaZaiButton.interactable = PlayerData.GetInstance().DateLoadLeiXing;

        ZhangHaoText.text = "账号：" + ShuJuDate.Instance.PlayerZhangHao;
        MiMaText.text = "密码：" + (miMaIsXianShi ? ShuJuDate.Instance.PlayerMiMa : "******");
    }

    private void SetCunDangXinXi()
    {
        CunDangTimeText.text = "上传：" + ShuJuDate.Instance.ShangChuanTimeStr + "(" + ShuJuDate.Instance.ShangChuanCiShu + "次)";
        XiaZaiTimeText.text = "下载：" + ShuJuDate.Instance.XiaZaiTimeStr + "(" + ShuJuDate.Instance.XiaZaiCiShu + "次)";
    }

    /// <summary>
    /// 打开确定选择层
    /// </summary>
    /// <param name="id">是否上传</param>
    public void OpenQueDingUI(int id)
    {
        QueDingID = id;
        QueDingTiShiNeiRongText.text = QueDingID == 0 ? "确定要将服务器上的存档覆盖为当前本地存档吗？" : "确定要将本地存档覆盖为服务器上的存档吗？";

        QueDingButton.gameObject.SetActive(true);
        FanHuiButton.gameObject.SetActive(true);

        QueDingUI.SetActive(true);
    }

    /// <summary>
    /// 关闭确定选择层
    /// </summary>
    public void CloseQueDingUI()
    {
        QueDingUI.SetActive(false);
    }

    private void QueDing()
    {
        CloseQueDingUI();

        if (QueDingID == 0)
        {
            ShuJuDate.Instance.ShangChuanCunDang();
        }
        else
        {
            ShuJuDate.Instance.XiaZaiCunDang();
        }

        // Refreshes the account line and the download button after the transfer; the times and
        // counts are redrawn every frame by Update.
        GetShuJu();
    }

    public void SetMiMaXianShi()
    {
        miMaIsXianShi = !miMaIsXianShi;
        // Uses the password cached in Awake, while GetShuJu reads the current value from
        // ShuJuDate.
        MiMaText.text = "密码：" + (miMaIsXianShi ? playerMiMa : "******");
    }

    private void OnEnable()
    {
        ShuJuDate.Instance.SetDateXinXi();
        GetShuJu();

        // Auto-save stays off while the panel is open, until CloseUI turns it back on.
        ShuJuDate.Instance.SetZiDongSave(false);
    }

    public void CloseUI()
    {
        this.gameObject.SetActive(false);
        ShuJuDate.Instance.SetZiDongSave(true);
    }

    private void Update()
    {
        // Redrawn each frame so the times and counts follow ShuJuDate as soon as a transfer
        // changes them.
        SetCunDangXinXi();
    }
}
