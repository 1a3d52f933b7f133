/*
 * Shows waWaJiButton only when a server time is available, IsHuangJin holds, GuanKaLevel is above
 * 49 and isZhua is false. Load rereads that state from PlayerDataModel and resets it once the
 * stored reset time has passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaWaJiAnNiu : MonoBehaviour {
    [SerializeField] private GameObject waWaJiYuLanUIGO;
    [SerializeField] private Button waWaJiButton;
    private long chongZhiTime;
    private bool isZhua;
    public void OpenWaWaJiJieMian() {
        XuanZeGuanKa.Instens.OpenCloseUI(waWaJiYuLanUIGO);
    }
    public void JinRuWaWaJi() {
        isZhua = true;
        // Load inside PanDuanZhua overwrites isZhua, so the button's visibility follows whatever
        // ZhuaWaWa stores in the model.
        PlayerDataModel.GetInstance().ZhuaWaWa();
        PanDuanZhua();
        XuanZeGuanKa.Instens.JinRuWaWaJi();
    }
    void Start() {
        PanDuanZhua();
        waWaJiButton.onClick.AddListener(OpenWaWaJiJieMian);
    }
    private void PanDuanZhua() {
        if (TimeGetter.Instance.Time != -1 && ShengMingShuDate.GetIntance().IsHuangJin && PlayerDataModel.GetInstance().GuanKaLevel > 49) {
            Load();
            waWaJiButton.gameObject.SetActive(isZhua ? false : true);
        } else {
            waWaJiButton.gameObject.SetActive(false);
        }
    }
    private void Load() {
        if (TimeGetter.Instance.Time == -1) {
            waWaJiButton.gameObject.SetActive(false);
        } else {
            isZhua = PlayerDataModel.GetInstance().IsZhuaWaWa;
            chongZhiTime = PlayerDataModel.GetInstance().ChongZhiWaWaJiTime;
            // Once the current time reaches ChongZhiWaWaJiTime, ChongZhiWaWaJi runs and both
            // values are read again.
            if (TimeGetter.Instance.Time >= chongZhiTime) {
                PlayerDataModel.GetInstance().ChongZhiWaWaJi();
                isZhua = PlayerDataModel.GetInstance().IsZhuaWaWa;
                chongZhiTime = PlayerDataModel.GetInstance().ChongZhiWaWaJiTime;
            }
        }
    }
}
