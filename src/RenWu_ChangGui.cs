/*
 * Repeatable tap task in which every 1000 taps can be claimed for jiangLi diamonds. Claims are
 * counted in PlayerPrefs under ciShuKey. Update derives progress by subtracting 1000 per past
 * claim from the player's total TapCiShu.
 */
using UnityEngine;
using UnityEngine.UI;
public class RenWu_ChangGui : MonoBehaviour
{
    private string ciShuKey = "CiShu_Key";


    private long zongMuBiao;
    private string neiRong;
    private Text neiRongText;


    private long dangQian;
    private Image jinDuTiao;


    private string jinSuString;
    private Text jinDuText;


    private int renWuCiShu;


    private int jiangLi = 1;
    private Text jiangLiText;

    private Button myButton;
    public Sprite[] buttonSprite;
    private Image buttonImage;
    private Text buttonText;

    private GameManager gameManager;
    private GameGUI gameGUI;

    public GameObject gamemanagerGO;

    void Start()
    {
        Init();
    }
    /// <summary>
    /// Child lookups use fixed paths such as JinDu/WanCheng and Button/Text, so renaming those
    /// children breaks Init; gamemanagerGO must carry a GameGUI.
    /// </summary>
    private void Init()
    {
        gameManager = gamemanagerGO.GetComponent<GameManager>();
        gameGUI = gamemanagerGO.GetComponent<GameGUI>();
        jinDuTiao = gameObject.transform.Find("JinDu/WanCheng").GetComponent<Image>();
        jinDuText = gameObject.transform.Find("JinDu/JinDuText").GetComponent<Text>();

        jiangLiText = gameObject.transform.Find("JiangLi_Text/Text").GetComponent<Text>();

        neiRongText = gameObject.transform.Find("NeiRong_Text").GetComponent<Text>();

        myButton = gameObject.transform.Find("Button").GetComponent<Button>();
        buttonText = gameObject.transform.Find("Button/Text").GetComponent<Text>();
        buttonImage = gameObject.transform.Find("Button").GetComponent<Image>();

        renWuCiShu = PlayerPrefs.GetInt(ciShuKey, 0);
    }

    public void OnClick()
    {
        LingQu();
    }

    /// <summary>
    /// dangQian comes from the last Update, and each successful claim raises renWuCiShu, pushing
    /// the next target 1000 taps further.
    /// </summary>
    private void LingQu()
    {
        if (dangQian >= zongMuBiao)
        {
            renWuCiShu++;
            PlayerPrefs.SetInt(ciShuKey, renWuCiShu);
            PlayerDataModel.GetInstance().AddZuanShi(jiangLi);
            gameGUI.SetTiShi("获得宝石+" + jiangLi+"颗",0);
        }
    }
    void Update()
    {
        neiRongText.text = "每完成" + zongMuBiao + "次点击";

        jiangLiText.text = jiangLi.ToString();

        zongMuBiao = 1000;
        // Example: TapCiShu 2350 with renWuCiShu 2 gives 350, shown as 350/1000 with a fill of
        // 0.35.
        dangQian = PlayerDataModel.GetInstance().TapCiShu - zongMuBiao * renWuCiShu;

        jinDuText.text = dangQian + "/" + zongMuBiao;
        jinDuTiao.fillAmount = (float)dangQian / (float)zongMuBiao;

        buttonImage.sprite = buttonSprite[0];
        buttonText.text = "未达成";
        if (dangQian >= zongMuBiao)
        {
            buttonImage.sprite = buttonSprite[1];
            buttonText.text = "领取";
        }
    }
}
