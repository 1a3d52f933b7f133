using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 设置 音乐
/// </summary>
public class SheZhiYinYue_GuanKa : MonoBehaviour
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
    /// 音乐按钮Button
    /// </summary>
    Button myButton;
    // Start is called before the first frame update
    void Start()
    {
        anNiuImage = gameObject.GetComponent<Image>();
        myButton = GetComponent<Button>();
        // This variant reads and toggles the mute state held by the level-select screen, not
        // MusicManager. It uses the same encoding: 1 is muted, 0 is sound on.
        if (XuanZeGuanKa.Instens.IsJingYin == 1)
        {
            anNiuText.text = "声音:关";
            anNiuImage.sprite = anNiuSprite[1];
        }
        else if (XuanZeGuanKa.Instens.IsJingYin == 0)
        {
            anNiuText.text = "声音:开";
            anNiuImage.sprite = anNiuSprite[0];
        }

        myButton.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// 按钮的响应事件
    /// </summary>
    public void OnClick()
    {
        if (XuanZeGuanKa.Instens.IsJingYin == 1)
        {
            XuanZeGuanKa.Instens.OpenBGM();
            anNiuText.text = "声音:开";
            anNiuImage.sprite = anNiuSprite[0];
        }
        else if (XuanZeGuanKa.Instens.IsJingYin == 0)
        {
            XuanZeGuanKa.Instens.CloseBGM();
            anNiuText.text = "声音:关";
            anNiuImage.sprite = anNiuSprite[1];
        }
    }
}
