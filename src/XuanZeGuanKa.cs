/*
 * Drives the level-select map screen. On Start it restores the mute flag, the map scroll position
 * and the rating and tutorial flags from ObscuredPrefs. Every frame it refreshes the resource, pet
 * and power readouts from PlayerDataModel, ShengChanDataModel and ChongWuPool. Picking a stage
 * runs OpenGuanKa, then NanDu, then XianShiNeiRong, which checks unlock rules, takes the Boss at
 * SuoYouBoss[LoadLevel_Int - 1] and fills the panel; AddGuanKa steps and clamps LoadLevel_Int
 * before redrawing. The class also holds purchase and grant handlers, scene loaders, audio
 * switches and a self-closing artifact tooltip.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class XuanZeGuanKa : MonoBehaviour
{
    [SerializeField]
    private GameObject guanKaUIGO;
    [SerializeField]
    private GameObject zhuangBeiGO;
    [SerializeField]
    private GameObject[] jiangLiGO;
    [SerializeField]
    private GameObject zuanShiGO;//通关赠送钻石按钮
    [SerializeField]
    private Text ExpText;
    public Text zhanDouLiText;
    public Text siLiaoText;
    [SerializeField]
    private GameObject siLiaoGO;
    [SerializeField]
    private GameObject chongWuShuGO;
    [SerializeField]
    private Text chongWuShuText;
    [SerializeField]
    private ShuaChongWuDian chongWuDian;
    [SerializeField]
    private GameObject keZhuaChongWuGO;
    [SerializeField]
    private Text keZhuaShutext;
    [SerializeField]
    private GameObject xieDaiChongWuGO;
    [SerializeField]
    private Text shuXingText;
    [SerializeField]
    private Image shuXingImage;
    [SerializeField]
    private Text baoShiText;
    [SerializeField]
    private Text muCaiText;
    [SerializeField]
    private Text kuangShiText;
    [SerializeField]
    private Text renKouText;
    [SerializeField]
    private Text zhangJieText;
    //BOSS名称
    [SerializeField]
    private Text bossNameText;
    //BOSS属性
    [SerializeField]
    private Text bossShuXingText;
    [SerializeField]
    private Image bossShuXingImage;
    [SerializeField]
    private GameObject XiangKeGO;
    [SerializeField]
    private GameObject BeiKeGO;
    //地图建筑物
    [SerializeField]
    private Text[] diTuJianZhuText;
    [SerializeField]
    private RectTransform diTuTransform;
    /// <summary>
    /// Vertical map position, saved under "DiTuZuoBiao_Key" whenever a stage or panel is opened and
    /// restored in Start, with 2500 when no value is stored.
    /// </summary>
    private float diTuZuoBiao_Y;
    //BOSS名字字符串
    private string bossName;
    //BOSS血量文本
    [SerializeField]
    private Text bossHPText;
    //boss血量字符串
    private string bossHP;
    //BOSS最速通关文本
    [SerializeField]
    private Text bossBestTimeText;
    //boss最速通关时间
    private float bossBestTime;
    //BOSS头像
    [SerializeField]
    private Image guanKaImage;
    //是否静音0或1
    private int isJingYin;
    //bgm
    [SerializeField]
    private AudioSource BGM;
    [SerializeField]
    private AudioSource chongWuBGM;
    [SerializeField]
    private AudioSource chongWuYinXiao;
    [SerializeField]
    private AudioClip[] chongWuYinYue;
    [SerializeField]
    private AudioClip xinTiao;
    //退出提示
    public GameObject TuiChuTiShiGO;
    //木材场黄
    public Image fuMuChangImage;
    public Image[] famuChangDian;
    //矿石场蓝
    public Image kuangShiChangImage;
    public Image[] kuangShiChangDian;

    /// <summary>
    /// Assigned in Awake so other scripts can reach this screen; a later Awake on another instance
    /// replaces it.
    /// </summary>
    public static XuanZeGuanKa Instens { get; private set; }
    private void Awake()
    {
        Instens = this;
    }
    /// <summary>
    /// 1 means muted and 0 means sound on; CloseBGM and OpenBGM write it and Start loads it from
    /// prefs.
    /// </summary>
    public int IsJingYin
    {
        get
        {
            return isJingYin;  
        }   
    }
    //私密，如果打了50下
    private int shan = 0;
    /// <summary>
    /// A building whose level is 0 shows its bare name, otherwise its name plus its level. Slots 0
    /// to 2 read the three ShengChanDataModel buildings and slots 3 to 8 read ShenQi[0] to
    /// ShenQi[5], so diTuJianZhuText needs nine entries and ShenQi needs six.
    /// </summary>
    public void SetDiTuJianZhuText()
    {
        if (ShengChanDataModel.GetInstance().JiaYuanLevel == 0)
        {
            diTuJianZhuText[0].text = "家园";
        }
        else
        {
            diTuJianZhuText[0].text = "家园 等级:" + ShengChanDataModel.GetInstance().JiaYuanLevel.ToString();
        }
        if (ShengChanDataModel.GetInstance().FaMuChangLevel == 0)
        {
            diTuJianZhuText[1].text = "伐木场";
        }
        else
        {
            diTuJianZhuText[1].text = "伐木场 等级:" + ShengChanDataModel.GetInstance().FaMuChangLevel.ToString();
        }
        if (ShengChanDataModel.GetInstance().KuangShiChangLevel == 0)
        {
            diTuJianZhuText[2].text = "矿石场";
        }
        else
        {
            diTuJianZhuText[2].text = "矿石场 等级:" + ShengChanDataModel.GetInstance().KuangShiChangLevel.ToString();
        }
        if (ZhuangBeiPool.Instens.ShenQi[0].ShenQiLevel == 0)
        {
            diTuJianZhuText[3].text = "剑之神殿";
        }
        else
        {
            diTuJianZhuText[3].text = "剑之神殿 等级:" + ZhuangBeiPool.Instens.ShenQi[0].ShenQiLevel.ToString();
        }
        if (ZhuangBeiPool.Instens.ShenQi[1].ShenQiLevel == 0)
        {
            diTuJianZhuText[4].text = "杖之神殿";
        }
        else
        {
            diTuJianZhuText[4].text = "杖之神殿 等级:" + ZhuangBeiPool.Instens.ShenQi[1].ShenQiLevel.ToString();
        }
        if (ZhuangBeiPool.Instens.ShenQi[2].ShenQiLevel == 0)
        {
            diTuJianZhuText[5].text = "弓之神殿";
        }
        else
        {
            diTuJianZhuText[5].text = "弓之神殿 等级:" + ZhuangBeiPool.Instens.ShenQi[2].ShenQiLevel.ToString();
        }
        if (ZhuangBeiPool.Instens.ShenQi[3].ShenQiLevel == 0)
        {
            diTuJianZhuText[6].text = "爪之神殿";
        }
        else
        {
            diTuJianZhuText[6].text = "爪之神殿 等级:" + ZhuangBeiPool.Instens.ShenQi[3].ShenQiLevel.ToString();
        }
        if (ZhuangBeiPool.Instens.ShenQi[4].ShenQiLevel == 0)
        {
            diTuJianZhuText[7].text = "盾之神殿";
        }
        else
        {
            diTuJianZhuText[7].text = "盾之神殿 等级:" + ZhuangBeiPool.Instens.ShenQi[4].ShenQiLevel.ToString();
        }
        if (ZhuangBeiPool.Instens.ShenQi[5].ShenQiLevel == 0)
        {
            diTuJianZhuText[8].text = "法之神殿";
        }
        else
        {
            diTuJianZhuText[8].text = "法之神殿 等级:" + ZhuangBeiPool.Instens.ShenQi[5].ShenQiLevel.ToString();
        }
    }

    /// <summary>
    /// Every 50th call grants 100 ZuanShi and clears the counter, so 100 calls grant twice and 149
    /// calls grant twice with 49 left over.
    /// </summary>
    public void Shan()
    {
        shan++;
        if (shan>=50)
        {
            PlayerDataModel.GetInstance().AddZuanShi(100);
            TiShiManager.Instens.SetTiShi("不能说的秘密，获得+100钻石");
            shan = 0;
        }
    }
    //评论判定
    ObscuredInt isPingLun;
    public GameObject pingLunUIGO;
    /// <summary>
    /// Declining stores the flag as 1, which stops OpenPingJieUI from showing the prompt on later
    /// starts.
    /// </summary>
    public void JuJue()
    {
        isPingLun = 1;
        ObscuredPrefs.SetInt("PingLun_Key", isPingLun);
    }
    /// <summary>
    /// Opens the store page, stores the flag, then grants the reward 0.3 s later; Invoke finds
    /// HuoDeJiangLi by its name string, so renaming that method makes the call do nothing.
    /// </summary>
    public void PingLun()
    {
        OnClickTuCao();
        isPingLun = 1;
        ObscuredPrefs.SetInt("PingLun_Key", isPingLun);
        Invoke("HuoDeJiangLi", 0.3f);
    }
    void HuoDeJiangLi()
    {
        PlayerDataModel.GetInstance().AddZuanShi(60);
        TiShiManager.Instens.SetTiShi("感谢评论，获得+60颗钻石");
    }
    void OpenPingJieUI()
    {
        // GuanKaLevel must be 12 or more and the flag still unset.
        if (PlayerDataModel.GetInstance().GuanKaLevel > 11 && isPingLun < 1)
        {
            pingLunUIGO.SetActive(true);
        }
    }
    //新手引导
    ObscuredInt isYinDao;
    public GameObject UI_XinShouYinDaoGO;
    void OpenYinDao()
    {
        // Fires only while GuanKaLevel is exactly 2, and the flag is saved before the panel opens,
        // so the guide shows once per stored prefs.
        if(PlayerDataModel.GetInstance().GuanKaLevel==2 && isYinDao==0)
        {
            isYinDao = 1;
            ObscuredPrefs.SetInt("YinDao_Key", isYinDao);
            UI_XinShouYinDaoGO.SetActive(true);
        }
    } 
    [SerializeField]
    private GameObject zhiFuZheZhaoGO;
    [SerializeField]
    private GameObject zhiFuTiShiGO;
    //按钮文字
    [SerializeField]
    private Text buttonText_01;
    [SerializeField]
    private Text buttonText_02;
    [SerializeField]
    private Text buttonText_03;
    [SerializeField]
    private Text buttonText_04;
    [SerializeField]
    private Text buttonText_05;
    [SerializeField]
    private Text buttonText_06;
    [SerializeField]
    private Text buttonText_07;
    [SerializeField]
    private Image[] nanDuButtonImage;
    public GameObject DiYuShouHuGO;
    //支付代码

    public void OpenZheZhao()
    {
        // The overlay opens only when none of the six product buttons still shows the "正在初始化"
        // placeholder; if any of them still shows it, the click does nothing.
        if (buttonText_01.text != "正在初始化" &&
            buttonText_02.text != "正在初始化" &&
            buttonText_03.text != "正在初始化" &&
            buttonText_04.text != "正在初始化" &&
            buttonText_05.text != "正在初始化" &&
            buttonText_06.text != "正在初始化")
        {
            zhiFuZheZhaoGO.SetActive(true);//开启支付窗口
        }
    }
    public void OpenSMSZheZhao()
    {
        // Same check as OpenZheZhao, but against the single seventh button.
        if (buttonText_07.text != "正在初始化")
        {
            zhiFuZheZhaoGO.SetActive(true);//开启支付窗口
        }
    }
    public void CloseZheZhao()
    {
        zhiFuZheZhaoGO.SetActive(false);
    }
    /// <summary>
    /// Each zhiFuChengGong handler adds diamonds to the balance and to the purchased total, bumps
    /// the purchase count and shows a toast. The amount is fixed per handler; 04 grants the most,
    /// 37080.
    /// </summary>
    public void zhiFuChengGong01()
    {
        //如果是第一个商品
        //购买商品购买成功代码
        PlayerDataModel.GetInstance().AddZuanShi(120);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(120);
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
        TiShiManager.Instens.SetTiShi("购买成功，获得+120钻石");
    }
    public void zhiFuChengGong02()
    {
        PlayerDataModel.GetInstance().AddZuanShi(300);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(300);
        TiShiManager.Instens.SetTiShi("购买成功，获得+300钻石");
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
    }
    public void zhiFuChengGong03()
    {
        PlayerDataModel.GetInstance().AddZuanShi(1800);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(1800);
        TiShiManager.Instens.SetTiShi("购买成功，获得+1800钻石");
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
    }
    public void zhiFuChengGong05()
    {
        PlayerDataModel.GetInstance().AddZuanShi(5120);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(5120);
        TiShiManager.Instens.SetTiShi("购买成功，获得+5120钻石");
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
    }
    public void zhiFuChengGong06()
    {
        PlayerDataModel.GetInstance().AddZuanShi(12900);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(12900);
        TiShiManager.Instens.SetTiShi("购买成功，获得+12900钻石");
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
    }
    public void zhiFuChengGong04()
    {
        PlayerDataModel.GetInstance().AddZuanShi(37080);
        PlayerDataModel.GetInstance().AddNeiGouZuanShiShu(37080);
        TiShiManager.Instens.SetTiShi("购买成功，获得+37080钻石");
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
    }
    //生命之数购买成功代码
    public void zhiFuShiJieShu()
    {
        // Activation goes through ShengMingShuDate; the 30-day length appears here only in the
        // toast text.
        ShengMingShuDate.GetIntance().JiHuoShengMingShu();
        TiShiManager.Instens.SetTiShi("购买成功，生命之树激活30天");
    }
    public void zhiFuHuangJinShu()
    {
        ShengMingShuDate.GetIntance().JiHuoHuangJinShu();
        TiShiManager.Instens.SetTiShi("购买成功，黄金生命之树激活30天");
        PlayerDataModel.GetInstance().AddNeiGouCiShu();
    }
    public void ZhiFuChongWu()
    {
        // UnityEngine.Random.Range with int bounds excludes the upper bound, so any index from 0
        // to Count - 1 can be chosen. KeZhuaChongWu must not be empty, because with Count 0 the
        // index 0 is out of range.
        ChongWuClass chongWu = ChongWuPool.Instens.KeZhuaChongWu[UnityEngine.Random.Range(0, ChongWuPool.Instens.KeZhuaChongWu.Count)];
        ChongWuPool.Instens.ZhuBuChengGong(chongWu);
        TiShiManager.Instens.SetTiShi("恭喜获得" + chongWu.CWName);
    }
    public void TongGuan()
    {
        // Sets the player level to 50 through PlayerDataModel.SetLevel.
        PlayerDataModel.GetInstance().SetLevel(50);
        TiShiManager.Instens.SetTiShi("魔王已被作者打死！！");
    }
    /// <summary>
    /// Ten separate ZhiFuChongWu draws, so the same pet can be picked more than once unless
    /// ZhuBuChengGong changes KeZhuaChongWu.
    /// </summary>
    public void ZhiFu10GeChongWu()
    {
        for (int i = 0; i < 10; i++)
        {
            ZhiFuChongWu();
        }
    }
    /// <summary>
    /// Draws p random pets; with p of 0 or less the loop body never runs.
    /// </summary>
    public void SuiJiChongWu(int p)
    {
        for (int i = 0; i < p; i++)
        {
            ZhiFuChongWu();
        }
    }
    //锻造石开挂
    public void JinHuaShi_Shui(int numShui)
    {
        int dril = numShui;
        ShuXing shuXing = ShuXing.Shui;
        PlayerDataModel.GetInstance().AddJinHuaShi(shuXing, dril);
        TiShiManager.Instens.SetTiShi("获得+" + dril.ToString() + "水之石！");
    }
    public void JinHuaShi_Huo(int numHuo)
    {
        int dril = numHuo;
        ShuXing shuXing = ShuXing.Huo;
        PlayerDataModel.GetInstance().AddJinHuaShi(shuXing, dril);
        TiShiManager.Instens.SetTiShi("获得+" + dril.ToString() + "火之石！");
    }
    public void JinHuaShi_Feng(int numFeng)
    {
        int dril = numFeng;
        ShuXing shuXing = ShuXing.Feng;
        PlayerDataModel.GetInstance().AddJinHuaShi(shuXing, dril);
        TiShiManager.Instens.SetTiShi("获得+" + dril.ToString() + "风之石！");
    }
    public void JinHuaShi_Di(int numDi)
    {
        int dril = numDi;
        ShuXing shuXing = ShuXing.Di;
        PlayerDataModel.GetInstance().AddJinHuaShi(shuXing, dril);
        TiShiManager.Instens.SetTiShi("获得+" + dril.ToString() + "地之石！");
    }
    public void JinHuaShi_Guang(int numGuang)
    {
        int dril = numGuang;
        ShuXing shuXing = ShuXing.Guang;
        PlayerDataModel.GetInstance().AddJinHuaShi(shuXing, dril);
        TiShiManager.Instens.SetTiShi("获得+" + dril.ToString() + "光之石！");
    }
    public void JinHuaShi_An(int numAn)
    {
        int dril = numAn;
        ShuXing shuXing = ShuXing.An;
        PlayerDataModel.GetInstance().AddJinHuaShi(shuXing, dril);
        TiShiManager.Instens.SetTiShi("获得+" + dril.ToString() + "暗之石！");
    }
    //资源开挂
    public void ZiYuan_MuCai()
    {
        // Fixed grant of 100000; the same amount is used for ore below.
        long numMuCai = 100000;
        ShengChanDataModel.GetInstance().AddMuCaiShuLiang(numMuCai);
        TiShiManager.Instens.SetTiShi("获得+" + numMuCai.ToString() + "木材！");
    }
    public void ZiYuan_KuangShi()
    {
        long numKuangShi = 100000;
        ShengChanDataModel.GetInstance().AddKuangShiShuLiang(numKuangShi);
        TiShiManager.Instens.SetTiShi("获得+" + numKuangShi.ToString() + "矿石！");
    }
    //秘密代码
    public void MiMiDaiMa(int dengJi)
    {
        ShengChanDataModel.GetInstance().JiaYuanMiMi(dengJi);
        ShengChanDataModel.GetInstance().FaMuChangMiMi(dengJi);
        ShengChanDataModel.GetInstance().KuangShiChangMiMi(dengJi);
        PlayerDataModel.GetInstance().JinHuaShiMiMi(200);
        BossPool.Instens.SuoYouBoss[48].SetNanDu(1);
        BossPool.Instens.SuoYouBoss[48].SetTongGuanNanDu();
        MoShiKuManager.Instens.MoShiMiMi(50);
        SuiJiChongWu(540);
    }
    public void ZhuangBeiMiMi(int dengJi)
    {
        // Forges the first 26 items for heroes 1 and 2 and the first 24 for heroes 3 to 6, so
        // those lists need at least that many entries.
        for (int i = 0; i < 26; i++)
        {
            ZhuangBeiPool.Instens.Hero01ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
        for (int i = 0; i < 26; i++)
        {
            ZhuangBeiPool.Instens.Hero02ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
        for (int i = 0; i < 24; i++)
        {
            ZhuangBeiPool.Instens.Hero03ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
        for (int i = 0; i < 24; i++)
        {
            ZhuangBeiPool.Instens.Hero04ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
        for (int i = 0; i < 24; i++)
        {
            ZhuangBeiPool.Instens.Hero05ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
        for (int i = 0; i < 24; i++)
        {
            ZhuangBeiPool.Instens.Hero06ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
    }
    public void ZhuangBeiMiMi_2(int dengJi)
    {
        // Same as ZhuangBeiMiMi but with 28 items for all six heroes.
        for (int i = 0; i < 28; i++)
        {
            ZhuangBeiPool.Instens.Hero01ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
        for (int i = 0; i < 28; i++)
        {
            ZhuangBeiPool.Instens.Hero02ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
        for (int i = 0; i < 28; i++)
        {
            ZhuangBeiPool.Instens.Hero03ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
        for (int i = 0; i < 28; i++)
        {
            ZhuangBeiPool.Instens.Hero04ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
        for (int i = 0; i < 28; i++)
        {
            ZhuangBeiPool.Instens.Hero05ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
        for (int i = 0; i < 28; i++)
        {
            ZhuangBeiPool.Instens.Hero06ZhuangBei[i].DuanZaoMiMi(dengJi);
        }
    }
    //经验开挂
    public void JingYan()
    {
        // 10^17 fits in a long, whose maximum is about 9.22 × 10^18.
        long jingYan = 100000000000000000;
        PlayerDataModel.GetInstance().AddJingYan(jingYan);
        TiShiManager.Instens.SetTiShi("获得+" + PlayerDataModel.HumanReadableByteCount(jingYan) + "经验！");
    }
    //随机限量宠物
    public void SuiJiXianLiangChongWu()
    {
        // ChongWuPool returns false when it cannot add a limited pet, and only then is the error
        // toast shown.
        if (!ChongWuPool.Instens.SuiJiXianLiangChongWu())
        {
            TiShiManager.Instens.SetCuoWuTiShi("绝版宠物已满！");
        }
    }
    //指定ID添加宠物
    public void TeShuChongWu(int id)
    {
        // id indexes SuoYouChongWu directly with no range check and shows no toast.
        ChongWuClass chongWu = ChongWuPool.Instens.SuoYouChongWu[id];
        ChongWuPool.Instens.ZhuBuChengGong(chongWu);
    }
    //内购失败代码
    public void zhiFuShiBai()
    {
        TiShiManager.Instens.SetCuoWuTiShi("购买失败！");
    }
    /// <summary>
    /// The parameters match Unity IAP's purchase-failure callback. A DuplicateTransaction grants
    /// the golden tree through zhiFuHuangJinShu; every other reason shows the failure toast.
    /// product is not read, so the grant happens whatever item failed.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        if (reason == PurchaseFailureReason.DuplicateTransaction)
        {
            zhiFuHuangJinShu();
        }
        else
        {
            zhiFuShiBai();
        }
    }
    //宠物饲料购买，内购砸成饼之前的代码
    //钻石购买
    public void buySiLiao01(int jiaFen)
    {
        // GuanKaLevel above 49 is the pet-nest unlock gate used throughout this class.
        if (PlayerDataModel.GetInstance().GuanKaLevel > 49)
        {
            // The check needs BaoShi strictly greater than the price, while the charge goes
            // through RemoveZuanShi; with price 10 and BaoShi 10 the purchase is refused.
            if (PlayerDataModel.GetInstance().BaoShi > jiaFen)
            {
                //是否超过最大值
                if (PlayerDataModel.GetInstance().ChongWuSiLiao < PlayerDataModel.GetInstance().ChongWuSiLiao_Max)
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(jiaFen);
                    PlayerDataModel.GetInstance().AddSiLiao(1);
                    TiShiManager.Instens.SetTiShi("购买成功，宠物饲料+1");
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("您的宠物饲料将到达上限，请消耗一部分再买吧。");
                }

            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("钻石不足！");
            }
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("解锁宠物巢穴后才能购买！");
        }
    }
    public void buySiLiao02(int jiaFen)
    {
        if (PlayerDataModel.GetInstance().GuanKaLevel > 49)
        {
            if (PlayerDataModel.GetInstance().BaoShi > jiaFen)
            {
                //是否超过最大值
                if (PlayerDataModel.GetInstance().ChongWuSiLiao <= PlayerDataModel.GetInstance().ChongWuSiLiao_Max - 10)
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(jiaFen);
                    PlayerDataModel.GetInstance().AddSiLiao(10);
                    TiShiManager.Instens.SetTiShi("购买成功，宠物饲料+10");
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("您的宠物饲料将到达上限，请消耗一部分再买吧。");
                }

            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("钻石不足！");
            }
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("解锁宠物巢穴后才能购买！");
        }
    }
    /// <summary>
    /// The button at index s turns white and the rest turn grey; an s outside the array leaves
    /// every button grey.
    /// </summary>
    private void SetButtonColer(int s)
    {
        for (int i = 0; i < nanDuButtonImage.Length; i++)
        {
            if (i == s)
            {
                nanDuButtonImage[i].color = Color.white;
            }
            else
            {
                nanDuButtonImage[i].color = Color.grey;
            }
        }
    }
    /// <summary>
    /// n &gt; 0 asks for elite and n of 0 shows normal at once. A refused elite request shows an
    /// error and falls back to normal through XianShiNeiRong(0) and SetButtonColer(0).
    /// </summary>
    public void NanDu(int n)
    {
        if (n > 0)
        {
            //如果关卡大于2，精英解锁条件为打死上一关的普通怪
            if (PlayerDataModel.GetInstance().LoadLevel_Int > 1 && PlayerDataModel.GetInstance().GuanKaLevel > 49)
            {
                if (PlayerDataModel.GetInstance().LoadLevel_Int == 50)
                {
                    if (PlayerDataModel.GetInstance().GuanKaLevel > 61)
                    {
                        XianShiNeiRong(n);
                        SetButtonColer(n);
                    }
                    else
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("请先通关第61关！");
                        XianShiNeiRong(0);
                        SetButtonColer(0);
                    }
                }
                else if (BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 2].TongGuan > 0)
                {
                    XianShiNeiRong(n);
                    SetButtonColer(n);
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("请先通关上一关的精英难度！");
                    XianShiNeiRong(0);
                    SetButtonColer(0);
                }
            }
            else if (PlayerDataModel.GetInstance().GuanKaLevel > 49 && PlayerDataModel.GetInstance().LoadLevel_Int == 1)
            {
                XianShiNeiRong(n);
                SetButtonColer(n);
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("通关一周目后解锁精英难度！");
                XianShiNeiRong(0);
                SetButtonColer(0);
            }
        }
        else
        {
            XianShiNeiRong(n);
            SetButtonColer(n);
        }
    }
    /// <summary>
    /// Hides the diamond icon and reward slots of the current stage before moving, then steps by x
    /// and redraws in normal difficulty.
    /// </summary>
    public void AddGuanKa(int x)
    {
        if (zuanShiGO.activeSelf)
        {
            zuanShiGO.SetActive(false);
        }
        // The slots to hide depend on the stage being left, which is why this runs before
        // LoadLevel_Int changes.
        if (PlayerDataModel.GetInstance().LoadLevel_Int == 49)
        {
            jiangLiGO[2].SetActive(false);
        }
        else
        {
            jiangLiGO[0].SetActive(false);
            jiangLiGO[1].SetActive(false);
        }
        PlayerDataModel.GetInstance().LoadLevel_Int += x;
        // The lower clamp is tested first: from stage 1 with x = -1 the value 0 becomes 1.
        if (PlayerDataModel.GetInstance().LoadLevel_Int <= 1)
        {
            PlayerDataModel.GetInstance().LoadLevel_Int = 1;
        }
        else if(PlayerDataModel.GetInstance().LoadLevel_Int >= PlayerDataModel.GetInstance().GuanKaLevel)
        {
            if(PlayerDataModel.GetInstance().LoadLevel_Int == 50 && BossPool.Instens.SuoYouBoss[48].TongGuan < 1)
            {
                PlayerDataModel.GetInstance().LoadLevel_Int = 49;
            }
            else if (PlayerDataModel.GetInstance().LoadLevel_Int > 61)
            {
                PlayerDataModel.GetInstance().LoadLevel_Int = 61;
            }
            else
            {
                PlayerDataModel.GetInstance().LoadLevel_Int = PlayerDataModel.GetInstance().GuanKaLevel;
            }
            
        }
        XianShiNeiRong(0);
        SetButtonColer(0);
    }
    /// <summary>
    /// Stores the stage and the map position before opening, so NanDu and XianShiNeiRong read the
    /// new LoadLevel_Int.
    /// </summary>
    public void OpenGuanKa(int l, int n)
    {
        PlayerDataModel.GetInstance().LoadLevel_Int = l;
        diTuZuoBiao_Y = diTuTransform.localPosition.y;
        ObscuredPrefs.SetFloat("DiTuZuoBiao_Key", diTuZuoBiao_Y);
        guanKaUIGO.SetActive(true);
        NanDu(n);
    }
    /// <summary>
    /// Resets LoadLevel_Int to 0 for "no stage selected". XianShiNeiRong would then index
    /// SuoYouBoss[-1], so a stage must be set again before any redraw.
    /// </summary>
    public void CloseGuanKa()
    {
        if (zuanShiGO.activeSelf)
        {
            zuanShiGO.SetActive(false);
        }
        if (PlayerDataModel.GetInstance().LoadLevel_Int == 49)
        {
            jiangLiGO[2].SetActive(false);
        }
        else
        {
            jiangLiGO[0].SetActive(false);
            jiangLiGO[1].SetActive(false);
        }
        PlayerDataModel.GetInstance().LoadLevel_Int = 0;
        guanKaUIGO.SetActive(false);
    }
    
    //打开关卡窗口的内容
    void XianShiNeiRong(int nanDu)
    {
        //初始化显示掉落物的个数为0
        jiangLiGO[0].SetActive(false);
        jiangLiGO[1].SetActive(false);

        // Stage N uses SuoYouBoss[N - 1]; LoadLevel_Int must be at least 1.
        Boss boss = BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 1];
        // The difficulty is pushed to both the player model and the boss before the boss fields
        // are read.
        PlayerDataModel.GetInstance().SetGameNanDu(nanDu);
        boss.SetNanDu(nanDu);
        guanKaImage.sprite = boss.ShengWuTouXiang;
        if (PlayerDataModel.GetInstance().LoadLevel_Int == 49)
        {
            zhangJieText.text = "魔王殿";
        }
        else
        {
            zhangJieText.text = "第" + PlayerDataModel.GetInstance().LoadLevel_Int.ToString()
            + "关";
        }


        if (nanDu == 0)
        {
            bossName = boss.ShengWuName + "(普通)";
            bossNameText.color = Color.white;
        }
        else
        {
            bossName = boss.ShengWuName + "(精英)";
            bossNameText.color = Color.red;
        }
        bossHP = PlayerDataModel.HumanReadableByteCount(boss.HpMax);
        bossShuXingText.text = "属性：" + PlayerDataModel.GetInstance().ShuXingString(boss.ShuXing);
        bossShuXingImage.sprite = boss.ShuXingSprite;
         // ZuiSuTongGuan is indexed by nanDu, so nanDu must stay within that array, 0 or 1 as used
         // here.
         bossBestTime = boss.ZuiSuTongGuan[nanDu];
        if (PlayerDataModel.GetInstance().LoadLevel_Int == 49)
        {
            bossNameText.text = "魔王:" + bossName;
        }
        else
        {
            bossNameText.text = bossName;
        }
        bossHPText.text = "血量:" + bossHP;
        // A stored time of 99999999 or more stands for no recorded clear. Other times are rounded
        // to two decimals, so 12.3456 shows as 12.35.
        if (bossBestTime >= 99999999)
        {
            bossBestTimeText.text = "最速通关:无";
        }
        else
        {
            bossBestTimeText.text = "最速通关:" + Math.Round(bossBestTime, 2) + "秒";
        }
        // The panel's child must be named "Text" for the lookup to succeed.
        if (boss.DiYuShouHu_JiChu > 0)
        {
            DiYuShouHuGO.SetActive(true);
            DiYuShouHuGO.gameObject.transform.Find("Text").GetComponent<Text>().text = "地狱守护加成:" + boss.IsDiYuShouHu;
        }
        else
        {
            DiYuShouHuGO.SetActive(false);
        }
        // Stage 49 shows the fixed reward slot instead of boss drops. Otherwise drop i goes to
        // slot i, and each slot needs a "Name/Name_Text" child.
        if (PlayerDataModel.GetInstance().LoadLevel_Int == 49)
        {
            jiangLiGO[2].SetActive(true);
        }
        else if (nanDu == 0)
        {
            for (int i = 0; i < boss.DiaoLuo00.Length; i++)
            {
                jiangLiGO[i].SetActive(true);
                jiangLiGO[i].GetComponent<Image>().sprite = boss.DiaoLuo00[i].ZhuangBeiSprite;
                jiangLiGO[i].gameObject.transform.Find("Name/Name_Text").GetComponent<Text>().text = boss.DiaoLuo00[i].ZhuangBeiName;
            }
        }
        else if (nanDu == 1)
        {
            for (int i = 0; i < boss.DiaoLuo01.Length; i++)
            {
                jiangLiGO[i].SetActive(true);
                jiangLiGO[i].GetComponent<Image>().sprite = boss.DiaoLuo01[i].ZhuangBeiSprite;
                jiangLiGO[i].gameObject.transform.Find("Name/Name_Text").GetComponent<Text>().text = boss.DiaoLuo01[i].ZhuangBeiName;
            }
        }
        // In normal mode the diamond icon marks the frontier stage, where LoadLevel_Int equals
        // GuanKaLevel. In elite mode it shows while boss.TongGuan is not positive.
        if (nanDu == 0)
        {
            if (PlayerDataModel.GetInstance().GuanKaLevel == PlayerDataModel.GetInstance().LoadLevel_Int)
            {
                zuanShiGO.SetActive(true);
            }
            else
            {
                zuanShiGO.SetActive(false);
            }
        }
        else if (nanDu == 1)
        {
            if (boss.TongGuan > 0)
            {
                zuanShiGO.SetActive(false);
            }
            else
            {
                zuanShiGO.SetActive(true);
            }
        }

        // XiangKe is read after HeroHitBoss(100) has run. 1 shows XiangKeGO, -1 shows BeiKeGO and
        // 0 hides both; any other value leaves both as they were.
        long BossShuXingFenLei = PlayerDataModel.GetInstance().HeroHitBoss(100);
        //如果主角相克Boss
        switch (PlayerDataModel.GetInstance().XiangKe)
        {
            case 0:
                XiangKeGO.SetActive(false);
                BeiKeGO.SetActive(false);
                break;
            case -1:
                XiangKeGO.SetActive(false);
                BeiKeGO.SetActive(true);
                break;
            case 1:
                XiangKeGO.SetActive(true);
                BeiKeGO.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// Other "Panel" windows are closed first, then the target's active state is flipped and the
    /// map position saved. Calling it on an open window therefore closes it.
    /// </summary>
    public void OpenCloseUI(GameObject gameObject)
    {
        CloseOtherWindows(gameObject);
        bool isActive = !gameObject.activeSelf;
        gameObject.SetActive(isActive);
        diTuZuoBiao_Y = diTuTransform.localPosition.y;
        print(diTuZuoBiao_Y);
        ObscuredPrefs.SetFloat("DiTuZuoBiao_Key", diTuZuoBiao_Y);
    }
    public void CloseOtherWindows(GameObject  _windows)
    {
        // FindGameObjectsWithTag returns only active objects, so inactive panels are not touched.
        GameObject[] go = GameObject.FindGameObjectsWithTag("Panel");
        for (int i = 0; i < go.Length; i++)
        {
            if (go[i] == _windows)
                continue;
            go[i].SetActive(false);
        }
    }
	//打开宠物图鉴
	 public GameObject chongWuTuJianGO;
    /// <summary>
    /// Toggles the compendium through OpenCloseUI and then selects the carried pet's element and
    /// number, or 0, 0 when none is carried. The selection still runs if the toggle just closed the
    /// panel.
    /// </summary>
    public void OpenChongWuTuJian()
    {
        OpenCloseUI(chongWuTuJianGO);
        if (ChongWuPool.Instens.XieDaiChongWu == null)
        {
            chongWuTuJianGO.GetComponent<ChongWuUI>().
               OpenChongWuXinXi(0, 0);
        }
        else
        {
            int ShuXing = (int)ChongWuPool.Instens.XieDaiChongWu.ShuXing;
            int ChongWuBianHao = ChongWuPool.Instens.ChongWuBianHao(ChongWuPool.Instens.XieDaiChongWu);
            chongWuTuJianGO.GetComponent<ChongWuUI>().
                OpenChongWuXinXi(ShuXing, ChongWuBianHao);
        }
    }
    public void JinRuBaMao()
    {
        // These loads use scene names, which must be present in the build settings.
        SceneManager.LoadScene("Level_BaMao");
    }
    public void JinRuWaWaJi()
    {
        SceneManager.LoadScene("Level_WaWaJi");
    }
    public void ZuoBiGuanKa()
    {
        SceneManager.LoadScene("Level_ZuoBi");
    }
    //生产
    //打开派遣界面
    [SerializeField]
    private GameObject shengChanUIGO;
    [SerializeField]
    private ZhaoMuManager zhaoMuManager;
    public void OpenPaiQianDaTing(int l, int n)
    {
        shengChanUIGO.SetActive(true);
        // Moving the recruit panel to the last sibling makes it draw above its siblings.
        zhaoMuManager.gameObject.GetComponent<RectTransform>().SetAsLastSibling();
        zhaoMuManager.JinRuPaiQian(l, n);
    }
    //抓宠物场景
    [SerializeField]
    private GameObject chongWuUI;
    /// <summary>
    /// Hides the calling panel, shows the pet UI and loads the catch scene 0.5 s later through a
    /// name-based Invoke.
    /// </summary>
    public void GoChongWuSence(GameObject g)
    {
        g.SetActive(false);
        chongWuUI.SetActive(true);
        Invoke("JinRuZhuaChongSence", 0.5f);
    }
    void JinRuZhuaChongSence()
    {
        SceneManager.LoadScene("Level_ChongWu");
    }
    public void CloseChongWuSence()
    {
        // The main track fades to full volume over 2.5 s. The pet track's fade is started, but the
        // following StopChongWuBGM pauses it at once when it is playing.
        BGM.DOFade(1f, 2.5f);
        chongWuBGM.DOFade(0, 2.5f);
        StopChongWuBGM();
        chongWuUI.SetActive(false);
    }
    //魔石窟场景
    public void GoMoShiKu()
    {
        SceneManager.LoadScene("Level_MoShiKu");
    }
    //初始化神器的UI
    [SerializeField]
    public GameObject  shenQiTiShiGO;
    private Image tiShiJiNengIconImage;
    private Text tiShiJiNengName_Text;
    private Text tiShiJiNengNeiRong_Text;
    private Text tiShiJieSuo_Text;
    /// <summary>
    /// Caches the tooltip children by path. It must run before OpenShenQiTiShi, which Start
    /// ensures, and the child names must match exactly.
    /// </summary>
    void InitShenQiTiShi()
    {
        tiShiJiNengIconImage = shenQiTiShiGO.transform.Find("Icon_JiNeng").GetComponent<Image>();
        tiShiJiNengName_Text = shenQiTiShiGO.transform.Find("JiNeng_Name_Text").GetComponent<Text>();
        tiShiJiNengNeiRong_Text = shenQiTiShiGO.transform.Find("JiNeng_NeiRong_Text").GetComponent<Text>();
        tiShiJieSuo_Text = shenQiTiShiGO.transform.Find("JieSuo_Image/Text").GetComponent<Text>();
    }
    float tiShiTime;
    bool tiShiIsOen;
    /// <summary>
    /// Resets the timer, so opening the tooltip again restarts its 5-second countdown.
    /// </summary>
    public void OpenShenQiTiShi(Sprite icon, string name, string neiRong, int jieSuo)
    {
        tiShiJiNengIconImage.sprite = icon;
        tiShiJiNengName_Text.text = name;
        tiShiJiNengNeiRong_Text.text = neiRong;
        tiShiJieSuo_Text.text = "解锁等级：" + jieSuo;
        tiShiTime = 0;
        shenQiTiShiGO.SetActive(true);
        tiShiIsOen = true;
    }
    /// <summary>
    /// Called from Update; Time.deltaTime is scaled time, so the 5-second close slows or stops with
    /// Time.timeScale.
    /// </summary>
    void UpdateCloseTiShi()
    {
        if (tiShiIsOen)
        {
            tiShiTime += Time.deltaTime;
            if (tiShiTime >= 5)
            {
                CloseShenQiTiShi();
            }
        }
    }
    public void CloseShenQiTiShi()
    {
        shenQiTiShiGO.SetActive(false);
        tiShiIsOen = false;
        tiShiTime = 0;
    }
    [SerializeField]
    private RectTransform guanKaUI;
    //UI适配
    int width;
    int height;
    float muCaiCD;
    float kuangShiCD;
    //开始界面切换
    public void Loading()
    {
        // Stages up to 61 save the chosen stage and go through the loading scene; 62 and above
        // only show a message.
        if (PlayerDataModel.GetInstance().LoadLevel_Int < 62)
        {
            PlayerDataModel.GetInstance().SaveLoadLevel();
            SceneManager.LoadScene("Level_Loading");
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("敬请期待");
        }

    }
    /// <summary>
    /// The prefs flags are loaded before OpenPingJieUI and OpenYinDao, which would otherwise read
    /// the default 0. InitShenQiTiShi runs here so the tooltip fields exist before any open call.
    /// </summary>
    void Start()
    {
        SetPingMu();
        print("长宽比：" + GetScreenWH());
        InitShenQiTiShi();
        PlayerDataModel.Init();
        // Keeps the screen from dimming while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        isJingYin = ObscuredPrefs.GetInt("JingYin_Key", 0);
        if (isJingYin == 1)
        {
            BGM.mute = true;
            chongWuBGM.mute = true;
            chongWuYinXiao.mute = true;
        }
        else
        {
            BGM.mute = false;
            chongWuBGM.mute = false;
            chongWuYinXiao.mute = false;
        }
        diTuZuoBiao_Y = ObscuredPrefs.GetFloat("DiTuZuoBiao_Key", 2500);
        diTuTransform.localPosition = new Vector3(0, diTuZuoBiao_Y, 0);
        isPingLun = ObscuredPrefs.GetInt("PingLun_Key", 0);
        OpenPingJieUI();
        isYinDao = ObscuredPrefs.GetInt("YinDao_Key", 0);
        OpenYinDao();
        SetDiTuJianZhuText();
        //添加后台离线资源
        LiXianZiYuan();
    }
    //保存
    public void Save()
    {
        ShuJuDate.Instance.SaveGame();

    }
    /// <summary>
    /// Hands offline resource collection to ShengChanDataController; Start calls it last.
    /// </summary>
    void LiXianZiYuan()
    {
        ShengChanDataController.Instance.HouTaiLiXianZiYuan();
        Debug.Log("关卡界面获取离线资源");
    }


    //UI刘海屏适配
    private float GetScreenWH()
    {
        width = Screen.width;
        height = Screen.height;
        return (float)width / (float)height;
    }
    /// <summary>
    /// Narrow screens, ratio 0.5 or less, flagged isQuanMianPing have the panel's top edge pulled
    /// down 70 units; 1080 × 1920, at 0.5625, keeps 0.
    /// </summary>
    public void SetPingMu()
    {
        if (GetScreenWH() <= 0.5 && PlayerDataModel.GetInstance().isQuanMianPing)
        {
            guanKaUI.offsetMax = new Vector2(guanKaUI.offsetMax.x, -70);
        }
        else
        {
            guanKaUI.offsetMax = new Vector2(guanKaUI.offsetMax.x, 0);
        }
    }
    //背景音乐开关
    public void CloseBGM()
    {
        BGM.mute = true;
        chongWuBGM.mute = true;
        chongWuYinXiao.mute = true;
        isJingYin = 1;
        ObscuredPrefs.SetInt("JingYin_Key", isJingYin);
    }
    public void OpenBGM()
    {
        BGM.mute = false;
        chongWuBGM.mute = false;
        chongWuYinXiao.mute = false;
        isJingYin = 0;
        ObscuredPrefs.SetInt("JingYin_Key", isJingYin);
    }
    //播放宠物音效
    public void PlayChongWuYinXiao(AudioClip c)
    {
        chongWuYinXiao.clip = c;
        chongWuYinXiao.Play();
    }
    public void PlayChongWuBGM()
    {
        // Int Random.Range excludes the upper bound, so any clip in the array can play; an empty
        // array would index out of range.
        chongWuBGM.clip = chongWuYinYue[UnityEngine.Random.Range(0, chongWuYinYue.Length)];
        chongWuBGM.Play();
    }
    public void CloseChongWuBGM()
    {
        // Only tweens volume to 0 over 1.5 s; playback continues silently.
        chongWuBGM.DOFade(0f, 1.5f);

    }
    public void XinTiaoSheng()
    {
        chongWuYinXiao.clip = xinTiao;
        chongWuYinXiao.Play();
    }
    public void StopChongWuBGM()
    {
        // Pause keeps the playback position; PlayChongWuBGM assigns a new clip before playing.
        if (chongWuBGM.isPlaying)
        {
            chongWuBGM.Pause();
        }
    }
    public void OnClickTuCao()
    {
        // AnZhuoQuDaoID 0 selects the first store page and any other value the second;
        // OnClickGengDuo uses the same split.
        if (PlayerDataModel.GetInstance().AnZhuoQuDaoID == 0)
        {
                      Application.OpenURL("https://reviews.example/app/review");
        }
        else
        {
            Application.OpenURL("https://store.example/apps/details");
        }
    }
    public void OnClickGengDuo()
    {
        if (PlayerDataModel.GetInstance().AnZhuoQuDaoID == 0)
        {
            Application.OpenURL("https://reviews.example/developer");
        }
        else
        {
            Application.OpenURL("https://store.example/apps/developer");
        }
    }
    void SetZhanDouLiText()
    {
        // GetZhanDouLi is called before ZhanDouLi is read for display.
        PlayerDataModel.GetInstance().GetZhanDouLi();
        zhanDouLiText.text = PlayerDataModel.HumanReadableByteCount(PlayerDataModel.GetInstance().ZhanDouLi);
    }
    void Update()
    {
        SetZhanDouLiText();
        // The catch counter shows only after the pet unlock, with catches left and at least one
        // catchable pet.
        if (PlayerDataModel.GetInstance().GuanKaLevel > 49 && ChongWuPool.Instens.ZhuaCiShu > 0 && ChongWuPool.Instens.KeZhuaChongWu.Count > 0)
        {
            keZhuaChongWuGO.SetActive(true);
            keZhuaShutext.text = ChongWuPool.Instens.ZhuaCiShu + "/" + ChongWuPool.Instens.ZhuaCiShuMax;
        }
        else
        {
            keZhuaChongWuGO.SetActive(false);
        }
        // The owned-pet counter and the carried-pet element both depend on owning at least one
        // pet.
        if (PlayerDataModel.GetInstance().GuanKaLevel > 49 && ChongWuPool.Instens.YiYouShuLiang > 0)
        {
            chongWuShuGO.SetActive(true);
            chongWuShuText.text = ChongWuPool.Instens.YiYouShuLiang + "/" + ChongWuPool.Instens.SuoYouChongWu.Count;
            if (ChongWuPool.Instens.XieDaiChongWu != null)
            {
                xieDaiChongWuGO.SetActive(true);
                shuXingText.text = ChongWuPool.Instens.XieDaiChongWu.ShuXing_String;
                shuXingImage.sprite = ChongWuPool.Instens.XieDaiChongWu.ShuXingSprite;
            }
            else
            {
                xieDaiChongWuGO.SetActive(false);
            }
        }
        else
        {
            chongWuShuGO.SetActive(false);
        }
        UpdateCloseTiShi();
        ExpText.text = PlayerDataModel.HumanReadableByteCount(PlayerDataModel.GetInstance().EXP);
        baoShiText.text = PlayerDataModel.GetInstance().BaoShi.ToString();
        // The string on the left makes + '/' join the char as text, giving output such as
        // "1.2K/5K".
        muCaiText.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().MuCaiShuLiang) + '/' +
            PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().FaMuChangKuCun_Max);
        kuangShiText.text = PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiShuLiang) + '/' +
            PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiChangKuCun_Max);
        renKouText.text = ShengChanDataModel.GetInstance().RenKou_JiaYuan + "/" + ShengChanDataModel.GetInstance().JiaYuanRenKouMax;
        if (PlayerDataModel.GetInstance().GuanKaLevel > 49)
        {
            siLiaoGO.SetActive(true);
            siLiaoText.text = PlayerDataModel.GetInstance().ChongWuSiLiao + "/" + PlayerDataModel.GetInstance().ChongWuSiLiao_Max;
        }
        else
        {
            siLiaoGO.SetActive(false);
        }
        // On Android the back button is reported as KeyCode.Escape, so it also opens the exit
        // prompt.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            TuiChuTiShiGO.SetActive(true);
        }
    }
    public void TuiChuYouXi()
    {
        // Saves the production timestamp before quitting; Application.Quit has no effect in the
        // Editor.
        ShengChanDataModel.GetInstance().SaveTime();
        Application.Quit();
    }
    //稀有度颜色
    public Color XiYouColor(XiYouDu x)//=普通，优秀，史诗，传说
    {
        // Maps the four rarities to display colours; unknown values fall back to the same grey as
        // PuTong.
        switch (x)
        {
            case XiYouDu.PuTong:
                return new Color(0.5f, 0.5f, 0.5f);
            case XiYouDu.XiYou:
                return new Color(0, 0.4f, 0.7f);
            case XiYouDu.ShiShi:
                return new Color(0.7f, 0, 0.8f);
            case XiYouDu.ChuanShuo:
                return new Color(0.8f, 0.7f, 0);
            default:
                return new Color(0.5f, 0.5f, 0.5f);
        }
    }

}
