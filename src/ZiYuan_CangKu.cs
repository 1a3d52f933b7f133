/*
 * Shows the offline wood and ore stock, green below the maximum and red at or above it. It
 * refreshes in Start, on each enable, and after the refill button calls BuChongMuCai and
 * BuChongKuangShi.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 资源仓库
/// </summary>

public class ZiYuan_CangKu : MonoBehaviour
{
    public Text muCaiText;
    public Text kuangShiText;

    public Button buHuoButton;
    // Use this for initialization
    void Start()
    {
        buHuoButton.onClick.AddListener(BuHuo);

        GengXinXinXi();
    }

    private void OnEnable()
    {
        GengXinXinXi();
    }

    private void GengXinXinXi()
    {
        muCaiText.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().MuCaiShuLiang_LiXian);
        //满了变成红色
        muCaiText.color = ShengChanDataModel.GetInstance().MuCaiShuLiang_LiXian >= ShengChanDataModel.GetInstance().MuCaiShuLiang_LiXian_Max ? Color.red : Color.green;
        kuangShiText.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiShuLiang_LiXian);
        //满了变成红色
        kuangShiText.color = ShengChanDataModel.GetInstance().KuangShiShuLiang_LiXian >= ShengChanDataModel.GetInstance().KuangShiShuLiang_LiXian_Max ? Color.red : Color.green;
    }

    private void BuHuo()
    {
        // Both refills run before the texts are redrawn, so the display shows the amounts after
        // the refill.
        ShengChanDataModel.GetInstance().BuChongMuCai();
        ShengChanDataModel.GetInstance().BuChongKuangShi();

        GengXinXinXi();
    }
}
