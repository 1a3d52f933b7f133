/*
 * Shows or hides a once-per-period bonus-level button. The button appears only when server time is
 * known, the ShengMingShuDate flag IsHuangJin is set and gameZhouMu reaches jieSuoTiaoJian, and it
 * stays hidden while the level counts as played. Load reads the played flag and reset time from
 * PlayerDataModel and resets both once the current time reaches that reset time. Entering marks
 * the level played and loads its scene; only the Level_BaYa name is handled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//福利关卡按钮
public class FuLiGuanKaAnNiu : MonoBehaviour
{
    public GameObject FuLiGuanKaYuLanUIGO;
    public Button JinRuGuanKaButton;
    public Button FuLiGuanAnNiuButton;
    [SerializeField] private int jieSuoTiaoJian;
    [SerializeField] private string fuLiGuanKaName;

    private long dangQianTime;
    private long chongZhiTime;
    private bool isWanGuo;//是否完成
    public void OpenFuLiGuanYuLan()
    {
        XuanZeGuanKa.Instens.OpenCloseUI(FuLiGuanKaYuLanUIGO);
    }

    public void JinRuFuLiGuanKa()
    {
        if (fuLiGuanKaName == "Level_BaYa")
        {
            isWanGuo = true;
            // Marks the bonus level used for this period before switching scenes.
            PlayerDataModel.GetInstance().BaYa();
            SceneManager.LoadScene(fuLiGuanKaName);
        }
    }

    private void PanDuanTiaoJian()
    {
        // A Time of -1 means time is unavailable, so the button stays hidden.
        if (TimeGetter.Instance.Time != -1 && ShengMingShuDate.GetIntance().IsHuangJin && PlayerDataModel.gameZhouMu >= jieSuoTiaoJian)//周目>=开启条件
        {
            Load();
            FuLiGuanAnNiuButton.gameObject.SetActive(!isWanGuo);
        }
        else
        {
            FuLiGuanAnNiuButton.gameObject.SetActive(false);
        }
    }

    private void Load()
    {

        if (TimeGetter.Instance.Time != -1 && fuLiGuanKaName == "Level_BaYa")
        {
            isWanGuo = PlayerDataModel.GetInstance().IsBaYa;
            chongZhiTime = PlayerDataModel.GetInstance().ChongZhiBaYaTime;
            // After a reset, the flag and time are read again so the button reflects the new
            // period.
            if (TimeGetter.Instance.Time >= chongZhiTime)
            {
                PlayerDataModel.GetInstance().ChongZhiBaYa();
                isWanGuo = PlayerDataModel.GetInstance().IsBaYa;
                chongZhiTime = PlayerDataModel.GetInstance().ChongZhiBaYaTime;
            }
        }
    }

    private void Start()
    {
        Load();
        PanDuanTiaoJian();
        FuLiGuanAnNiuButton.onClick.AddListener(OpenFuLiGuanYuLan);
        JinRuGuanKaButton.onClick.AddListener(JinRuFuLiGuanKa);
    }
}
