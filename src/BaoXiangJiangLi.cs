/*
 * A reward slot in a chest result view. The serialized jiangLiID fixes which kind of reward the
 * slot shows. One of three SetJiangLi overloads fills it: an amount for stackable resources and
 * evolution stones, a ShenQiBaoShiClass for an artifact gem, or a ChongWuClass for a pet. The gem
 * and pet overloads hide the slot unless its kind matches and the object is non-null. The amount
 * overload hides it only on zero, so the same data can be passed to every slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaoXiangJiangLi : MonoBehaviour
{
    [SerializeField]
    private int jiangLiID;//奖励  0木材 1矿石 2宝石碎片 3神器宝石 4宠物 5进化石 6魔石 7钻石 8魔物碎片
    public Image kuangImage;
    public Image iconImage;
    public Text neiRongText;

    /// <summary>
    /// 设置资源奖励
    /// </summary>
    /// <param name="shuLiang"></param>
    public void SetJiangLi(long shuLiang)
    {
        // Only exactly zero hides the slot; any other value, negative included, makes it visible.
        if (shuLiang == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            // Kinds 0, 1, 2, 6 and 7 show a name, an "x" and the amount formatted by
            // PlayerDataModel.HumanReadableByteCount. Kind 8 appends the raw number without
            // formatting.
            switch (jiangLiID)
            {
                case 0:
                    neiRongText.text = "木材x" + PlayerDataModel.HumanReadableByteCount(shuLiang);
                    break;
                case 1:
                    neiRongText.text = "矿石x" + PlayerDataModel.HumanReadableByteCount(shuLiang);
                    break;
                case 2:
                    neiRongText.text = "宝石碎片x" + PlayerDataModel.HumanReadableByteCount(shuLiang);
                    break;
                case 5:
                    // For kind 5 the amount is not a count but picks one of six evolution stones,
                    // 1 to 6 in the case order below. For example, shuLiang 3 gives case 2 and
                    // loads the wind stone sprite and name. Values outside 1 to 6 leave the icon
                    // and text unchanged but the slot visible.
                    if (shuLiang >= 1 && shuLiang <= 6)
                    {
                        switch (shuLiang - 1)
                        {
                            case 0:
                                iconImage.sprite = Resources.Load<Sprite>("JinHuaShiSprites/JinHuaShi_Shui");
                                neiRongText.text = "水之石";
                                break;
                            case 1:
                                iconImage.sprite = Resources.Load<Sprite>("JinHuaShiSprites/JinHuaShi_Huo"); ;
                                neiRongText.text = "火之石";
                                break;
                            case 2:
                                iconImage.sprite = Resources.Load<Sprite>("JinHuaShiSprites/JinHuaShi_Feng"); ;
                                neiRongText.text = "风之石";
                                break;
                            case 3:
                                iconImage.sprite = Resources.Load<Sprite>("JinHuaShiSprites/JinHuaShi_Di"); ;
                                neiRongText.text = "地之石";
                                break;
                            case 4:
                                iconImage.sprite = Resources.Load<Sprite>("JinHuaShiSprites/JinHuaShi_Guang"); ;
                                neiRongText.text = "光之石";
                                break;
                            case 5:
                                iconImage.sprite = Resources.Load<Sprite>("JinHuaShiSprites/JinHuaShi_An"); ;
                                neiRongText.text = "暗之石";
                                break;
                        }
                    }


                    break;
                case 6:
                    neiRongText.text = "魔石x" + PlayerDataModel.HumanReadableByteCount(shuLiang);
                    break;
                case 7:
                    neiRongText.text = "钻石x" + PlayerDataModel.HumanReadableByteCount(shuLiang);
                    break;
                case 8:
                    neiRongText.text = "魔物碎片x" + shuLiang;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 设置神器宝石奖励
    /// </summary>
    public void SetJiangLi(ShenQiBaoShiClass baoShi)
    {
        // kuangImage's GameObject must carry a BaoShiIconClass, since GetComponent would otherwise
        // return null before SetBaoShiIcon is called.
        if (jiangLiID == 3 && baoShi != null)
        {
            gameObject.SetActive(true);
            kuangImage.gameObject.GetComponent<BaoShiIconClass>().SetBaoShiIcon(baoShi);
            neiRongText.text = ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置宠物奖励
    /// </summary>
    public void SetJiangLi(ChongWuClass chongWu)
    {
        // The displayed name is the first entry of ChongWuName, and the icon is the pet's TouXiang
        // sprite.
        if (jiangLiID == 4 && chongWu != null)
        {
            gameObject.SetActive(true);
            iconImage.sprite = chongWu.TouXiang;
            neiRongText.text = chongWu.ChongWuName[0];
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
