/*
 * Shows one boss per page of BossPool.SuoYouBoss, in normal (0) or elite (nonzero) difficulty,
 * with the 1-based page index dangQianYe. XuanZeNanDu is the single entry point. It runs
 * PanDuanImage, which picks the boss and then either fills the stats through SetWenBen or masks
 * them through WeiJieSuo. It then tints the two difficulty tabs. Both fill paths store neiRong and
 * jiNeng, which the description and skill buttons pass to TuJianManager, and they refresh
 * whichever of its panels is already open.
 */
using UnityEngine;
using UnityEngine.UI;

public class TuJian_Demons : MonoBehaviour {
    public Button button_l;
    public Button button_r;
    [SerializeField] private UnityEngine.UI.Image puTongImage;
    [SerializeField] private UnityEngine.UI.Image jingYingImage;
    [SerializeField] private UnityEngine.UI.Image[] jiNengImage;
    [SerializeField] private GameObject[] diaoLuoGO;
    [SerializeField] private UnityEngine.UI.Image[] diaoLuoImage;
    [SerializeField] private UnityEngine.UI.Text[] diaoLuoLvText;
    private Boss boss;
    public Text nameText;
    public Text yuanHuaNameText;
    public Text HPText;
    public Text damageText;
    public Text spellDamageText;
    public Text shuXingText;
    public Text DamageCDText;
    public Text JiNengCDText;
    public Text DuoBiText;
    public Text DuoBi_JiNengText;
    public Text jiNengText;
    public Text diaoLuoText;
    [SerializeField] private TuJianManager tuJianManager;
    private string neiRong;
    private JiNeng[] jiNeng;
    [SerializeField] private UnityEngine.UI.Button miaoShuButton;
    [SerializeField] private UnityEngine.UI.Button jiNengButton;
    public Image image;
    /// <summary>
    /// ButtonLife and ButtonRight keep this between 1 and the boss pool count.
    /// </summary>
    private int dangQianYe;
    public Text dangQianText;
    void Start() {
        dangQianYe = 1;

        // This must run before the sprite line, because boss stays null until PanDuanImage assigns
        // it.
        XuanZeNanDu(0);
        image.sprite = boss.ShengWuSprite;
        dangQianText.text = dangQianYe + "/" + BossPool.Instens.SuoYouBoss.Count;
        miaoShuButton.onClick.AddListener(OpenMiaoShu);
        jiNengButton.onClick.AddListener(OpenJiNeng);
    }
    private void OpenMiaoShu() {
        tuJianManager.OpenJieShaoUI(neiRong);
    }
    private void OpenJiNeng() {
        tuJianManager.OpenJiNengUI(jiNeng);
    }
    /// <summary>
    /// In normal mode, page p opens once GuanKaLevel is at least p, and page 50 also needs
    /// SuoYouBoss[48].TongGuan above 0. Elite mode needs GuanKaLevel above 49. Page 50 then needs
    /// GuanKaLevel above 61, and any other page must be page 1 or have the previous boss cleared.
    /// For example, page 3 with GuanKaLevel 55 opens only if SuoYouBoss[1].TongGuan is above 0.
    /// </summary>
    private void PanDuanImage(int nan) {
        boss = BossPool.Instens.SuoYouBoss[dangQianYe - 1];
        if (nan == 0) {
            if (PlayerDataModel.GetInstance().GuanKaLevel >= dangQianYe) {
                if (dangQianYe == 50) {
                    if (BossPool.Instens.SuoYouBoss[48].TongGuan > 0) {
                        SetWenBen(nan);
                    }
                    else {
                        WeiJieSuo();
                    }
                }
                else {
                    SetWenBen(nan);
                }
            } else {
                WeiJieSuo();
            }
        } else {
            if (PlayerDataModel.GetInstance().GuanKaLevel > 49) {
                if (dangQianYe == 50) {
                    if (PlayerDataModel.GetInstance().GuanKaLevel > 61) {
                        SetWenBen(nan);
                    }
                    else {
                        WeiJieSuo();
                    }
                } else {
                    if (dangQianYe == 1 || BossPool.Instens.SuoYouBoss[dangQianYe - 2].TongGuan > 0) {
                        SetWenBen(nan);
                    } else {
                        if (dangQianYe == 50 && BossPool.Instens.SuoYouBoss[60].TongGuan > 0) {
                            SetWenBen(nan);
                        } else {
                            WeiJieSuo();
                        }
                    }
                }
            } else {
                WeiJieSuo();
            }
        }
    }
    /// <summary>
    /// x selects the column of every _JB array and the skill and drop sets: 0 for normal, anything
    /// else for elite. Large values go through HumanReadableByteCount, and dodge chances are
    /// multiplied by 100 with two decimals, so DuoBi 0.125 shows 12.50%.
    /// </summary>
    private void SetWenBen(int x) {
        image.color = Color.white;
        nameText.text = boss.ShengWuName;
        yuanHuaNameText.text = "原画：" + boss.YuanHuaName;
        HPText.text = "血量：" + PlayerDataModel.HumanReadableByteCount(boss.HpMax_JB[x]);
        damageText.text = "攻击：" + PlayerDataModel.HumanReadableByteCount(boss.Damage_JB[x]);
        DamageCDText.text = "攻速：" + boss.DamageCD_JB[x] + "秒";
        spellDamageText.text = "魔攻：" + PlayerDataModel.HumanReadableByteCount(boss.SpellDamage_JB[x]);
        shuXingText.text = "属性：" + boss.ShuXingString(boss.ShuXing_JB[x]);
        JiNengCDText.text = "魔速：" + boss.SpellCD_JB[x] + "秒";
        DuoBiText.text = "闪避：" + (boss.DuoBi_JB[x] * 100).ToString("0.00") + "%";
        DuoBi_JiNengText.text = "魔闪：" + (boss.SpellDuoBi_JB[x] * 100).ToString("0.00") + "%";
        jiNengText.text = "技能：";
        diaoLuoText.text = "掉落：";
        neiRong = boss.MiaoShu;
        // For any x other than 0 or 1, jiNeng keeps its previous value.
        switch (x) {
            case 0:
                jiNeng = boss.BossJiNeng00;
                break;
            case 1:
                jiNeng = boss.BossJiNeng01;
                break;
        }
        // Every icon is hidden first, so a boss with fewer skills than the previous one leaves no
        // stale icons. The chosen skill array must not be longer than jiNengImage.
        for (int i = 0; i < jiNengImage.Length; i++) {
            jiNengImage[i].gameObject.SetActive(false);
        }
        if (x == 0) {
            for (int i = 0; i < boss.BossJiNeng00.Length; i++) {
                jiNengImage[i].gameObject.SetActive(true);
                jiNengImage[i].sprite = Resources.Load<Sprite>("JiNengSprites/" + boss.BossJiNeng00[i]);
            }
        } else {
            for (int i = 0; i < boss.BossJiNeng01.Length; i++) {
                jiNengImage[i].gameObject.SetActive(true);
                jiNengImage[i].sprite = Resources.Load<Sprite>("JiNengSprites/" + boss.BossJiNeng01[i]);
            }
        }
        // Calling an already open panel again swaps its content to this boss's description or
        // skills without the player having to close it.
        if (tuJianManager.isOpenMiaoShuUI) {
            OpenMiaoShu();
        }
        if (tuJianManager.isOpenJiNengUI) {
            OpenJiNeng();
        }
        for (int i = 0; i < diaoLuoGO.Length; i++) {
            diaoLuoGO[i].SetActive(false);
        }
        if (x == 0) {
            // This range test passes only for page 49, which shows one fixed item instead of the
            // boss's drop list.
            if (dangQianYe > 48 && dangQianYe <= 49) {
                if (dangQianYe == 49) {
                    diaoLuoGO[0].SetActive(true);
                    diaoLuoImage[0].sprite = Resources.Load<Sprite>("ZhuangBeiSprites/Icon_ChongWuSiLiao");
                    // The rate is 0.3 times one plus the carried pet's BossDiaoLuoUp, or 0.3 with
                    // no pet. BossDiaoLuoUp 0.5 gives 0.45, shown as 45.0%; with no pet it shows
                    // 30.0%. The 00.0 format pads to two integer digits, so 0.05 would show 05.0%.
                    diaoLuoLvText[0].text = (0.3f * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.BossDiaoLuoUp)) * 100).ToString("00.0") + "%";
                }
            } else {
                // Each listed drop shows the same boss-wide rate DiaoLuoGaiLv00, so 0.05 becomes
                // 5.0%. DiaoLuo00 must not be longer than diaoLuoGO.
                for (int i = 0; i < boss.DiaoLuo00.Length; i++) {
                    diaoLuoGO[i].SetActive(true);
                    diaoLuoImage[i].sprite = boss.DiaoLuo00[i].ZhuangBeiSprite;
                    diaoLuoLvText[i].text = (boss.DiaoLuoGaiLv00 * 100).ToString("0.0") + "%";
                }
            }
        } else {
            if (dangQianYe > 48 && dangQianYe <= 49) {
                if (dangQianYe == 49) {
                    diaoLuoGO[0].SetActive(true);
                    diaoLuoImage[0].sprite = Resources.Load<Sprite>("ZhuangBeiSprites/Icon_ChongWuSiLiao");
                    diaoLuoLvText[0].text = (0.3f*(1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.BossDiaoLuoUp)) * 100).ToString("00.0") + "%";
                }
            } else {
                // Elite drops work the same way as the normal branch, using DiaoLuo01 and
                // DiaoLuoGaiLv01.
                for (int i = 0; i < boss.DiaoLuo01.Length; i++) {
                    diaoLuoGO[i].SetActive(true);
                    diaoLuoImage[i].sprite = boss.DiaoLuo01[i].ZhuangBeiSprite;
                    diaoLuoLvText[i].text = (boss.DiaoLuoGaiLv01 * 100).ToString("0.0") + "%";
                }
            }
        }
    }
    /// <summary>
    /// Replaces every field with placeholders and hides all skill and drop icons. The portrait
    /// sprite stays, tinted black.
    /// </summary>
    private void WeiJieSuo() {
        image.color = Color.black;
        nameText.text = "？？？";
        yuanHuaNameText.text = "？？？";
        HPText.text = "？？？";
        damageText.text = "？？？";
        DamageCDText.text = "？？？";
        spellDamageText.text = "？？？";
        shuXingText.text = "？？？";
        JiNengCDText.text = "？？？";
        DuoBiText.text = "？？？";
        DuoBi_JiNengText.text = "？？？";
        jiNengText.text = "？？？";
        diaoLuoText.text = "？？？";
        neiRong = "？？？";
        // jiNeng gets the first boss's normal skills rather than null, because OpenJiNengUI reads
        // its Length; an open skill panel will list those skills.
        jiNeng = BossPool.Instens.SuoYouBoss[0].BossJiNeng00;
        if (tuJianManager.isOpenMiaoShuUI) {
            OpenMiaoShu();
        }
        if (tuJianManager.isOpenJiNengUI) {
            OpenJiNeng();
        }
        for (int i = 0; i < jiNengImage.Length; i++) {
            jiNengImage[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < diaoLuoGO.Length; i++) {
            diaoLuoGO[i].SetActive(false);
        }
    }
    /// <summary>
    /// The chosen difficulty tab is fully opaque and the other is at half alpha; any nonzero y
    /// counts as elite.
    /// </summary>
    public void XuanZeNanDu(int y) {
        PanDuanImage(y);
        if (y == 0) {
            puTongImage.color = new Color(1, 1, 1, 1);
            jingYingImage.color = new Color(1, 1, 1, 0.5f);
        } else {
            puTongImage.color = new Color(1, 1, 1, 0.5f);
            jingYingImage.color = new Color(1, 1, 1, 1);
        }
    }
    /// <summary>
    /// Stops at page 1 and always returns to normal difficulty. The sprite is set afterwards
    /// because it reads the boss that XuanZeNanDu just chose.
    /// </summary>
    public void ButtonLife() {
        if (dangQianYe > 1) {
            dangQianYe--;
            XuanZeNanDu(0);
        }
        else {
            dangQianYe = 1;
            XuanZeNanDu(0);
        }
        image.sprite = boss.ShengWuSprite;
        dangQianText.text = dangQianYe + "/" + BossPool.Instens.SuoYouBoss.Count;
    }
    /// <summary>
    /// Works like ButtonLife but stops at the pool count.
    /// </summary>
    public void ButtonRight() {
        if (dangQianYe < BossPool.Instens.SuoYouBoss.Count) {
            dangQianYe++;
            XuanZeNanDu(0);
        } else {
            dangQianYe = BossPool.Instens.SuoYouBoss.Count;
            XuanZeNanDu(0);
        }
        image.sprite = boss.ShengWuSprite;
        dangQianText.text = dangQianYe + "/" + BossPool.Instens.SuoYouBoss.Count;
    }
    /// <summary>
    /// Re-evaluates the current page in normal difficulty without changing the page.
    /// </summary>
    public void DianJi() {
        XuanZeNanDu(0);
    }
}
