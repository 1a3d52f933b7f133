/*
 * Each time the object is enabled, grants one evolution stone of a random element and shows its
 * sprite and name. The index is drawn over jinHuaShiSprite. Cases 0 to 5 map it to Feng, Shui,
 * Huo, Di, Guang and An in that order, so the sprite array must follow the same order.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiangLiJinHuaShi : MonoBehaviour
{
    [SerializeField] Sprite[] jinHuaShiSprite;
    [SerializeField] Image jinHuaShiImage;

    [SerializeField] Text neiRongText;

    void OnEnable()
    {
        SetJiangLi();
    }

    public void SetJiangLi()
    {
        // Random.Range with int bounds excludes the upper bound, so six sprites give an index from
        // 0 to 5.
        int jinHuaShiID = Random.Range(0, jinHuaShiSprite.Length);

        jinHuaShiImage.sprite = jinHuaShiSprite[jinHuaShiID];

        switch (jinHuaShiID)
        {
            case 0:
                neiRongText.text = "风之石+1";

                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Feng, 1);



                break;

            case 1:
                neiRongText.text = "水之石+1";

                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Shui, 1);

                break;
            case 2:
                neiRongText.text = "火之石+1";

                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Huo, 1);

                break;
            case 3:
                neiRongText.text = "地之石+1";

                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Di, 1);

                break;
            case 4:
                neiRongText.text = "光之石+1";

                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Guang, 1);

                break;
            case 5:
                neiRongText.text = "暗之石+1";

                PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.An, 1);

                break;
        }
    }
}
