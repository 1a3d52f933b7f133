/*
 * Runs a claw-machine minigame. Start grants free coins and caches the balance in waWaBi. OnClick
 * either pays one coin to start a round or, during a round, drops the claw. Update drives the claw
 * through action flags, each paired with a Max flag that halts it at its limit: sideways sweep,
 * descent by lengthening a DistanceJoint2D, closing the claws, ascent, a move to the far left,
 * then opening the claws. Opening ends the round and re-enables the button, and a 15-second
 * countdown drops the claw if the player does not.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

using CodeStage.AntiCheat.ObscuredTypes;

public class WaWaJiManager : MonoBehaviour
{
    /// <summary>
    /// 声音
    /// </summary>
    public GameObject BGMGO;
    /// <summary>
    /// 玩家拥有的娃娃币.  做中转作用
    /// </summary>
    private int waWaBi;
    /// <summary>
    /// The cost of one round in coins, checked in OnClick and in Update to color the price text.
    /// </summary>
    private const int waWaJiaGe = 1;
    public int WaWaBi { get => waWaBi; }

    /// <summary>
    /// 左右控制炉      左右上下 不一样的控制节点
    /// </summary>
    [SerializeField]
    private RectTransform zuoYouKongZhi;
    /// <summary>
    /// speed sets both the sideways Translate rate and the joint distance change, in units per
    /// second; speed_Zhua and speed_Open are the claw rotation rates in degrees per second for
    /// closing and opening.
    /// </summary>
    private const float speed = 1.5f;
    private const float speed_Zhua = 20f;
    private const float speed_Open = 100f;

    /// <summary>
    /// The round countdown in seconds; the display truncates, so with f at 3.7 it shows 11.
    /// </summary>
    private const float zhuaTime = 15f;

    //爪子
    [SerializeField]
    private RectTransform zhua_L, zhua_R;
    //上下距离
    [SerializeField]
    private DistanceJoint2D ds;

    [SerializeField]
    private Button button;
    [SerializeField]
    private Text buttonText;
    [SerializeField]
    private Text buttonWaWaBiText;
    [SerializeField]
    private Text timeText;
    //任务最小娃娃币ui
    [SerializeField]
    private GameObject anNiuWaWaBi;

    //左
    private bool isLift = false;
    /// <summary>
    /// Each Max flag latches once its movement hits its limit, so the matching Update block stops
    /// even though its action flag can stay true until a later transition clears it.
    /// </summary>
    private bool isLiftMax = false;
    //右
    private bool isRight = false;
    private bool isRightMax = false;
    //上
    private bool isUp = false;
    private bool isUpMax = false;
    //下
    private bool isDown = false;
    private bool isDownMax = false;
    //抓
    private bool isZhua = false;
    private bool isZhuaMax = false;
    //打开
    private bool isOpen = false;
    private bool isOpenMax = false;
    //启动
    private bool isStart = false;
    //抓住   负责完全打开爪子后，上升，并让任务只能开始一次运行
    private bool isZhuaZhu = false;
    //爪子下降后就停止计时
    private bool isTimeTingZhi = false;
    //时间到
    private bool isTimeOver = false;


    //最小左右极限坐标
    private const float zuoYouZuoBiao_Min = -286f;
    /// <summary>
    /// The left limit while a round runs and nothing has been grabbed, so the claw sweeps between
    /// -54 and 286 before dropping; after the grab it goes on to -286.
    /// </summary>
    private const float zuoYouZuoBiao_S_Min = -54f;
    //最大左右极限坐标
    private const float zuoYouZuoBiao_Max = 286f;
    //最小上下坐标
    private const float shangXiaZuoBiao_Min = 0.4f;
    //最大上下坐标
    private const float shangXiaZuoBiao_Max = 7;
    //最小最大抓子旋转
    private const float zhuaZiXuanZhuan_L_Min = 0;
    /// <summary>
    /// These limits apply to the quaternion z component, not degrees; from an unrotated claw, 0.35
    /// is reached near 41 degrees, about 2 seconds at speed_Zhua.
    /// </summary>
    private const float zhuaZiXuanZhuan_L_Max = 0.35f;

    private const float zhuaZiXuanZhuan_R_Min = 0;
    private const float zhuaZiXuanZhuan_R_Max = -0.35f;

    /// <summary>
    /// 自原界面
    /// </summary>
    [SerializeField]
    private GameObject ziYuanUIGO;
    /// <summary>
    /// 说明界面
    /// </summary>
    [SerializeField]
    private GameObject shuoMingUIGO;
    /// <summary>
    /// 商店界面
    /// </summary>
    [SerializeField]
    private GameObject shangDianUIGO;
    /// <summary>
    /// 退出界面
    /// </summary>
    [SerializeField]
    private GameObject tuiChuUIGO;
    /// <summary>
    /// 装备界面
    /// </summary>
    [SerializeField]
    private GameObject zhuangBeiUIGO;
    /// <summary>
    /// 宝石界面
    /// </summary>
    [SerializeField]
    private GameObject baoShiUIGO;

    /// <summary>
    /// Seconds elapsed in the current round's countdown; it is reset to 0 on timeout and when the
    /// claws finish opening.
    /// </summary>
    private float f;


    /// <summary>
    /// 加载游戏数据.   玩家拥有的娃娃币
    /// </summary>
    private void Load()
    {
        waWaBi = PlayerDataModel.GetInstance().WaWaBiShuLiang;
    }

    public void ShopWaWaBi01(int zuanShi)
    {
        BuyWaWaBi(zuanShi, 1);
    }
    public void ShopWaWaBi02(int zuanShi)
    {
        BuyWaWaBi(zuanShi, 10);
    }
    /// <summary>
    /// Buys shuLiang coins for zuanShi gems. It checks the BaoShi balance first, then the cap
    /// against the cached count: with 95 coins, a cap of 100 and a pack of 10, 105 exceeds 100, so
    /// the purchase is refused and nothing is spent.
    /// </summary>
    private void BuyWaWaBi(int zuanShi, int shuLiang)
    {
        if (PlayerDataModel.GetInstance().BaoShi >= zuanShi)
        {
            if (waWaBi + shuLiang > PlayerDataModel.GetInstance().WaWaBiMax)
            {
                TiShiManager.Instens.SetCuoWuTiShi("娃娃币即将到达上限，不能购买！");
            }
            else
            {
                PlayerDataModel.GetInstance().RemoveZuanShi(zuanShi);
                PlayerDataModel.GetInstance().AddWaWaBi(shuLiang);

                TiShiManager.Instens.SetTiShi("购买成功，娃娃币+" + shuLiang);
                waWaBi = PlayerDataModel.GetInstance().WaWaBiShuLiang;
            }
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("钻石不足！");
        }
    }


    /// <summary>
    /// 打开资源界面
    /// </summary>
    /// <param name="b"></param>
    public void OpenZiYuan(bool b)
    {
        ziYuanUIGO.SetActive(b);
    }
    /// <summary>
    /// 打开说明界面
    /// </summary>
    public void OpenShuoMing(bool b)
    {
        shuoMingUIGO.SetActive(b);
    }
    /// <summary>
    /// 打开商店界面
    /// </summary>
    public void OpenShangDian(bool b)
    {
        shangDianUIGO.SetActive(b);
    }
    /// <summary>
    /// 打开退出界面
    /// </summary>
    public void OpenTuiChu(bool b)
    {
        tuiChuUIGO.SetActive(b);
    }
    /// <summary>
    /// 打开装备界面
    /// </summary>
    public void OpenZhuangBei(bool b)
    {
        zhuangBeiUIGO.SetActive(b);
    }
    /// <summary>
    /// 打开宝石界面
    /// </summary>
    public void OpenBaoShiUI(bool b)
    {
        baoShiUIGO.SetActive(b);
    }


    /// <summary>
    /// 退出任务 无奖励
    /// </summary>
    public void TuiChu()
    {
        // Loads the level scene directly, ending the minigame without any reward.
        SceneManager.LoadScene("Level_GuanKa");
    }


    public static WaWaJiManager Instens { get; private set; }
    private void Awake()
    {
        // The last instance to wake becomes the shared reference that other scripts use.
        Instens = this;
    }
    void Start()
    {
        //声音
        BGMGO.SetActive(!(ObscuredPrefs.GetInt("JingYin_Key", 0) == 1));

        button.onClick.AddListener(OnClick);
        // Free coins are granted before Load so the cached balance already includes them.
        PlayerDataModel.GetInstance().AddWaWaBi(ShengMingShuDate.GetIntance().WaWaBiUp);

        TiShiManager.Instens.SetTiShi("获得" + ShengMingShuDate.GetIntance().WaWaBiUp + "枚免费娃娃币！");

        Load();
    }

    /// <summary>
    /// Before a round, it refuses while the pool restocks or coins fall short; otherwise it deducts
    /// the cost, starts the round and begins the right sweep. During a round the same button drops
    /// the claw, and it stays disabled from the descent until the claws reopen.
    /// </summary>
    public void OnClick()
    {
        if (isStart == false)
        {
            if (WaWaPool.Instens.IsBuHuo)
            {
                TiShiManager.Instens.SetCuoWuTiShi("正在补货中，请稍等");
            }
            else
            {
                if (waWaBi >= waWaJiaGe)
                {
                    PlayerDataModel.GetInstance().RemoveWaWaBi(waWaJiaGe); //直接扣除娃娃币，数据替换
                    isStart = true;
                    ZhuaZiMove_ToRight();
                    waWaBi = PlayerDataModel.GetInstance().WaWaBiShuLiang;
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("娃娃币不足！");
                }

            }
        }
        else
        {
            ZhuaZiXiaJiang();
        }
    }

    /// <summary>
    /// 向右移动抓子
    /// </summary>
    public void ZhuaZiMove_ToRight()
    {
        // Clearing the opposite flag and both Max latches lets the sweep restart from either side.
        isRight = true;
        isLift = isLiftMax = isRightMax = false;
    }
    /// <summary>
    /// 向左移动抓子
    /// </summary>
    public void ZhuaZiMove_ToLift()
    {
        isLift = true;
        isRight = isRightMax = isLiftMax = false;
    }
    /// <summary>
    /// zhuazi下降
    /// </summary>
    public void ZhuaZiXiaJiang()
    {
        // Stops the countdown and all horizontal motion; it is reached either by the button or by
        // a timeout.
        isTimeTingZhi = true;

        isDown = true;
        isLift = isRight = isDownMax = false;
    }
    /// <summary>
    /// zhuazi抓取
    /// </summary>
    public void ZhuaZiZhua()
    {
        isZhua = true;
        isDown = isUp = isLift = isRight = isZhuaMax = false;
    }
    /// <summary>
    /// zhuazi上生
    /// </summary>
    public void ZhuaZiShangSheng()
    {
        isUp = true;
        isDown = isRight = isUpMax = false;
    }
    /// <summary>
    /// zhuazi打开
    /// </summary>
    public void ZhuaZiDaKai()
    {
        isOpen = true;
        isLift = isRight = isUp = isDown = isOpenMax = false;
    }

    void Update()
    {
        if (isStart)
        {
            buttonText.text = "抓";
            anNiuWaWaBi.SetActive(false);
            // The countdown runs only until the claw drops or time has already run out, so a round
            // times out at most once.
            if (isTimeOver == false && isTimeTingZhi == false)
            {
                f += Time.deltaTime;
                timeText.text = ((int)(zhuaTime - f)).ToString();
                if (f > zhuaTime)     //时间到
                {
                    // On timeout the claw drops by itself, just as if the button had been pressed.
                    isTimeOver = true;
                    f = 0;
                    ZhuaZiXiaJiang();
                    timeText.text = "时间到";
                }
            }

        }
        else
        {
            buttonText.text = "启动";
            anNiuWaWaBi.SetActive(true);
            if (waWaBi < waWaJiaGe)
            {
                buttonWaWaBiText.color = Color.red;
            }
            else
            {
                buttonWaWaBiText.color = Color.white;
            }

            timeText.text = "欢迎";
        }

        //zuoyou
        if (isLift && !isLiftMax)
        {
            zuoYouKongZhi.transform.Translate(Vector3.left * speed * Time.deltaTime);
            float x_zuobiao = zuoYouKongZhi.transform.localPosition.x;
            // Before the grab, the left bound is the narrow sweep limit and reaching it bounces
            // the claw right; after the grab, the far bound starts the opening.
            if (isStart && !isZhuaZhu)
            {
                if (x_zuobiao <= zuoYouZuoBiao_S_Min)
                {
                    ZhuaZiMove_ToRight();
                    isLiftMax = true;
                }
            }
            else
            {
                if (x_zuobiao <= zuoYouZuoBiao_Min)
                {
                    ZhuaZiDaKai();
                    isLiftMax = true;
                }

            }
        }
        if (isRight && !isRightMax)
        {
            zuoYouKongZhi.transform.Translate(Vector3.right * speed * Time.deltaTime);
            float x_zuobiao = zuoYouKongZhi.transform.localPosition.x;
            if (x_zuobiao >= zuoYouZuoBiao_Max)
            {
                ZhuaZiMove_ToLift();
                isRightMax = true;
            }
        }
        //shangxia 主控制
        if (isDown && !isDownMax)
        {
            button.interactable = false;
            // The joint distance grows by speed per second; starting from 0.4, it reaches 7 in
            // about 4.4 s.
            ds.distance += (speed * Time.deltaTime);
            if (ds.distance >= shangXiaZuoBiao_Max)
            {
                ZhuaZiZhua();
                isDownMax = true;
            }
        }
        if (isUp && !isUpMax)
        {
            ds.distance -= (speed * Time.deltaTime);
            // At the top the claw heads left; isZhuaZhu is already true, so it travels on to the
            // far left limit.
            if (ds.distance <= shangXiaZuoBiao_Min)
            {
                ZhuaZiMove_ToLift();
                isUpMax = true;

            }
        }
        //不需要旋转，，只需要距离，
        if (isUp && !isUpMax)
        {
            ds.distance -= (speed * Time.deltaTime);
            if (ds.distance <= shangXiaZuoBiao_Min)
            {
                isUp = true;
            }
        }
        //爪子转
        if (isZhua && !isZhuaMax)
        {
            zhua_L.transform.Rotate(Vector3.forward * speed_Zhua * Time.deltaTime);
            zhua_R.transform.Rotate(Vector3.back * speed_Zhua * Time.deltaTime);
            // Either claw reaching its limit ends the closing; isZhuaZhu marks the grab so the
            // later left move goes all the way to the far end.
            if (zhua_L.transform.localRotation.z >= zhuaZiXuanZhuan_L_Max || zhua_R.transform.localRotation.z <= zhuaZiXuanZhuan_R_Max)
            {
                ZhuaZiShangSheng();
                isZhuaMax = true;
                isZhuaZhu = true;
            }
        }
        if (isOpen && !isOpenMax)
        {
            zhua_L.transform.Rotate(Vector3.back * speed_Open * Time.deltaTime);
            zhua_R.transform.Rotate(Vector3.forward * speed_Open * Time.deltaTime);
            // Opening ends when either claw's z component comes back through 0; this resets every
            // round flag and the timer so OnClick can start a new round.
            if (zhua_L.transform.localRotation.z <= 0 || zhua_R.transform.localRotation.z >= 0)
            {
                isOpenMax = true;
                button.interactable = true;
                isStart = false;       //置为false后开始任务
                isZhuaZhu = false;

                isTimeOver = false;
                isTimeTingZhi = false;
                f = 0;
            }
        }
    }
}
