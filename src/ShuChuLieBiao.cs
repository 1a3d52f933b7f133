/*
 * Output statistics panel. Each time it is enabled, it reads eight running output totals from
 * PlayerDataModel: tap, six heroes and one pet. It labels each total as a readable amount, fills a
 * bar and a percent with its share of the sum, and reorders the eight row objects under their
 * parent from largest to smallest. The text, bar, percent and row fields are set in the Inspector
 * and must match one another row by row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShuChuLieBiao : MonoBehaviour
{
    public Text tapText;
    public Text hero01Text;
    public Text hero02Text;
    public Text hero03Text;
    public Text hero04Text;
    public Text hero05Text;
    public Text hero06Text;
    public Text chongWuText;

    public Image tapJinDuImage;
    public Image hero01JinDuImage;
    public Image hero02JinDuImage;
    public Image hero03JinDuImage;
    public Image hero04JinDuImage;
    public Image hero05JinDuImage;
    public Image hero06JinDuImage;
    public Image chongWuJinDuImage;

    public Text tapJinDuText;
    public Text hero01JinDuText;
    public Text hero02JinDuText;
    public Text hero03JinDuText;
    public Text hero04JinDuText;
    public Text hero05JinDuText;
    public Text hero06JinDuText;
    public Text chongWuJinDuText;

    /// <summary>
    /// Local copies of the totals, overwritten on each SetText call.
    /// </summary>
    private long taoShuChu;
    private long hero01ShuChu;
    private long hero02ShuChu;
    private long hero03ShuChu;
    private long hero04ShuChu;
    private long hero05ShuChu;
    private long hero06ShuChu;
    private long chongWuShuChu;

    public GameObject tapShuChuGO;
    public GameObject hero01ShuChuGO;
    public GameObject hero02ShuChuGO;
    public GameObject hero03ShuChuGO;
    public GameObject hero04ShuChuGO;
    public GameObject hero05ShuChuGO;
    public GameObject hero06ShuChuGO;
    public GameObject chongWuShuChuGO;

    public GameObject fuJiGO;

    /// <summary>
    /// Working lists rebuilt on each SetText for the reordering pass; both lists keep the same
    /// index order.
    /// </summary>
    private List<long> shuChuList = new List<long>();
    private List<GameObject> shuChuGOList = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
       
    }

    /// <summary>
    /// 在此脚本激活后调用
    /// </summary>
    public void SetText()
    {
        taoShuChu = (long)PlayerDataModel.GetInstance().tapShuChu;
        hero01ShuChu = (long)PlayerDataModel.GetInstance().hero01ShuChu;
        hero02ShuChu = (long)PlayerDataModel.GetInstance().hero02ShuChu;
        hero03ShuChu = (long)PlayerDataModel.GetInstance().hero03ShuChu;
        hero04ShuChu = (long)PlayerDataModel.GetInstance().hero04ShuChu;
        hero05ShuChu = (long)PlayerDataModel.GetInstance().hero05ShuChu;
        hero06ShuChu = (long)PlayerDataModel.GetInstance().hero06ShuChu;
        chongWuShuChu = (long)PlayerDataModel.GetInstance().chongWu01ShuChu;

        // Every total is divided by 10000 before it is added as a float. The same factor is
        // applied to each numerator below, so it cancels out in every share.
        float zongShuChu = 
            taoShuChu / 10000f + hero01ShuChu / 10000f + hero02ShuChu / 10000f + hero03ShuChu / 10000f + hero04ShuChu / 10000f + hero05ShuChu / 10000f + hero06ShuChu / 10000f + chongWuShuChu / 10000f;
        // If all totals are zero, the divisor becomes 1 instead of 0, so every bar is empty and
        // every label reads "0.00%" rather than NaN.
        if (zongShuChu == 0f) zongShuChu = 1f;

        tapText.text = "点击：" + PlayerDataModel.HumanReadableByteCount(taoShuChu);
        hero01Text.text = "莉安卡：" + PlayerDataModel.HumanReadableByteCount(hero01ShuChu);
        hero02Text.text = "妮娅：" + PlayerDataModel.HumanReadableByteCount(hero02ShuChu);
        hero03Text.text = "萝拉：" + PlayerDataModel.HumanReadableByteCount(hero03ShuChu);
        hero04Text.text = "玛尔西多：" + PlayerDataModel.HumanReadableByteCount(hero04ShuChu);
        hero05Text.text = "莱西娅：" + PlayerDataModel.HumanReadableByteCount(hero05ShuChu);
        hero06Text.text = "安娜：" + PlayerDataModel.HumanReadableByteCount(hero06ShuChu);
        chongWuText.text = "宠物：" + PlayerDataModel.HumanReadableByteCount(chongWuShuChu);

        // Worked example: tap 30000, one hero 10000 and the rest 0 give a sum of 4. The tap bar
        // then fills to 0.75 and shows "75.00%", and the hero bar fills to 0.25 and shows
        // "25.00%".
        tapJinDuImage.fillAmount = taoShuChu / 10000f / zongShuChu;
        tapJinDuText.text = (taoShuChu / 10000f / zongShuChu * 100).ToString("0.00") + "%";

        hero01JinDuImage.fillAmount = hero01ShuChu / 10000f / zongShuChu;
        hero01JinDuText.text = (hero01ShuChu / 10000f / zongShuChu * 100).ToString("0.00") + "%";

        hero02JinDuImage.fillAmount = hero02ShuChu / 10000f / zongShuChu;
        hero02JinDuText.text = (hero02ShuChu / 10000f / zongShuChu * 100).ToString("0.00") + "%";

        hero03JinDuImage.fillAmount = hero03ShuChu / 10000f / zongShuChu;
        hero03JinDuText.text = (hero03ShuChu / 10000f / zongShuChu * 100).ToString("0.00") + "%";

        hero04JinDuImage.fillAmount = hero04ShuChu / 10000f / zongShuChu;
        hero04JinDuText.text = (hero04ShuChu / 10000f / zongShuChu * 100).ToString("0.00") + "%";

        hero05JinDuImage.fillAmount = hero05ShuChu / 10000f / zongShuChu;
        hero05JinDuText.text = (hero05ShuChu / 10000f / zongShuChu * 100).ToString("0.00") + "%";

        hero06JinDuImage.fillAmount = hero06ShuChu / 10000f / zongShuChu;
        hero06JinDuText.text = (hero06ShuChu / 10000f / zongShuChu * 100).ToString("0.00") + "%";

        chongWuJinDuImage.fillAmount = chongWuShuChu / 10000f / zongShuChu;
        chongWuJinDuText.text = (chongWuShuChu / 10000f / zongShuChu * 100).ToString("0.00") + "%";

        shuChuList.Clear();
        shuChuGOList.Clear();

        shuChuList.Add(taoShuChu);
        shuChuList.Add(hero01ShuChu);
        shuChuList.Add(hero02ShuChu);
        shuChuList.Add(hero03ShuChu);
        shuChuList.Add(hero04ShuChu);
        shuChuList.Add(hero05ShuChu);
        shuChuList.Add(hero06ShuChu);
        shuChuList.Add(chongWuShuChu);

        shuChuGOList.Add(tapShuChuGO);
        shuChuGOList.Add(hero01ShuChuGO);
        shuChuGOList.Add(hero02ShuChuGO);
        shuChuGOList.Add(hero03ShuChuGO);
        shuChuGOList.Add(hero04ShuChuGO);
        shuChuGOList.Add(hero05ShuChuGO);
        shuChuGOList.Add(hero06ShuChuGO);
        shuChuGOList.Add(chongWuShuChuGO);

        // Sorts by repeatedly taking the largest value. Each pass finds the largest remaining
        // total, moves its row to sibling index i+1 (leaving index 0 to whatever sits first under
        // the parent) and removes it from both lists. The comparison is strict and starts from 0,
        // so ties and all-zero remainders go to the earliest remaining entry and keep their
        // original order.
        for (int i = 0; i < 8; i++)
        {
            long max = 0;
            int maxID = 0;
            for (int j = 0; j < shuChuList.Count; j++)
            {
                if(shuChuList[j] > max)
                {
                    max = shuChuList[j];
                    maxID = j;
                }
            }
            shuChuGOList[maxID].transform.SetSiblingIndex(i + 1);
            shuChuList.RemoveAt(maxID);
            shuChuGOList.RemoveAt(maxID);
        }
    }

    /// <summary>
    /// SetText runs on every enable, including the first one, so the panel refreshes each time it
    /// is shown.
    /// </summary>
    private void OnEnable()
    {
        SetText();
    }
}
