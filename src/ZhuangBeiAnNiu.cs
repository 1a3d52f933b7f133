/*
 * Drives one equipment button in a grid. SetZhuangBei copies an item's ids, then GetLevel redraws
 * the level text, icon and gem-slot visuals from that item. A click subscribes PanDuanXuanZe to
 * the manager's YinCangXuanZe event, asks ZhuangBeiManager to show this item and turns on the
 * selection highlight. When a later selection fires that event, buttons that no longer match hide
 * their highlight and unsubscribe. Awake must run before SetZhuangBei, since it caches the child
 * objects SetZhuangBei uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhuangBeiAnNiu : MonoBehaviour 
{
    private int heroID;
    private int baoWuID;//第几宝物
    private int diaoLuoGuan;
    private int nanDu;
    public GameObject[] baoShiDongGOs;
    private ZhuangBei zhuangBei;
    private string zhuangBeiName;//宝物名
    private int level;//等级
    private int levelMax;//等级上限
    private GameObject levelGO;
    private bool isMax;//是否达到最高等级
    private Image iconImage;
    private Sprite zhuangBeiSprite;
    private string neiRong;
    private Button myButton;
    private GameObject xuanZeGO;
    private GameObject ziDongDuanZaoGO;
    private Text levelText;
    private Text nameText;
    private Text neiRongText;
    public int HeroID { get { return heroID; } }
    public int BaoWuID { get { return baoWuID; } }
    public int DiaoLuoGuan { get { return diaoLuoGuan; } }
    public int NanDu { get { return nanDu; } }
    public ZhuangBei ZhuangBei { get { return zhuangBei; } }

    public void SetZhuangBei(ZhuangBei ZB)
    {
        zhuangBei = ZB;
        heroID = ZB.HeroId;
        baoWuID = ZB.ZhuangBeiId;
        diaoLuoGuan = ZB.DiaoLuoGuanKa;
        nanDu = ZB.NanDu;
        GetLevel();

        // Level 0 is drawn as a half-transparent black silhouette with the level badge hidden.
        if (level == 0)
        {
            levelGO.SetActive(false);
            iconImage.sprite = zhuangBeiSprite;
            iconImage.color = new Color(0, 0, 0, 0.5f);
        }
        else
        {
            levelGO.SetActive(true);
            iconImage.sprite = zhuangBeiSprite;
            iconImage.color = new Color(1, 1, 1, 1);
        }
    }

     public void GetLevel()
    {
        levelText = transform.Find("Level/Text").GetComponent<Text>();
        level = zhuangBei.Level;
        levelMax = zhuangBei.LevelMax;
        zhuangBeiName = zhuangBei.ZhuangBeiName;
        neiRong = zhuangBei.NeiRong();
        zhuangBeiSprite = zhuangBei.ZhuangBeiSprite;
        // At or above the cap the text turns red and isMax is set, e.g. 10/10; below it the text
        // is green, e.g. 7/10.
        if (level >= levelMax)
        {
            levelText.color = Color.red;
            isMax = true;
        }
        else
        {
            levelText.color = Color.green;
            isMax = false;
        }
        levelText.text = level + "/" + levelMax;

        // Slot i maps to baoShiDongGOs[i]. A slot the item has not opened is hidden. An opened
        // slot shows its gem image only when that gem's level is above 0.
        for (byte i = 0; i < baoShiDongGOs.Length; i++)
        {
            if(zhuangBei.IsKaiDong(i))
            {
                baoShiDongGOs[i].SetActive(true);
                GameObject baoShiGO = baoShiDongGOs[i].transform.Find("BaoShi").gameObject;
                if (zhuangBei.GetDongBaoShi(i).baoShiLevel > 0)
                {
                    baoShiGO.SetActive(true);
                    baoShiGO.GetComponent<Image>().sprite = ShenQiBaoShiDateModel.Instens.GetBaoShiSprite(zhuangBei.GetDongBaoShi(i));
                }
                else
                {
                    baoShiGO.SetActive(false);
                }
            }
            else
            {
                baoShiDongGOs[i].SetActive(false);
            }
        }
    }

    void Awake()
    {
        levelText = transform.Find("Level/Text").GetComponent<Text>();
        iconImage = transform.Find("Image").GetComponent<Image>();
        myButton = gameObject.GetComponent<Button>();
        levelGO = transform.Find("Level").gameObject;
        xuanZeGO = transform.Find("XuanZe").gameObject;
        ziDongDuanZaoGO = transform.Find("DuanZaoIcon").gameObject;
    }

    public void OnClick()
    {
        // The handler is subscribed before GengXinText runs, because GengXinText fires
        // YinCangXuanZe after it stores this button's ids. This button then stays highlighted
        // while the other subscribed buttons clear theirs.
        ZhuangBeiManager.Instens.YinCangXuanZe += PanDuanXuanZe;
        ZhuangBeiManager.Instens.GengXinText(this);
        xuanZeGO.SetActive(true);
    }

    public void PanDuanXuanZe()
    {
        // A button matches only when both the hero id and the item id equal the manager's current
        // selection.
        if (ZhuangBeiManager.Instens.HeroID != heroID || ZhuangBeiManager.Instens.xuanZeID != baoWuID)
        {
            xuanZeGO.SetActive(false);
            ZhuangBeiManager.Instens.YinCangXuanZe -= PanDuanXuanZe;
        }
    }

    public void PanDuanZiDongDuanZao()
    {
        ziDongDuanZaoGO.SetActive(zhuangBei.IsZiDongDuanZao);
    }

    void Start()
    {
        myButton.onClick.AddListener(OnClick);
    }

    void Update()
    {
        // While auto forging is on, the level text and its colour are rebuilt from the item every
        // frame, using the same red-at-cap rule as GetLevel.
        if (ZhuangBei.IsZiDongDuanZao)
        {
            ziDongDuanZaoGO.SetActive(true);
            levelText.text = zhuangBei.Level + "/" + zhuangBei.LevelMax;
            levelText.color = zhuangBei.Level >= zhuangBei.LevelMax ? Color.red : Color.green;
        }
        else
        {
            ziDongDuanZaoGO.SetActive(false); 
        }
    }
}
