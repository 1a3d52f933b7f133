/*
 * Runs the 60-second hair-pulling round and exposes itself through the static Instens, set in
 * Awake so hairs and buttons can reach it. Pulls are accepted only after GameStart sets isStart,
 * which OnButtonPressed checks. Update counts elapsed time up to daoJiShiMax and shows the seconds
 * left, then settles once with a time-up hint, a sound, the head animation and, two seconds later,
 * the result panel. Hairs report breaks and drops through AddBaDuan and AddBaChengGong, which
 * tally counts and pay diamonds straight into PlayerDataModel.
 */
using UnityEngine;
using UnityEngine.UI;

//头部拔头发游戏管理
public class TouManager : MonoBehaviour
{
    //单例模式
    public static TouManager Instens { get; private set; }

    private bool isStart;//开始游戏
    public bool IsStart { get { return isStart; } }

    [SerializeField] private Text timeText;//时间文本
    [SerializeField] private AudioSource BGM;
    [SerializeField] private AudioSource yinXiao;//声音源
    [SerializeField] private AudioClip[] baDuanYinXiao;//拔断声音
    [SerializeField] private AudioClip[] baDiaoYinXiao;//拔掉声音

    [SerializeField] private AudioClip timeUp;//时间到声音

    private int isJingYin;//0响  1静音

    private float daoJiShi;//倒计时
    private const float daoJiShiMax = 60f;

    private int baDuanCiShu;//拔断次数
    public int BaDuanCiShu { get { return baDuanCiShu; } }
    private int baChengGongCiShu;

    public int BaChengGongCiShu { get { return baChengGongCiShu; } }

    private int huoDeZuanShi;//获得的钻石
    public int HuoDeZuanShi { get { return huoDeZuanShi; } }

    [SerializeField] private Text zuanShiText;//钻石文本
    public Animator huoDeZuanShiDongHua;//获得钻石的动画

    public GameObject youXiKaiShiUI;//游戏开始UI
    public GameObject jieSuanUI;//结束UI

    private Animator animator;//动画组件

    private void Awake()
    {
        Instens = this;//单例模式
    }

    private void Start()
    {
        // Counts start at zero each time the scene loads.
        baDuanCiShu = baChengGongCiShu = huoDeZuanShi = 0;//变量的重新初始化

        isJingYin = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("JingYin_Key", 0);

        if (isJingYin == 0)
        {
            BGM.Play();
            yinXiao.mute = false;
        }
        else
        {
            yinXiao.mute = true;
        }

        animator = GetComponent<Animator>();

        // Pulls stay blocked until GameStart runs from the start UI.
        isStart = false;
        youXiKaiShiUI.SetActive(true);

    }

    private void Update()
    {
        if (isStart)
        {
            // Counts up elapsed time; e.g. after 12.4 s the text reads 48, since 47.6 rounds under
            // the 00 format.
            daoJiShi += Time.deltaTime;

            timeText.text = (daoJiShiMax - daoJiShi).ToString("00");


            // isStart is cleared right after, so JieSuan runs once per round.
            if (daoJiShi >= daoJiShiMax)
            {
                JieSuan();
                isStart = false;
            }
        }

        // Refreshed every frame, including before the start and after the end.
        zuanShiText.text = PlayerDataModel.GetInstance().BaoShi.ToString();//获取玩家钻石
    }

    //拔头发
    public void BaTouFa()
    {
        animator.SetTrigger("Tou_Ba");
    }

    //拔断头发
    public void BaDuan()
    {
        animator.SetTrigger("Tou_BaDuan");
    }

    //头部松开
    public void SongKai()
    {
        animator.SetTrigger("Tou_SongKai");
    }

    //游戏开始
    public void GameStart()
    {
        isStart = true;

        SetTiShi("开始！！", 0f);
        youXiKaiShiUI.SetActive(false);
    }

    /// <summary>
    /// Forwards the text to TiShiManager as a normal hint, while SetTiShi_01 sends it as an error
    /// hint.
    /// </summary>
    public void SetTiShi(string neiRong, float a)
    {
        TiShiManager.Instens.SetTiShi(neiRong);
    }

    public void SetTiShi_01(string neiRong, float a)
    {
        TiShiManager.Instens.SetCuoWuTiShi(neiRong);
    }

    //结算
    private void JieSuan()
    {
        SetTiShi("时间到！！", 0f);
        PlayYinXiao_TimeUp();
        animator.SetTrigger("Tou_JieSuan");

        // The two-second delay lets the end animation play; Invoke calls OpenJieSuan by name.
        Invoke("OpenJieSuan", 2f);
    }

    //结算界面打开
    private void OpenJieSuan()
    {
        jieSuanUI.SetActive(true);
    }

    //添加拔断次数
    public void AddBaDuan()
    {
        //拔断次数加1
        baDuanCiShu++;
    }

    //添加拔成功的次数，并且获赠钻石
    public void AddBaChengGong(int zuanShi)
    {
        baChengGongCiShu++;
        huoDeZuanShi += zuanShi;
        // Diamonds are paid per hair right away rather than at round end, so they are kept however
        // the round ends.
        PlayerDataModel.GetInstance().AddZuanShi(zuanShi);

        PlayerDataModel.GetInstance().AddBaMaoCiShu();

        // Expects a child named Text on the animation object to show the amount, e.g. +20 for a
        // gold hair.
        huoDeZuanShiDongHua.transform.Find("Text").GetComponent<Text>().text = "+" + zuanShi;
        huoDeZuanShiDongHua.SetTrigger("HuoDeZuanShi");
    }

    //播放拔断鸣叫
    public void PlayYinXiao_BaDuan()
    {
        // These helpers play whatever isJingYin holds; silence relies on the AudioSource mute set
        // in Start.
        yinXiao.clip = baDuanYinXiao[Random.Range(0, baDuanYinXiao.Length)];
        yinXiao.Play();
    }


    //播放拔掉鸣叫
    public void PlayYinXiao_BaDiao()
    {
        yinXiao.clip = baDiaoYinXiao[Random.Range(0, baDiaoYinXiao.Length)];
        yinXiao.Play();
    }

    //播放时间到声音
    public void PlayYinXiao_TimeUp()
    {
        yinXiao.clip = timeUp;
        yinXiao.Play();
    }
}
