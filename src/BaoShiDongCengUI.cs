/*
 * Drives one layer row of the panel owned by diXiaChengUIManager. Start labels the row from
 * cengJiId and fills both cost texts from the manager's JiSuanMuCai and JiSuanKuangShi, formatted
 * by PlayerDataModel.HumanReadableByteCount. It then wires the button to the manager's
 * SuiJiBaoShi. Each frame, Update recolours the costs against the stored amounts in
 * ShengChanDataModel, and PanDuanZheZhao toggles the mask and marker when called from outside.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaoShiDongCengUI : MonoBehaviour
{
    [SerializeField]
    private int cengJiId = 0;
    public DiXiaChengUIManager diXiaChengUIManager;
    public Text cengJiNameText;
    public Text needMuCaiText;
    public Text needKuangShiText;
    public GameObject zheZhaoGo;
    public GameObject jingLingGo;
    public Button myButton;

    private void MaoXian()
    {
        diXiaChengUIManager.SuiJiBaoShi();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Only cengJiId 0 to 6 have labels; any other value leaves the text as set in the scene.
        switch (cengJiId)
        {
            case 0:
                cengJiNameText.text = "第一层";
                break;
            case 1:
                cengJiNameText.text = "第二层";
                break;
            case 2:
                cengJiNameText.text = "第三层";
                break;
            case 3:
                cengJiNameText.text = "第四层";
                break;
            case 4:
                cengJiNameText.text = "第五层";
                break;
            case 5:
                cengJiNameText.text = "第六层";
                break;
            case 6:
                cengJiNameText.text = "第七层";
                break;
            default:
                break;
        }
        needMuCaiText.text = PlayerDataModel.HumanReadableByteCount(diXiaChengUIManager.JiSuanMuCai(cengJiId));
        needKuangShiText.text = PlayerDataModel.HumanReadableByteCount(diXiaChengUIManager.JiSuanKuangShi(cengJiId));
        // The listener is added in Start, so it is registered once for the life of the object.
        myButton.onClick.AddListener(MaoXian);
    }

    /// <summary>
    /// At BaoShiDongTiLi == BaoShiDongTiLiMax every row is masked and none shows jingLingGo;
    /// otherwise only the row matching DangQianCengJi is unmasked and marked, e.g. DangQianCengJi 2
    /// leaves rows 0, 1, 3 and up masked.
    /// </summary>
    public void PanDuanZheZhao()
    {
        if (diXiaChengUIManager.BaoShiDongTiLi == diXiaChengUIManager.BaoShiDongTiLiMax)
        {
            zheZhaoGo.SetActive(true);
            jingLingGo.SetActive(false);
        }
        else
        {
            zheZhaoGo.SetActive(cengJiId != diXiaChengUIManager.DangQianCengJi);
            jingLingGo.SetActive(cengJiId == diXiaChengUIManager.DangQianCengJi);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Costs are recomputed every frame, and >= means holding exactly the cost shows white
        // rather than red.
        needMuCaiText.color = ShengChanDataModel.GetInstance().MuCaiShuLiang >= diXiaChengUIManager.JiSuanMuCai(cengJiId) ? Color.white : Color.red;
        needKuangShiText.color = ShengChanDataModel.GetInstance().KuangShiShuLiang >= diXiaChengUIManager.JiSuanKuangShi(cengJiId) ? Color.white : Color.red;
    }
}
