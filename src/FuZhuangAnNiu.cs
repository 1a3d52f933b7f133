/*
 * Runs one skin button in a hero's skin panel. On Start it looks up the hero and this skin in the
 * pools, caches the skin's name, description, price and sprite, and sets the button's background,
 * price tag and equipped marker. A click opens the shared FuZhuangManager frame in one of three
 * views: locked hero, skin for sale, or owned skin with an equip action wired to the shared
 * zhuangBeiButton. GouMai buys the skin and then reopens the frame as owned. Update keeps the
 * selection frame and the marker in step with the frame's selection and the hero's chosen skin.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuZhuangAnNiu : MonoBehaviour
{
    /// <summary>
    /// 皮肤框的对象
    /// </summary>
    public GameObject fuZhuangGO;

    /// <summary>
    /// 皮肤框的脚本
    /// </summary>
    FuZhuangManager fuZhuangManager;

    /// <summary>
    /// 皮肤的脚本
    /// </summary>
    PiFu piFu;

    /// <summary>
    /// 当前英雄
    /// </summary>
    Heros hero;
    /// <summary>
    /// 英雄的游戏对象
    /// </summary>
    public GameObject heroGO;

    /// <summary>
    /// 英雄脚本
    /// </summary>
    HeroManager heroManager;

    [SerializeField]
    private GameObject E_GO;

    /// <summary>
    /// 皮肤名字
    /// </summary>
    private string piFuName;

    /// <summary>
    /// 内容
    /// </summary>
    private string neiRong;

    /// <summary>
    /// 英雄的图片
    /// </summary>
    private Sprite image;

    /// <summary>
    /// 英雄的名字
    /// </summary>
    private string heroName;

    /// <summary>
    /// 服装ID
    /// </summary>
    [SerializeField]
    private int fuZhuangId;

    /// <summary>
    /// 编号ID
    /// </summary>
    [SerializeField]
    private int bianHaoID;

    /// <summary>
    /// 英雄
    /// </summary>
    [SerializeField]
    private int heroID;


    /// <summary>
    /// 购买按钮ID
    /// </summary>
    [SerializeField]
    private int gouMaiButtonID;

    /// <summary>
    /// 选择框
    /// </summary>
    [SerializeField]
    private GameObject xuanZeKuang;

    /// <summary>
    /// 价格
    /// </summary>
    private int jiaGe;

    /// <summary>
    /// 价格文本
    /// </summary>
    private Text jiaGe_Text;

    /// <summary>
    /// 价格父物体
    /// </summary>
    [SerializeField]
    private GameObject jiaGeGO;

    /// <summary>
    /// 是否购买
    /// </summary>
    private bool isBuy;

    /// <summary>
    /// 是否装备
    /// </summary>
    private bool isZhuangBei;

    /// <summary>
    /// 是否解锁
    /// </summary>
    private bool isJieSuo;
    /// <summary>
    /// 自己的按钮
    /// </summary>
    private Button myButton;

    /// <summary>
    /// 按钮图片
    /// </summary>
    private Image buttonImage;

    /// <summary>
    /// 按钮图片
    /// </summary>
    public Sprite[] buttonSprite;

    /// <summary>
    /// 装备按钮
    /// </summary>
    public Button zhuangBeiButton;

    // Start is called before the first frame update
    void Start()
    {
        Init();
        piFuName = piFu.PiFuName;
        neiRong = piFu.PiFuMiaoShu;
        heroName = hero.ShengWuName;
        jiaGe = piFu.NeedZuanShi;
        // fuZhuangId indexes both the hero's ShengWuSprite array and that hero's skin list, so it
        // must be in range for both.
        image = hero.ShengWuSprite[fuZhuangId];
        // A Level above 0 marks the hero as unlocked and the skin as bought. PanDuanSheZhi later
        // replaces isJieSuo with heroGO.activeSelf, and that later value is the one the equip
        // listener checks.
        isJieSuo = hero.Level > 0;
        isBuy = piFu.Level > 0;
        isZhuangBei = hero.PiFuXUanZe == fuZhuangId;
        SetJiaGe();
        SetDiSe();
        PanDuanSheZhi();
    }

    public void OnClick()
    {
        DianJi();
    }

    private void Init()
    {
        // heroID 1 reads SuoYouHero[0] and skin list 0, so heroID must be at least 1 and within
        // both pools.
        hero = HeroPool.Instens.SuoYouHero[heroID - 1];
        piFu = ZhuangBeiPool.Instens.GetHeroPiFuList(heroID - 1)[fuZhuangId];
        fuZhuangManager = fuZhuangGO.GetComponent<FuZhuangManager>();
        heroManager = heroGO.GetComponent<HeroManager>();
        myButton = gameObject.GetComponent<Button>();
        buttonImage = gameObject.GetComponent<Image>();
        jiaGe_Text = jiaGeGO.transform.Find("Text").GetComponent<Text>();
    }

    /// <summary>
    /// 点击响应
    /// </summary>
    private void DianJi()
    {
        xuanZeKuang.SetActive(true);
        if (hero.Level > 0)
        {
            // A price of 0 counts as owned, so free skins go straight to the equip view without a
            // buy step.
            if (isBuy || jiaGe == 0)
            {
                fuZhuangManager.SetContent(heroName, piFuName, neiRong, image, bianHaoID, isZhuangBei);
                jiaGeGO.SetActive(false);
                if (!isZhuangBei)
                {
                    // Several skin buttons can add listeners to the same shared equip button. The
                    // lambda therefore acts only when the frame's selected id is this button's
                    // bianHaoID and isJieSuo holds; for any other button it returns.
                    zhuangBeiButton.onClick.AddListener(() =>
                    {
                        if (fuZhuangManager.xuanZeID == bianHaoID && isJieSuo)//当前选中按钮与点击皮肤ID相同时执行
                        {
                            ZhuangBei();
                        }
                        else
                        {
                            return;
                        }
                    });
                }
            }
            else
            {
                // For an unbought, priced skin, the frame gets the price and gouMaiButtonID for
                // its buy action, and the price tag stays visible.
                fuZhuangManager.SetBuyContent(heroName, piFuName, neiRong, image, jiaGe, bianHaoID, gouMaiButtonID);
                jiaGeGO.SetActive(true);
            }
        }
        else
        {
            fuZhuangManager.WeiJieSuo(image, bianHaoID);
            return;
        }
        
    }

    /// <summary>
    /// 判断设置 
    /// </summary>
    private void PanDuanSheZhi()
    {
        if (heroGO.activeSelf)
        {
            isJieSuo = true;
        }
        else
        {
            isJieSuo = false;
        }
        E_GO.SetActive(isZhuangBei);
        if (isBuy)
        {
            jiaGeGO.SetActive(false);
        }
        SetDiSe();
    }

    private void Update()
    {
        // Runs every frame. Clicking another skin changes xuanZeID and turns this selection frame
        // off. Equipping another skin changes PiFuXUanZe and turns this marker off.
        if (fuZhuangManager.xuanZeID != bianHaoID)
        {
            xuanZeKuang.SetActive(false);
        }
        isZhuangBei = hero.PiFuXUanZe == fuZhuangId;
        E_GO.SetActive(isZhuangBei);
    }

    private void SetJiaGe()
    {
        
        jiaGe_Text.text = jiaGe.ToString();
    }

    private void SetDiSe()
    {
        // buttonSprite needs at least two entries: index 1 for owned or free skins, and index 0
        // for skins still for sale, with the price shown.
        if (isBuy || jiaGe == 0)
        {
            buttonImage.sprite = buttonSprite[1];
            jiaGeGO.SetActive(false);
        }
        else
        {
            buttonImage.sprite = buttonSprite[0];
            jiaGeGO.SetActive(true);
        }
    }

    /// <summary>
    /// 购买
    /// </summary>
    public void GouMai()
    {
        // BuyPiFu reports whether the purchase went through. Only then are the flag and hero stats
        // refreshed, and DianJi reopens the frame in owned view so the equip button gets wired.
        if (piFu.BuyPiFu())
        {
            isBuy = true;
            PlayerDataModel.GetInstance().GetZhanDouLi();
            heroManager.GetHeroShuXing();
            heroManager.SetTexts();
            SetDiSe();
            DianJi();
            GameGUI.instance.SetTiShi("皮肤购买成功",0f);
        }
        else
        {
            GameGUI.instance.SetTiShi_01("钻石不足",0f);
        }
    }

    /// <summary>
    /// 装备
    /// </summary>
    private void ZhuangBei()
    {
        // heroID is counted from 1; the pool's hero list, as in Init, from 0.
        ZhuangBeiPool.Instens.HeroZhuangBeiPiFu(heroID - 1, fuZhuangId);
        // The flag is set at once so SetContent shows the skin as equipped; Update recomputes the
        // same flag from PiFuXUanZe every frame.
        isZhuangBei = true;
        fuZhuangManager.SetContent(heroName, piFuName, neiRong, image, bianHaoID, isZhuangBei);
        heroManager.HeroSprite = image;
        heroManager.GetHeroShuXing();
        heroManager.SetHeroTouXiang();
    }
}
