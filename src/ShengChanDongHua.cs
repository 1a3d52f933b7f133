/*
 * Plays a production animation for one resource line whenever that line's producing flag in
 * ShengChanDataModel changes, and shows a full-storage marker. leiXingID picks the line: 0 reads
 * the MuCai values and 1 reads the KuangShi values. Start records the flag, and Update compares it
 * every frame with the live value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShengChanDongHua : MonoBehaviour
{
    [SerializeField]
    private int leiXingID;
    public Text wenBenText;
    public Animator dongHuaZuJian;
    public GameObject manChangGO;
    /// <summary>
    /// Local copy of the model's flag, used to spot the frame on which the model's value flips.
    /// </summary>
    private bool isShengChan;
    // Start is called before the first frame update

    void Start()
    {
        switch (leiXingID)
        {
            case 0:
                isShengChan = ShengChanDataModel.GetInstance().IsShengChanMuCai;

                break;
            case 1:
                isShengChan = ShengChanDataModel.GetInstance().IsShengChanKuangShi;
                break;
            default:
                break;
        }
    }

    void Update()
    {
       
        switch (leiXingID)
        {
            case 0:
                // True exactly when the model's flag differs from the copy. Flipping the copy
                // means each change, on or off, fires the trigger once and shows the current
                // capacity.
                if (ShengChanDataModel.GetInstance().IsShengChanMuCai == !(isShengChan))
                {
                    isShengChan = !isShengChan;
                    wenBenText.text="+"+PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().FaMuChangChanNeng);
                     dongHuaZuJian.SetTrigger("ZiYuan_ShengChan");
                }
                // The marker shows once stock reaches the maximum, for example 500 of 500. The max
                // > 0 test keeps it hidden while the maximum is zero.
                manChangGO.SetActive(ShengChanDataModel.GetInstance().MuCaiShuLiang >= ShengChanDataModel.GetInstance().FaMuChangKuCun_Max && ShengChanDataModel.GetInstance().FaMuChangKuCun_Max > 0);
                break;
            case 1:
                if (ShengChanDataModel.GetInstance().IsShengChanKuangShi == !(isShengChan))
                {
                    isShengChan = !isShengChan;
                    wenBenText.text = "+" + PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiChangChanNeng);
                    dongHuaZuJian.SetTrigger("ZiYuan_ShengChan");
                }
                manChangGO.SetActive(ShengChanDataModel.GetInstance().KuangShiShuLiang >= ShengChanDataModel.GetInstance().KuangShiChangKuCun_Max && ShengChanDataModel.GetInstance().KuangShiChangKuCun_Max > 0);
                break;
            default:
                break;
        }

    }
}
