/*
 * Subscription panel for the life tree. On enable it picks the notice from AnZhuoQuDaoID, builds
 * the subscription terms from the price label, and shows the network warning when TimeGetter has
 * no time, calling PanDuanJiHuo only when a time exists. PanDuanJiHuo chooses the title, effect
 * texts and colors from the active and golden flags, shows the buy button only when inactive, and
 * makes the ShengMingZhiShu view redraw. Update shows the remaining time, or enables buy and
 * restore once the price label leaves its initializing text, and reruns PanDuanJiHuo after an
 * active tree expires.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShengMingZhiShuUI : MonoBehaviour
{
    [SerializeField] ShengMingZhiShu shengMingZhiShu;

    [SerializeField] GameObject sheZhiUI;

    public Text dingYueShuoMingText;

    [SerializeField] Button huangJinButton;
    public Text gouMaiHText;
    [SerializeField] Button huiFuButton;

    [SerializeField] Text biaoTiText;
    [SerializeField] Text[] zengYiXiaoGuoTexts;
    public GameObject guoQiTimeGO;
    [SerializeField] Text guoQiTimeText;
    [SerializeField] Text tiShiText;

    [SerializeField] GameObject lianJieWangLuoGO;

    /// <summary>
    /// Update reruns PanDuanJiHuo while this is false and the tree has expired; the inactive branch
    /// sets it back to true.
    /// </summary>
    bool guoQi;

    /// <summary>
    /// Effect text sets for no tree, normal tree and golden tree; each has sixteen entries, so
    /// zengYiXiaoGuoTexts must have no more than sixteen.
    /// </summary>
    string[] zengYiString00 = { "资源生产间加成：无", "盗贼宝箱增加：无", "宠物草丛增加：无", "抓宠能力增加：无", "钥匙狗粮上限：无", "通过后自动重刷：无",
        "无视广告得奖励：无", "宠物合成率：无", "派遣单次上限10", "每日获得钻石：无", "魔石窟体力最大+2", "魔石窟体力购买库存最大+3",
        "战斗自动点击：无", "额外福利关卡：无", "宝石精灵体力上限增加:无", "宝石洞进一下层概率:无"};
    string[] zengYiString01 = { "资源生产间隔减少50%", "盗贼宝箱增加3个", "宠物草丛增加2个", "抓宠能力增加10%", "钥匙狗粮上限翻倍", "通过后自动重刷（挂机)",
        "无视广告得奖励上限50次", "宠物合成最低率提升到15%", "派遣单次上限30", "每日获得钻石：50", "魔石窟体力最大+2", "魔石窟体力购买库存最大+3",
        "战斗自动点击：无", "额外福利关卡：无", "宝石精灵体力上限增加20次", "宝石洞进一下层概率+3%" };
    string[] zengYiString02 = { "资源生产间隔减少到75%", "盗贼宝箱增加6个", "宠物草丛增加4个", "抓宠能力增加20%", "钥匙狗粮上限翻倍", "打败怪物后自动重刷（挂机)",
        "无视广告得奖励上限到80次", "宠物合成最低率提升到15%", "派遣单次上限50", "每日获得钻石：100", "魔石窟体力最大+4", "魔石窟体力购买库存最大+6",
        "战斗自动点击：有", "额外福利关卡：有", "宝石精灵体力上限增加40次", "宝石洞进一下层概率+6%" };

    void OnEnable() {
        // ID 0, ID 1 and every other value get different notices.
        if (PlayerDataModel.GetInstance().AnZhuoQuDaoID == 0) {
            tiShiText.text = "提示：官方QQ1群：100000001，QQ2群：100000002，会不定期发布福利码哦～有任何关于游戏的问题请联系群主，群主(开发者)就是本游戏作者。";
        }
        else if(PlayerDataModel.GetInstance().AnZhuoQuDaoID == 1) {
            tiShiText.text = "注意：如果在订阅后出现什么问题请与作者联系。";
        }
        else {
            tiShiText.text = "注意：本游戏目前不支持充值！";
        }
        // gouMaiHText is read only when the panel is enabled, so the terms keep whatever price
        // text the label held then.
        dingYueShuoMingText.text = "【订阅周期】：30天；\n" +
                                    "【订阅价格】：" + gouMaiHText.text + "；\n" +
                                    "【付款】：付款将在确认购买后支付到GooglePlay账户；\n" +
                                    "【自动订阅】：GooglePlay账号会在到期前24小时内扣款，扣款成功后订阅周期顺延一个周期；\n" +
                                    "【取消订阅】如需取消续订，请在当前订阅到期24小时以前，手动在GooglePlay设置管理中关闭自动续订功能；";
        lianJieWangLuoGO.SetActive(TimeGetter.Instance.Time == -1);

        // Without a network time the activation texts keep their previous content.
        if (TimeGetter.Instance.Time != -1) {
            PanDuanJiHuo();
        }
    }

    public void PanDuanJiHuo() {
        if (ShengMingShuDate.GetIntance().IsJiHuo) {
            if (ShengMingShuDate.GetIntance().IsHuangJin) {
                biaoTiText.text = "黄金之树";
                for (int i = 0; i < zengYiXiaoGuoTexts.Length; i++) {
                    zengYiXiaoGuoTexts[i].text = zengYiString02[i];
                    zengYiXiaoGuoTexts[i].color = Color.yellow;
                }
                huangJinButton.gameObject.SetActive(false);
                guoQi = false;
                // Keeps the tree view on the main screen in step with the subscription state.
                shengMingZhiShu.PlayDongHua();
            }
            else {
                biaoTiText.text = "生命之树";
                for (int i = 0; i < zengYiXiaoGuoTexts.Length; i++) {
                    zengYiXiaoGuoTexts[i].text = zengYiString01[i];
                    zengYiXiaoGuoTexts[i].color = Color.green;
                }
                huangJinButton.gameObject.SetActive(false);
                guoQi = false;
                shengMingZhiShu.PlayDongHua();
            }
        }
        else {
            biaoTiText.text = "订阅黄金树30天";
            // Inactive: the golden-tree effects are shown in gray together with the buy button.
            for (int i = 0; i < zengYiXiaoGuoTexts.Length; i++) {
                zengYiXiaoGuoTexts[i].text = zengYiString02[i];
                zengYiXiaoGuoTexts[i].color = Color.gray;
            }
            huangJinButton.gameObject.SetActive(true);
            guoQi = true;
        }
    }

    public void GengXinShu() {
        // Redraws the network warning and the activation state, without resetting the notice and
        // terms that OnEnable sets.
        lianJieWangLuoGO.SetActive(TimeGetter.Instance.Time == -1);
        PanDuanJiHuo();
    }

    public void OpenSheZhi() {
        sheZhiUI.SetActive(true);
    }

    public void CloseSheZhi() {
        sheZhiUI.SetActive(false);
    }

    public void JinRuYongHuXieYi() {
    }

    public void JinRuYinSiXieYi() {
    }

    void Update() {

        if (ShengMingShuDate.GetIntance().IsJiHuo) {
            if(TimeGetter.Instance.Time == -1) {
                guoQiTimeText.text = "网络连接失败！！";
            }
            else {
                string neiRong;
                if (ShengMingShuDate.GetIntance().IsHuangJin) {
                    neiRong = "黄金生命之树还有";
                }
                else {
                    neiRong = "生命之树还有";
                }
                huiFuButton.gameObject.SetActive(false);
                guoQiTimeGO.SetActive(true);
                // Remaining time is GuoQiTime minus the current time, divided by 1000 before
                // JiSuanTime formats it.
                guoQiTimeText.text = neiRong + TimeGetter.Instance.JiSuanTime((ShengMingShuDate.GetIntance().GuoQiTime - TimeGetter.Instance.Time)/1000) + "过期";
                // A remaining span of 3196800000 or more, in the undivided units, loads the
                // Level_ZuoBi scene.
                if (ShengMingShuDate.GetIntance().GuoQiTime - TimeGetter.Instance.Time >= 3196800000L) {
                    SceneManager.LoadScene("Level_ZuoBi");
                }
            }
        }
        else {
            guoQiTimeGO.SetActive(false);
            // Buy and restore stay disabled while the price label still reads the initializing
            // text.
            huangJinButton.interactable = (gouMaiHText.text == "正在初始化") ? false : true;
            huiFuButton.gameObject.SetActive(true);
            huiFuButton.interactable = (gouMaiHText.text == "正在初始化") ? false : true;
        }

        // Runs after the branches above, so an expiry noticed in this frame redraws the panel for
        // the new state.
        if (guoQi == false && ShengMingShuDate.GetIntance().IsGuoQi()) {
            PanDuanJiHuo();
        }
    }
}
