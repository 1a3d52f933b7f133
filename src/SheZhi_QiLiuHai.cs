using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 设置_挂载在GameGUI上
/// </summary>
public class SheZhi_QiLiuHai : MonoBehaviour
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

    /// <summary>
    /// 屏幕的宽
    /// </summary>
    int width;

    /// <summary>
    /// 屏幕的高
    /// </summary>
    int height;

    // Start is called before the first frame update
    void Start()
    {
        Init();
        XianShiAnNiu();

        myButton.onClick.AddListener(OnClick);
    }

    private void Init()
    {
        anNiuImage = gameObject.GetComponent<Image>();
        myButton = GetComponent<Button>();
        // The button is only offered on screens whose width divided by height is 0.5 or less, for
        // example 1080/2340 ≈ 0.46. A 1080/1920 screen gives 0.5625, so the button is hidden.
        gameObject.SetActive(GetScreenWH() <= 0.5);
    }

    /// <summary>
    /// 点击响应
    /// </summary>
    public void OnClick()
    {
        PlayerDataModel.GetInstance().SetQuanMianPing();
        XianShiAnNiu();

        // Level index 0 uses the level-select screen's layout handler; every other level uses the
        // in-game GUI's.
        if (PlayerDataModel.GetInstance().LoadLevel_Int == 0)
        {
            XuanZeGuanKa.Instens.SetPingMu();
        }
        else
        {
            GameGUI.instance.SetPingMu();
        }
    }

    /// <summary>
    /// 显示按钮
    /// </summary>
    private void XianShiAnNiu()
    {
        // Unlike the sound toggles, this button shows sprite 0 for on and sprite 1 for off, so the
        // sprite order in the array must match.
        if (PlayerDataModel.GetInstance().isQuanMianPing)
        {
            anNiuText.text = "全面屏:开";
            anNiuImage.sprite = anNiuSprite[0];
        }
        else
        {
            anNiuText.text = "全面屏:关";
            anNiuImage.sprite = anNiuSprite[1];
        }
    }

    /// <summary>
    /// 判断屏宽高比
    /// </summary>
    private float GetScreenWH()
    {
        width = Screen.width;
        height = Screen.height;
        return (float)width / (float)height;
    }
}
