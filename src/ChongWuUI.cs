/*
 * Shows one caught pet at a time from ChongWuPool.Instens.YiZhuaChongWu, the list chosen by an
 * attribute tab, and lets the player page through it, level up, evolve and carry or uncarry the
 * shown pet. The state shared by every method is the tab (dangQianShuXing), the zero-based
 * position in that tab's list (dangQianYe) and the pet resolved from them (chongWuClass).
 * OpenChongWuXinXi, XuanZeShuXing and the paging buttons change the tab or position and then call
 * SetChongWuXinXi. SetChongWuXinXi either resolves the pet and hands it to GengXinXinXi, or blanks
 * the panel when the list is empty. GengXinXinXi, LevelUp, JinHuaUp, the carry buttons and
 * OpenCloseYuLan all read chongWuClass, so SetChongWuXinXi must have run on a non-empty list
 * before any of them.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;//需要引用 dotween dotweenpro命名空间
using UnityEngine.SceneManagement;
public class ChongWuUI : MonoBehaviour
{
    /// <summary>
    /// 面板按钮
    /// </summary>
    public GameObject[] mianBanGO_ShuZu;
    /// <summary>
    /// The pet currently on screen. Only SetChongWuXinXi assigns it, and only when the list has
    /// entries. When the list is empty it keeps whatever pet it held before, and the action buttons
    /// are hidden instead.
    /// </summary>
    private ChongWuClass chongWuClass;
    /// <summary>
    /// Zero-based index into the current tab's list. It is shown to the player as index + 1, so
    /// index 0 of 4 displays "1/4".
    /// </summary>
    private int dangQianYe;
    /// <summary>
    /// Tab number. It is cast to the ShuXing enum as the dictionary key and also used as an index
    /// into mianBanGO_ShuZu, so both must agree on numbering.
    /// </summary>
    private int dangQianShuXing;

    [SerializeField]
    private Text chongWuNameText;
    [SerializeField]
    private Text chongWuHuaShiText;
    [SerializeField]
    private Text chongWuLevelText;
    [SerializeField]
    private Text chongWuXiYouDuText;
    [SerializeField]
    private Text chongWuShuXingText;
    [SerializeField]
    private Text chongWuJinHuaText;
    [SerializeField]
    private Text chongWuLeiXingText;

    [SerializeField]
    private Text chongWuHPUpText;


    [SerializeField]
    private Text chongWuDamageUpText;

    [SerializeField]
    private Text chongWuYeShuText;

    [SerializeField]
    private Text chongWuXieDaiZhanLiText;
    [SerializeField]
    private Text chongwuXieDaiJiNengText;
    [SerializeField]
    private GameObject xieDaiZhanLiGO;
    [SerializeField]
    private GameObject xieDaiJiNengGO;
    [SerializeField]
    private GameObject moShiKuMaoXianGO;

    [SerializeField]
    private GameObject speedUp;
    [SerializeField]
    private GameObject spellSpeedUp;
    [SerializeField]
    private GameObject duoBiUp;
    [SerializeField]
    private GameObject spellDuoBiUp;
    [SerializeField]
    private GameObject baoJiUp;
    [SerializeField]
    private GameObject bossSpeedDown;
    [SerializeField]
    private GameObject bossSpellSpeedDown;
    [SerializeField]
    private GameObject bossDuoBiDown;
    [SerializeField]
    private GameObject bossSpellDuoBiDown;
    [SerializeField]
    private GameObject bossDiaoLuoUp;
    [SerializeField]
    private GameObject waBaoShiUp;
    [SerializeField]
    private GameObject baoShiLevelUp;
    [SerializeField]
    private GameObject needBaoShiSuiPianDown;
    [SerializeField]
    private GameObject chuanShuoBaoShiUp;
    [SerializeField]
    private GameObject yuanGuBaoShiUp;
    [SerializeField]
    private GameObject qunDiWeiUp;

    [SerializeField]
    private Button shengJiButton;
    [SerializeField]
    private Button jinHuaButton;
    [SerializeField]
    private Button xieDaiButton;
    [SerializeField]
    private Button buXieDaiButton;

    [SerializeField]
    private Button liftButton;
    [SerializeField]
    private Button rightButton;

    [SerializeField]
    private Button fangDaButton;
    [SerializeField]
    private Button wenHaoButton;

    [SerializeField]
    private GameObject xuQiu;

    [SerializeField]
    private GameObject exp;
    [SerializeField]
    private GameObject muCai;
    [SerializeField]
    private GameObject kuangShi;
    [SerializeField]
    private GameObject siLiao;
    [SerializeField]
    private GameObject zuanShi;

    [SerializeField]
    private Image chongWuImage;

    [SerializeField]
    private Image shuXingImage;

    [SerializeField]
    private Image chongWuYuLanImage;

    [SerializeField]
    private GameObject chongWuShuoMing;

    [SerializeField]
    private GameObject chongWuYuLan;

    /// <summary>
    /// 打开宠物信息
    /// </summary>
    /// <param name="bianHao"></param>
    public void OpenChongWuXinXi(int shuXing,int bianHao)
    {
        // Making the tab's panel the last sibling draws it above its siblings in the Unity UI
        // hierarchy. shuXing must be a valid index into mianBanGO_ShuZu.
        mianBanGO_ShuZu[shuXing].gameObject.transform.SetAsLastSibling();
        dangQianShuXing = shuXing;
        // bianHao is taken as the list index with no clamping, so the caller must pass a value
        // below that tab's count. Otherwise the indexer in SetChongWuXinXi throws.
        dangQianYe = bianHao;
        SetChongWuXinXi();
    }
    /// <summary>
    /// Switches tabs and always lands on the first entry. PaiXu is called on the pool first, so
    /// index 0 refers to the list as it stands after that call.
    /// </summary>
    public void XuanZeShuXing(int s)
    {
        ChongWuPool.Instens.PaiXu();
        dangQianShuXing = s;
        dangQianYe = 0;
        SetChongWuXinXi();
    }
    /// <summary>
    /// 设置宠物信息
    /// </summary>
    public void SetChongWuXinXi()
    {
       
        // Paging state is set before the list is inspected. The empty branch below overrides it,
        // because these two lines alone would leave the right button enabled when there are no
        // pets.
        liftButton.interactable = dangQianYe != 0;
        // Enabled unless on the last entry. With an empty list Count - 1 is -1, so index 0 gives
        // true here, and the else branch has to force it back to false.
        rightButton.interactable = dangQianYe != ChongWuPool.Instens.YiZhuaChongWu[(ShuXing)dangQianShuXing].Count - 1;
        if (ChongWuPool.Instens.YiZhuaChongWu[(ShuXing)dangQianShuXing].Count > 0)
        {
            // Requires dangQianYe < Count. Paging keeps that true, but OpenChongWuXinXi does not
            // check it.
            chongWuClass = ChongWuPool.Instens.YiZhuaChongWu[(ShuXing)dangQianShuXing][dangQianYe];
            GengXinXinXi();
            // Example: index 2 in a list of 5 gives "3/5".
            chongWuYeShuText.text = (dangQianYe + 1) + "/" + ChongWuPool.Instens.YiZhuaChongWu[(ShuXing)dangQianShuXing].Count;

        }
        else
        {
            // The empty tab gets placeholder text, and every button, image and bonus row is
            // hidden. No action can then reach the stale chongWuClass.
            chongWuYeShuText.text = "0/0";
            xuQiu.SetActive(false);
            shengJiButton.gameObject.SetActive(false);
            jinHuaButton.gameObject.SetActive(false);
            xieDaiButton.gameObject.SetActive(false);
            buXieDaiButton.gameObject.SetActive(false);
            liftButton.interactable = false;
            rightButton.interactable = false;

            // The colours are reset because GengXinXinXi may have tinted these texts by rarity for
            // an earlier pet.
            chongWuNameText.color = Color.white;
            chongWuXiYouDuText.color = Color.white;

            chongWuNameText.text = "???";
            chongWuHuaShiText.text = "画师:???";
            chongWuLevelText.text =  "等级:?/?";
            chongWuJinHuaText.text =  "进化:?/?";
            chongWuShuXingText.text = "属性:?";
            shuXingImage.gameObject.SetActive(false);
            chongWuLeiXingText.text = "类型:？？";
            xieDaiZhanLiGO.SetActive(false);
            chongWuXieDaiZhanLiText.text = "战力:？?";
            xieDaiJiNengGO.SetActive(false);
            chongwuXieDaiJiNengText.text = "携带技能:？？";
            chongWuXiYouDuText.text = "???";
            chongWuImage.gameObject.SetActive(false);
            fangDaButton.gameObject.SetActive(false);

            chongWuHPUpText.text = "英雄血量 + ???";
            chongWuDamageUpText.text = "英雄攻击 + ???";
            

            speedUp.SetActive(false);
            spellSpeedUp.SetActive(false);
            duoBiUp.SetActive(false);
            spellDuoBiUp.SetActive(false);
            baoJiUp.SetActive(false);
            bossSpeedDown.SetActive(false);
            bossSpellSpeedDown.SetActive(false);
            bossDuoBiDown.SetActive(false);
            bossSpellDuoBiDown.SetActive(false);
            bossDiaoLuoUp.SetActive(false);
            waBaoShiUp.SetActive(false);
            baoShiLevelUp.SetActive(false);
            needBaoShiSuiPianDown.SetActive(false);
            chuanShuoBaoShiUp.SetActive(false);
            yuanGuBaoShiUp.SetActive(false);
            xieDaiJiNengGO.SetActive(false);
            xieDaiZhanLiGO.SetActive(false);
            qunDiWeiUp.SetActive(false);



        }
    }
    /// <summary>
    ///更新宠物信息
    /// </summary>
    public void GengXinXinXi()
    {
        // The highest evolution stage is ChongWuName.Length - 1. With 3 names, for example, JinHua
        // runs 0..2, and a pet at max level with JinHua 2 shows neither requirement nor button.
        if (chongWuClass.Level >= chongWuClass.LevelMax && chongWuClass.JinHua >= chongWuClass.ChongWuName.Length- 1)
        {
            xuQiu.SetActive(false);
            shengJiButton.gameObject.SetActive(false);
            jinHuaButton.gameObject.SetActive(false);
        }
        else if (chongWuClass.Level < chongWuClass.LevelMax)
        {
            // Level-up cost is experience, wood and ore. The last two amounts are zero so the feed
            // and diamond rows hide.
            XuQiuNeiRong(chongWuClass.NeedEXP, chongWuClass.NeedMuCai, chongWuClass.NeedKuangShi, 0, 0);
            xuQiu.SetActive(true);
            shengJiButton.gameObject.SetActive(true);
            jinHuaButton.gameObject.SetActive(false);
        }
        else if (chongWuClass.Level == chongWuClass.LevelMax && chongWuClass.JinHua < chongWuClass.ChongWuName.Length - 1)
        {
            // Only at exactly max level with evolution remaining does the panel offer evolving.
            // The first three amounts are zero so only the feed and diamond rows show.
            XuQiuNeiRong(0, 0, 0, chongWuClass.NeedSiLiao, chongWuClass.NeedZuanShi);
            xuQiu.SetActive(true);
            shengJiButton.gameObject.SetActive(false);
            jinHuaButton.gameObject.SetActive(true);
        }
        // XieDai == 1 marks a carried pet, which gets the uncarry button and never the
        // moShiKuMaoXianGO marker.
        if (chongWuClass.XieDai==1)
        {
            xieDaiButton.gameObject.SetActive(false);
            buXieDaiButton.gameObject.SetActive(true);
            moShiKuMaoXianGO.SetActive(false);
        }
        else
        {
            // For an uncarried pet, IsMaoXian shows the marker and hides the carry button, so such
            // a pet cannot be carried from this panel.
            moShiKuMaoXianGO.SetActive(chongWuClass.IsMaoXian);
            xieDaiButton.gameObject.SetActive(!chongWuClass.IsMaoXian);
            buXieDaiButton.gameObject.SetActive(false);

        }
        // The "+N" suffix appears only when JinJie exceeds 1. For example, JinJie 3 gives
        // "Name+3", while JinJie 0 or 1 shows the bare name.
        chongWuNameText.text = chongWuClass.JinJie > 1 ? chongWuClass.CWName + "+" + chongWuClass.JinJie : chongWuClass.CWName;
        chongWuHuaShiText.text = "画师:" + chongWuClass.ChongWuHuaShi;
        chongWuLevelText.text = "等级:" + chongWuClass.Level + "/" + chongWuClass.LevelMax;
        // The denominator is the same Length - 1 limit used by the button logic above, so the text
        // and the buttons agree.
        chongWuJinHuaText.text = "进化:" + chongWuClass.JinHua + "/" + (chongWuClass.ChongWuName.Length - 1).ToString();
        chongWuShuXingText.text = "属性:" + chongWuClass.ShuXing_String;
        shuXingImage.gameObject.SetActive(true);
        shuXingImage.sprite = chongWuClass.ShuXingSprite;
        // Combat pets show their attack interval HitCD in seconds. Any other pet is labelled
        // defensive, and the combat power row below is shown only for combat pets.
        chongWuLeiXingText.text = "类型:" + (chongWuClass.IsZhanDou ? "战斗(" + chongWuClass.HitCD + "秒)" : "防御");
        xieDaiZhanLiGO.SetActive(chongWuClass.IsZhanDou);
        chongWuXieDaiZhanLiText.text = "战力:" + PlayerDataModel.HumanReadableByteCount(chongWuClass.ZhanDouLi);
        // The skill row is hidden when the skill is JiNeng.wu, but its text is still filled in, so
        // nothing stale remains if the row is shown later.
        xieDaiJiNengGO.SetActive(!(chongWuClass.XieDaiJiNeng == JiNeng.wu));
        chongwuXieDaiJiNengText.text = "技能:" + GetJiNengXinXi.Instens().JiNengName(chongWuClass.XieDaiJiNeng) + "(" + chongWuClass.JiNengCD + "秒)";
        chongWuXiYouDuText.text = chongWuClass.XiYouDu_String;
        chongWuImage.gameObject.SetActive(true);
        fangDaButton.gameObject.SetActive(true);
        chongWuImage.sprite = chongWuClass.JingLingTu;

        // Only these four rarity strings change the colours. Any other value leaves the colours
        // from the previous pet.
        switch (chongWuClass.XiYouDu_String)
        {
            case "普通":
                chongWuNameText.color = Color.white;
                chongWuXiYouDuText.color = Color.white;
                break;
            case "稀有":
                // RGB components in 0..1, with alpha defaulting to 1. (0, 0.5, 1) is a mid blue,
                // (1, 0, 1) magenta and (1, 0.7, 0) orange.
                chongWuNameText.color = new Color(0, 0.5f, 1);
                chongWuXiYouDuText.color = new Color(0, 0.5f, 1);
                break;
            case "史诗":
                chongWuNameText.color = new Color(1, 0, 1);
                chongWuXiYouDuText.color = new Color(1, 0, 1);
                break;
            case "传说":
                chongWuNameText.color = new Color(1, 0.7f, 0);
                chongWuXiYouDuText.color = new Color(1, 0.7f, 0);
                break;
        }
        chongWuHPUpText.text = "英雄血量 +" + PlayerDataModel.HumanReadableByteCount(chongWuClass.HPUp);
        chongWuDamageUpText.text = "英雄攻击 +" + PlayerDataModel.HumanReadableByteCount(chongWuClass.DamageUp);


        // Every bonus row below follows one pattern: zero hides the row, and non-zero shows it and
        // writes into the Text on its first child. The value is a fraction rendered as a
        // percentage with two decimals. Green means good for the player and red means bad, and the
        // + or - word is chosen per stat, not copied from the value's sign.
        if (chongWuClass.SpeedUp != 0)
        {
            speedUp.SetActive(true);
            if (chongWuClass.SpeedUp < 0)
            {
                // For a negative value, Substring(1) drops the leading minus from the formatted
                // text. For example, -0.05 gives -5, then "-5.00", then "5.00", so the sign is
                // carried only by the word before it. Here a negative SpeedUp reads as a longer
                // cooldown.
                speedUp.transform.GetChild(0).GetComponent<Text>().text = "英雄普攻冷却 + " + (chongWuClass.SpeedUp * 100).ToString("0.00").Substring(1) + "%";
                speedUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                // A positive SpeedUp is shown as a cooldown reduction. For example, 0.1 displays
                // "- 10.00%" in green.
                speedUp.transform.GetChild(0).GetComponent<Text>().text = "英雄普攻冷却 - " + (chongWuClass.SpeedUp * 100).ToString("0.00") + "%";
                speedUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
        }
        else
        {
            speedUp.SetActive(false);
        }
        if (chongWuClass.SpellSpeedUp != 0)
        {
            spellSpeedUp.SetActive(true);
            if (chongWuClass.SpellSpeedUp < 0)
            {
                spellSpeedUp.transform.GetChild(0).GetComponent<Text>().text = "英雄技能冷却 + " + (chongWuClass.SpellSpeedUp * 100).ToString("0.00").Substring(1) + "%";
                spellSpeedUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                spellSpeedUp.transform.GetChild(0).GetComponent<Text>().text = "英雄技能冷却 - " + (chongWuClass.SpellSpeedUp * 100).ToString("0.00") + "%";
                spellSpeedUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
        }
        else
        {
            spellSpeedUp.SetActive(false);
        }
        if (chongWuClass.DuoBiUp != 0)
        {
            duoBiUp.SetActive(true);
            if (chongWuClass.DuoBiUp < 0)
            {
                // For dodge, the sign word follows the value: positive is "+" and green, negative
                // is "-" and red.
                duoBiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄普攻躲避 - " + (chongWuClass.DuoBiUp * 100).ToString("0.00").Substring(1) + "%";
                duoBiUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                duoBiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄普攻躲避 + " + (chongWuClass.DuoBiUp * 100).ToString("0.00") + "%";
                duoBiUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
        }
        else
        {
            duoBiUp.SetActive(false);
        }
        if (chongWuClass.SpellDuoBiUp != 0)
        {
            spellDuoBiUp.SetActive(true);
            if (chongWuClass.SpellDuoBiUp < 0)
            {
                spellDuoBiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄技能躲避 - " + (chongWuClass.SpellDuoBiUp * 100).ToString("0.00").Substring(1) + "%";
                spellDuoBiUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                spellDuoBiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄技能躲避 + " + (chongWuClass.SpellDuoBiUp * 100).ToString("0.00") + "%";
                spellDuoBiUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
        }
        else
        {
            spellDuoBiUp.SetActive(false);
        }
        if (chongWuClass.BaoJiUp != 0)
        {
            baoJiUp.SetActive(true);
            if (chongWuClass.BaoJiUp < 0)
            {
                baoJiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄暴击几率 - " + (chongWuClass.BaoJiUp * 100).ToString("0.00").Substring(1) + "%";
                baoJiUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                baoJiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄暴击几率 + " + (chongWuClass.BaoJiUp * 100).ToString("0.00") + "%";
                baoJiUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
        }
        else
        {
            baoJiUp.SetActive(false);
        }
        if (chongWuClass.BossSpeedDown != 0)
        {
            bossSpeedDown.SetActive(true);
            if (chongWuClass.BossSpeedDown < 0)
            {
                // Slowing the boss is good for the player, so a positive BossSpeedDown is shown as
                // "+" cooldown in green and a negative one as "-" in red.
                bossSpeedDown.transform.GetChild(0).GetComponent<Text>().text = "魔王普攻冷却 - " + (chongWuClass.BossSpeedDown * 100).ToString("0.00").Substring(1) + "%";
                bossSpeedDown.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                bossSpeedDown.transform.GetChild(0).GetComponent<Text>().text = "魔王普攻冷却 + " + (chongWuClass.BossSpeedDown * 100).ToString("0.00") + "%";
                bossSpeedDown.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
        }
        else
        {
            bossSpeedDown.SetActive(false);
        }
        if (chongWuClass.BossSpellSpeedDown != 0)
        {
            bossSpellSpeedDown.SetActive(true);
            if (chongWuClass.BossSpellSpeedDown < 0)
            {
                bossSpellSpeedDown.transform.GetChild(0).GetComponent<Text>().text = "魔王技能冷却 - " + (chongWuClass.BossSpellSpeedDown * 100).ToString("0.00").Substring(1) + "%";
                bossSpellSpeedDown.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                bossSpellSpeedDown.transform.GetChild(0).GetComponent<Text>().text = "魔王技能冷却 + " + (chongWuClass.BossSpellSpeedDown * 100).ToString("0.00") + "%";
                bossSpellSpeedDown.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
        }
        else
        {
            bossSpellSpeedDown.SetActive(false);
        }
        if (chongWuClass.BossDuoBiDown != 0)
        {
            bossDuoBiDown.SetActive(true);
            if (chongWuClass.BossDuoBiDown < 0)
            {
                // Lowering boss dodge is good, so a positive value is written as "-" in green and
                // a negative one as "+" in red.
                bossDuoBiDown.transform.GetChild(0).GetComponent<Text>().text = "魔王普攻躲避 + " + (chongWuClass.BossDuoBiDown * 100).ToString("0.00").Substring(1) + "%";
                bossDuoBiDown.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                bossDuoBiDown.transform.GetChild(0).GetComponent<Text>().text = "魔王普攻躲避 - " + (chongWuClass.BossDuoBiDown * 100).ToString("0.00") + "%";
                bossDuoBiDown.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
        }
        else
        {
            bossDuoBiDown.SetActive(false);
        }
        if (chongWuClass.BossSpellDuoBiDown != 0)
        {
            bossSpellDuoBiDown.SetActive(true);
            if (chongWuClass.BossSpellDuoBiDown < 0)
            {
                bossSpellDuoBiDown.transform.GetChild(0).GetComponent<Text>().text = "魔王技能躲避 + " + (chongWuClass.BossSpellDuoBiDown * 100).ToString("0.00").Substring(1) + "%";
                bossSpellDuoBiDown.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                bossSpellDuoBiDown.transform.GetChild(0).GetComponent<Text>().text = "魔王技能躲避 - " + (chongWuClass.BossSpellDuoBiDown * 100).ToString("0.00") + "%";
                bossSpellDuoBiDown.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
        }
        else
        {
            bossSpellDuoBiDown.SetActive(false);
        }
        if (chongWuClass.BossDiaoLuoUp != 0)
        {
            bossDiaoLuoUp.SetActive(true);
            if (chongWuClass.BossDiaoLuoUp < 0)
            {
                bossDiaoLuoUp.transform.GetChild(0).GetComponent<Text>().text = "魔王掉落几率 - " + (chongWuClass.BossDiaoLuoUp * 100).ToString("0.00").Substring(1) + "%";
                bossDiaoLuoUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                bossDiaoLuoUp.transform.GetChild(0).GetComponent<Text>().text = "魔王掉落几率 + " + (chongWuClass.BossDiaoLuoUp * 100).ToString("0.00") + "%";
                bossDiaoLuoUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
        }
        else
        {
            bossDiaoLuoUp.SetActive(false);
        }
        if (chongWuClass.WaBaoShiUp != 0)
        {
            waBaoShiUp.SetActive(true);
            // These gem rows test for > 0 first instead of < 0. The output matches the earlier
            // pattern: Substring(1) again strips the minus from negative values.
            if (chongWuClass.WaBaoShiUp > 0)
            {
                waBaoShiUp.transform.GetChild(0).GetComponent<Text>().text = "宝石洞进入下层 + " + (chongWuClass.WaBaoShiUp * 100).ToString("0.00") + "%";
                waBaoShiUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else
            {
                waBaoShiUp.transform.GetChild(0).GetComponent<Text>().text = "宝石洞进入下层 - " + (chongWuClass.WaBaoShiUp * 100).ToString("0.00").Substring(1) + "%";
                waBaoShiUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
        }
        else
        {
            waBaoShiUp.SetActive(false);
        }
        if (chongWuClass.BaoShiLevelUpUp != 0)
        {
            baoShiLevelUp.SetActive(true);
            if (chongWuClass.BaoShiLevelUpUp > 0)
            {
                baoShiLevelUp.transform.GetChild(0).GetComponent<Text>().text = "宝石升级成功率 + " + (chongWuClass.BaoShiLevelUpUp * 100).ToString("0.00") + "%";
                baoShiLevelUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else
            {
                baoShiLevelUp.transform.GetChild(0).GetComponent<Text>().text = "宝石升级成功率 - " + (chongWuClass.BaoShiLevelUpUp * 100).ToString("0.00").Substring(1) + "%";
                baoShiLevelUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
        }
        else
        {
            baoShiLevelUp.SetActive(false);
        }
        if (chongWuClass.NeedBaoShiSuiPianDown != 0)
        {
            needBaoShiSuiPianDown.SetActive(true);
            // Fewer fragments needed is good, so a positive value is written as "-" in green.
            if (chongWuClass.NeedBaoShiSuiPianDown > 0)
            {
                needBaoShiSuiPianDown.transform.GetChild(0).GetComponent<Text>().text = "升级宝石需要碎片 - " + (chongWuClass.NeedBaoShiSuiPianDown * 100).ToString("0.00") + "%"; 
                needBaoShiSuiPianDown.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else
            {
                needBaoShiSuiPianDown.transform.GetChild(0).GetComponent<Text>().text = "升级宝石需要碎片 + " + (chongWuClass.NeedBaoShiSuiPianDown * 100).ToString("0.00").Substring(1) + "%";
                needBaoShiSuiPianDown.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
        }
        else
        {
            needBaoShiSuiPianDown.SetActive(false);
        }
        if (chongWuClass.ChuanShuoBaoShiUp != 0)
        {
            chuanShuoBaoShiUp.SetActive(true);
            // Only a positive value is ever displayed. A negative one passes the non-zero check,
            // the row is activated, and then it is hidden again.
            if (chongWuClass.ChuanShuoBaoShiUp > 0)
            {
                chuanShuoBaoShiUp.transform.GetChild(0).GetComponent<Text>().text = "宝石洞出传说概率 + " + (chongWuClass.ChuanShuoBaoShiUp * 100).ToString("0.00") + "%";
                chuanShuoBaoShiUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else
            {
                chuanShuoBaoShiUp.SetActive(false);
            }
        }
        else
        {
            chuanShuoBaoShiUp.SetActive(false);
        }
        if (chongWuClass.YuanGuBaoShiUp != 0)
        {
            yuanGuBaoShiUp.SetActive(true);
            // Same rule as the legendary gem row: a negative value ends with the row hidden.
            if (chongWuClass.YuanGuBaoShiUp > 0)
            {
                yuanGuBaoShiUp.transform.GetChild(0).GetComponent<Text>().text = "宝石洞出远古概率 + " + (chongWuClass.YuanGuBaoShiUp * 100).ToString("0.00") + "%";
                yuanGuBaoShiUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else
            {
                yuanGuBaoShiUp.SetActive(false);
            }
        }
        else
        {
            yuanGuBaoShiUp.SetActive(false);
        }
        if (chongWuClass.QunDiWeiUp != 0)
        {
            qunDiWeiUp.SetActive(true);
            if (chongWuClass.QunDiWeiUp>0)
            {
                // This row shows a raw number, not a percentage. A negative value is negated for
                // display, so -3 reads "- 3" in red.
                qunDiWeiUp.transform.GetChild(0).GetComponent<Text>().text = "群地位 + "+ chongWuClass.QunDiWeiUp;
                qunDiWeiUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else
            {
                qunDiWeiUp.transform.GetChild(0).GetComponent<Text>().text = "群地位 - " + (-chongWuClass.QunDiWeiUp);
                qunDiWeiUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
        }
        else
        {
            qunDiWeiUp.SetActive(false);
        }
    }
    //需求内容
    private void XuQiuNeiRong(long e, long m, long k, int s, int z)
    {
        // Each of the five resource rows is hidden when its amount is zero. Otherwise it shows the
        // formatted amount in red when it exceeds what the player holds and in white otherwise. e
        // is checked against experience, m against wood, k against ore, s against feed, and z
        // against PlayerDataModel's BaoShi. The colours only refresh when GengXinXinXi runs again.
        if (e == 0)
        {
            exp.SetActive(false);
        }
        else
        {
            exp.transform.GetChild(0).GetComponent<Text>().text = PlayerDataModel.HumanReadableByteCount(e);
            // An amount equal to the held quantity counts as affordable and stays white.
            if (e > PlayerDataModel.GetInstance().EXP)
            {
                exp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                exp.transform.GetChild(0).GetComponent<Text>().color = Color.white;
            }
            exp.SetActive(true);
        }
        if (m == 0)
        {
            muCai.SetActive(false);
        }
        else
        {
            muCai.transform.GetChild(0).GetComponent<Text>().text = PlayerDataModel.HumanReadableByteCount(m);
            if (m > ShengChanDataModel.GetInstance().MuCaiShuLiang)
            {
                muCai.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                muCai.transform.GetChild(0).GetComponent<Text>().color = Color.white;
            }
            muCai.SetActive(true);
        }
        if (k == 0)
        {
            kuangShi.SetActive(false);
        }
        else
        {
            kuangShi.transform.GetChild(0).GetComponent<Text>().text = PlayerDataModel.HumanReadableByteCount(k);
            if (k > ShengChanDataModel.GetInstance().KuangShiShuLiang)
            {
                kuangShi.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                kuangShi.transform.GetChild(0).GetComponent<Text>().color = Color.white;
            }
            kuangShi.SetActive(true);
        }
        if (s == 0)
        {
            siLiao.SetActive(false);
        }
        else
        {
            siLiao.transform.GetChild(0).GetComponent<Text>().text = PlayerDataModel.HumanReadableByteCount(s);
            if (s > PlayerDataModel.GetInstance().ChongWuSiLiao)
            {
                siLiao.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                siLiao.transform.GetChild(0).GetComponent<Text>().color = Color.white;
            }
            siLiao.SetActive(true);
        }
        if (z == 0)
        {
            zuanShi.SetActive(false);
        }
        else
        {
            zuanShi.transform.GetChild(0).GetComponent<Text>().text = PlayerDataModel.HumanReadableByteCount(z);
            if (z > PlayerDataModel.GetInstance().BaoShi)
            {
                zuanShi.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                zuanShi.transform.GetChild(0).GetComponent<Text>().color = Color.white;
            }
            zuanShi.SetActive(true);
        }
    }

    /// <summary>
    /// 上翻
    /// </summary>
    public void LiftButton()
    {
        // At the first entry nothing happens. The assignment keeps the index at 0 and the panel is
        // not redrawn.
        if (dangQianYe == 0)
        {
            dangQianYe = 0;
        }
        else
        {
            dangQianYe--;
            SetChongWuXinXi();
        }
    }
    /// <summary>
    /// 下翻
    /// </summary>
    public void RightButton()
    {
        // Steps forward only when not already on the last entry. An empty list gives Count - 1 =
        // -1, so this never fires there.
        if (dangQianYe < ChongWuPool.Instens.YiZhuaChongWu[(ShuXing)dangQianShuXing].Count - 1)
        {
            dangQianYe++;
            SetChongWuXinXi();
        }
        
    }
    /// <summary>
    /// 携带
    /// </summary>
    public void XieDaiButton()
    {
        // The buttons are swapped before XieDaiChongWu is called and without looking at its
        // outcome.
        xieDaiButton.gameObject.SetActive(false);
        buXieDaiButton.gameObject.SetActive(true);
        chongWuClass.XieDaiChongWu();
        // The in-game carried-pet display and the Demons check are refreshed only when the active
        // scene is named "Level_01". In any other scene the change waits until that UI next
        // refreshes itself.
        if (SceneManager.GetActiveScene().name == "Level_01")
        {
            GameManager.instance.XieDaiChongWuUI.PanDuanChongWu();
            GameManager.instance.Demons.PanDuanXiangKe();
        }

    }
    /// <summary>
    /// 不携带
    /// </summary>
    public void BuXieDaiButton()
    {
        // Mirror of XieDaiButton: the buttons are swapped first, then the pet is uncarried, and
        // the same scene-gated refresh follows.
        xieDaiButton.gameObject.SetActive(true);
        buXieDaiButton.gameObject.SetActive(false);
        chongWuClass.BuXieDai();
        if (SceneManager.GetActiveScene().name == "Level_01")
        {
            GameManager.instance.XieDaiChongWuUI.PanDuanChongWu();
            GameManager.instance.Demons.PanDuanXiangKe();
        }
    }
    /// <summary>
    /// The panel is redrawn only when chongWuClass.LevelUp returns true. On false nothing on screen
    /// changes, including the red or white cost colours.
    /// </summary>
    public void LevelUp()
    {
        if (chongWuClass.LevelUp())
        {
            
            GengXinXinXi();
        }
    }
    /// <summary>
    /// The same rule as LevelUp: a false result from JinHuaUp leaves the panel as it was.
    /// </summary>
    public void JinHuaUp()
    {
        if (chongWuClass.JinHuaUp())
        {
            GengXinXinXi(); 
        }
    }
    public void OpenCloseShuoMing(bool b)
    {
        chongWuShuoMing.SetActive(b);
    }
    /// <summary>
    /// The preview sprite is copied from the current pet only when opening. Closing just hides the
    /// preview and leaves the last sprite in place.
    /// </summary>
    public void OpenCloseYuLan(bool b)
    {
        if (b)
        {
            chongWuYuLanImage.sprite = chongWuClass.JingLingTu;
        }
        
        chongWuYuLan.SetActive(b);
    }
    /// <summary>
    /// 关闭面板
    /// </summary>
    public void CloseUI()
    {
        this.gameObject.SetActive(false);
        // Time scale is restored to 1 only if it was fully paused. Any other value is left
        // unchanged.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Start runs once on first activation. dangQianShuXing is still 0 here unless an Open or
    /// XuanZe call came first, so the first tab is checked by default.
    /// </summary>
    private void Start()
    {
        if (ChongWuPool.Instens.YiZhuaChongWu[(ShuXing)dangQianShuXing].Count == 0)
        {
            chongWuImage.gameObject.SetActive(false);
            fangDaButton.gameObject.SetActive(false);
        }
        else
        {
            chongWuImage.gameObject.SetActive(true);
            // The zoom button hidden here is switched back on by GengXinXinXi through
            // SetChongWuXinXi on the next line.
            fangDaButton.gameObject.SetActive(false);
            SetChongWuXinXi();
        }
    }

  
   

}
