/*
 * Runs the pet merge panel. OpenHeChengUI stores a ChongWuClass_GaoJi in chongWuClass and fills
 * the panel's labels, icons, cost texts and bond-effect rows from it, and the later button
 * handlers act on that stored pet. The merge button runs HeCheng, which checks the required pets,
 * the diamond and evolution-stone balances and the carried pet, then merges at once or first opens
 * a confirm prompt. QueRenHeCheng spends the cost, rolls an inheritance rate and passes it to
 * ChongWuPool and the success panel. FangSheng releases the shown pet and refunds its merge cost
 * multiplied by its JinJie. After a merge or release, the GaoJiChongWuIcon list cached in Start is
 * refreshed, so Start must have run first.
 */
using UnityEngine;
using UnityEngine.UI;
public class HeChengManager : MonoBehaviour
{
    [SerializeField]
    private GameObject miaoShuUIGO;
    [SerializeField]
    private GameObject heChengUIGO;
    [SerializeField]
    private GameObject heChengChengGongUIGO;
    /// <summary>
    /// Filled in Start from the GaoJiChongWuIcon components under SuoYouHeChengChongWuFuJi. Each
    /// one gets GetXinXi after a merge or a release.
    /// </summary>
    private GaoJiChongWuIcon[] heChengChongWuIcons;

    public Transform SuoYouHeChengChongWuFuJi;
    /// <summary>
    /// The pet the panel shows. Only SetChongWuShuXing assigns it, so HeCheng, QueRenHeCheng,
    /// FangShengTiShi and FangSheng all need OpenHeChengUI to have run first.
    /// </summary>
    private ChongWuClass_GaoJi chongWuClass;
    [SerializeField]
    private Image chongWuIconImage;
    [SerializeField]
    private Image chongWuShuXingImage;
    [SerializeField]
    private Image chongWuKuangImage;
    [SerializeField]
    private GameObject chongWuLevel;
    [SerializeField]
    private GameObject xingXing;
    [SerializeField]
    private Text chongWuNameText;
    [SerializeField]
    private Text chongWuLevelText;
    [SerializeField]
    private Text chongWuXiYouDuText;
    [SerializeField]
    private Text chongWuHPUpText;
    [SerializeField]
    private Text chongWuDamageUpText;
    [SerializeField]
    private Text chongWuJiNengText;

    #region 羁绊效果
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
    #endregion

    /// <summary>
    /// One slot per required pet. Slots past the length of NeedChongWu are hidden, and required
    /// pets past the slot count get no slot.
    /// </summary>
    [SerializeField]
    private GameObject[] needChongWuGO;

    [SerializeField]
    private Text needZuanShiText;
    [SerializeField]
    private Text needJinHuaShiText;
    [SerializeField]
    private Image jinHuaShiImage;
    /// <summary>
    /// Indexed by (int)ShuXing, so it needs an entry for every ShuXing value a pet can have.
    /// </summary>
    [SerializeField]
    private Sprite[] jinHuaShiSprite;


    /// <summary>
    /// Holds the rate last rolled in QueRenHeCheng. It starts at 0 until the first merge.
    /// </summary>
    private float jiChengLv = 0;
    /// <summary>
    /// Upper end of both the preview range in SetChongWuShuXing and the rate rolled in
    /// QueRenHeCheng.
    /// </summary>
    private const float jiChengMax = 0.15f;
    private Button heChengChongWuButton;
    /// <summary>
    /// Both values are cached for HeChengChongWuXinXi. A BianHao of -1 makes that handler show an
    /// error tip instead of opening the pet info view.
    /// </summary>
    private int heChengChongWuShuXingInt;
    private int heChengChongWuBianHaoInt;
    public GameObject chongWuUIGO;
    [SerializeField]
    private Button heChengButton;
    [SerializeField]
    private Button fangShengButton;
    [SerializeField]
    private GameObject fangShengTiShiGO;
    [SerializeField]
    private GameObject heChengTiShiGO;

