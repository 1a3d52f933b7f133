using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 自动打开广告
/// </summary>
public class SheZhi_ZiDongGuangGao : MonoBehaviour
{
    /// <summary>
    /// 按钮的图片
    /// 0关1开
    /// </summary>
    public Sprite[] anNiuSprite;
    /// <summary>
    /// 按钮图片
    /// </summary>
    Image anNiuImage;
    /// <summary>
    /// 按钮上的文本
    /// </summary>
    public Text anNiuText;
    /// <summary>
    /// 按钮Button
    /// </summary>
    Button myButton;
    // Start is called before the first frame update
    void Start()
    {
        // The toggle is hidden unless IsJiHuo is set. Start still runs afterwards, so the listener
        // is always registered.
        gameObject.SetActive(ShengMingShuDate.GetIntance().IsJiHuo);
        anNiuImage = gameObject.GetComponent<Image>();
        myButton = GetComponent<Button>();
        XianShiAnNiu();
        myButton.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// 点击响应
    /// </summary>
    public void OnClick()
    {
        ShengMingShuDate.GetIntance().SetZiDongJiangLi();
        XianShiAnNiu();
    }
    /// <summary>
    /// 显示按钮
    /// </summary>
    private void XianShiAnNiu()
    {
        bool b = ShengMingShuDate.GetIntance().IsZiDongJiangLi;
        anNiuText.text = b ? "自动打开额外奖励:开" : "自动打开额外奖励:关闭";
        // Sprite 0 is shown when the option is on and sprite 1 when it is off.
        anNiuImage.sprite = b ? anNiuSprite[0] : anNiuSprite[1];
    }
}
