/*
 * A floor-clear result panel filled once in Start. It shows each of three key rewards whose count
 * is above zero. It records the current run time as a best-time candidate, then writes the floor
 * number, this run's time and the best time.
 */
using UnityEngine;
using UnityEngine.UI;

public class LingZhuLiangLiUI : MonoBehaviour
{
    public GameObject lingZhuYaoShi;
    public GameObject weiSiYaoShi;
    public GameObject huangJinShuYaoShi;
    public Text taiTouText;
    public Text timeText;
    public Text bestTimeText;

    // Start is called before the first frame update
    private void Start()
    {
        JiangLiXianShi();
    }

    /// <summary>
    /// 奖励显示
    /// </summary>
    private void JiangLiXianShi()
    {
        //奖励显示
        lingZhuYaoShi.SetActive(MoShiKuManager.Instens.HuoDeJianYaoShiJiangLi()[0] > 0);
        // HuoDeJianYaoShiJiangLi is called once per index; indexes 0, 1 and 2 map to the three key
        // objects in order.
        weiSiYaoShi.SetActive(MoShiKuManager.Instens.HuoDeJianYaoShiJiangLi()[1] > 0);
        huangJinShuYaoShi.SetActive(MoShiKuManager.Instens.HuoDeJianYaoShiJiangLi()[2] > 0);

        // Must run before GetBestTime below, so the best-time text already accounts for this run.
        MoShiKuManager.Instens.SetBestTime(MoShiKuUIXianShi.Instens.DangQianTime);

        //层数显示
        taiTouText.text = "第" + MoShiKuManager.Instens.MoShiKuNanDu_DangQian + "层挑战成功";
        //通关时间
        timeText.text = TimeGetter.Instance.JiSuanTime((long)MoShiKuUIXianShi.Instens.DangQianTime);
        bestTimeText.text = MoShiKuManager.Instens.GetBestTime();
    }

    /// <summary>
    /// 关闭结算UI
    /// </summary>
    public void CloseUI()
    {
        gameObject.SetActive(false);
    }
}
