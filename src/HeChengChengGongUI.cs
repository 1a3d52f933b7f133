/*
 * Shows the synthesis result with the pet's name, sprites and inheritance rate, then starts the
 * "KaiShi" animation. Closing takes two steps while the animation runs: the first call skips it
 * with "TiaoGuo" and the second hides the panel. After BoFangWanBi marks the animation finished,
 * one call closes it.
 */
using UnityEngine.UI;
using UnityEngine;

public class HeChengChengGongUI : MonoBehaviour
{
    [SerializeField]
    private Text jiChengText;
    //名字
    [SerializeField]
    private Text nameText;
    //宠物图像
    [SerializeField]
    private Image chongWuImage;
    //宠物属性图像
    [SerializeField]
    private Image chongWuShuXingImage;
    //动画Animator组件
    [SerializeField]
    private Animator dongHua;

    private bool dongHuaIsOver;

    //显示合成信息
    public void HeChengChengGong (ChongWuClass_GaoJi c, float j)
    {
        nameText.text = c.CWName;
        chongWuShuXingImage.sprite = c.ShuXingSprite;
        chongWuImage.sprite = c.JingLingTu;
        // j is a fraction; 0.1234 shows as 继承率:12.34%.
        jiChengText.text = "继承率:" + (j *100).ToString("0.00") +"%";
        // Reset for each result so the first close skips the new animation instead of hiding the
        // panel.
        dongHuaIsOver = false;

        dongHua.SetTrigger("KaiShi");
    }

    //播放结束确认
    public void BoFangWanBi ()
    {
        dongHuaIsOver = true;
    }

    //关闭结界面
    public void CloseJieMian ()
    {
        if (dongHuaIsOver == true)
        {
            gameObject.SetActive(false);
        }
        else
        {
            // Set before skipping so the next close call hides the panel.
            dongHuaIsOver = true;
            //跳过动画
            dongHua.SetTrigger("TiaoGuo");
        }
    }
}
