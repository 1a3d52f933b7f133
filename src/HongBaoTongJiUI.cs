/*
 * Fills a summary panel from HongBaoYuManager's counters each time the panel is enabled: a
 * congratulation line with the player's display name, count and event name, one text per reward
 * type, and a percentage line.
 */
using UnityEngine;
using UnityEngine.UI;

public class HongBaoTongJiUI : MonoBehaviour
{
    public HongBaoYuManager hongBaoYuManager;

    public Text geShuText;              //次
    public Text chengJiShuText;         //成绩说

    public Text zuanshiShuText;       //掉落钻石
    public Text chongWuShuText;       //掉落宠物
    public Text jinHuaShiShuText;     //掉落进化石
    public Text ouQiShuText;          //掉落偶氣珠
    public Text feiQiShuText;         //掉落非氣蛋
    public Text baoShiShuText;        //掉落宝石
    public Text baoShiSuiPianText;        //掉落宝石碎片


    /// <summary>
    /// 设置所获得同级和名字
    /// </summary>
    public void SetTongJi()
    {

        geShuText.text = "恭喜【" + PlayerData.GetInstance().XianShiName + "】,本次活动中目前一共抢到" + hongBaoYuManager.GetGeShu + "个" + hongBaoYuManager.HuoDongName + ",收获福利：";

        zuanshiShuText.text = hongBaoYuManager.GetZuanShi.ToString();
        chongWuShuText.text = hongBaoYuManager.GetChongWu.ToString();
        jinHuaShiShuText.text = hongBaoYuManager.GetJinHuaShi.ToString();
        ouQiShuText.text = hongBaoYuManager.GetOuQi.ToString();
        feiQiShuText.text = hongBaoYuManager.GetFeiQi.ToString();
        baoShiShuText.text = hongBaoYuManager.GetBaoShi.ToString();
        baoShiSuiPianText.text = hongBaoYuManager.GetBaoShiSuiPian.ToString();

        // The count is divided by a fixed 49 and shown as a percent with one decimal; 10 collected
        // gives 10/49 = 0.2041, shown as 20.4%.
        float f = (float)hongBaoYuManager.GetGeShu / 49;

        chengJiShuText.text = "你已击败了群里除群主外" + (f * 100).ToString("0.0") + "%的玩家！快截图发群里装个哔~";
    }


    /// <summary>
    /// Runs on every enable, so reopening the panel shows the current totals.
    /// </summary>
    private void OnEnable()
    {
        SetTongJi();
    }
}
