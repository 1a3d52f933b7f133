/*
 * Shows a results screen: Start copies three counters from TouManager.Instens into the text fields
 * and wires the return button to load the Level_GuanKa scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class BaMaoJieSuanUI : MonoBehaviour
{
    [SerializeField]
    private Text baMaoCiShuText;
    [SerializeField]
    private Text baMaoChengGongText;
    [SerializeField]
    private Text huoDeZuanShiText;
    [SerializeField]
    private Button fanHuiButton;

    private void Start()
    {
        // The counters are read once in Start, so later changes to them do not update these texts.
        baMaoCiShuText.text = TouManager.Instens.BaDuanCiShu.ToString();
        baMaoChengGongText.text = TouManager.Instens.BaChengGongCiShu.ToString();
        huoDeZuanShiText.text = TouManager.Instens.HuoDeZuanShi.ToString();
        fanHuiButton.onClick.AddListener(FanHuiGuanKaJieMian);
    }

    private void FanHuiGuanKaJieMian()
    {
        SceneManager.LoadScene("Level_GuanKa");
    }

}
