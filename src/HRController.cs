/*
 * Runs a 30-second timing round. Each left click while isStart is true grades the HRSlider pointer
 * against the HRHotRect target, changes the chongWuHP meter (shown as a percentage) and the
 * chongWuXin counter (0–3), and then moves the target. A full meter calls
 * ChongWuManager.ZhiJieChengGong, a counter at 0 calls TimeOver(0), and running out of time below
 * 100% calls TimeOver(1). The speed and width limits reach the slider and target only through
 * Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class HRController : MonoBehaviour {
    /// <summary>
    /// Round length in seconds; also the starting value of the countdown text.
    /// </summary>
    private const float time_Max = 30;
    private float time_DangQian;

    [SerializeField]
    private Text time_Text;
    [SerializeField]
    private Text jieGuoText;
    [SerializeField]
    private Animator biaoQingAnimation;
    [SerializeField]
    private Image biaoQingImage;
    [SerializeField]
    private Sprite[] biaoQing_Xi;
    [SerializeField]
    private Sprite[] biaoQing_Lu;
    [SerializeField]
    private Sprite[] biaoQing_Ai;
    [SerializeField]
    private Sprite[] biaoQing_Le;

    [SerializeField]
    private Animator chongWuDongHua;
    [SerializeField]
    private int chongWuHP_Max;
    private int chongWuHP;

    [SerializeField]
    private int chongWuXin = 3;
    [SerializeField]
    private Image[] chongWuXin_Image;
    [SerializeField]
    private Sprite[] chongWuXin_Sprite;

    [SerializeField]
    private Image chengGongJiLv_Tiao;
    [SerializeField]
    private Text chengGongJiLvText;

    [SerializeField]
    private HRHotRect hotRect;
    [SerializeField]
    private HRSlider slider;

    public bool isStart=true;

    private RectTransform rect;
    [SerializeField]
    private ChongWuManager chongWuManager;
    [SerializeField]
    private Animator TeXiao_01_An;

    [SerializeField]
    private float minSliderSpeed;
    [SerializeField]
    private float maxSliderSpeed;
    [SerializeField]
    private float minHotRectWidth;
    [SerializeField]
    private float maxHotRectWidth;

    public int ChongWuHp {
        get { return chongWuHP; }
    }

    public void SetChongWuHP_Max(int i) {
        chongWuHP_Max = i;
    }

    /// <summary>
    /// Gives a truncated percentage; for example, 45 of 150 gives 30. The float cast stops integer
    /// division from giving 0 for every value below the cap.
    /// </summary>
    public int ChengGongLv() {
        return (int)(chongWuHP / (float)chongWuHP_Max * 100);
    }

    /// <summary>
    /// These values are only stored here; the slider receives them when Init runs, so Init must
    /// follow for them to take effect.
    /// </summary>
    public void SetSpeed(float min,float max) {
        minSliderSpeed = min;
        maxSliderSpeed = max;
    }

    public void SetHotRect(float min,float max) {
        minHotRectWidth = min;
        maxHotRectWidth = max;
    }

    void Awake() {
        Init();
    }
    /// <summary>
    /// Resets the timer, meter and counter for a new round. The speed limits are copied into the
    /// slider before slider.Init, because Init draws the first leg duration from them. The widths
    /// are only stored, so the target keeps its current rectangle until its next RePosition.
    /// </summary>
    public void Init() {
        time_DangQian = 0;
        chongWuHP = 0;
        chongWuXin = 3;
        time_Text.text = time_Max.ToString();
        isStart = true;
        slider.MinSpeed = minSliderSpeed;
        slider.MaxSpeed = maxSliderSpeed;
        slider.Init();
        hotRect.MinWidth = minHotRectWidth;
        hotRect.MaxWidth = maxHotRectWidth;
        SetChengGongJiLvTiao();
        SetChongWuXin();
    }

    private void Update() {
        if (isStart) {
            // A click is graded before the timer advances this frame, so a click on the frame
            // where time runs out still counts.
            if (Input.GetMouseButtonDown(0)) {
                ShowScore(GetScore());
            }
            time_DangQian += Time.deltaTime;
            // Clamping to time_Max keeps the countdown text at 0 instead of going negative.
            if (time_DangQian >= time_Max) {
                time_DangQian = time_Max;
                isStart = false;
                slider.ZhiZhenMove = false;
                // On expiry, failure is reported only below 100%; the success path runs from
                // ShowScore.
                if (ChengGongLv() < 100) {
                    chongWuManager.TimeOver(1);
                }
            }

        }
        // This runs even after the round stops, so the text settles on 0. For example, 12.7 s
        // elapsed leaves 17.3 s, which is truncated and shown as 17.
        time_Text.text = ((int)(time_Max - time_DangQian)).ToString();
    }

    enum Score {
        Miss,
        Good,
        Great,
        Perfect
    }

    /// <summary>
    /// Grades by distance from the target centre as a fraction of its width: within 10% is Perfect,
    /// 30% is Great, 50% (the whole rectangle) is Good, and anything else is Miss. Example:
    /// MinPosition 0.4 and MaxPosition 0.6 give centre 0.5 and width 0.2, so 0.51 is Perfect, 0.55
    /// Great, 0.59 Good and 0.65 Miss.
    /// </summary>
    private Score GetScore() {
        float x = (hotRect.MinPosition + hotRect.MaxPosition) / 2;
        float width = hotRect.MaxPosition - hotRect.MinPosition;

        if (slider.Position >= x - width * 0.1f && slider.Position <= x + width * 0.1f) {
            return Score.Perfect;
        } else if (slider.Position >= x - width * 0.3f && slider.Position <= x + width * 0.3f) {
            return Score.Great;
        } else if (slider.Position >= x - width * 0.5f && slider.Position <= x + width * 0.5f) {
            return Score.Good;
        } else {
            return Score.Miss;
        }
    }

    private void ShowScore(Score score) {
        // jiaCheng adds TapLevel × 0.1 to the Good and Great base gains before ZhuaBuNengLi
        // multiplies them; Perfect uses a flat 35. Example: TapLevel 5 and ZhuaBuNengLi 1.2 give
        // Good (10 + 0.5) × 1.2 = 12.6, which is truncated to 12.
        float jiaCheng = PlayerDataModel.GetInstance().TapLevel * 0.1f;
        switch (score) {
            // A Miss, and any unlisted value, picks one of two sprite sets with equal odds, takes
            // 30 from the meter and takes one from chongWuXin.
            case Score.Miss:
            default:
                if (Random.Range(0, 2) == 1) {
                    BQ_Ai();
                } else {
                    BQ_Lu();
                }
                chongWuManager.DiuShi();
                AddChengGongJiLv(-30);
                AddChongWuXin(-1);
                jieGuoText.text = "丢失！";
                jieGuoText.color = Color.red;
                jieGuoText.GetComponent<Animator>().SetTrigger("WenZiDongHua");
                chongWuDongHua.SetTrigger("ChongWu_NanGuo");
                break;
            case Score.Good:
                BQ_Xi();
                chongWuManager.HenHao();
                AddChengGongJiLv((int)((10f + jiaCheng) * ShengMingShuDate.GetIntance().ZhuaBuNengLi));
                jieGuoText.text = "好！";
                jieGuoText.color = Color.green;
                jieGuoText.GetComponent<Animator>().SetTrigger("WenZiDongHua");
                chongWuDongHua.SetTrigger("ChongWu_KaiXin");
                TeXiao_01_An.SetTrigger("TX_ShanGuang");
                break;
            case Score.Great:
                BQ_Xi();
                chongWuManager.HenHao();
                AddChengGongJiLv((int)((20f + jiaCheng) * ShengMingShuDate.GetIntance().ZhuaBuNengLi));
                jieGuoText.text = "很棒！";
                jieGuoText.color = Color.green;
                jieGuoText.GetComponent<Animator>().SetTrigger("WenZiDongHua");
                chongWuDongHua.SetTrigger("ChongWu_KaiXin");
                TeXiao_01_An.SetTrigger("TX_ShanGuang");
                break;
            case Score.Perfect:
                BQ_Le();
                chongWuManager.HenBang();
                AddChengGongJiLv((int)(35f * ShengMingShuDate.GetIntance().ZhuaBuNengLi));
                jieGuoText.text = "完美！";
                jieGuoText.color = Color.yellow;
                jieGuoText.GetComponent<Animator>().SetTrigger("WenZiDongHua");
                chongWuDongHua.SetTrigger("ChongWu_KaiXin");
                TeXiao_01_An.SetTrigger("TX_ShanGuang");
                break;
        }
        // The target is redrawn after every graded click, hit or miss, so the next click aims at a
        // new rectangle.
        hotRect.RePosition(slider.Position);


        // This is checked after the gain, so the click that fills the meter reports success at
        // once.
        if (ChengGongLv() >= 100) {
            chongWuManager.ZhiJieChengGong();
        }
    }



    /// <summary>
    /// Each BQ_ method shows a random sprite from its own array and replays the BoFangBQ trigger.
    /// </summary>
    public void BQ_Xi() {
        biaoQingImage.sprite = biaoQing_Xi[Random.Range(0, biaoQing_Xi.Length)];
        biaoQingAnimation.SetTrigger("BoFangBQ");
    }
    public void BQ_Lu() {
        biaoQingImage.sprite = biaoQing_Lu[Random.Range(0, biaoQing_Lu.Length)];
        biaoQingAnimation.SetTrigger("BoFangBQ");
    }
    public void BQ_Ai() {
        biaoQingImage.sprite = biaoQing_Ai[Random.Range(0, biaoQing_Ai.Length)];
        biaoQingAnimation.SetTrigger("BoFangBQ");
    }
    public void BQ_Le() {
        biaoQingImage.sprite = biaoQing_Le[Random.Range(0, biaoQing_Le.Length)];
        biaoQingAnimation.SetTrigger("BoFangBQ");
    }



    private void SetChengGongJiLvTiao() {
        chengGongJiLv_Tiao.fillAmount = chongWuHP / (float)chongWuHP_Max;
        chengGongJiLvText.text = ChengGongLv() + "%";
    }

    /// <summary>
    /// Image i shows chongWuXin_Sprite[1] while i &lt; chongWuXin, and chongWuXin_Sprite[0]
    /// otherwise; reaching 0 also calls TimeOver(0). Below 3, the image at index chongWuXin plays
    /// TX_XinSui; after a loss of one, that is the image just switched to sprite 0.
    /// </summary>
    private void SetChongWuXin() {
        switch (chongWuXin) {
            case 0:
                chongWuXin_Image[0].sprite = chongWuXin_Sprite[0];
                chongWuXin_Image[1].sprite = chongWuXin_Sprite[0];
                chongWuXin_Image[2].sprite = chongWuXin_Sprite[0];
                chongWuManager.TimeOver(0);
                break;
            case 1:
                chongWuXin_Image[0].sprite = chongWuXin_Sprite[1];
                chongWuXin_Image[1].sprite = chongWuXin_Sprite[0];
                chongWuXin_Image[2].sprite = chongWuXin_Sprite[0];
                break;
            case 2:
                chongWuXin_Image[0].sprite = chongWuXin_Sprite[1];
                chongWuXin_Image[1].sprite = chongWuXin_Sprite[1];
                chongWuXin_Image[2].sprite = chongWuXin_Sprite[0];
                break;
            case 3:
                chongWuXin_Image[0].sprite = chongWuXin_Sprite[1];
                chongWuXin_Image[1].sprite = chongWuXin_Sprite[1];
                chongWuXin_Image[2].sprite = chongWuXin_Sprite[1];
                break;
        }
        if(chongWuXin!=3)
        chongWuXin_Image[chongWuXin].GetComponent<Animator>().SetTrigger("TX_XinSui");
    }
    /// <summary>
    /// Clamped to 0–3 so the switch always hits a case and chongWuXin stays a valid image index.
    /// </summary>
    private void AddChongWuXin(int x) {
        chongWuXin += x;
        if (chongWuXin > 3) {
            chongWuXin = 3;
        } else if (chongWuXin < 0) {
            chongWuXin = 0;
        }
        SetChongWuXin();
    }

    /// <summary>
    /// Clamped to 0–chongWuHP_Max, so a Miss at 20 leaves 0 and a gain past the cap stops at
    /// exactly 100%.
    /// </summary>
    private void AddChengGongJiLv(int a) {
        chongWuHP += a;
        if (chongWuHP > chongWuHP_Max) {
            chongWuHP = chongWuHP_Max;
        } else if (chongWuHP < 0) {
            chongWuHP = 0;
        }
        SetChengGongJiLvTiao();
    }
}
