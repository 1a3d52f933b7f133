/*
 * Grid cell that looks up one gem in a hero's list and shows it through its BaoShiIcon, or hides
 * the icon when there is nothing to show.
 */
using UnityEngine;

public class BaoShiGeZi : MonoBehaviour
{
    public BaoShiIconXuanZe BaoShiIcon;
    private RectTransform rectTransform;

    /// <summary>
    /// h selects one of six lists (1 to 6) and g indexes it; an h outside 1 to 6 or a g at or past
    /// Count gives BaoShi_null. For example, h=3, g=5 with five gems in Hero03BaoShiList yields
    /// BaoShi_null and a hidden icon.
    /// </summary>
    public void SetBaoShi(int h, byte g)
    {
        ShenQiBaoShiClass baoShi;
        switch (h)
        {
            case 1:
                if (g < ShenQiBaoShiDateModel.Instens.Hero01BaoShiList.Count)
                {
                    baoShi = ShenQiBaoShiDateModel.Instens.Hero01BaoShiList[g];
                }
                else
                {
                    baoShi = ShenQiBaoShiDateModel.BaoShi_null;
                }
                break;
            case 2:
                if (g < ShenQiBaoShiDateModel.Instens.Hero02BaoShiList.Count)
                {
                    baoShi = ShenQiBaoShiDateModel.Instens.Hero02BaoShiList[g];
                }
                else
                {
                    baoShi = ShenQiBaoShiDateModel.BaoShi_null;
                }
                break;
            case 3:
                if (g < ShenQiBaoShiDateModel.Instens.Hero03BaoShiList.Count)
                {
                    baoShi = ShenQiBaoShiDateModel.Instens.Hero03BaoShiList[g];
                }
                else
                {
                    baoShi = ShenQiBaoShiDateModel.BaoShi_null;
                }
                break;
            case 4:
                if (g < ShenQiBaoShiDateModel.Instens.Hero04BaoShiList.Count)
                {
                    baoShi = ShenQiBaoShiDateModel.Instens.Hero04BaoShiList[g];
                }
                else
                {
                    baoShi = ShenQiBaoShiDateModel.BaoShi_null;
                }
                break;
            case 5:
                if (g < ShenQiBaoShiDateModel.Instens.Hero05BaoShiList.Count)
                {
                    baoShi = ShenQiBaoShiDateModel.Instens.Hero05BaoShiList[g];
                }
                else
                {
                    baoShi = ShenQiBaoShiDateModel.BaoShi_null;
                }
                break;
            case 6:
                if (g < ShenQiBaoShiDateModel.Instens.Hero06BaoShiList.Count)
                {
                    baoShi = ShenQiBaoShiDateModel.Instens.Hero06BaoShiList[g];
                }
                else
                {
                    baoShi = ShenQiBaoShiDateModel.BaoShi_null;
                }
                break;
            default:
                baoShi = ShenQiBaoShiDateModel.BaoShi_null;
                break;
        }
        // Level 0 counts as no gem; h and g are handed on so the icon can later match itself
        // against the manager's HeroId and GeZiId.
        if (baoShi.baoShiLevel > 0)
        {
            BaoShiIcon.gameObject.SetActive(true);
            BaoShiIcon.SetBaoShiIcon(baoShi, h, g);
        }
        else
        {
            BaoShiIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Disabling the cell hides its icon and clears the selection frame.
    /// </summary>
    private void OnDisable()
    {
        BaoShiIcon.gameObject.SetActive(false);
        BaoShiIcon.CloseXuanZe();
    }
}
