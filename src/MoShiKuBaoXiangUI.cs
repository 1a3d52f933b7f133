/*
 * Dialog for the chest registered in MoShiKuManager. On enable it shows that chest's name and a
 * random hint, and its two buttons either dismiss the dialog or dismiss it and open the chest.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoShiKuBaoXiangUI : MonoBehaviour {

    public Button openButton,fangQiButton;
    public Text taiTouText,neiRongText;



    /// <summary>
    /// 设置文本提示
    /// </summary>
    public void SetWenBen()
    {
        taiTouText.text = MoShiKuManager.Instens.HuDongBaoXiang.BaoXiangName;
        neiRongText.text = MoShiKuManager.Instens.HuDongBaoXiang.TiShiNeiRong;
    }


    private void OnEnable()
    {
        SetWenBen();
    }


    private void FangQiBaoXiang()
    {
        MoShiKuUIXianShi.Instens.FangQiBaoXiang();
    }


    //打开宝箱
    private void OpenBaoXiang()
    {
        // HuDongBaoXiang is read after FangQiBaoXiang, so that call has to leave the registered
        // chest in place.
        MoShiKuUIXianShi.Instens.FangQiBaoXiang();
        MoShiKuManager.Instens.HuDongBaoXiang.OpenBaoXiang();
    }


    private void Start()
    {
        fangQiButton.onClick.AddListener(FangQiBaoXiang);
        openButton.onClick.AddListener(OpenBaoXiang);
    }

}
