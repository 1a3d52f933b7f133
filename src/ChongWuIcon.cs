/*
 * Shows one pet in a collection grid. SetNeedChongWu sets the frame colour by rarity, the
 * portrait, the attribute, the star and a level label, and stores the pet's attribute and pool
 * index. Clicking the frame closes the synthesis UI and opens the pet info panel with those two
 * values, or shows an error message when the index is -1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChongWuIcon : MonoBehaviour
{

    public HeChengManager heChengManage;

    //宠物等级
    [SerializeField] Text chongWuLevelText;

    //宠物的属性
    [SerializeField] Image chongWuShuXingImage;

    //宠物的头像
    [SerializeField] Image chongWuTouXiangImage;

    //有无进阶的星星
    [SerializeField] GameObject jinJieXingXing;

    //宠物的框框
    [SerializeField] Image chongWuKuang;


    //点击之后显示的UI
    public GameObject chongWuUIGO;

    Button myButton;

    int chongWuShuXingInt;
    int chongWuBianHaoInt; 

    public void SetNeedChongWu(ChongWuClass c)
    {
        chongWuShuXingInt = (int)c.ShuXing;
        // -1 means the pool does not hold this pet, and OnClick checks for it.
        chongWuBianHaoInt = ChongWuPool.Instens.ChongWuBianHao(c);

        chongWuKuang.color = XuanZeGuanKa.Instens.XiYouColor(c.XiYouDu);

        chongWuTouXiangImage.sprite = c.TouXiang;

        // The star appears only at JinJie 10.
        if (c.JinJie == 10)
        {
            jinJieXingXing.SetActive(true);
        }
        else
        {
            jinJieXingXing.SetActive(false);
        }

        chongWuShuXingImage.sprite = c.ShuXingSprite;

        // The checks run in order: JinJie 0 shows "not obtained" in red before IsBeiHeCheng is
        // tested, then max level in green, and otherwise the level in yellow.
        if (c.JinJie == 0)
        {
            chongWuLevelText.text = "未得到";
            chongWuLevelText.color = Color.red;
        }
        else if (c.IsBeiHeCheng())
        {
            chongWuLevelText.text = "满级";
            chongWuLevelText.color = Color.green;
        }
        else
        {
            chongWuLevelText.text = "等级:" + c.Level;
            chongWuLevelText.color = Color.yellow;
        }

    }


    /// <summary>
    /// Start()
    /// </summary>
    void Start()
    {
        // The button is on the frame image's object. The listener is added once here, independent
        // of when SetNeedChongWu runs.
        myButton = chongWuKuang.GetComponent<Button>();
        myButton.onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        if (chongWuBianHaoInt == -1)
        {
            TiShiManager.Instens.SetCuoWuTiShi("还没有获得该宠物！");
        }
        else
        {
            heChengManage.CloseHeChengUI();

            XuanZeGuanKa.Instens.OpenCloseUI(chongWuUIGO);
            chongWuUIGO.GetComponent<ChongWuUI>().OpenChongWuXinXi(chongWuShuXingInt, chongWuBianHaoInt);
        }
    }

}
