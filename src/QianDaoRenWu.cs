/*
 * Shows one card of a daily sign-in task list and handles its reward button. On enable,
 * PanDuanZhuangTai works out the card's state (0 to 4) from the day counter, progress and unlock
 * time in PlayerDataModel. SetRenWuNeiRong then draws the card for that state. LingQuJiangLi
 * either sends the player to the task's level (state 2) or grants the reward and runs both steps
 * again. Update keeps the card current: it runs the countdown while waiting, re-checks once when
 * the player's current day reaches this card, and hides the failure panel after a delay.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using DG.Tweening;

public class QianDaoRenWu : MonoBehaviour
{
    public QianDaoJieMian QianDaoManager;
    private XuanZeGuanKa xuanZeGuanKa;
    private GameGUI gameGUI;

    [SerializeField]
    private int renWuID;
    public int guanKaID;
    [SerializeField]
    private int renWuTianShu;
    [SerializeField]
    private int renWuJiangLi;
    [SerializeField]
    private int yaoShiJiangLi;

    /// <summary>
    /// The reward grows with the sign-in level; for example a base of 10 at QianDaoLevel 3 gives 30
    /// diamonds.
    /// </summary>
    public int RenWuJiangLi
    {
        get { return renWuJiangLi * PlayerDataModel.GetInstance().QianDaoLevel;}
    }
    public int YaoShiJiangLi
    {
        get { return yaoShiJiangLi * PlayerDataModel.GetInstance().QianDaoLevel; }
    }

    /// <summary>
    /// Filled once in Awake and used as the progress target by both the state check and the
    /// progress bar.
    /// </summary>
    private int renWuShuLiang_Max;
    [SerializeField]
    private int renWuShuLiang;
    [SerializeField]
    private string renWuNeiRong;

    [SerializeField]
    private Text tianShuText;
    [SerializeField]
    private Text renWuNeiRomg_Text;
    [SerializeField]
    private Image jinDuTiao_Imag;
    [SerializeField]
    private Text jinDuText;
    [SerializeField]
    private Text jiangLiText;
    [SerializeField]
    private Text yaoShiText;
    [SerializeField]
    private Image iconImage;
    [SerializeField]
    private Button lingQuButton;
    [SerializeField]
    private Text lingQuButtonText;
    [SerializeField]
    private Sprite[] buttonSprite;

    [SerializeField]
    private GameObject yiLingQuGO;
    [SerializeField]
    private GameObject dengDaiShiJianGO;
    [SerializeField]
    private Text dengDaiShiJianText;
    [SerializeField]
    private GameObject shiBaiGO;
    private bool shiBai_Bool;


    /// <summary>
    /// 完成状态：
    /// 4已领取：绿色；
    /// 3可领取：黄色；
    /// 2进行中：黄色；
    /// 1等待解锁时间：黄色；
    /// 0未完成：灰色；
    /// </summary>
    private int wanChengZhuangTai;

    private void Awake()
    {
        // A loaded level of 0 means the level-select context, so only the camera's XuanZeGuanKa is
        // looked up; otherwise the in-level GameGUI on the GameManager object is used.
        if (PlayerDataModel.GetInstance().LoadLevel_Int == 0)
        {
            if (xuanZeGuanKa == null)
            {
                xuanZeGuanKa = Camera.main.GetComponent<XuanZeGuanKa>();
            }
        }
        else {
            if (gameGUI == null)
            {
                gameGUI = GameObject.Find("GameManager").GetComponent<GameGUI>();
            }
        }

        shiBai_Bool = false;

        renWuShuLiang_Max = PlayerDataModel.GetInstance().QianDaoJinDu_Max;

        // Cleared here so that Update runs its one-time re-check once the current sign-in day
        // equals this card's day.
        shiShiPanDuan = false;
    }

    private void OnEnable()
    {
        // The state must be computed first because SetRenWuNeiRong only reads wanChengZhuangTai.
        PanDuanZhuangTai();
        SetRenWuNeiRong();
    }

    /// <summary>
    /// 判断任务完成状态
    /// </summary>
    private void PanDuanZhuangTai()
    {
        // Progress is re-read from the model on every evaluation, so the card reflects progress
        // made since it was last enabled.
        renWuShuLiang = PlayerDataModel.GetInstance().QianDaoJinDu;

        // The branches are checked in order and the first match wins. A day counter past this
        // card's day means the reward was already claimed (state 4).
        if (PlayerDataModel.GetInstance().QianDaoTianShu > renWuTianShu)
        {
            wanChengZhuangTai = 4;
        }
        else if (PlayerDataModel.GetInstance().QianDaoTianShu == renWuTianShu 
            && PlayerDataModel.GetInstance().QianDaoTianShu == 0
            && renWuShuLiang < renWuShuLiang_Max)
        {
            // Day 0 has no unlock time, so an unfinished first-day task is in progress straight
            // away and the waiting flag is cleared.
            wanChengZhuangTai = 2;
            PlayerDataModel.GetInstance().SetQianDaoDengDai(0);
        }
        else if (PlayerDataModel.GetInstance().QianDaoTianShu == renWuTianShu
           && renWuShuLiang < renWuShuLiang_Max
           && TimeGetter.Instance.Time >= PlayerDataModel.GetInstance().TimeQianDao_MuBiao)
        {
            // On a later day the task only becomes in progress once the synced time reaches the
            // stored target time.
            wanChengZhuangTai = 2;
            PlayerDataModel.GetInstance().SetQianDaoDengDai(0);
        }
        else if (PlayerDataModel.GetInstance().QianDaoTianShu == renWuTianShu && renWuShuLiang >= renWuShuLiang_Max)
        {
            // Finished progress makes the card claimable whatever the time, because this branch is
            // checked before the waiting branch.
            wanChengZhuangTai = 3;
        }
        else if (PlayerDataModel.GetInstance().QianDaoTianShu == renWuTianShu && TimeGetter.Instance.Time < PlayerDataModel.GetInstance().TimeQianDao_MuBiao)
        {
            // The task is on the current day but still locked. Update shows the countdown and
            // re-evaluates once the target is reached.
            wanChengZhuangTai = 1;
            PlayerDataModel.GetInstance().SetQianDaoDengDai(1);
        }
        else if (PlayerDataModel.GetInstance().QianDaoTianShu != 0 
            && TimeGetter.Instance.Time >= PlayerDataModel.GetInstance().TimeQianDao_MuBiao + 86400000)
        {
            // Only cards for a day later than the current one get here, because every equal-day
            // case is caught above. The sign-in fails once the time is a full day (86,400,000 ms)
            // past the target. This branch leaves wanChengZhuangTai at its earlier value.
            PlayerDataModel.GetInstance().QianDaoShiBai();
            shiBaiGO.SetActive(true);
            shiBai_Bool = true;
        }
        else
        {
            // This covers future days that have not failed, which stay locked and grey.
            wanChengZhuangTai = 0;
        }
    }

    private void SetRenWuNeiRong()
    {
        // The heading uses renWuID, not renWuTianShu, so the two can differ.
        tianShuText.text = "第" + renWuID + "天";
        switch (wanChengZhuangTai)
        {
            case 0://未完成
                // The tint goes on this object's own Image, which serves as the card background.
                GetComponent<Image>().color = Color.gray;
                dengDaiShiJianGO.SetActive(false);

                iconImage.color = Color.gray;
                renWuNeiRomg_Text.text = "???";
                jiangLiText.text = "+" + RenWuJiangLi;
                // Only the card with ID 7 shows the extra key reward line.
                if (renWuID == 7)
                {
                    yaoShiText.text = "+" + YaoShiJiangLi;
                }
                jinDuTiao_Imag.fillAmount = 0;
                jinDuText.text = "0/??";
                lingQuButton.gameObject.SetActive(false);
                lingQuButton.interactable = false;
                yiLingQuGO.SetActive(false);
                lingQuButton.image.sprite = buttonSprite[0];
                lingQuButtonText.text = "未完成";
                break;
            case 1://等待解锁时间
                GetComponent<Image>().color = new Color(1, 1, 0.6f);
                dengDaiShiJianGO.SetActive(true);

                iconImage.color = Color.gray;
                renWuNeiRomg_Text.text = "???";
                jiangLiText.text = "+" + RenWuJiangLi;
                if (renWuID == 7)
                {
                    yaoShiText.text = "+" + YaoShiJiangLi;
                }
                jinDuTiao_Imag.fillAmount = 0;
                jinDuText.text = "0/??";
                lingQuButton.gameObject.SetActive(false);
                lingQuButton.interactable = false;
                yiLingQuGO.SetActive(false);
                lingQuButton.image.sprite = buttonSprite[0];
                lingQuButtonText.text = "未完成";
                break;
            case 2://进行中
                GetComponent<Image>().color = new Color(1, 1, 0.6f);
                dengDaiShiJianGO.SetActive(false);

                iconImage.color = Color.white;
                renWuNeiRomg_Text.text = renWuNeiRong;
                jiangLiText.text = "+" + RenWuJiangLi;
                if (renWuID == 7)
                {
                    yaoShiText.text = "+" + YaoShiJiangLi;
                }
                // For example, 3 of 10 gives a fill of 0.3 and the text "3/10".
                jinDuTiao_Imag.fillAmount = (float)renWuShuLiang / (float)renWuShuLiang_Max;
                jinDuText.text = renWuShuLiang + "/" + renWuShuLiang_Max;
                lingQuButton.gameObject.SetActive(true);
                yiLingQuGO.SetActive(false);
                // In the in-progress state the button's behaviour depends on the active scene;
                // scenes other than these two leave the button's sprite and text unchanged.
                string sceneName = SceneManager.GetActiveScene().name;
                if (sceneName == "Level_GuanKa")
                {
                    lingQuButton.image.sprite = buttonSprite[2];
                    lingQuButton.interactable = true;
                    lingQuButtonText.text = "去完成";
                }
                else if(sceneName == "Level_01")
                {
                    // The player is already in this task's level, so the go-to button is disabled.
                    if (PlayerDataModel.GetInstance().LoadLevel_Int == guanKaID)
                    {
                        lingQuButton.image.sprite = buttonSprite[0];
                        lingQuButton.interactable = false;
                        lingQuButtonText.text = "未完成";
                    }
                    else
                    {
                        lingQuButton.image.sprite = buttonSprite[2];
                        lingQuButton.interactable = true;
                        lingQuButtonText.text = "去完成";
                    }
                }
                break;
            case 3://可领取
                GetComponent<Image>().color = new Color(1, 1, 0.6f);
                dengDaiShiJianGO.SetActive(false);

                iconImage.color = Color.white;
                renWuNeiRomg_Text.text = renWuNeiRong;
                jiangLiText.text = "+" + RenWuJiangLi;
                if (renWuID == 7)
                {
                    yaoShiText.text = "+" + YaoShiJiangLi;
                }
                jinDuTiao_Imag.fillAmount = (float)renWuShuLiang / (float)renWuShuLiang_Max;
                jinDuText.text = renWuShuLiang + "/" + renWuShuLiang_Max;
                lingQuButton.gameObject.SetActive(true);
                // This is the only state where the button claims the reward.
                lingQuButton.interactable = true;
                yiLingQuGO.SetActive(false);
                lingQuButton.image.sprite = buttonSprite[1];
                lingQuButtonText.text = "领取";
                break;
            case 4://已领取
                GetComponent<Image>().color = new Color(0.6f, 1, 0.5f);
                dengDaiShiJianGO.SetActive(false);

                iconImage.color = Color.white;
                renWuNeiRomg_Text.text = renWuNeiRong;
                jiangLiText.text = "+" + RenWuJiangLi;
                if (renWuID == 7)
                {
                    yaoShiText.text = "+" + YaoShiJiangLi;
                }
                // A claimed card always shows a full bar and fixed text, not the live progress.
                jinDuTiao_Imag.fillAmount = 1;
                jinDuText.text = "10/10";
                lingQuButton.gameObject.SetActive(false);
                lingQuButton.interactable = false;
                yiLingQuGO.SetActive(true);
                lingQuButton.image.sprite = buttonSprite[0];
                lingQuButtonText.text = "未完成";
                break;
        }
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void LingQuJiangLi()
    {
        // In state 2 the button is a shortcut to the task's level, not a claim.
        if (wanChengZhuangTai == 2)
        {
            // The jump is only allowed once the player's unlocked level has reached the task's
            // level.
            if (PlayerDataModel.GetInstance().GuanKaLevel >= guanKaID)
            {
                string sceneName = SceneManager.GetActiveScene().name;
                if (sceneName == "Level_GuanKa")
                {
                    XuanZeGuanKa.Instens.OpenGuanKa(guanKaID, 0);
                    // This hides the reward panel by name after the level-select screen opens the
                    // level.
                    GameObject.Find("UI_JiangLi").SetActive(false);
                }
                else if (sceneName == "Level_01")
                {
                    QianDaoManager.OpenTiaoZhuanUI(guanKaID);
                }
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("该关卡未解锁！");
            }
        }
        else
        {
            // This is the claim path. After the rewards, the day counter, progress and target are
            // re-read at the end of this method to redraw the card.
            PlayerDataModel.GetInstance().AddQianDaoTianShu();
            PlayerDataModel.GetInstance().AddZuanShi(RenWuJiangLi);
            if (renWuID == 7)
            {
                // The int overload of Range excludes 6, so each of the six cases can be picked and
                // the default is never hit.
                int i = UnityEngine.Random.Range(0, 6);
                string zi = string.Empty;
                switch (i)
                {
                    case 0:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Shui, YaoShiJiangLi);
                        zi = "水之石";
                        break;
                    case 1:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Huo, YaoShiJiangLi);
                        zi = "火之石";
                        break;
                    case 2:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Feng, YaoShiJiangLi);
                        zi = "风之石";
                        break;
                    case 3:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Di, YaoShiJiangLi);
                        zi = "地之石";
                        break;
                    case 4:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Guang, YaoShiJiangLi);
                        zi = "光之石";
                        break;
                    case 5:
                        PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.An, YaoShiJiangLi);
                        zi = "暗之石";
                        break;
                    default:
                        break;
                }
                // Card 7 grants the same amount twice: as the chosen evolution stone and as keys.
                PlayerDataModel.GetInstance().AddYaoShi(YaoShiJiangLi);
                TiShiManager.Instens.SetTiShi("完成任务，获取 钻石 +" + RenWuJiangLi + " " + zi + "+" + YaoShiJiangLi);
                // QianDaoLevelUp returns true when the sign-in level rose, and only then is the
                // extra notice shown.
                if (PlayerDataModel.GetInstance().QianDaoLevelUp())
                {
                    TiShiManager.Instens.SetTiShi("签到等级 + 1");
                }
            }
            else
            {
                TiShiManager.Instens.SetTiShi("完成任务，获取" + RenWuJiangLi + "钻石");
            }
            // Re-evaluating right away updates the card without waiting for the next OnEnable.
            PanDuanZhuangTai();
            SetRenWuNeiRong();
        }
    }


    private void Update()
    {
        if (wanChengZhuangTai == 1)
        {
            // The gap in milliseconds is divided by 1000 before formatting; for example 90,500 ms
            // becomes 90 s, shown as "1分30秒".
            dengDaiShiJianText.text = "等待:" + TimeGetter.Instance.JiSuanTime((PlayerDataModel.GetInstance().TimeQianDao_MuBiao - TimeGetter.Instance.Time) / 1000);
            if (TimeGetter.Instance.Time >= PlayerDataModel.GetInstance().TimeQianDao_MuBiao)
            {
                PanDuanZhuangTai();
                SetRenWuNeiRong();
            }
        }

        // This one-shot check redraws the card the first frame the current day equals this card's
        // day, for example after an earlier card was claimed.
        if (!shiShiPanDuan)
        {
            if (PlayerDataModel.GetInstance().QianDaoTianShu == renWuTianShu)
            {
                shiShiPanDuan = true;
                PanDuanZhuangTai();
                SetRenWuNeiRong();
            }
        }

        // The failure panel opened by PanDuanZhuangTai stays visible for 5 seconds of scaled time.
        if (shiBai_Bool)
        {
            jishiQi += Time.deltaTime;
            if (jishiQi >= 5)
            {
                shiBai_Bool = false;
                jishiQi = 0;
                shiBaiGO.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Set once the current-day re-check in Update has run; Awake resets it.
    /// </summary>
    bool shiShiPanDuan;


    /// <summary>
    /// Counts the seconds the failure panel has been shown.
    /// </summary>
    float jishiQi = 0;
}
