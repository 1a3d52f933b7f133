/*
 * Plays one dialogue bubble: fangXiang cast to int picks the frame sprite from duiBaiLeiXing, then
 * the portrait and text are set and the PlayDuiBai trigger starts the animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaoShiDuiBaiClass : MonoBehaviour
{
    public Animator duiBaiAnimator;
    public Image touXiangImage;
    public Text duiBaiText;
    public Image duiBaiKuangImage;
    public Sprite[] duiBaiLeiXing;

    public void PlayDuiBai(FangXiang fangXiang, Sprite touXiang, string neiRong)
    {
        duiBaiKuangImage.sprite = duiBaiLeiXing[(int)fangXiang];
        touXiangImage.sprite = touXiang;
        duiBaiText.text = neiRong;
        duiBaiAnimator.SetTrigger("PlayDuiBai");
    }
}
