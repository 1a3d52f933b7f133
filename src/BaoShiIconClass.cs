/*
 * Base gem icon. SetBaoShiIcon stores the gem, then paints the frame and tier image in the rarity
 * colour from ShenQiBaoShiDateModel, sets the sprite, level label and tier sprite, and drives the
 * shine and flow effects; subclasses build on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaoShiIconClass : MonoBehaviour
{
    protected ShenQiBaoShiClass baoShiClass;
    public Image baoShiKuangImage;
    public Image baoShiImage;
    public Text baoShiLevelText;
    public GameObject baoShiShanGuangGO;
    public Animator liuGuangAnimator;
    public Image baoShiPinJieImage;
    public Sprite[] pinJieSprites;

    public virtual void SetBaoShiIcon(ShenQiBaoShiClass baoShi)
    {
        baoShiClass = baoShi;

        var kuangColor = ShenQiBaoShiDateModel.Instens.BaoShiXiYouYanSe(baoShiClass.baoShiXiYouDu);
        baoShiKuangImage.color = kuangColor;
        baoShiLevelText.text = "等级:" + baoShiClass.baoShiLevel;

        baoShiImage.sprite = ShenQiBaoShiDateModel.Instens.GetBaoShiSprite(baoShiClass);
        // baoShiPinJie is used directly as an index, so it must be below pinJieSprites.Length.
        baoShiPinJieImage.sprite = pinJieSprites[baoShiClass.baoShiPinJie];
        baoShiPinJieImage.color = kuangColor;


        // Rarity cast to int at 4 or above turns on the shine; each call sets exactly one of the
        // two animator triggers, BaoShiLiuGuang only for YuanGu.
        baoShiShanGuangGO.SetActive((int)baoShiClass.baoShiXiYouDu >= 4);
        if (baoShiClass.baoShiXiYouDu == BaoShiXiYouDu.YuanGu)
        {
            liuGuangAnimator.SetTrigger("BaoShiLiuGuang");
        }
        else
        {
            liuGuangAnimator.SetTrigger("BuLiuGuang");
        }
    }
}
