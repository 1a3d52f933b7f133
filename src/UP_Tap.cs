/*
 * Drives one upgrade row for tap damage. It mirrors the player's tap level and cost, recolors its
 * button every frame by whether experience covers the cost, and on click asks
 * PlayerDataModel.TapLevelUp to perform the upgrade. The cost starts at coefficient^(level-1)
 * times the base. After each successful upgrade it is multiplied by coefficient, carried forward
 * in baseCost. Start runs Init, which finds child objects by path, before copying the cost into
 * baseCost.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 英雄属性升级类
/// </summary>
public class UP_Tap : MonoBehaviour
{
    public AudioClip shengJiSound;
    
    private GameManager gameManager;
    private GameCenterExample gameCenter;
    private GameGUI gameGUI;
    private UpgradePrompt upTiShi;

    public Button myButton;

    [SerializeField]
    private string itemName;
    //base cost is for the no purchased, level 0 item
    [SerializeField]
    private long itemCost_JiBen;
    /// <summary>
    /// Used for display and button color only; BuyItem does not compare against it, and whether the
    /// upgrade happens depends on TapLevelUp alone.
    /// </summary>
    private long itemCost;
    [SerializeField]
    private long itemDamage;
    [SerializeField]
    private long coefficient;
    [SerializeField]
    private int itemLevel;
    [SerializeField]
    private long total;
    [SerializeField]
    private long CPSGain;
    private long baseCost;
    private Text nameText;
    private Text costText;
    private Text damageText;
    private Text levelText;
    private Text miaoShuText;

    [SerializeField]
    private Text zhanDouLiText;

    public GameObject shengJiGo;
    public GameObject teXiaoShengJiGo;
    [SerializeField]
    private GameObject gameManagerGO;

    public Sprite[] spriteImage;

    private Image buttonImage;

    private Animator teXiaoAnimator;

    /// <summary>
    /// 当前升级花费
    /// </summary>
    public long ItemCost { get { return itemCost; } }

	private void Start () {
        Init();
        // baseCost must be copied after Init computes itemCost, because UpdateCost multiplies
        // baseCost.
        baseCost = itemCost;
    }

    /// <summary>
    /// 点击事件，调用购买函数
    /// </summary>
    public void OnClick()
    {
        BuyItem();
    }

    private long pow(long a, long n)
    {
        // Repeated multiplication; when n is zero or less the result is 1, so levels 0 and 1 both
        // cost the base amount.
        long retval = 1;
        for (int i = 0; i < n; i++)
        {
            retval *= a;
        }
        return retval;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        itemLevel = PlayerDataModel.GetInstance().TapLevel;
        itemDamage = PlayerDataModel.GetInstance().TapDamage;
        // Coefficient 2, level 3 and base 50 give 2^2 * 50 = 200.
        itemCost = pow(coefficient, itemLevel - 1) * itemCost_JiBen;
        // Oversized or wrapped products are capped at 9000000000000000000.
        if (itemCost > 9000000000000000000 || itemCost < -1)
        {
            itemCost = 9000000000000000000;
        }

        upTiShi = shengJiGo.GetComponent<UpgradePrompt>();
        teXiaoAnimator = teXiaoShengJiGo.GetComponent<Animator>();

        gameManager = gameManagerGO.GetComponent<GameManager>();
        gameGUI = gameManagerGO.GetComponent<GameGUI>();


        if (gameCenter == null)
            gameCenter = GameObject.Find("GameCenterExample").GetComponent<GameCenterExample>();

        // Children named Button, Name_Text, EXP/EXP_Text, GongJi/GongJi_Text, LV/LV_Text and
        // MiaoShu_Text must exist under this object for these lookups to succeed.
        myButton = transform.Find("Button").GetComponent<Button>();
        buttonImage = transform.Find("Button").GetComponent<Image>();

        nameText = transform.Find("Name_Text").GetComponent<Text>();
        costText = transform.Find("EXP/EXP_Text").GetComponent<Text>();
        damageText = transform.Find("GongJi/GongJi_Text").GetComponent<Text>();
        levelText = transform.Find("LV/LV_Text").GetComponent<Text>();
        miaoShuText = transform.Find("MiaoShu_Text").GetComponent<Text>();

        SetButtonColor();
        SetTexts();

        PlayerDataModel.GetInstance().GetZhanDouLi();
    }

    private void Update()
    {
        SetButtonColor();
        // Refreshed every frame from PlayerDataModel, so combat power changed elsewhere shows
        // here.
        zhanDouLiText.text = "战力：" + PlayerDataModel.HumanReadableByteCount(PlayerDataModel.GetInstance().ZhanDouLi);
    }

    /// <summary>
    /// 购买条目事件
    /// </summary>
    private void BuyItem()
    {
        //判断是否可以购买
        if (PlayerDataModel.GetInstance().TapLevelUp() == 1)//检查并扣除经验，升级并保存
        {
            // Tracks the successful upgrade locally; the stored level lives in PlayerDataModel.
            itemLevel++;//将等级自增
            UpdateCost();

            teXiaoAnimator.SetTrigger("ShengJi");
            MusicManager.instance.PlaySingle_01(shengJiSound);

            PlayerDataModel.GetInstance().GetZhanDouLi();//获取战力

            SetTexts();
        }
        else
        {
            // Any result other than 1 is reported as not enough experience.
            gameGUI.SetTiShi_01("经验不足", 0);
        }
    }

    /// <summary>
    /// 设置界面文字内容
    /// </summary>
    public void SetTexts()
    {
        nameText.text = itemName;//设置英雄名字
        costText.text = PlayerDataModel.HumanReadableByteCount(itemCost);//设置升级花费
        // Shows PlayerDataModel's TapLevel, while the damage lines use the local itemLevel.
        levelText.text = PlayerDataModel.GetInstance().TapLevel.ToString();//设置等级
        damageText.text = PlayerDataModel.HumanReadableByteCount(PlayerDataModel.GetInstance().GetTapDamage(itemLevel));//设置当前攻击力
        // The next-level gain is GetTapDamage at itemLevel+1 minus GetTapDamage at itemLevel.
        miaoShuText.text = "升级，治疗 + " + 2 + "，点击伤害 + " + PlayerDataModel.HumanReadableByteCount((PlayerDataModel.GetInstance().GetTapDamage(itemLevel + 1) - PlayerDataModel.GetInstance().GetTapDamage(itemLevel)));//下一级伤害
    }

    /// <summary>
    /// 设置购买按钮颜色
    /// </summary>
    public void SetButtonColor()
    {
        if (PlayerDataModel.GetInstance().EXP >= itemCost)
        {
            // spriteImage needs two entries: index 1 when affordable, index 0 otherwise.
            buttonImage.sprite = spriteImage[1];
        }
        else
        {
            buttonImage.sprite = spriteImage[0];
        }
    }

    /// <summary>
    /// 计算升级所需的经验
    /// </summary>
    private void UpdateCost()
    {
        // Each upgrade multiplies the previous cost, so 200 with coefficient 2 becomes 400, which
        // is then kept in baseCost for the next upgrade.
        itemCost = baseCost * coefficient;
        if (itemCost > 9000000000000000000 || itemCost < 0)
        {
            itemCost = 9000000000000000000;
        }
        baseCost = itemCost;
    }
}
