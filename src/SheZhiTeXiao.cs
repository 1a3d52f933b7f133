/*
 * Toggles visual effects through PlayerDataModel and keeps the button in step. IsTeXiao 1 means
 * effects are off and shows 特效:关 with anNiuSprite[1]; 0 means they are on.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 设置特效
/// </summary>
public class SheZhiTeXiao : MonoBehaviour
{
    /// <summary>
    /// 按钮的图片
    /// 0开1关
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
    /// 特效按钮Button
    /// </summary>
    Button myButton;
    // Start is called before the first frame update
    void Start()
    {
        anNiuImage = gameObject.GetComponent<Image>();
        myButton = GetComponent<Button>();
        // The label reflects the saved state at Start. A value other than 0 or 1 keeps the scene's
        // own text and sprite.
        if (PlayerDataModel.GetInstance().IsTeXiao == 1)
        {
            anNiuText.text = "特效:关";
            anNiuImage.sprite = anNiuSprite[1];
        }
        else if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            anNiuText.text = "特效:开";
            anNiuImage.sprite = anNiuSprite[0];
        }

        myButton.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// 按钮的响应事件
    /// </summary>
    public void OnClick()
    {
        // A click flips the state and the label together: from 1 OpenTeXiao runs, from 0
        // CloseTeXiao runs, and any other value does nothing.
        if (PlayerDataModel.GetInstance().IsTeXiao == 1)
        {
            PlayerDataModel.GetInstance().OpenTeXiao();
            anNiuText.text = "特效:开";
            anNiuImage.sprite = anNiuSprite[0];
        }
        else if (PlayerDataModel.GetInstance().IsTeXiao == 0)
        {
            PlayerDataModel.GetInstance().CloseTeXiao();
            anNiuText.text = "特效:关";
            anNiuImage.sprite = anNiuSprite[1];
        }
    }
}