    public void OpenMiaoShuUI()
    {
        miaoShuUIGO.SetActive(true);
    }
    public void CloseMiaoShuUI()
    {
        miaoShuUIGO.SetActive(false);
    }
    public void OpenHeChengUI(ChongWuClass_GaoJi c)
    {
        heChengUIGO.SetActive(true);
        // This is the only public path that sets chongWuClass. The panel is activated before its
        // contents are filled.
        SetChongWuShuXing(c);
    }
    private void SetChongWuShuXing(ChongWuClass_GaoJi c)
    {
        // The attribute and the ChongWuPool index are stored before anything else, so clicking the
        // frame later opens this pet's info.
        heChengChongWuShuXingInt = (int)c.ShuXing;
        heChengChongWuBianHaoInt = ChongWuPool.Instens.ChongWuBianHao(c);
        chongWuClass = c;
        chongWuNameText.text = chongWuClass.CWName + (chongWuClass.IsZhanDou ? "(战斗)" : "(防御)");
        chongWuNameText.color = XuanZeGuanKa.Instens.XiYouColor(chongWuClass.XiYouDu);
        // The level label and the release button appear only when JinJie is above 0. At JinJie 0
        // both are hidden.
        if (chongWuClass.JinJie > 0)
        {
            chongWuLevel.SetActive(true);
            fangShengButton.gameObject.SetActive(true);
            // Shows "Max" only at the last evolution stage and full level. For example, with
            // ChongWuName of length 3, JinHua 2 and Level equal to LevelMax, the label reads
            // "Max". With JinHua 1 it reads "Lv:" plus Level.
            if (chongWuClass.JinHua == chongWuClass.ChongWuName.Length - 1 && chongWuClass.Level == chongWuClass.LevelMax)
            {
                chongWuLevelText.text = "Max";
            }
            else
            {
                chongWuLevelText.text = "Lv:" + chongWuClass.Level;
            }
        }
        else
        {
            chongWuLevel.SetActive(false);
            fangShengButton.gameObject.SetActive(false);
        }

        chongWuShuXingImage.sprite = chongWuClass.ShuXingSprite;
        chongWuIconImage.sprite = chongWuClass.TouXiang;
        // The star shows only at exactly JinJie 10. The same threshold hides the merge button
        // further down.
        if (chongWuClass.JinJie == 10)
        {
            xingXing.SetActive(true);
        }
        else
        {
            xingXing.SetActive(false);
        }
        chongWuXiYouDuText.text = chongWuClass.XiYouDu_String;
        Text[] js = {
            chongWuXiYouDuText
        };
        // The rarity color tints both the frame and the rarity text.
        Color c2 = XuanZeGuanKa.Instens.XiYouColor(chongWuClass.XiYouDu);
        chongWuKuangImage.color = c2;
        for (int i = 0; i < js.Length; ++i)
        {
            js[i].color = c2;
        }
        // Shows and fills a slot for each required pet through ChongWuIcon.SetNeedChongWu, and
        // hides the remaining slots.
        for (int i = 0; i < needChongWuGO.Length; i++)
        {
            if (chongWuClass.NeedChongWu.Length > i)
            {
                needChongWuGO[i].SetActive(true);
                needChongWuGO[i].GetComponent<ChongWuIcon>().SetNeedChongWu(chongWuClass.NeedChongWu[i]);
            }
            else
            {
                needChongWuGO[i].SetActive(false);
            }
        }

        needZuanShiText.text = chongWuClass.HeChengNeedZuanShi.ToString();
        // Uses the same comparison that HeCheng uses to allow a merge: white when the balance
        // covers the cost, red when it does not.
        if (PlayerDataModel.GetInstance().BaoShi >= chongWuClass.HeChengNeedZuanShi)
        {
            needZuanShiText.color = Color.white;
        }
        else
        {
            needZuanShiText.color = Color.red;
        }

        // The stone icon is taken from the pet's attribute, and the balance is checked against
        // that attribute's stone count.
        jinHuaShiImage.sprite = jinHuaShiSprite[(int)chongWuClass.ShuXing];
        needJinHuaShiText.text = chongWuClass.HeChengNeedJinHuaShi.ToString();
        if (PlayerDataModel.GetInstance().JinHuaShi(chongWuClass.ShuXing) >= chongWuClass.HeChengNeedJinHuaShi)
        {
            needJinHuaShiText.color = Color.white;
        }
        else
        {
            needJinHuaShiText.color = Color.red;
        }

        // The merge button is offered only while JinJie is below 10.
        heChengButton.gameObject.SetActive(chongWuClass.JinJie < 10);
        float shengMingLv = ShengMingShuDate.GetIntance().JiChengLv;

        // Shows a base plus a range. For example, DamageUpJiChu 500 with required pets giving
        // DamageUp 1000 and 3000 sums to 4000. With a ShengMingShuDate rate of 0.05 the low end is
        // 200, and jiChengMax gives a high end of 600. This matches the range QueRenHeCheng rolls
        // from.
        chongWuDamageUpText.text = "英雄攻击提升：" + PlayerDataModel.HumanReadableByteCount(chongWuClass.DamageUpJiChu) + " + " + PlayerDataModel.HumanReadableByteCount((long)(JiChengDamage() * shengMingLv)) + " ~ " + PlayerDataModel.HumanReadableByteCount((long)((float)JiChengDamage() * jiChengMax));
        chongWuHPUpText.text = "英雄血量提升：" + PlayerDataModel.HumanReadableByteCount(chongWuClass.HPUpJiChu) + " + " + PlayerDataModel.HumanReadableByteCount((long)(JiChengHP() * shengMingLv)) + " ~ " + PlayerDataModel.HumanReadableByteCount((long)((float)JiChengHP() * jiChengMax));

        // JiNeng.wu hides the skill line. Any other skill shows its name from GetJiNengXinXi.
        if (chongWuClass.XieDaiJiNeng == JiNeng.wu)
        {
            chongWuJiNengText.gameObject.SetActive(false);
        }
        else
        {
            chongWuJiNengText.gameObject.SetActive(true);
            chongWuJiNengText.text = "携带技能:" + GetJiNengXinXi.Instens().JiNengName(chongWuClass.XieDaiJiNeng);
        }
        #region 羁绊效果
        // Each bond row below hides when its value is 0. A value of 0.05 becomes "5.00" with green
        // text. A value of -0.05 becomes "-5.00", and Substring(1) strips the minus sign, so
        // "5.00" shows in red with the sign word chosen by the branch.
        if (chongWuClass.SpeedUp != 0)
        {
            speedUp.SetActive(true);
            if (chongWuClass.SpeedUp < 0)
            {
                speedUp.transform.GetChild(0).GetComponent<Text>().text = "英雄普攻冷却 + " + (chongWuClass.SpeedUp * 100f).ToString("0.00").Substring(1) + "%";
                speedUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                speedUp.transform.GetChild(0).GetComponent<Text>().text = "英雄普攻冷却 - " + (chongWuClass.SpeedUp * 100f).ToString("0.00") + "%";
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
                spellSpeedUp.transform.GetChild(0).GetComponent<Text>().text = "英雄技能冷却 + " + (chongWuClass.SpellSpeedUp * 100f).ToString("0.00").Substring(1) + "%";
                spellSpeedUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                spellSpeedUp.transform.GetChild(0).GetComponent<Text>().text = "英雄技能冷却 - " + (chongWuClass.SpellSpeedUp * 100f).ToString("0.00") + "%";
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
                duoBiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄普攻躲避 - " + (chongWuClass.DuoBiUp * 100f).ToString("0.00").Substring(1) + "%";
                duoBiUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                duoBiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄普攻躲避 + " + (chongWuClass.DuoBiUp * 100f).ToString("0.00") + "%";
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
                spellDuoBiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄技能躲避 - " + (chongWuClass.SpellDuoBiUp * 100f).ToString("0.00").Substring(1) + "%";
                spellDuoBiUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                spellDuoBiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄技能躲避 + " + (chongWuClass.SpellDuoBiUp * 100f).ToString("0.00") + "%";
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
                baoJiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄暴击几率 - " + (chongWuClass.BaoJiUp * 100f).ToString("0.00").Substring(1) + "%";
                baoJiUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                baoJiUp.transform.GetChild(0).GetComponent<Text>().text = "英雄暴击几率 + " + (chongWuClass.BaoJiUp * 100f).ToString("0.00") + "%";
                baoJiUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }

        }
        else
        {
            baoJiUp.SetActive(false);
        }

        // In the boss rows, negative values stay red and positive values green, but the written
        // sign differs. BossSpeedDown and BossSpellSpeedDown write "-" for negatives, while
        // BossDuoBiDown and BossSpellDuoBiDown write "+" for negatives.
        if (chongWuClass.BossSpeedDown != 0)
        {
            bossSpeedDown.SetActive(true);
            if (chongWuClass.BossSpeedDown < 0)
            {
                bossSpeedDown.transform.GetChild(0).GetComponent<Text>().text = "魔王普攻冷却 - " + (chongWuClass.BossSpeedDown * 100f).ToString("0.00").Substring(1) + "%";
                bossSpeedDown.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                bossSpeedDown.transform.GetChild(0).GetComponent<Text>().text = "魔王普攻冷却 + " + (chongWuClass.BossSpeedDown * 100f).ToString("0.00") + "%";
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
                bossSpellSpeedDown.transform.GetChild(0).GetComponent<Text>().text = "魔王技能冷却 - " + (chongWuClass.BossSpellSpeedDown * 100f).ToString("0.00").Substring(1) + "%";
                bossSpellSpeedDown.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                bossSpellSpeedDown.transform.GetChild(0).GetComponent<Text>().text = "魔王技能冷却 + " + (chongWuClass.BossSpellSpeedDown * 100f).ToString("0.00") + "%";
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
                bossDuoBiDown.transform.GetChild(0).GetComponent<Text>().text = "魔王普攻躲避 + " + (chongWuClass.BossDuoBiDown * 100f).ToString("0.00").Substring(1) + "%";
                bossDuoBiDown.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                bossDuoBiDown.transform.GetChild(0).GetComponent<Text>().text = "魔王普攻躲避 - " + (chongWuClass.BossDuoBiDown * 100f).ToString("0.00") + "%";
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
                bossSpellDuoBiDown.transform.GetChild(0).GetComponent<Text>().text = "魔王技能躲避 + " + (chongWuClass.BossSpellDuoBiDown * 100f).ToString("0.00").Substring(1) + "%";
                bossSpellDuoBiDown.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                bossSpellDuoBiDown.transform.GetChild(0).GetComponent<Text>().text = "魔王技能躲避 - " + (chongWuClass.BossSpellDuoBiDown * 100f).ToString("0.00") + "%";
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
                bossDiaoLuoUp.transform.GetChild(0).GetComponent<Text>().text = "魔王掉落几率 - " + (chongWuClass.BossDiaoLuoUp * 100f).ToString("0.00").Substring(1) + "%";
                bossDiaoLuoUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            else
            {
                bossDiaoLuoUp.transform.GetChild(0).GetComponent<Text>().text = "魔王掉落几率 + " + (chongWuClass.BossDiaoLuoUp * 100f).ToString("0.00") + "%";
                bossDiaoLuoUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }

        }
        else
        {
            bossDiaoLuoUp.SetActive(false);
        }

        // From here on, each row tests for a positive value first. Colors follow the same red and
        // green split as above.
        if (chongWuClass.WaBaoShiUp != 0)
        {
            waBaoShiUp.SetActive(true);
            if (chongWuClass.WaBaoShiUp > 0)
            {
                waBaoShiUp.transform.GetChild(0).GetComponent<Text>().text = "宝石洞进入下层 + " + (chongWuClass.WaBaoShiUp * 100f).ToString("0.00") + "%";
                waBaoShiUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else
            {
                waBaoShiUp.transform.GetChild(0).GetComponent<Text>().text = "宝石洞进入下层 - " + (chongWuClass.WaBaoShiUp * 100f).ToString("0.00").Substring(1) + "%";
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
                baoShiLevelUp.transform.GetChild(0).GetComponent<Text>().text = "宝石升级成功率 + " + (chongWuClass.BaoShiLevelUpUp * 100f).ToString("0.00") + "%";
                baoShiLevelUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else
            {
                baoShiLevelUp.transform.GetChild(0).GetComponent<Text>().text = "宝石升级成功率 - " + (chongWuClass.BaoShiLevelUpUp * 100f).ToString("0.00").Substring(1) + "%";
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
            // Here a positive value is written with "-" in green, since the value is shown as a
            // reduction of the fragment cost.
            if (chongWuClass.NeedBaoShiSuiPianDown > 0)
            {
                needBaoShiSuiPianDown.transform.GetChild(0).GetComponent<Text>().text = "升级宝石需要碎片 - " + (chongWuClass.NeedBaoShiSuiPianDown * 100f).ToString("0.00") + "%";
                needBaoShiSuiPianDown.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else
            {
                needBaoShiSuiPianDown.transform.GetChild(0).GetComponent<Text>().text = "升级宝石需要碎片 + " + (chongWuClass.NeedBaoShiSuiPianDown * 100f).ToString("0.00").Substring(1) + "%";
                needBaoShiSuiPianDown.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
        }
        else
        {
            needBaoShiSuiPianDown.SetActive(false);
        }
        // The legendary and ancient gem rows show only positive values. A negative value turns the
        // row on and then hides it again.
        if (chongWuClass.ChuanShuoBaoShiUp != 0)
        {
            chuanShuoBaoShiUp.SetActive(true);
            if (chongWuClass.ChuanShuoBaoShiUp > 0)
            {
                chuanShuoBaoShiUp.transform.GetChild(0).GetComponent<Text>().text = "出现传说宝石概率 + " + (chongWuClass.ChuanShuoBaoShiUp * 100f).ToString("0.00") + "%";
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
            if (chongWuClass.YuanGuBaoShiUp > 0)
            {
                yuanGuBaoShiUp.transform.GetChild(0).GetComponent<Text>().text = "出现远古宝石概率 + " + (chongWuClass.YuanGuBaoShiUp * 100f).ToString("0.00") + "%";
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
        // The group rank value is printed as is, with no ×100 or percent format.
        if (chongWuClass.QunDiWeiUp != 0)
        {
            qunDiWeiUp.SetActive(true);
            if (chongWuClass.QunDiWeiUp > 0)
            {
                qunDiWeiUp.transform.GetChild(0).GetComponent<Text>().text = "群地位 + " + chongWuClass.QunDiWeiUp;
                qunDiWeiUp.transform.GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else
            {
                qunDiWeiUp.transform.GetChild(0).GetComponent<Text>().text = "群地位 - " + chongWuClass.QunDiWeiUp;
                qunDiWeiUp.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
        }
        else
        {
            qunDiWeiUp.SetActive(false);
        }
        #endregion
    }


    /// <summary>
    /// Adds up DamageUp over every required pet, for example 1000 + 3000 = 4000. With no required
    /// pets it returns 0. Only the preview text uses it.
    /// </summary>
    private long JiChengDamage()
    {
        long damage = 0;
        for (int i = 0; i < chongWuClass.NeedChongWu.Length; i++)
        {
            damage += chongWuClass.NeedChongWu[i].DamageUp;
        }
        return damage;
    }
    /// <summary>
    /// Same summing as JiChengDamage, but over HPUp. It returns 0 when NeedChongWu is empty.
    /// </summary>
    private long JiChengHP()
    {
        long hp = 0;
        for (int i = 0; i < chongWuClass.NeedChongWu.Length; i++)
        {
            hp += chongWuClass.NeedChongWu[i].HPUp;
        }
        return hp;
    }
    public void CloseHeChengUI()
    {
        heChengUIGO.SetActive(false);
    }
    /// <summary>
    /// True only when IsBeiHeCheng holds for every required pet. An empty NeedChongWu gives 0 == 0,
    /// which is true.
    /// </summary>
    private bool ChongWuIsOK()
    {
        int shuLiang = 0;
        for (int i = 0; i < chongWuClass.NeedChongWu.Length; i++)
        {
            if (chongWuClass.NeedChongWu[i].IsBeiHeCheng())
            {
                shuLiang += 1;
            }
        }
        if (shuLiang == chongWuClass.NeedChongWu.Length)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Requires a Button on the same object as chongWuKuangImage. Otherwise the AddListener call on
    /// heChengChongWuButton throws. Also registers the merge handler once.
    /// </summary>
    void Start()
    {
        heChengChongWuIcons = SuoYouHeChengChongWuFuJi.GetComponentsInChildren<GaoJiChongWuIcon>();
        heChengChongWuButton = chongWuKuangImage.GetComponent<Button>();
        heChengButton.onClick.AddListener(HeCheng);
        heChengChongWuButton.onClick.AddListener(HeChengChongWuXinXi);
    }
    /// <summary>
    /// Runs when the pet frame is clicked. It closes this panel and opens the pet info UI at the
    /// cached attribute and index.
    /// </summary>
    void HeChengChongWuXinXi()
    {
        if (heChengChongWuBianHaoInt == -1)
        {
            TiShiManager.Instens.SetCuoWuTiShi("还没有该宠物！");
        }
        else
        {
            CloseHeChengUI();
            XuanZeGuanKa.Instens.OpenCloseUI(chongWuUIGO);
            chongWuUIGO.GetComponent<ChongWuUI>().OpenChongWuXinXi(heChengChongWuShuXingInt, heChengChongWuBianHaoInt);
        }

    }
    /// <summary>
    /// Checks run in a fixed order, and each failure shows its own error tip. First every required
    /// pet must be ready, then the diamond and attribute stone balances must cover the cost, then
    /// no required pet may be the carried one.
    /// </summary>
    void HeCheng()
    {
        if (ChongWuIsOK())
        {
            if (chongWuClass.HeChengNeedZuanShi <= PlayerDataModel.GetInstance().BaoShi && chongWuClass.HeChengNeedJinHuaShi <= PlayerDataModel.GetInstance().JinHuaShi(chongWuClass.ShuXing))
            {
                int caoZuoShuLiang = 0;
                for (int i = 0; i < chongWuClass.NeedChongWu.Length; i++)
                {
                    // Compares the carried pet with each required pet by reference. A single match
                    // is enough to block the merge.
                    if (ChongWuPool.Instens.XieDaiChongWu == chongWuClass.NeedChongWu[i])
                    {
                        caoZuoShuLiang += 1;
                    }
                }
                if (caoZuoShuLiang > 0)
                {

                    TiShiManager.Instens.SetCuoWuTiShi("请取消携带被合成的宠物！");
                }
                else
                {
                    // If every required pet is at JinJie 10 or more, the merge runs at once. If
                    // any is below 10, the confirm prompt opens instead.
                    if (IsJieJieMax())
                    {
                        QueRenHeCheng();
                    }
                    else
                    {
                        OpenHeChengTiShi();
                    }
                }

            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("钻石或进化石不足！！");
            }
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("需要的宠物进化和等级未满！！");
        }
    }
    /// <summary>
    /// True when no required pet has JinJie below 10. An empty NeedChongWu also gives true.
    /// </summary>
    bool IsJieJieMax()
    {
        int count = 0;
        for (int i = 0; i < chongWuClass.NeedChongWu.Length; i++)
        {
            if (chongWuClass.NeedChongWu[i].JinJie < 10)
            {
                count += 1;
            }
        }
        if (count == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Closes the confirm prompt, then spends the diamonds and attribute stones without checking
    /// the balances again, so the caller must have passed HeCheng's checks. It then rolls the rate,
    /// records the merge and merge count in ChongWuPool, and swaps to the success panel.
    /// </summary>
    public void QueRenHeCheng()
    {
        CloseHeChengTiShi();
        PlayerDataModel.GetInstance().RemoveZuanShi(chongWuClass.HeChengNeedZuanShi);
        PlayerDataModel.GetInstance().RemoveJinHuaShi(chongWuClass.ShuXing, chongWuClass.HeChengNeedJinHuaShi);
        TiShiManager.Instens.SetTiShi("合成成功！！");

        float shengMing = ShengMingShuDate.GetIntance().JiChengLv;
        // The float Random.Range includes both ends. With a ShengMingShuDate rate of 0.05,
        // jiChengLv falls in [0.05, 0.15], the same range the preview text showed.
        jiChengLv = UnityEngine.Random.Range(shengMing, jiChengMax);
        ChongWuPool.Instens.HeChengChengGong(chongWuClass, jiChengLv);
        ChongWuPool.Instens.AddHeChengCiShu();

        heChengUIGO.SetActive(false);
        heChengChengGongUIGO.SetActive(true);
        heChengChengGongUIGO.GetComponent<HeChengChengGongUI>().HeChengChengGong(chongWuClass, jiChengLv);

        // Refreshes every cached icon so the grid reflects the merge.
        for (int i = 0; i < heChengChongWuIcons.Length; i++)
        {
            heChengChongWuIcons[i].GetXinXi();
        }
        ChongWuPool.Instens.LoadZhuaChongCiShu();
    }

    /// <summary>
    /// A pet flagged IsMaoXian gets an error tip. Any other pet opens the release confirm.
    /// </summary>
    public void FangShengTiShi()
    {
        if (chongWuClass.IsMaoXian)
        {
            TiShiManager.Instens.SetCuoWuTiShi("您的这个宠物正在魔石窟中冒险，不能放生！");
        }
        else
        {
            fangShengTiShiGO.SetActive(true);
        }

    }
    public void CloseFangShengTiShi()
    {
        fangShengTiShiGO.SetActive(false);
    }
    /// <summary>
    /// Refunds the merge cost times JinJie. For example, HeChengNeedZuanShi 100,
    /// HeChengNeedJinHuaShi 20 and JinJie 3 return 300 diamonds and 60 stones.
    /// </summary>
    public void FangSheng()
    {
        int ZuanShi = chongWuClass.HeChengNeedZuanShi * chongWuClass.JinJie;
        int JinHuaShi = chongWuClass.HeChengNeedJinHuaShi * chongWuClass.JinJie;
        // The refund amounts and the attribute are captured before chongWuClass.FangSheng() runs,
        // so anything that call changes on the pet cannot alter the refund.
        ShuXing s = chongWuClass.ShuXing;
        chongWuClass.FangSheng();
        fangShengTiShiGO.SetActive(false);
        CloseHeChengUI();
        // Icons are refreshed after the release and before the currencies are added.
        for (int i = 0; i < heChengChongWuIcons.Length; i++)
        {
            heChengChongWuIcons[i].GetXinXi();
        }
        PlayerDataModel.GetInstance().AddZuanShi(ZuanShi);
        PlayerDataModel.GetInstance().AddJinHuaShi(s, JinHuaShi);
        // Reads ShuXing_String after FangSheng has run, while the stone type added above comes
        // from the captured ShuXing.
        TiShiManager.Instens.SetTiShi("放生成功，返回" + ZuanShi.ToString() + "钻石，" + JinHuaShi.ToString() + chongWuClass.ShuXing_String + "之石");


    }
    public void OpenHeChengTiShi()
    {
        heChengTiShiGO.SetActive(true);
    }
    public void CloseHeChengTiShi()
    {
        heChengTiShiGO.SetActive(false);
    }

}
