/*
 * Handles one pet slot button on the MoShiKu panel. PanDuanJieSuo redraws the slot from
 * MoShiKuManager in one of three states: a lock below jieSuoDengJi, a plus icon when no pet holds
 * weiZhi, or the pet's portrait with a frame colored by XiYouDuYanSe. Clicking a filled slot
 * releases its pet, and clicking an empty one asks zhuJieMianUI to open the selector for weiZhi.
 */
using UnityEngine;
using UnityEngine.UI;

public class XuanZeButton : MonoBehaviour
{
    /// <summary>
    /// 选择宠物
    /// </summary>

    [SerializeField]
    private int weiZhi;

    [SerializeField]
    private int jieSuoDengJi;

    [SerializeField]
    private UI_MoShiKuYuLan zhuJieMianUI;

    public Image bianKuangImage;
    public Image chongWuTouXiangImage;

    public GameObject jiaHaoGO;

    public GameObject suoGO;
    public Text jieSuoText;

    public Button myButton;

    /// <summary>
    /// Set when PanDuanJieSuo finds a pet for this slot and cleared after a release;
    /// OpenXuanZeJieMian checks it for null to choose between releasing and selecting.
    /// </summary>
    private ChongWuClass chongWu;

    private string chongWuName;
    private string chongWuKey;

    private const string MiMa = "YOUR_PASSWORD";

    /// <summary>
    /// 判断解锁状态并用图片反映出来
    /// </summary>
    public void PanDuanJieSuo()
    {
        // The level check comes first, so a locked slot hides its portrait even if the manager
        // holds a pet for weiZhi.
        if(MoShiKuManager.Instens.MoGaoLevel >= jieSuoDengJi)
        {
            myButton.interactable = true;
            suoGO.SetActive(false);
            if (MoShiKuManager.Instens.GetWaKuangChongWu(weiZhi) == null)
            {
                jiaHaoGO.SetActive(true);
                bianKuangImage.color = Color.white;
                chongWuTouXiangImage.gameObject.SetActive(false);
            }
            else
            {
                chongWu = MoShiKuManager.Instens.GetWaKuangChongWu(weiZhi);
                jiaHaoGO.SetActive(false);
                chongWuTouXiangImage.gameObject.SetActive(true);
                chongWuTouXiangImage.sprite = chongWu.TouXiang;
                XiYouDuYanSe dF = new XiYouDuYanSe();
                bianKuangImage.color = dF.XiYouYanSe(chongWu.XiYouDu);
            }
        }
        else
        {
            myButton.interactable = false;
            suoGO.SetActive(true);
            jieSuoText.text = jieSuoDengJi.ToString();
            chongWuTouXiangImage.gameObject.SetActive(false);
            bianKuangImage.color = Color.white;
            jiaHaoGO.SetActive(false);
        }

    }

    // Use this for initialization
    void Start()
    {
        PanDuanJieSuo();

        myButton.onClick.AddListener(OpenXuanZeJieMian);
    }

    private void OnEnable()
    {
        // Redraws on every enable, so the slot matches the manager's level and assignments each
        // time the panel is shown.
        PanDuanJieSuo();
    }

    private void OpenXuanZeJieMian()
    {
        if(chongWu != null)
        {
            // The pet is unassigned and the slot redrawn, then the cached reference is cleared so
            // the next click opens the selector.
            chongWu.SetMaoXian(weiZhi, false);
            PanDuanJieSuo();
            chongWu = null;
        }
        else
        {
            zhuJieMianUI.OpenXuanZeChongWuUI(weiZhi);
        }
       
    }
}
