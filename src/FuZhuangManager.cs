/*
 * Fills one preview panel for an item in one of three modes: for sale, owned, or locked. Init
 * looks up the name texts, the image and the equip button by child path when Start runs, so none
 * of the three display methods may be called before Start. Each display method first hides every
 * buy button. It then shows only the widgets its mode needs and stores the item's ID in xuanZeID.
 * buyButtonShuZu is set in the Inspector, and yiZhuangBeiGO is a public field assigned from
 * outside.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuZhuangManager : MonoBehaviour
{
    private Text heroName_Text;
    private Text name_Text;
    private Text neiRong_Text;
    private Image fuZhuang_Image;
    /// <summary>
    /// Buy buttons set in the Inspector; the buttonID passed to SetBuyContent is a 1-based position
    /// in this array.
    /// </summary>
    [SerializeField]
    private Button[] buyButtonShuZu;
    private Button zhuangBeiButton;
    private Text button_Text;

    public GameObject yiZhuangBeiGO;

    public int xuanZeID;

    private bool isBuy;

    private bool isEquip;

    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    private void Init()
    {
        heroName_Text = gameObject.transform.Find("Hero_Name/Text").GetComponent<Text>();
        name_Text = gameObject.transform.Find("NeiRong/Name_Text").GetComponent<Text>();
        neiRong_Text = gameObject.transform.Find("NeiRong/NeiRong_Text").GetComponent<Text>();
        fuZhuang_Image = gameObject.transform.Find("ZB_JiaoSe").GetComponent<Image>();
        zhuangBeiButton = gameObject.transform.Find("Button_ZhuangBei").GetComponent<Button>();
    }

    /// <summary>
    /// For-sale mode hides the equip button and the equipped marker and shows only the buy button
    /// at buttonID-1. For example, buttonID 1 shows element 0, while 0 or a value above the array
    /// length throws. The price goes into that button's "ZB_JiaGe/Text" child, which is looked up
    /// again on each call because the chosen button can change.
    /// </summary>
    public void SetBuyContent(string heroName, string name, string neiRong, Sprite image, int jiaGe,int ID,int buttonID)
    {
        isBuy = false;
        for (int i = 0; i < buyButtonShuZu.Length; i++)
        {
            buyButtonShuZu[i].gameObject.SetActive(false);
        }
        buyButtonShuZu[buttonID-1].gameObject.SetActive(true);
        
        zhuangBeiButton.gameObject.SetActive(false);
        yiZhuangBeiGO.SetActive(false);
        heroName_Text.text = heroName;
        name_Text.text = name;
        neiRong_Text.text = neiRong;
        button_Text = buyButtonShuZu[buttonID - 1].gameObject.transform.Find("ZB_JiaGe/Text").GetComponent<Text>();
        button_Text.text = jiaGe.ToString();
        fuZhuang_Image.sprite = image;
        fuZhuang_Image.color = Color.white;
        xuanZeID = ID;
    }


    /// <summary>
    /// Owned mode shows no buy button. When zhuangBei is true the equipped marker shows and the
    /// equip button hides; when false it is the reverse, so exactly one of the two is visible.
    /// </summary>
    public void SetContent(string heroName, string name, string neiRong, Sprite image,int ID,bool zhuangBei)
    {
        for (int i = 0; i < buyButtonShuZu.Length; i++)
        {
            buyButtonShuZu[i].gameObject.SetActive(false);
        }

        heroName_Text.text = heroName;
        name_Text.text = name;
        neiRong_Text.text = neiRong;
        fuZhuang_Image.sprite = image;
        fuZhuang_Image.color = Color.white;
        xuanZeID = ID;
        if (zhuangBei)
        {
            yiZhuangBeiGO.SetActive(true);
            zhuangBeiButton.gameObject.SetActive(false);
        }
        else
        {
            yiZhuangBeiGO.SetActive(false);
            zhuangBeiButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Locked mode hides every button and the marker, replaces the texts with fixed placeholders,
    /// and tints the sprite black so it draws as a dark shape.
    /// </summary>
    public void WeiJieSuo(Sprite image,int ID)
    {
        isBuy = false;
        for (int i = 0; i < buyButtonShuZu.Length; i++)
        {
            buyButtonShuZu[i].gameObject.SetActive(false);
        }
        zhuangBeiButton.gameObject.SetActive(false);
        yiZhuangBeiGO.SetActive(false);
        heroName_Text.text = "???";
        name_Text.text = "???";
        neiRong_Text.text = "未解锁";
        fuZhuang_Image.sprite = image;
        fuZhuang_Image.color = Color.black;
        xuanZeID = ID;
    }
}
