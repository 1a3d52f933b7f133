/*
 * Runs timed bonus tasks during a boss fight: after a cooldown it rolls a difficulty and a reward,
 * asks for a target amount of boss damage within time_RenWu seconds, and pays the reward on
 * success. Update switches on isStart. While idle and the game is not over, it counts i_CD toward
 * CD_RenWu. While a task runs, it measures progress as boss HP lost since the start divided by the
 * target. RenWuKaiShi sets up a task, RenWuChengGong pays through PlayerDataModel, and RenWuShiBai
 * ends a task with no reward, each firing an Animator trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class RenWuManager : MonoBehaviour
{
    private GameManager gameManager;
    private DemonsManager demonsManager;
    private GameGUI gameGUI;
    private HeroManager hero01;
    private HeroManager hero02;
    private HeroManager hero03;
    private HeroManager hero04;
    private HeroManager hero05;
    private HeroManager hero06;
    private GameCenterExample gameCenter;
    private Animator animator;

    public GameObject gameManagerGo;
    public GameObject demonsManagerGo;
    public GameObject hero01Go;
    public GameObject hero02Go;
    public GameObject hero03Go;
    public GameObject hero04Go;
    public GameObject hero05Go;
    public GameObject hero06Go;

    /// <summary>
    /// Idle seconds needed before the next task. Start sets it to 30 and every started task adds
    /// 10, so the gaps run 30, 40, 50 seconds and so on.
    /// </summary>
    private float CD_RenWu;
    private int nanDu;

    public Sprite[] xingXing;
    public Image xingXing_01;
    public Image xingXing_02;
    public Image xingXing_03;

    /// <summary>
    /// Task length in seconds. It also scales the damage target in RenWuKaiShi and appears in the
    /// task text.
    /// </summary>
    private float time_RenWu=20;
    private float timeOver_RenWu;
    public float muBiao_RenWu;
    private long dangQian_RenWu;
    /// <summary>
    /// demonsHP is the boss HP snapshot taken when a task starts, and progress is measured from it.
    /// demonsMuBiaoHP is the damage that counts as full progress.
    /// </summary>
    public float demonsHP;
    public float demonsMuBiaoHP;
    public float jinDu;

    /// <summary>
    /// Read once in Init from JinJiRenWuCiShu; nothing in this class writes it afterward.
    /// </summary>
    [SerializeField]
    private int renWuShuLiang;
    public int RenWuShuLiang
    {
        get
        {
            return renWuShuLiang;
        }
    }

    private Image jinDu_Image;
    private Text neiRong_Text;
    private Text shengYuTime_Text;

    /// <summary>
    /// Reward kind chosen in RenWuKaiShi and paid in RenWuChengGong: 0 is experience, 1 is ZuanShi
    /// and 2 is YaoShi. The same value indexes jiangLiIcon.
    /// </summary>
    private int jiangLiLeiXing;
    public Sprite[] jiangLiIcon;
    public Image jiangLiImage;
    private Text jiangLi_Text;
    private int jiangLi_ZuanShi;
    private long jiangLi_EXP;
    private int jiangLi_YaoShi;

    private bool isStart;
    private Button jieShu_Button;
    /// <summary>
    /// i_CD counts idle seconds toward CD_RenWu, and i_JinDu counts seconds elapsed in the running
    /// task. Each one is zeroed while the other state is active, so both start from zero after
    /// every switch.
    /// </summary>
    private float i_CD;
    private float i_JinDu;

    // Start is called before the first frame update
    void Start()
    {
        Init();
        // Set after Init, so the first task needs 30 idle seconds.
        CD_RenWu = 30;

    }

    private void Init()
    {
        renWuShuLiang = PlayerDataModel.GetInstance().JinJiRenWuCiShu;
        gameManager = gameManagerGo.GetComponent<GameManager>();
        gameGUI = gameManagerGo.GetComponent<GameGUI>();
        demonsManager = demonsManagerGo.GetComponent<DemonsManager>();
        if (gameCenter == null)
        {
            // Looked up by scene object name only when the field is not already assigned.
            gameCenter = GameObject.Find("GameCenterExample").GetComponent<GameCenterExample>();
        }
        hero01 = hero01Go.GetComponent<HeroManager>();
        hero02 = hero02Go.GetComponent<HeroManager>();
        hero03 = hero03Go.GetComponent<HeroManager>();
        hero04 = hero04Go.GetComponent<HeroManager>();
        hero05 = hero05Go.GetComponent<HeroManager>();
        hero06 = hero06Go.GetComponent<HeroManager>();
        neiRong_Text = transform.gameObject.transform.Find("NeiRong_Text").GetComponent<Text>();
        shengYuTime_Text = this.transform.gameObject.transform.Find("Button_FangQi/Time_Text").GetComponent<Text>();
        jiangLi_Text = transform.gameObject.transform.Find("JinDu/JiangLiICON/ShuLiang_Text").GetComponent<Text>();
        animator = this.transform.gameObject.GetComponent<Animator>();
        jieShu_Button = transform.gameObject.transform.Find("Button_FangQi").GetComponent<Button>();
        jinDu_Image = transform.gameObject.transform.Find("JinDu/MuBiao_Image").GetComponent<Image>();
        isStart = false;
      
    }

    // Update is called once per frame
    void Update()
    {
        if (isStart)
        {
            i_CD = 0;
            i_JinDu += Time.deltaTime;
            // Example: a task that began at demonsHP 100000 with a target of 10000 reads 0.5 when
            // bossHP falls to 95000, and reaches 1 at 90000, which completes the task.
            jinDu = (demonsHP - demonsManager.bossHP) / demonsMuBiaoHP;
            jinDu_Image.fillAmount = jinDu;
            timeOver_RenWu = time_RenWu - i_JinDu;
            // The cast truncates, so 19.7 seconds left shows as 19.
            int time = (int)timeOver_RenWu;
            shengYuTime_Text.text = time.ToString() + "秒结束";

            // Success is checked before failure, so reaching the target with time left, or a boss
            // death at any moment, wins even on a frame where the game-over flag is also set.
            if ((timeOver_RenWu > 0 && jinDu >= 1) || demonsManager.isDead==true)
            {
                RenWuChengGong();


            }
            else if (timeOver_RenWu <= 0 || PlayerDataModel.GetInstance().IsGameOver)
            {
                RenWuShiBai();
            }
        }
        else if(!PlayerDataModel.GetInstance().IsGameOver)
        {
            i_JinDu = 0;
            i_CD += Time.deltaTime;
            // A task starts only after the cooldown, with the boss alive and holding at least
            // twice ZhanDouLi in HP. GetZhanDouLi runs before RenWuKaiShi, so the targets are
            // computed from ZhanDouLi after that call.
            if (i_CD>=CD_RenWu && demonsManager.isDead==false && demonsManager.bossHP >= (ulong)PlayerDataModel.GetInstance().ZhanDouLi*2)
            {
                PlayerDataModel.GetInstance().GetZhanDouLi();
                RenWuKaiShi();
                CD_RenWu+=10;
            }
        }
       
    }

    private void RenWuKaiShi()
    {
        gameGUI.SetTiShi("紧急任务！！",0);
        // Integer Random.Range excludes the upper bound, so nanDu is 1, 2 or 3. It sets the stars,
        // the reward size and the damage target below.
        nanDu = Random.Range(1, 4);
        switch (nanDu)
        {
            case 1:
                xingXing_01.sprite = xingXing[1];
                xingXing_02.sprite = xingXing[0];
                xingXing_03.sprite = xingXing[0];
                // At difficulty 1 an item is given with probability 1/2, and the item is keys two
                // thirds of the time and ZuanShi one third. Otherwise the reward is experience.
                // The item amount equals nanDu.
                if (Random.Range(0, 2) == 1)
                {
                    if (Random.Range(0, 3)!=1)
                    {
                        jiangLiLeiXing = 2;
                        jiangLiImage.sprite = jiangLiIcon[2];
                        jiangLi_YaoShi = nanDu;
                        jiangLi_Text.text = "+" + jiangLi_YaoShi;
                    }
                    else
                    {
                        jiangLiLeiXing = 1;
                        jiangLiImage.sprite = jiangLiIcon[1];
                        jiangLi_ZuanShi = nanDu;
                        jiangLi_Text.text = "+" + jiangLi_ZuanShi;
                    }
                }
                else
                {
                    jiangLiLeiXing = 0;
                    jiangLiImage.sprite = jiangLiIcon[0];
                    // Example: at LoadLevel_Int 10 with ZhanDouLi 500, the experience reward is 1
                    // × 10 × 6000 + 500 = 60500.
                    jiangLi_EXP = nanDu * PlayerDataModel.GetInstance().LoadLevel_Int * 6000 + (long)PlayerDataModel.GetInstance().ZhanDouLi;
                    jiangLi_Text.text = "+" + PlayerDataModel.HumanReadableByteCount(jiangLi_EXP);
                }
                if (PlayerDataModel.GetInstance().LevelNanDu == 0)
                {
                    // At LevelNanDu 0 the target is ZhanDouLi per second over the task time, and
                    // ten times that at any other LevelNanDu; ZhanDouLi 500 gives 500 × 1 × 20 =
                    // 10000.
                    muBiao_RenWu = PlayerDataModel.GetInstance().ZhanDouLi * 1 * time_RenWu;
                }
                else
                {
                    muBiao_RenWu = PlayerDataModel.GetInstance().ZhanDouLi * 10 * time_RenWu;
                }
                break;
            case 2:
                xingXing_01.sprite = xingXing[1];
                xingXing_02.sprite = xingXing[1];
                xingXing_03.sprite = xingXing[0];
                // From difficulty 2 up, an item is given only 1/3 of the time. Here the item
                // amount is nanDu + 1 = 3, and experience uses 12000 per level.
                if (Random.Range(0, 3) == 1)
                {
                    if (Random.Range(0, 3) != 1)
                    {
                        jiangLiLeiXing = 2;
                        jiangLiImage.sprite = jiangLiIcon[2];
                        jiangLi_YaoShi = nanDu + 1;
                        jiangLi_Text.text = "+" + jiangLi_YaoShi;
                    }
                    else
                    {
                        jiangLiLeiXing = 1;
                        jiangLiImage.sprite = jiangLiIcon[1];
                        jiangLi_ZuanShi = nanDu + 1;
                        jiangLi_Text.text = "+" + jiangLi_ZuanShi;
                    }
                }
                else
                {
                    jiangLiLeiXing = 0;
                    jiangLiImage.sprite = jiangLiIcon[0];
                    jiangLi_EXP = nanDu * PlayerDataModel.GetInstance().LoadLevel_Int * 12000 + (long)PlayerDataModel.GetInstance().ZhanDouLi;
                    jiangLi_Text.text = "+" + PlayerDataModel.HumanReadableByteCount(jiangLi_EXP);
                }
                if (PlayerDataModel.GetInstance().LevelNanDu == 0)
                {
                    muBiao_RenWu = PlayerDataModel.GetInstance().ZhanDouLi * 2 * time_RenWu;
                }
                else
                {
                    muBiao_RenWu = PlayerDataModel.GetInstance().ZhanDouLi * 20 * time_RenWu;
                }
                break;
            case 3:
                xingXing_01.sprite = xingXing[1];
                xingXing_02.sprite = xingXing[1];
                xingXing_03.sprite = xingXing[1];
                // Difficulty 3 gives an item amount of nanDu + 2 = 5, an experience factor of
                // 18000, and a target factor of 3 or 30.
                if (Random.Range(0, 3) == 1)
                {
                    if (Random.Range(0, 3) != 1)
                    {
                        jiangLiLeiXing = 2;
                        jiangLiImage.sprite = jiangLiIcon[2];
                        jiangLi_YaoShi = nanDu + 2;
                        jiangLi_Text.text = "+" + jiangLi_YaoShi;
                    }
                    else
                    {
                        jiangLiLeiXing = 1;
                        jiangLiImage.sprite = jiangLiIcon[1];
                        jiangLi_ZuanShi = nanDu + 2;
                        jiangLi_Text.text = "+" + jiangLi_ZuanShi;
                    }
                }
                else
                {
                    jiangLiLeiXing = 0;
                    jiangLiImage.sprite = jiangLiIcon[0];
                    jiangLi_EXP = nanDu * PlayerDataModel.GetInstance().LoadLevel_Int * 18000 + (long)PlayerDataModel.GetInstance().ZhanDouLi;
                    jiangLi_Text.text = "+" + PlayerDataModel.HumanReadableByteCount(jiangLi_EXP);
                }
                if (PlayerDataModel.GetInstance().LevelNanDu == 0)
                {
                    muBiao_RenWu = PlayerDataModel.GetInstance().ZhanDouLi * 3 * time_RenWu;
                }
                else
                {
                    muBiao_RenWu = PlayerDataModel.GetInstance().ZhanDouLi * 30 * time_RenWu;
                }
                break;
            default:
                xingXing_01.sprite = xingXing[1];
                xingXing_02.sprite = xingXing[1];
                xingXing_03.sprite = xingXing[1];
                if (Random.Range(0, 3) == 1)
                {
                    if (Random.Range(0, 3) != 1)
                    {
                        jiangLiLeiXing = 2;
                        jiangLiImage.sprite = jiangLiIcon[2];
                        jiangLi_YaoShi = nanDu + 2;
                        jiangLi_Text.text = "+" + jiangLi_YaoShi;
                    }
                    else
                    {
                        jiangLiLeiXing = 1;
                        jiangLiImage.sprite = jiangLiIcon[1];
                        jiangLi_ZuanShi = nanDu + 2;
                        jiangLi_Text.text = "+" + jiangLi_ZuanShi;
                    }
                }
                else
                {
                    jiangLiLeiXing = 0;
                    jiangLiImage.sprite = jiangLiIcon[0];
                    jiangLi_EXP = nanDu * PlayerDataModel.GetInstance().LoadLevel_Int * 24000 + (long)PlayerDataModel.GetInstance().ZhanDouLi;
                    jiangLi_Text.text = "+" + PlayerDataModel.HumanReadableByteCount(jiangLi_EXP);
                }
                if (PlayerDataModel.GetInstance().LevelNanDu == 0)
                {
                    muBiao_RenWu = PlayerDataModel.GetInstance().ZhanDouLi * 3 * time_RenWu;
                }
                else
                {
                    muBiao_RenWu = PlayerDataModel.GetInstance().ZhanDouLi * 60 * time_RenWu;
                }
                break;
        }
        // The baseline is taken after the switch, so Update's progress ratio starts at 0 for the
        // new task.
        demonsHP = demonsManager.bossHP;
        demonsMuBiaoHP = muBiao_RenWu;
        neiRong_Text.text = "紧急任务！" + time_RenWu + "秒内造成" + PlayerDataModel.HumanReadableByteCount((long)muBiao_RenWu) + "伤害。";
        animator.SetTrigger("RW_ChuXian");
        // Set last, so Update measures progress only once every task field is filled.
        isStart = true;
    }

    private void RenWuChengGong()
    {
        PlayerDataModel.GetInstance().AddJinJiRenWuCiShu();
        // Clearing isStart sends the next Update back to the cooldown branch, which restarts
        // i_JinDu from zero.
        isStart = false;
        animator.SetTrigger("RW_ChengGong");
        switch (jiangLiLeiXing)
        {
            case 0:
                gameGUI.SetTiShi("获得经验+" + PlayerDataModel.HumanReadableByteCount(jiangLi_EXP),1);
                PlayerDataModel.GetInstance().AddJingYan(jiangLi_EXP);
                break;
            case 1:
                gameGUI.SetTiShi("获得钻石+" + jiangLi_ZuanShi+"颗", 1);
                PlayerDataModel.GetInstance().AddZuanShi(jiangLi_ZuanShi);
                break;
            case 2:
                gameGUI.SetTiShi("获得盗贼钥匙+" + jiangLi_YaoShi+"枚", 1);
                PlayerDataModel.GetInstance().AddYaoShi(jiangLi_YaoShi);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Public, so other code can end a running task. It only clears isStart and plays the failure
    /// animation, and grants nothing.
    /// </summary>
    public void RenWuShiBai()
    {
        isStart = false;
        animator.SetTrigger("RW_ShiBai");
    }
}
