/*
 * Shows one gem slot of a ZhuangBei and lets the player fill or empty it. SetDong stores the item
 * and gem, then GengXinBaoShiDong redraws the slot in one of three states: locked, open but empty,
 * or filled. Clicking a filled slot takes its gem out; clicking an empty one asks ZhuangBeiManager
 * to open the inlay view for this baoShiDongID. Awake caches the Button and Image on the same
 * object, so SetDong needs Awake to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaoShiDongUI : MonoBehaviour
{
    public byte baoShiDongID = 0;
    public Image baoShiImage;
    public Text baoShiLevelText;
    public Sprite[] zhuangTaiSprite;
    public Image zhuangTaiImage;
    public Text jieSuoText;

    private Button myButton;
    private Image dongImage;
    private ZhuangBei zhuangBei;
    /// <summary>
    /// Holds BaoShi_null until SetDong is called, and again after a gem is removed.
    /// </summary>
    private ShenQiBaoShiClass baoShiClass = ShenQiBaoShiDateModel.BaoShi_null;

    public void SetDong(ZhuangBei zb, ShenQiBaoShiClass baoShi)
    {
        zhuangBei = zb;
        baoShiClass = baoShi;
        GengXinBaoShiDong();
    }

    private void GengXinBaoShiDong()
    {
        // A locked slot uses zhuangTaiSprite[0] and shows GetJieSuoTiaoJian as its text with the
        // button disabled; open slots keep the button enabled.
        if (zhuangBei.IsKaiDong(baoShiDongID))
        {
            // A level of 0 means the slot is empty: zhuangTaiSprite[1] tinted green, with no gem
            // image or level.
            if (baoShiClass.baoShiLevel == 0)
            {
                dongImage.color = Color.white;
                baoShiLevelText.gameObject.SetActive(false);
                baoShiImage.gameObject.SetActive(false);
                zhuangTaiImage.gameObject.SetActive(true);
                zhuangTaiImage.sprite = zhuangTaiSprite[1];
                jieSuoText.gameObject.SetActive(false);
                zhuangTaiImage.color = Color.green;
            }
            else
            {
                dongImage.color = ShenQiBaoShiDateModel.Instens.BaoShiXiYouYanSe(baoShiClass.baoShiXiYouDu);
                baoShiImage.gameObject.SetActive(true);
                zhuangTaiImage.gameObject.SetActive(false);
                jieSuoText.gameObject.SetActive(false);
                baoShiImage.sprite = ShenQiBaoShiDateModel.Instens.GetBaoShiSprite(baoShiClass);
                baoShiLevelText.gameObject.SetActive(true);
                baoShiLevelText.text = baoShiClass.baoShiLevel.ToString();
            }
            myButton.interactable = true;
        }
        else
        {
            dongImage.color = Color.white;
            baoShiLevelText.gameObject.SetActive(false);
            baoShiImage.gameObject.SetActive(false);
            zhuangTaiImage.gameObject.SetActive(true);
            zhuangTaiImage.sprite = zhuangTaiSprite[0];
            jieSuoText.gameObject.SetActive(true);
            jieSuoText.text = zhuangBei.GetJieSuoTiaoJian(baoShiDongID).ToString();
            zhuangTaiImage.color = Color.white;
            myButton.interactable = false;
        }
    }

    /// <summary>
    /// Removal order: the gem is passed to XiangQianBaoShi with false and index pair {-1, -1}, the
    /// item drops it through BaXiaBaoShi, and only then is the local field reset and the slot
    /// redrawn, before the manager refreshes its info and level.
    /// </summary>
    private void OnClick()
    {
        if (baoShiClass.baoShiLevel > 0)
        {
            int[] shuxinIndex = new int[2] { -1, -1 };
            ShenQiBaoShiDateModel.Instens.XiangQianBaoShi(baoShiClass, false, shuxinIndex);
            zhuangBei.BaXiaBaoShi(baoShiDongID);
            baoShiClass = ShenQiBaoShiDateModel.BaoShi_null;
            GengXinBaoShiDong();
            ZhuangBeiManager.Instens.GengXinXinXi();
            ZhuangBeiManager.Instens.ZhuangBeiAnNiu.GetLevel();
        }
        else
        {
            ZhuangBeiManager.Instens.OpenXiangQianUI(baoShiDongID);
        }
    }

    /// <summary>
    /// Caching here, before Start, lets Start add the listener and lets SetDong use dongImage.
    /// </summary>
    private void Awake()
    {
        myButton = GetComponent<Button>();
        dongImage = GetComponent<Image>();
    }

    void Start()
    {
        myButton.onClick.AddListener(OnClick);
    }
}
