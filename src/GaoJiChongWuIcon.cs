/*
 * Shows one advanced pet, picked by chongWuID from the pet pool, as a button icon. Start caches
 * the components, fills the display and makes a click open the synthesis UI with this pet.
 * GetXinXi sets the portrait, a colored level label, the advancement star, the attribute sprite
 * and a frame tint from the pet's rarity.
 */
using UnityEngine.UI;
using UnityEngine;

public class GaoJiChongWuIcon : MonoBehaviour
{
    //宠物ID
    [SerializeField]
    private int chongWuID;

    [SerializeField]
    private Image chongWuTouXiangImage;
    [SerializeField]
    private Text chongWuLevelText;
    [SerializeField]
    private GameObject jinJieXingGO;
    [SerializeField]
    private Image shuXingImage;
    private Image kuangZiXiYouDu;

    private ChongWuClass_GaoJi chongWu;

    //合成界面
    [SerializeField]
    private HeChengManager heChengManager;

    private Button myButton;

    // Use this for initialization
    void Start ()
    {
        // The frame is the Image on this same object; GetXinXi tints it from the rarity.
        kuangZiXiYouDu = GetComponent<Image>();

        // chongWuID is set in the Inspector and must be a valid key or index into HeChengChongWu.
        chongWu = ChongWuPool.Instens.HeChengChongWu[chongWuID];
        myButton = GetComponent<Button>();

        GetXinXi();

        myButton.onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        heChengManager.OpenHeChengUI(chongWu);
    }

    public void GetXinXi ()
    {
        chongWuTouXiangImage.sprite = chongWu.TouXiang;

        if (chongWu.JinJie > 0)
        {
            // Full level needs the last evolution stage and Level at LevelMax; with 3 names in
            // ChongWuName, the last stage is JinHua 2.
            if (chongWu.JinHua == (chongWu.ChongWuName.Length - 1) && chongWu.Level == chongWu.LevelMax)
            {
                chongWuLevelText.color = Color.yellow;
                chongWuLevelText.text = "满级";
            }
            else
            {
                chongWuLevelText.color = Color.green;
                chongWuLevelText.text = "等级:" + chongWu.Level;
            }
        }
        else
        {
            // A JinJie of 0 or less counts as not yet synthesized.
            chongWuLevelText.color = Color.red;
            chongWuLevelText.text = "未合成";
        }

        // The star shows only when JinJie is exactly 10.
        jinJieXingGO.SetActive(chongWu.JinJie == 10);

        shuXingImage.sprite = chongWu.ShuXingSprite;
        kuangZiXiYouDu.color = XuanZeGuanKa.Instens.XiYouColor(chongWu.XiYouDu);
    }

	
}
