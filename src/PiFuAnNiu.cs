/*
 * One skin button in the grid. It takes its hero and skin indices from its own GameObject name and
 * sets its look from the skin's Level and the hero's chosen skin. When clicked, it asks
 * PiFuUIManager to show that skin and to hide the selection frames on the other buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class PiFuAnNiu : MonoBehaviour
{

    [SerializeField]
    PiFuUIManager piFuManager;

    private int herosID;
    private int piFuID;

    private GameObject xuanKuangGO;
    private Image xuanKuangImage;

    [SerializeField]
    Sprite[] anNiuSprite;

    private GameObject zhuangBeiE;

    private GameObject jiaGeGO;
    private Text jiaGeText;

    void Awake()
    {
        //获取对象组件
        xuanKuangGO = gameObject.transform.Find("XuanZe_Image").gameObject;
        zhuangBeiE = gameObject.transform.Find("E").gameObject;
        jiaGeGO = gameObject.transform.Find("JiaGe").gameObject;
    }

    private Button myButton;


    // Start is called before the first frame update
    void Start()
    {
        //init data
        herosID = System.Convert.ToInt32(name.Substring(9, 2)) - 1;
        piFuID = System.Convert.ToInt32(name.Substring(12, 2)) - 1;
        xuanKuangImage = GetComponent<Image>();
        jiaGeText = jiaGeGO.transform.Find("Text").GetComponent<Text>();

        myButton = GetComponent<Button>();
        PanDuanZhuangTai();

        //add event
        myButton.onClick.AddListener(OnClick);

        // The button for hero 0, skin 0 selects itself at start, so the panel opens with a skin
        // already shown.
        if (herosID == 0 && piFuID == 0)
            OnClick();
    }
    /// <summary>
    /// button点击事件
    /// </summary>
    void OnClick()
    {
        //打开选择框
        piFuManager.XuanZePiFu(herosID, piFuID);
        OpenXuanKuang();
    }

    private void OpenXuanKuang()
    {
        xuanKuangGO.SetActive(true);
        // The manager hides the frame on every other button, matching buttons by GameObject name.
        piFuManager.CloseXuanKuang(gameObject);
    }

    public void CloseXuanZe()
    {
        xuanKuangGO.SetActive(false);
    }

    public void PanDuanZhuangTai()
    {
        PiFu heroPiFu = ZhuangBeiPool.Instens.GetHeroPiFuList(herosID)[piFuID];
        // Level picks the button sprite (0 uses anNiuSprite[0] and 1 uses anNiuSprite[1]), so the
        // array needs one entry per level value. The price object shows only while the skin is
        // unowned, and the "E" mark shows only on the hero's chosen skin.
        xuanKuangImage.sprite = anNiuSprite[heroPiFu.Level];
        jiaGeText.text = heroPiFu.NeedZuanShi.ToString();
        jiaGeGO.SetActive(heroPiFu.Level == 0);
        zhuangBeiE.SetActive(HeroPool.Instens.SuoYouHero[herosID].PiFuXUanZe == piFuID);
    }
}
