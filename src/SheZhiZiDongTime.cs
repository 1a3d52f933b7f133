/*
 * Shows the automatic time held in ShengMingShuDate with a seconds suffix; SetTime writes the
 * value and then re-reads it, so the label shows whatever the data class kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class SheZhiZiDongTime : MonoBehaviour
{

    public Text text;

    void Start()
    {
        text.text = ShengMingShuDate.GetIntance().ZiDongTime+"秒";
    }

    public void SetTime(int l) {
        ShengMingShuDate.GetIntance().SetZiDongTime(l);
        text.text = ShengMingShuDate.GetIntance().ZiDongTime + "秒";
    }
}
