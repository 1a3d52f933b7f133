/*
 * Controls a floor-based run's screen and flow as a singleton set in Awake. Start builds the first
 * floor's task and shows the start screen, and GameStart begins the run. Each frame, Update
 * refreshes counters, advances the run timer toward GameOver and summons the boss once the task
 * count reaches RenWuMax. NextCeng closes the gate, fires xiaoHuiEventHandler, builds a new task
 * and reopens the gate through delayed Invoke calls. The buff checks set flags that PanDuanIsMove
 * combines to lock map dragging, and several methods pause or resume play through Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MoShiKuUIXianShi : MonoBehaviour
{
    // 游戏开始
    private bool isGameStart;
    // 游戏开始
    public bool IsGameStart { get { return isGameStart; } }
    // 游戏结束
    private bool isGameOver;
    // 游戏结束
    public bool IsGameOver { get { return isGameOver; } }
    // 全局地图
    public RectTransform mapTransform;
    // 当前任务的枚举
    private MSK_RenWu moShiKuRenWu;
    public MSK_RenWu MoShiKuRenWu { get { return moShiKuRenWu; } }
    // 当前任务完成数量
    private int renWuShu;
    public int RenWuShu { get { return renWuShu; } }
    // 当前任务最大数量（基础）
    private int renWuMax_JiChu;
    public int RenWuMax
    {
        get
        {
            // Truncates base times floor times (1 + 0.3 times floor). With base 35 on floor 2 that
            // is 35 × 2 × 1.6 = 112; on floor 1 it is 45.5, truncated to 45.
            return (int)(renWuMax_JiChu * MoShiKuManager.Instens.MoShiKuNanDu_DangQian * (1 + 0.3 * MoShiKuManager.Instens.MoShiKuNanDu_DangQian));
        }
    }
    // 任务显示
    public GameObject renWuXianShiGO;
    // 任务完成
    public GameObject renWuWanChengGO;
    // 当前任务进度
    public Image renWuJinDuImage;
    // 探索时间进度
    public Image shiJianJinDuImage;
    // 当前任务文本
    public Text renWuText;
    // 时间倒计时文本
    public Text daoJiShitext;

    // 魔石窟层级文本
    public Text moShiKuCengJiText;
    // 魔石数量文本
    public Text moShiShuLiangText;
    // 黄金钥匙数量
    public Text jinYaoShiShuLiangText;
    // 魔镜数量文本
    public Text moJingShuLiangText;
    // 魔高文本
    public Text moGaoLevelText;
    // 显示层级文本
    public Text xianShiCengJiText;

    // 铁门动画
    public Animator tieMenDongHua;
    // 层级动画
    public Animator cengJiDongHua;
    // 游戏开始界面
    public GameObject gameStartUIGO;

    // bu 图标管理
    public QuanJuBuffIconManager quanJuBuffIconManager;

    // 宝箱弹出界面
    public MoShiKuBaoXiangUI baoXiangTiShiUI;
    // 领主奖励界面
    public LingZhuLiangLiUI lingZhuJiangLiUI;
    // 奖励宝箱弹出界面
    public MSK_JLBaoXiangUI jiangLiBaoXiangUI;
    public MSK_ZengYiTaUI zengYiTaUI;
    // NPC商店
    public GameObject nPCShopGO;
    // 铁门界面
    public GameObject tieMenUIGO;
    // 下一层界面
    public GameObject nextCengUIGO;
    // 游戏结束界面
    public GameObject gameOverUIGO;


    // 任务完成判断
    private bool IsRenWuWanCheng;
    // 全灭判断局部变量
    public bool IsQuanJunFuMo;
    //  枯萎判断
    public bool IsWangZhu;
    // 石化判断布尔
    public bool IsShiHua;
    // 睡眠判断布尔
    public bool IsSleep;
    // 混乱判断布尔
    public bool IsHunLuan;
    // 迷惑判断布尔
    public bool IsMiHuo;
    // 吞噬判断布尔
    public bool IsTunMo;
    // 冰冻判断布尔
    public bool IsBingDong;
    // 召唤判断布尔
    public bool IsZhaoHuo;

    /// <summary>
    /// Clears the task latch and per-run state on the manager before enabling the adventure flag,
    /// which Update requires before the timer runs.
    /// </summary>
    public void GameStart()
    {
        isGameStart = true;
        // 任务完成判断
        IsRenWuWanCheng = false;
        // 重置死亡骨碎片
        MoShiKuManager.Instens.ChongZhiSiWangConst();
        // 重置增益塔数组
        MoShiKuManager.Instens.ChongZhiZengYiTa();
        // 清空统计
        MoShiKuManager.Instens.QingKongTongJi();
        gameStartUIGO.SetActive(false);

        MoShiKuManager.Instens.SetMaoXianBool(true);
 
        renWuWanChengGO.SetActive(false);
        renWuXianShiGO.SetActive(true);
        XianShiCengShu();
    }
    /// <summary>
    /// OpenUI and CloseUI pause and resume all scaled time; CloseUI always restores 1 even if
    /// something else had also paused the game.
    /// </summary>
    public void OpenUI(GameObject g)
    {
        Time.timeScale = 0;
        g.SetActive(true);
    }
    public void CloseUI(GameObject g)
    {
        g.SetActive(false);
        Time.timeScale = 1;
    }
    // 全军覆没
    public void QuanJunFuMo()
    {
        // True only when no pets are alive; PanDuanIsMove combines this flag with the buff flags.
        IsQuanJunFuMo = MoShiKuManager.Instens.HuoZheDeChongWu.Count == 0 ? true : false;

        quanJuBuffIconManager.SetQuanJuBuff(Buff.quanJunFuMo, IsQuanJunFuMo);
        PanDuanIsMove();
    }

    /// <summary>
    /// Each of these eight calls recomputes map movement, so the state after the last call reflects
    /// every flag.
    /// </summary>
    public void PanDuanQuanJuBuff()
    {
        WangZhu();
        TunMo();
        ShiHua();
        ShuiMian();
        HunLuan();
        MiHuo();
        BingDong();
        ZhaoHuo();
    }

    // 枯萎全局图标更新
    public void WangZhu()
    {
        // iii counts living pets without the buff. The flag is true when every living pet has it,
        // and also when none are alive, because the loop then runs zero times. Example: three pets
        // with one unaffected gives iii = 1 and a false flag.
        int iii = 0;
        for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
        {
            if (MoShiKuManager.Instens.HuoZheDeChongWu[i].buffClass.IsWangZhu == false)
            {
                iii++;
            }
        }
        IsWangZhu = iii == 0 ? true : false;
        quanJuBuffIconManager.SetQuanJuBuff(Buff.wangZhu, IsWangZhu);
        PanDuanIsMove();
    }
    // 吞噬全局图标更新
    public void TunMo()
    {
        // Same counting rule as WangZhu, applied to IsTunShi.
        int iii = 0;
        for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
        {
            if (MoShiKuManager.Instens.HuoZheDeChongWu[i].buffClass.IsTunShi == false)
            {
                iii++;
            }
        }
        IsTunMo = iii == 0 ? true : false;
        quanJuBuffIconManager.SetQuanJuBuff(Buff.tunShi, IsTunMo);
        PanDuanIsMove();
    }
    // 石化全局图标更新
    public void ShiHua()
    {
        int iii = 0;
        for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
        {
            if (MoShiKuManager.Instens.HuoZheDeChongWu[i].buffClass.IsShiHua == false)
            {
                iii++;
            }
        }
        IsShiHua = iii == 0 ? true : false;
        quanJuBuffIconManager.SetQuanJuBuff(Buff.shiHua, IsShiHua);
        PanDuanIsMove();
    }
    // 睡眠全局图标更新
    public void ShuiMian()
    {
        int iii = 0;
        for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
        {
            if (MoShiKuManager.Instens.HuoZheDeChongWu[i].buffClass.IsSleep == false)
            {
                iii++;
            }
        }
        IsSleep = iii == 0 ? true : false;
        quanJuBuffIconManager.SetQuanJuBuff(Buff.sleep, IsSleep);
        PanDuanIsMove();
    }
    // 混乱全局图标更新
    public void HunLuan()
    {
        int iii = 0;
        for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
        {
            if (MoShiKuManager.Instens.HuoZheDeChongWu[i].buffClass.IsHunLuan == false)
            {
                iii++;
            }
        }
        IsHunLuan = iii == 0 ? true : false;
        quanJuBuffIconManager.SetQuanJuBuff(Buff.hunLuan, IsHunLuan);
        PanDuanIsMove();
    }
    // 迷惑全局图标更新
    public void MiHuo()
    {
        int iii = 0;
        for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
        {
            if (MoShiKuManager.Instens.HuoZheDeChongWu[i].buffClass.IsMiHuo == false)
            {
                iii++;
            }
        }
        IsMiHuo = iii == 0 ? true : false;
        quanJuBuffIconManager.SetQuanJuBuff(Buff.miHuo, IsMiHuo);
        PanDuanIsMove();
    }
    // 冰冻全局图标更新
    public void BingDong()
    {
        int iii = 0;
        for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
        {
            if (MoShiKuManager.Instens.HuoZheDeChongWu[i].buffClass.IsBingDong == false)
            {
                iii++;
            }
        }
        IsBingDong = iii == 0 ? true : false;
        quanJuBuffIconManager.SetQuanJuBuff(Buff.bingDong, IsBingDong);
        PanDuanIsMove();
    }
    // 召唤全局图标更新
    public void ZhaoHuo()
    {
        int iii = 0;
        for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
        {
            if (MoShiKuManager.Instens.HuoZheDeChongWu[i].buffClass.IsZhaoHuo == false)
            {
                iii++;
            }
        }
        IsZhaoHuo = iii == 0 ? true : false;
        quanJuBuffIconManager.SetQuanJuBuff(Buff.zhaoHuo, IsZhaoHuo);
        PanDuanIsMove();
    }
    // 判断是否可以移动
    private void PanDuanIsMove()
    {
        // Any single flag, including the all-dead flag, locks the map; it unlocks only when every
        // flag is false.
        if (IsQuanJunFuMo ||
            IsWangZhu ||
            IsTunMo ||
            IsShiHua ||
            IsSleep ||
            IsHunLuan ||
            IsMiHuo ||
            IsBingDong ||
            IsZhaoHuo)
        {
            IsYiDongMap(false);
        }
        else
        {
            IsYiDongMap(true);
        }
    }

    /// <summary>
    /// 地图可以滑动
    /// </summary>
    /// <param name="b"></param>
    private void IsYiDongMap(bool b)
    {
        // Disabling raycastTarget on the map's Image stops it receiving pointer events, so drags
        // no longer reach it; the map object must carry an Image.
        mapTransform.gameObject.GetComponent<Image>().raycastTarget = b;
    }

    // 打开宝箱弹出界面 1:地图宝箱 2:NPC 3:铁门 4:下一层 5:奖励宝箱 6:增益塔
    public void OpenBaoXiangTiShiUI(int huDongID)
    {
        // IDs 1 to 6 each open one panel, and panels 5 and 6 also get OpenUI after activation; any
        // other ID opens nothing.
        switch (huDongID)
        {
            case 1:
                baoXiangTiShiUI.gameObject.SetActive(true);
                break;
            case 2:
                nPCShopGO.SetActive(true);
                break;
            case 3:
                tieMenUIGO.SetActive(true);
                break;
            case 4:
                nextCengUIGO.SetActive(true);
                break;
            case 5:
                jiangLiBaoXiangUI.gameObject.SetActive(true);
                jiangLiBaoXiangUI.OpenUI();
                break;
            case 6:
                zengYiTaUI.gameObject.SetActive(true);
                zengYiTaUI.OpenUI();
                break;
            default:
                break;
        }
        // Game pauses for every ID, including unknown ones that opened no panel.
        Time.timeScale = 0;
    }
    // 放弃宝箱（关闭宝箱弹出界面）
    public void FangQiBaoXiang()
    {
        baoXiangTiShiUI.gameObject.SetActive(false);
        Time.timeScale = 1;
    }
    // 返回主界面
    public void FanHuiZhuJieMian()
    {
        // Time resumes first because Invoke delays run on scaled time, so at timeScale 0 FanHui
        // would never fire. FanHui then runs one second after the gate-closing trigger.
        Time.timeScale = 1f;
        TieMenGuan();
        Invoke("FanHui", 1.0f);
    }
    private void FanHui()
    {
        //清空黄金钥匙
        MoShiKuManager.Instens.ClearJinYaoShi();
        // 清空魔镜
        MoShiKuManager.Instens.ClearMoJing();
        // Clearing the adventure flag stops Update's run timer before the scene changes.
        MoShiKuManager.Instens.SetMaoXianBool(false);
        SceneManager.LoadScene("Level_GuanKa");
    }
    // 铁门关
    private void TieMenGuan()
    {
        tieMenDongHua.SetTrigger("TieMen_Jiang");
    }
    // 铁门开
    private void TieMenKai()
    {
        tieMenDongHua.SetTrigger("TieMen_Sheng");
    }
    // 显示层级
    private void XianShiCengShu()
    {
        xianShiCengJiText.text = "魔石窟第" + MoShiKuManager.Instens.MoShiKuNanDu_DangQian + "层";
        cengJiDongHua.SetTrigger("XianShiCengShu");
    }
    // 下一层
    public void NextCeng()
    {
        // Order matters: the creature event and new task run immediately behind the closing gate.
        // The floor banner follows 0.2 s later and the gate reopens 0.3 s after that, all on
        // scaled time.
        TieMenGuan();
        XiaoHuiShengWu();
        ChuangJianRenWu();
        Invoke("SetCengJiShuXiang", 0.2f);
    }
    // 设置层级数值
    private void SetCengJiShuXiang()
    {
        XianShiCengShu();
        Invoke("TieMenKai", 0.3f);
        MSKMusicManager.Instens.SuiJiPlayBGM();
    }
    // 创建任务
    private void ChuangJianRenWu()
    {
        // Resets progress and the boss latch, and clears the success flag so Update's timer
        // resumes on the new floor.
        renWuShu = 0;
        IsRenWuWanCheng = false;
        // 待任务完成数据
        float zuoBiao_Y = 0;
        MoShiKuManager.Instens.SetMaoXianChengGongBool(false);
        // 重置生物池
        ShengWuPool.Instens.ShengChengShengWu();
        // Tweens a local value from 0 to 1664 over 0.1 s, and each update moves the map to that Y
        // with X and Z at 0.
        Tween myTween = DOTween.To(() => zuoBiao_Y, y => zuoBiao_Y = y, 1664, 0.1f);
        myTween.OnUpdate(() => { UpdateSetY(zuoBiao_Y); });
        // Unity's integer Random.Range excludes the upper bound, so this always yields
        // (MSK_RenWu)0.
        moShiKuRenWu = (MSK_RenWu)Random.Range(0, 1);
        switch (moShiKuRenWu)
        {
            case MSK_RenWu.JiSha:
                renWuMax_JiChu = 35;
                break;
            case MSK_RenWu.ShouJiMoShi:
                renWuMax_JiChu = 60;
                break;
            default:
                renWuMax_JiChu = 30;
                break;
        }
        // Called last so the text uses the new task type and base count.
        GengXinRenWu();
    }
    // 设置Y轴
    private void UpdateSetY(float y)
    {
        float x = 0;
        float z = 0;
        mapTransform.localPosition = new Vector3(x, y, z);
    }

    //// 添加任务完成数量
    public void AddRenWuShu(int r)
    {
        renWuShu += r;
        GengXinRenWu();
    }
    //// 更新任务条
    private void GengXinRenWu()
    {
        // Reaching RenWuMax fills the bar and shows the boss message whatever the task type.
        if (renWuShu >= RenWuMax)
        {
            renWuJinDuImage.fillAmount = 1;
            renWuText.text = "击败本层领主，可获得金钥匙";
        }
        else
        {
            switch (moShiKuRenWu)
            {
                case MSK_RenWu.JiSha:
                    // Float casts avoid integer division: 56 of 112 gives 0.5, shown as 50.0%.
                    float jinDu = (float)renWuShu / (float)RenWuMax;
                    renWuJinDuImage.fillAmount = jinDu;
                    renWuText.text = "收集魔物精华:" + (jinDu * 100).ToString("0.0") + "%";
                    break;
                case MSK_RenWu.ShouJiMoShi:
                    // This task type updates only the text and leaves the bar's fill unchanged.
                    renWuText.text = "本层任务 破碎魔矿 " + renWuShu + "/" + RenWuMax;
                    break;
                default:
                    renWuText.text = "？？？";
                    break;
            }
        }

    }

    // Use this for initialization
    void Start()
    {
        // Task and map position are set up while the start screen is showing, so they exist before
        // GameStart.
        ChuangJianRenWu();
        // 游戏开始界面
        isGameStart = false;
        gameStartUIGO.SetActive(true);
    }
    // 设置文本
    private void SetText()
    {
        // 魔石窟层级文本
        moShiKuCengJiText.text = "第" + MoShiKuManager.Instens.MoShiKuNanDu_DangQian + "层";
        // 魔石数量文本
        moShiShuLiangText.text = MoShiKuManager.Instens.MoShiShuLiang.ToString();
        // 魔高文本
        moGaoLevelText.text = "等级：" + MoShiKuManager.Instens.MoGaoLevel;

        // 黄金钥匙数量
        jinYaoShiShuLiangText.text = MoShiKuManager.Instens.JinYaoShi.ToString();
        // 魔镜数量文本
        moJingShuLiangText.text = MoShiKuManager.Instens.MoJing.ToString();
    }
    /// <summary>
    /// 获取当前时间
    /// </summary>
    private float dangQianTime;
    public float DangQianTime
    {
        get { return dangQianTime; }
    }
    


    // 下辉使用生物
    public delegate void XiaoHuiEventHandler();
    public event XiaoHuiEventHandler xiaoHuiEventHandler;

    public void XiaoHuiShengWu()
    {
        // Requires at least one subscriber: with none the event is null and invoking it throws
        // NullReferenceException.
        xiaoHuiEventHandler();
    }
    // Update is called once per frame
    void Update()
    {
        // Labels refresh every frame, even before the run starts and after it ends.
        SetText();
        if (MoShiKuManager.Instens.IsMoShiKuMaoXian&& !isGameOver && !MoShiKuManager.Instens.IsMaoXianChengGong)
        {
            // Timer advances only during an active run that is neither over nor succeeded.
            // Time.deltaTime is 0 while timeScale is 0, so paused panels stop it too.
            dangQianTime += Time.deltaTime;



            // Example: 90 s elapsed of a 300 s limit fills 0.3 of the bar, and the countdown
            // receives 210 seconds.
            shiJianJinDuImage.fillAmount = dangQianTime / MoShiKuManager.Instens.MaoXianTime_Max;

            // The long cast truncates the remaining time to whole seconds before formatting.
            daoJiShitext.text = TimeGetter.Instance.JiSuanTime((long)(MoShiKuManager.Instens.MaoXianTime_Max - dangQianTime))+"后结束";

            if (dangQianTime>= MoShiKuManager.Instens.MaoXianTime_Max)
            {
                // Runs once, because isGameOver then keeps this block from running again.
                GameOver();
            }
        }
       
        // IsRenWuWanCheng latches so the boss is summoned once per floor; GameStart and each new
        // floor's task reset it.
        if (Instens.RenWuShu>= Instens.RenWuMax &&!isGameOver && !IsRenWuWanCheng)
        {
            IsRenWuWanCheng = true;
            TiShiManager.Instens.SetTiShi("领主已经被召唤！");
            // 播放领主战斗曲目
            MSKMusicManager.Instens.SuiJiPlayLingZhuBGM();
            // 召唤领主
            // 随机领主

            ShengWuPool.Instens.ZhaoHuanLingZhu();
        }
    }
    // 打开领主奖励界面
    public void OpenLingZhuJiangLiUI()
    {
        MSKMusicManager.Instens.StopBGM();
        MSKMusicManager.Instens.PlayShengYi();
        renWuWanChengGO.SetActive(true);
        renWuXianShiGO.SetActive(false);
        lingZhuJiangLiUI.gameObject.SetActive(true);
        // AddBestCeng's result only decides whether the unlock message shows; the reward UI opens
        // either way.
        if(MoShiKuManager.Instens.AddBestCeng())
        {
            TiShiManager.Instens.SetWenBenTiShi("魔石窟新难度解锁","下一层难度已解锁！，下次可以挑战更高层的魔物哦～");
        }
        
    }
    // 游戏结束
    private void GameOver()
    {
        isGameOver = true;
        gameOverUIGO.SetActive(true);
        // Zero timeScale also freezes the timer and any Invoke still pending.
        Time.timeScale = 0;
    }


    #region 单例
    public static MoShiKuUIXianShi Instens { get; private set; }
    private void Awake()
    {
        // Each Awake overwrites the static instance, so with several copies the last to wake wins;
        // Update reads the task count through it.
        Instens = this;
    }
    #endregion
}
