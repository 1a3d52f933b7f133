/*
 * Shows one hero per page from HeroPool.SuoYouHero, with the page count fixed at 6 rather than
 * read from the pool. PanDuanImage fills the stat texts for a hero whose Level is at least 1 and
 * masks them otherwise. In both cases it sets miaoShu and jiNeng for the buttons that open
 * TuJianManager's panels, and it refreshes whichever panel is already open.
 */
using UnityEngine;
using UnityEngine.UI;

public class TuJian_Hero : MonoBehaviour {
    public Button button_l;
    public Button button_r;
    public Text nameText;
    public Text HPText;
    public Text damageText;
    public Text levelText;
    public Text BaoJiText;
    public Text DamageCDText;
    public Text JiNengCDText;
    public Text DuoBiText;
    public Text DuoBi_JiNengText;
    public Text jiNengText;
    public Text ZDLText;
    [SerializeField] private TuJianManager tuJianManager;
    private string miaoShu;
    private JiNeng[] jiNeng;
    [SerializeField] private UnityEngine.UI.Button miaoShuButton;
    [SerializeField] private UnityEngine.UI.Button jiNengButton;
    [SerializeField] private UnityEngine.UI.Image[] jiNengImage;
    public Image image;
    /// <summary>
    /// The 1-based page index, kept between 1 and 6.
    /// </summary>
    private int dangQianYe;
    public Text dangQianText;
    void Start() {
        dangQianYe = 1;
        // The texts are filled before the portrait is set. Both read SuoYouHero[dangQianYe - 1],
        // so the pool needs six entries for every page to work.
        PanDuanImage();
        image.sprite = HeroPool.Instens.SuoYouHero[dangQianYe - 1].HeroSprite;
        dangQianText.text = dangQianYe + "/6";
        miaoShuButton.onClick.AddListener(OpenMiaoShu);
        jiNengButton.onClick.AddListener(OpenJiNeng);
    }
    private void OpenMiaoShu() {
        tuJianManager.OpenJieShaoUI(miaoShu);
    }
    private void OpenJiNeng() {
        tuJianManager.OpenJiNengUI(jiNeng);
    }
    /// <summary>
    /// A Level of 0 or below counts as not obtained: the stats become placeholders and the portrait
    /// is tinted black.
    /// </summary>
    private void PanDuanImage() {
        Heros hero = HeroPool.Instens.SuoYouHero[dangQianYe - 1];
        if (hero.Level >= 1) {
            image.color = Color.white;
            nameText.text = hero.ShengWuName;
            HPText.text = "血量：" + PlayerDataModel.HumanReadableByteCount(hero.HpMax);
            damageText.text = "攻击：" + PlayerDataModel.HumanReadableByteCount(hero.Damage);
            levelText.text = "等级：" + hero.Level;
            // Times show two decimals in seconds, and chances are multiplied by 100, so BaoJi 0.05
            // shows 5.00%. HP, damage and ZDL go through HumanReadableByteCount.
            DamageCDText.text = "攻速：" + hero.DamageCD.ToString("0.00") + "秒";
            BaoJiText.text = "暴击：" + (hero.BaoJi * 100).ToString("0.00") + "%";
            JiNengCDText.text = "魔速：" + hero.SpellCD.ToString("0.00") + "秒";
            DuoBiText.text = "躲闪：" + (hero.DuoBi * 100).ToString("0.00") + "%";
            DuoBi_JiNengText.text = "魔闪：" + (hero.SpellDuoBi * 100).ToString("0.00") + "%";
            jiNengText.text = "技能：";
            ZDLText.text = "战力：" + PlayerDataModel.HumanReadableByteCount(hero.HeroZDL);
            miaoShu = hero.MiaoShu;
            jiNeng = hero.JiNeng;
            // Only the first jiNeng.Length icons are switched on here, and jiNeng must not be
            // longer than jiNengImage.
            for (int i = 0; i < jiNeng.Length; i++) {
                jiNengImage[i].gameObject.SetActive(true);
                jiNengImage[i].sprite = Resources.Load<Sprite>("JiNengSprites/" + jiNeng[i]);
            }
            if (tuJianManager.isOpenMiaoShuUI) {
                OpenMiaoShu();
            }
            if (tuJianManager.isOpenJiNengUI) {
                OpenJiNeng();
            }
        } else {
            image.color = Color.black;
            nameText.text = "？？？";
            HPText.text = "？？？";
            damageText.text = "？？？";
            levelText.text = "？？？";
            BaoJiText.text = "？？？";
            DamageCDText.text = "？？？";
            JiNengCDText.text = "？？？";
            DuoBiText.text = "？？？";
            DuoBi_JiNengText.text = "？？？";
            miaoShu = "？？？";
            jiNengText.text = "？？？";
            ZDLText.text = "？？？";
            // jiNeng still gets the real skill set, so an open skill panel lists those skills even
            // for a locked hero.
            jiNeng = hero.JiNeng;
            for (int i = 0; i < jiNeng.Length; i++) {
                jiNengImage[i].gameObject.SetActive(false);
            }
            if (tuJianManager.isOpenMiaoShuUI) {
                OpenMiaoShu();
            }
            if (tuJianManager.isOpenJiNengUI) {
                OpenJiNeng();
            }
        }
    }
    /// <summary>
    /// Stops at page 1, re-evaluates the hero, then swaps the portrait through XianShiImage.
    /// </summary>
    public void ButtonLife() {
        if (dangQianYe > 1) {
            dangQianYe--;
            PanDuanImage();
        }
        else {
            dangQianYe = 1;
            PanDuanImage();
        }
        XianShiImage();
        dangQianText.text = dangQianYe + "/6";
    }
    /// <summary>
    /// Stops at page 6, matching the fixed count shown in dangQianText.
    /// </summary>
    public void ButtonRight() {
        if (dangQianYe < 6) {
            dangQianYe++;
            PanDuanImage();
        } else {
            dangQianYe = 6;
            PanDuanImage();
        }
        XianShiImage();
        dangQianText.text = dangQianYe + "/6";
    }
    public void DianJi() {
        PanDuanImage();
    }
    private void XianShiImage() {
        image.sprite = HeroPool.Instens.SuoYouHero[dangQianYe - 1].HeroSprite;
    }
}
