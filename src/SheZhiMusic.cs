/*
 * Toggles global music mute through MusicManager and keeps the button in step. IsJingYin 1 means
 * muted and shows 声音:关 with anNiuSprite[1]; 0 means sound on.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 设置音乐
/// </summary>
public class SheZhiMusic : MonoBehaviour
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
        // Init must run before AddListener, because it looks up the Button.
        Init();
        myButton.onClick.AddListener(OnClick);
        if (MusicManager.instance.IsJingYin == 1)
        {
            anNiuText.text = "声音:关";
            anNiuImage.sprite = anNiuSprite[1];
        }
        else if (MusicManager.instance.IsJingYin == 0)
        {
            anNiuText.text = "声音:开";
            anNiuImage.sprite = anNiuSprite[0];
        }
    }

    private void Init()
    {
        anNiuImage = gameObject.GetComponent<Image>();
        myButton = GetComponent<Button>();
    }

    /// <summary>
    /// 按钮的响应事件
    /// </summary>
    public void OnClick()
    {
        // Any IsJingYin other than 0 or 1 leaves both the mute state and the button unchanged.
        if (MusicManager.instance.IsJingYin == 1)
        {
            MusicManager.instance.HuiFuMusic();
            anNiuText.text = "声音:开";
            anNiuImage.sprite = anNiuSprite[0];
        }
        else if (MusicManager.instance.IsJingYin == 0)
        {
            MusicManager.instance.JingYinMusic();
            anNiuText.text = "声音:关";
            anNiuImage.sprite = anNiuSprite[1];
        }
    }
}
