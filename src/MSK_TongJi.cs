/*
 * Statistics panel. Each time it is enabled it writes ten tallies from MoShiKuManager.GetTongJi
 * into tongJiTexts, formatted with PlayerDataModel.HumanReadableByteCount. CloseUI sets time scale
 * back to 1 and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSK_TongJi : MonoBehaviour
{
    public Text[] tongJiTexts;

    private void GengXinNeiRong()
    {
        // The order of slots is fixed and tongJiTexts needs at least ten entries. Slot 5 shows
        // only the JinHuaShi_Shui tally, and slot 4 shows SiLiao, which OpenBaoXiang never grants.
        tongJiTexts[0].text = PlayerDataModel.HumanReadableByteCount(MoShiKuManager.Instens.GetTongJi(MoShiKuDiaoLuo.MuCai));
        tongJiTexts[1].text = PlayerDataModel.HumanReadableByteCount(MoShiKuManager.Instens.GetTongJi(MoShiKuDiaoLuo.KuangShi));
        tongJiTexts[2].text = PlayerDataModel.HumanReadableByteCount(MoShiKuManager.Instens.GetTongJi(MoShiKuDiaoLuo.BaoShiSuiPian));
        tongJiTexts[3].text = PlayerDataModel.HumanReadableByteCount(MoShiKuManager.Instens.GetTongJi(MoShiKuDiaoLuo.BaoShi));
        tongJiTexts[4].text = PlayerDataModel.HumanReadableByteCount(MoShiKuManager.Instens.GetTongJi(MoShiKuDiaoLuo.SiLiao));
        tongJiTexts[5].text = PlayerDataModel.HumanReadableByteCount(MoShiKuManager.Instens.GetTongJi(MoShiKuDiaoLuo.JinHuaShi_Shui));
        tongJiTexts[6].text = PlayerDataModel.HumanReadableByteCount(MoShiKuManager.Instens.GetTongJi(MoShiKuDiaoLuo.ChongWu));
        tongJiTexts[7].text = PlayerDataModel.HumanReadableByteCount(MoShiKuManager.Instens.GetTongJi(MoShiKuDiaoLuo.MoShiSuiPian));
        tongJiTexts[8].text = PlayerDataModel.HumanReadableByteCount(MoShiKuManager.Instens.GetTongJi(MoShiKuDiaoLuo.ZuanShi));
        tongJiTexts[9].text = PlayerDataModel.HumanReadableByteCount(MoShiKuManager.Instens.GetTongJi(MoShiKuDiaoLuo.MoWuSuiPian));
    }

    public void CloseUI()
    {

        // Time is restored before hiding, undoing the pause set by whatever opened this panel.
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }
    private void OnEnable()
    {
        GengXinNeiRong();

    }
}
