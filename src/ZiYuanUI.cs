/*
 * Shows upgrade data for one of three buildings, chosen by ziYuanID, reading levels, costs and
 * stocks from ShengChanDataModel and the gem count from PlayerDataModel. Update calls SetText
 * every frame, so the labels and the upgrade button follow stock changes without any explicit
 * refresh. LevelUP asks the model to upgrade the chosen building, shows a success or "resources
 * short" hint based on the returned bool, and then refreshes at once. OnEnable toggles jieSuoGO by
 * comparing GuanKaLevel with jieSuoTiaoJian. ZiYuanUI_ShengChan overrides LevelUP and reuses
 * ziYuanID and SetText.
 */
using UnityEngine;
using UnityEngine.UI;


public class ZiYuanUI : MonoBehaviour
{
    [SerializeField]
    protected int ziYuanID;
    //【唯独升级按钮】
    public Button shengJiButton;
    public Text levelText;
    public Text renKouText;
    public Text needMuCaiText;
    public Text needKuangShiText;
    public Text needZuanShiText;
    [SerializeField]
    private int jieSuoTiaoJian;
    public GameObject jieSuoGO;

    /// <summary>
    /// Virtual so that ZiYuanUI_ShengChan can run its own refresh after this completes.
    /// </summary>
    public virtual void LevelUP()
    {
        switch (ziYuanID)
        {
            case 0:
                // The model call both decides and performs the upgrade; only its bool is used
                // here, to choose which hint to show.
                bool canLevelUp = ShengChanDataModel.GetInstance().JiaYuanLevelUp();
                if (canLevelUp)
                {
                    TiShiManager.Instens.SetTiShi("家园等级+1");
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("资源不足！");
                }
                break;
            case 1:
                bool can1LevelUp = ShengChanDataModel.GetInstance().FaMuChangLevelUp();
                if (can1LevelUp)
                {
                    TiShiManager.Instens.SetTiShi("伐木场等级+1");
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("资源不足！");
                }
                break;
            case 2:
                bool can2LevelUp = ShengChanDataModel.GetInstance().KuangShiChangLevelUp();
                if (can2LevelUp)
                {
                    TiShiManager.Instens.SetTiShi("矿石场等级+1");
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("资源不足！");
                }
                break;
            default:
                break;
        }

        // Refreshes right away so the new level and costs appear this frame rather than on the
        // next Update.
        SetText();
    }

    protected void SetText()
    {
        switch (ziYuanID)
        {
            case 0:
                levelText.text = "等级：" + ShengChanDataModel.GetInstance().JiaYuanLevel;
                // The home shows population as current/max, while cases 1 and 2 use renKouText for
                // output capacity instead.
                renKouText.text = "人口：" + ShengChanDataModel.GetInstance().RenKou_JiaYuan + "/" + ShengChanDataModel.GetInstance().JiaYuanRenKouMax;

                needMuCaiText.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().JiaYuanNeedMuCai);
                // A cost turns red only when it is strictly above the stock: needing 100 wood with
                // 100 in stock stays white, and needing 101 turns red.
                needMuCaiText.color = (ShengChanDataModel.GetInstance().JiaYuanNeedMuCai > ShengChanDataModel.GetInstance().MuCaiShuLiang) ? Color.red : Color.white;
                needKuangShiText.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().JiaYuanNeedKuangShi);
                needKuangShiText.color = (ShengChanDataModel.GetInstance().JiaYuanNeedKuangShi > ShengChanDataModel.GetInstance().KuangShiShuLiang) ? Color.red : Color.white;
                // The gem cost is shown as a plain number and compared with PlayerDataModel.BaoShi
                // rather than a ShengChanDataModel stock.
                needZuanShiText.text = ShengChanDataModel.GetInstance().JiaYuanNeedZuanShi.ToString();
                needZuanShiText.color = (ShengChanDataModel.GetInstance().JiaYuanNeedZuanShi > PlayerDataModel.GetInstance().BaoShi) ? Color.red : Color.white;
                break;
            case 1:
                levelText.text = "等级：" + ShengChanDataModel.GetInstance().FaMuChangLevel;
                renKouText.text = "产能：" + ShengChanDataModel.GetInstance().FaMuChangChanNeng;

                needMuCaiText.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().FaMuChangNeedMuCai);
                needMuCaiText.color = (ShengChanDataModel.GetInstance().FaMuChangNeedMuCai > ShengChanDataModel.GetInstance().MuCaiShuLiang) ? Color.red : Color.white;
                needKuangShiText.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().FaMuChangNeedKuangShi);
                needKuangShiText.color = (ShengChanDataModel.GetInstance().FaMuChangNeedKuangShi > ShengChanDataModel.GetInstance().KuangShiShuLiang) ? Color.red : Color.white;
                needZuanShiText.text = ShengChanDataModel.GetInstance().FaMuChangNeedZuanShi.ToString();
                needZuanShiText.color = (ShengChanDataModel.GetInstance().FaMuChangNeedZuanShi > PlayerDataModel.GetInstance().BaoShi) ? Color.red : Color.white;
                break;
            case 2:
                levelText.text = "等级：" + ShengChanDataModel.GetInstance().KuangShiChangLevel;
                renKouText.text = "产能：" + ShengChanDataModel.GetInstance().KuangShiChangChanNeng;

                needMuCaiText.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiChangNeedMuCai);
                needMuCaiText.color = (ShengChanDataModel.GetInstance().KuangShiChangNeedMuCai > ShengChanDataModel.GetInstance().MuCaiShuLiang) ? Color.red : Color.white;
                needKuangShiText.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiChangNeedKuangShi);
                needKuangShiText.color = (ShengChanDataModel.GetInstance().KuangShiChangNeedKuangShi > ShengChanDataModel.GetInstance().KuangShiShuLiang) ? Color.red : Color.white;
                needZuanShiText.text = ShengChanDataModel.GetInstance().KuangShiChangNeedZuanShi.ToString();
                needZuanShiText.color = (ShengChanDataModel.GetInstance().KuangShiChangNeedZuanShi > PlayerDataModel.GetInstance().BaoShi) ? Color.red : Color.white;
                break;
            default:
                break;
        }

        // The button state comes from the three colors set above, so any cost shown in red
        // disables upgrading; for an unknown ID the colors are left as they were, and those
        // decide.
        shengJiButton.interactable = needMuCaiText.color == Color.white && needKuangShiText.color == Color.white && needZuanShiText.color == Color.white;
    }

    private void OnEnable()
    {
        // Active when GuanKaLevel <= jieSuoTiaoJian: with a condition of 5, level 5 shows it and
        // level 6 hides it; this is checked only when the object is enabled.
        jieSuoGO.SetActive(PlayerDataModel.GetInstance().GuanKaLevel <= jieSuoTiaoJian);
    }

    private void Update()
    {
        // Per-frame refresh; it is also what keeps the button state current as stocks change.
        SetText();
    }
}
