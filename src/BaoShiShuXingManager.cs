/*
 * Drives a gem bag panel for one of six heroes: it shows the selected gem's stats and costs,
 * upgrades it, and breaks it down one at a time or in bulk by rarity. Game data comes from
 * ShenQiBaoShiDateModel.Instens and MoShiKuManager.Instens. The slots under geZiFuJiGO are filled
 * by index through BaoShiGeZi.SetBaoShi, and they call XianShiBaoShiXinXi to make their gem the
 * current one. The class shares heroId, geZiId, baoShiClass and xiYouDuXuanZe across its methods,
 * and uses its events to ask slots to hide selection, refresh or remove a gem. Awake publishes the
 * instance, Start wires the buttons and selects hero 1, and OnEnable redraws the panel each time
 * it is shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宝石属性界面管理脚本
/// </summary>
public class BaoShiShuXingManager : MonoBehaviour
{
    /// <summary>
    /// 宝石的名字
    /// </summary>
    public Text baoShiNameText;
    /// <summary>
    /// 宝石的等级
    /// </summary>
    public Text baoShiLevelText;
    /// <summary>
    /// 宝石为武器加成
    /// </summary>
    public Text baoShiJiaCheng_WQText;
    /// <summary>
    /// 宝石为防具加成
    /// </summary>
    public Text baoShiJiaCheng_FJText;
    /// <summary>
    /// 宝石升级需要的魔石数
    /// </summary>
    public Text baoShiNeedMoShiText;
    /// <summary>
    /// 宝石升级碎片数
    /// </summary>
    public Text baoShiNeedSuiPianText;
    /// <summary>
    /// 宝石分解获得的魔石数
    /// </summary>
    public Text baoShiHuoDeMoShiText;
    /// <summary>
    /// 宝石分解获得的碎片数
    /// </summary>
    public Text baoShiHuoDeSuiPianText;
    /// <summary>
    /// 宝石袋里宝石数和上限
    /// </summary>
    public Text baoShiRongLiangText;
    /// <summary>
    /// 宝石袋名字
    /// </summary>
    public Text taiTouText;
    /// <summary>
    /// 碎片数
    /// </summary>
    public Text suiPianShuText;
    /// <summary>
    /// 魔石数
    /// </summary>
    public Text moShiShuText;
    /// <summary>
    /// 确认分解获得碎片
    /// </summary>
    public Text queRenSuiPianText;
    /// <summary>
    /// 确认分解获得魔石数
    /// </summary>
    public Text queRenMoShiText;
    /// <summary>
    /// 确认分解的宝石名字
    /// </summary>
    public Text queRenBaoShiNameText;
    /// <summary>
    /// 升级成功率
    /// </summary>
    public Text chengGongLvText;

    /// <summary>
    /// 宝石分解按钮
    /// </summary>
    public Button fenJieButton;
    /// <summary>
    /// 宝石升级按钮
    /// </summary>
    public Button shengJiButton;
    /// <summary>
    /// 确认分解
    /// </summary>
    public Button queDingFenJieButton;
    /// <summary>
    /// 分解取消
    /// </summary>
    public Button houHuiButton;
    /// <summary>
    /// 一键分解按钮
    /// </summary>
    public Button yiJianFenJieButton;

    /// <summary>
    /// 确认分解界面
    /// </summary>
    public GameObject QueRenFenJieUIGo;
    /// <summary>
    /// 一键分解界面
    /// </summary>
    public GameObject YiJianFenJieUIGO;

    /// <summary>
    /// 宝石图标类
    /// </summary>
    public BaoShiIconClass baoShiIconClass;

    /// <summary>
    /// 英雄ID 1~6
    /// </summary>
    private int heroId = 1;
    /// <summary>
    /// 格子ID
    /// </summary>
    private byte geZiId;

    /// <summary>
    /// 宝石类
    /// </summary>
    private ShenQiBaoShiClass baoShiClass = ShenQiBaoShiDateModel.BaoShi_null;

    /// <summary>
    /// 取获取英雄ID ，1~6
    /// </summary>
    public int HeroId { get { return heroId; } }
    /// <summary>
    /// 获取格子ID
    /// </summary>
    public byte GeZiId { get { return geZiId; } }

    /// <summary>
    /// 格子父级
    /// </summary>
    public GameObject geZiFuJiGO;

    /// <summary>
    /// 格子游戏物体数组
    /// </summary>
    GameObject[] baoShiGeZiGOs;

    /// <summary>
    /// 隐藏 选中效果委托
    /// </summary>
    public delegate void YinCangXuanZe();
    /// <summary>
    /// Raised at the start of XianShiBaoShiXinXi, before the newly chosen gem is displayed, so the
    /// previous selection highlight can be cleared.
    /// </summary>
    public event YinCangXuanZe yinCangXuanZe;

    /// <summary>
    /// 强制隐藏 选中效果委托
    /// </summary>
    public delegate void QiangZhiYinCang();
    /// <summary>
    /// Raised with a null check by SetHeroId and after a bulk breakdown, just before the panel is
    /// reset, so every slot clears its highlight.
    /// </summary>
    public event QiangZhiYinCang qiangZhiYinCang;

    /// <summary>
    /// 更新宝石信息委托
    /// </summary>
    public delegate void GengXinBaoShiXinXi();
    /// <summary>
    /// Raised after a successful upgrade, so the displayed gem's details can be redrawn with its
    /// new level.
    /// </summary>
    public event GengXinBaoShiXinXi gengXinBaoShiXinXi;

    /// <summary>
    /// 更新宝石格子图标委托
    /// </summary>
    public delegate void GengXinBaoShiIcon();
    /// <summary>
    /// Raised after a successful upgrade, together with gengXinBaoShiXinXi, so the slot icon
    /// reflects the upgraded gem.
    /// </summary>
    public event GengXinBaoShiIcon gengXinBaoShiIcon;

    /// <summary>
    /// 分解隐藏宝石委托
    /// </summary>
    public delegate void FenJieYinCangBaoShi();
    /// <summary>
    /// Raised with a null check after a single gem is broken down, before the panel returns to
    /// placeholders, so the emptied slot can hide the gem.
    /// </summary>
    public event FenJieYinCangBaoShi fenJieYinCangBaoShi;


    /// <summary>
    /// 初始化数据
    /// </summary>
    private void ChuShiShuJu()
    {
        // Every stat field goes back to placeholders and both buttons are disabled. Upgrade and
        // breakdown cannot be clicked again until XianShiBaoShiXinXi shows a gem, even though
        // baoShiClass keeps its last value.
        fenJieButton.interactable = shengJiButton.interactable = false;
        baoShiNameText.color = Color.gray;
        baoShiNameText.text = "???";
        baoShiLevelText.text = "等级：???";
        baoShiJiaCheng_WQText.text = "武器加成：???";
        baoShiJiaCheng_FJText.text = "防具加成：???";
        chengGongLvText.text = baoShiNeedSuiPianText.text = baoShiNeedMoShiText.text = baoShiHuoDeMoShiText.text = baoShiHuoDeSuiPianText.text = "???";
        // Clears any red shortage colouring left on the shard cost by the last displayed gem.
        baoShiNeedSuiPianText.color = Color.white;
        // Shard and magic stone counters show real totals even in the placeholder state.
        GengXinSuiPianShuText();
        baoShiRongLiangText.text = "???";
        taiTouText.text = "????";
    }
    /// <summary>
    /// 更新碎片数和魔石数UI
    /// </summary>
    private void GengXinSuiPianShuText()
    {
        // The shard total comes from the gem model, while the magic stone total comes from a
        // separate manager.
        suiPianShuText.text = ShenQiBaoShiDateModel.Instens.BaoShiSuiPian.ToString();
        moShiShuText.text = MoShiKuManager.Instens.MoShiShuLiang.ToString();
    }
    /// <summary>
    /// 设置宝石英雄ID  1~6
    /// </summary>
    /// <param name="hId"></param>
    public void SetHeroId(int hId)
    {
        // Clears the highlight for the previous hero's slots before the hero changes.
        if (qiangZhiYinCang != null)
        {
            qiangZhiYinCang();
        }
        // heroId must be set before the two refresh calls below, because both of them read it.
        heroId = hId;
        ChuShiShuJu();
        GengXinNameHeRongLiang();
        GengXinBaoShi();
    }
    /// <summary>
    /// 更新宝石袋名字  容量
    /// </summary>
    private void GengXinNameHeRongLiang()
    {
        int shuliang;
        string daiName;
        // Maps hero ids 1 to 6 to that hero's gem list and bag title. Any other id shows a count
        // of 0 with the first bag's title.
        switch (HeroId)
        {
            case 1:
                shuliang = ShenQiBaoShiDateModel.Instens.Hero01BaoShiList.Count;
                daiName = "红宝石袋";
                break;
            case 2:
                shuliang = ShenQiBaoShiDateModel.Instens.Hero02BaoShiList.Count;
                daiName = "绿宝石袋";
                break;
            case 3:
                shuliang = ShenQiBaoShiDateModel.Instens.Hero03BaoShiList.Count;
                daiName = "蓝宝石袋";
                break;
            case 4:
                shuliang = ShenQiBaoShiDateModel.Instens.Hero04BaoShiList.Count;
                daiName = "黄宝石袋";
                break;
            case 5:
                shuliang = ShenQiBaoShiDateModel.Instens.Hero05BaoShiList.Count;
                daiName = "紫宝石袋";
                break;
            case 6:
                shuliang = ShenQiBaoShiDateModel.Instens.Hero06BaoShiList.Count;
                daiName = "玉石袋";
                break;
            default:
                shuliang = 0;
                daiName = "红宝石袋";
                break;

        }
        // Shows the count against the shared bag capacity, for example 12 gems with a cap of 50
        // gives "12/50".
        baoShiRongLiangText.text = shuliang + "/" + ShenQiBaoShiDateModel.Instens.BaoShiDaiMax;
        taiTouText.text = daiName;

    }
    /// <summary>
    /// 显示宝石信息  宝石 格子ID
    /// </summary>
    /// <param name="baoShi"></param>
    public void XianShiBaoShiXinXi(ShenQiBaoShiClass baoShi, byte geZiId)
    {
        // Stores the gem and its slot so that the upgrade and breakdown handlers act on this gem
        // later.
        baoShiClass = baoShi;
        this.geZiId = geZiId;
        yinCangXuanZe();
        fenJieButton.interactable = true;
        // This value is overwritten by the level branch further down, which has the final say.
        shengJiButton.interactable = (baoShiClass.baoShiLevel < ShenQiBaoShiDateModel.Instens.BaoShiLevelMax);
        baoShiNameText.color = ShenQiBaoShiDateModel.Instens.BaoShiXiYouYanSe(baoShiClass.baoShiXiYouDu);
        baoShiNameText.text = ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShiClass);

        baoShiLevelText.text = "等级：" + baoShiClass.baoShiLevel;
        // ChuanShuo and YuanGu gems show a multiplier by dividing the bonus by 1000, so 1500
        // displays as "x1.5倍". Other rarities show the raw value as a flat "+" bonus. The weapon
        // and armour lines use the same value.
        if (baoShiClass.baoShiXiYouDu == BaoShiXiYouDu.ChuanShuo || baoShiClass.baoShiXiYouDu == BaoShiXiYouDu.YuanGu)
        {
            baoShiJiaCheng_WQText.text = "武器加成：x" + (float)ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShiClass) / 1000f + "倍";
            baoShiJiaCheng_FJText.text = "防具加成：x" + (float)ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShiClass) / 1000f + "倍";
        }
        else
        {
            baoShiJiaCheng_WQText.text = "武器加成：+" + ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShiClass);
            baoShiJiaCheng_FJText.text = "防具加成：+" + ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShiClass);
        }
        // At or above the level cap there is no upgrade, so the costs and success rate show
        // placeholders.
        if (baoShiClass.baoShiLevel >= ShenQiBaoShiDateModel.Instens.BaoShiLevelMax)
        {
            baoShiNeedSuiPianText.text ="???";
            baoShiNeedMoShiText.text = "???";
            baoShiNeedSuiPianText.color =  baoShiNeedMoShiText.color = Color.white;
            shengJiButton.interactable = false;
            chengGongLvText.text = "???";
        }
        else
        {
            baoShiNeedSuiPianText.text = "-" + ShenQiBaoShiDateModel.Instens.GetLevelUpSuiPianShu(baoShiClass);
            baoShiNeedMoShiText.text = "-" + ShenQiBaoShiDateModel.Instens.GetLevelUpMoShi(baoShi);
            // A cost turns red when the player holds less than it requires.
            baoShiNeedSuiPianText.color = (ShenQiBaoShiDateModel.Instens.BaoShiSuiPian >= ShenQiBaoShiDateModel.Instens.GetLevelUpSuiPianShu(baoShiClass) ? Color.white : Color.red);
            // The magic stone total is cast to ulong so it can be compared with the cost.
            baoShiNeedMoShiText.color = ((ulong)MoShiKuManager.Instens.MoShiShuLiang >= ShenQiBaoShiDateModel.Instens.GetLevelUpMoShi(baoShi) ? Color.white : Color.red);
            // The button stays enabled even when resources are short. In that case the model's
            // BaoShiLevelUp result of 0 produces the shortage message instead.
            shengJiButton.interactable = true;
            // The rate is treated as a fraction, so 0.25 displays as "25.00%".
            chengGongLvText.text = (ShenQiBaoShiDateModel.Instens.GetLevelUpChengGongLv(baoShiClass) * 100).ToString("0.00") + "%";
        }
        baoShiHuoDeSuiPianText.text = "+" + ShenQiBaoShiDateModel.Instens.GetFenJieSuiPianShu(baoShiClass);
        baoShiHuoDeMoShiText.text = "+" + ShenQiBaoShiDateModel.Instens.GetFenJieMoShiShu(baoShiClass);
    }
    /// <summary>
    /// 更新宝石格子
    /// </summary>
    public void GengXinBaoShi()
    {
        //更新宝石
        byte geZiID = 0;
        // Children are numbered 0, 1, 2 and so on in hierarchy order, and that number is the slot
        // id passed with the hero id.
        foreach (Transform g in geZiFuJiGO.transform)
        {
            g.gameObject.GetComponent<BaoShiGeZi>().SetBaoShi(heroId, geZiID++);
        }
    }

    /// <summary>
    /// 炼化宝石
    /// </summary>
    public void BaoShiLevelUp()
    {
        // Result codes from the model: 1 means success, 0 means not enough shards or magic stones,
        // and -1 means the attempt failed. Any other value is reported as the level cap.
        int jieGuo = ShenQiBaoShiDateModel.Instens.BaoShiLevelUp(baoShiClass);
        if (jieGuo == 1)
        {
            TiShiManager.Instens.SetTiShi("升级成功\n" + ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShiClass) + " 等级+1");
            GengXinSuiPianShuText();
            // Only a success refreshes the gem's details and icon through the events.
            gengXinBaoShiXinXi();
            gengXinBaoShiIcon();
        }
        else if (jieGuo == 0)
        {
            TiShiManager.Instens.SetCuoWuTiShi("宝石碎片或者魔石不足！");
        }
        else if (jieGuo == -1)
        {
            TiShiManager.Instens.SetCuoWuTiShi("很遗憾！宝石升级失败！");
            // After a failed attempt only the resource counters are refreshed, while the gem
            // display is left as it was.
            GengXinSuiPianShuText();
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("宝石等级上限！");
        }
    }

    /// <summary>
    /// 打开确认分解页面
    /// </summary>
    public void OpenQueRenFenJieUI()
    {
        // Equipped gems are refused before the confirmation dialog opens.
        if (baoShiClass.isZhuangBei == true)
        {
            TiShiManager.Instens.SetCuoWuTiShi("该宝石正在装备中，不能分解！");
        }
        else
        {
            // The dialog repeats the gem's icon, name and breakdown yield so the player can
            // confirm.
            QueRenFenJieUIGo.SetActive(true);
            baoShiIconClass.SetBaoShiIcon(baoShiClass);
            queRenBaoShiNameText.text = ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShiClass);
            queRenSuiPianText.text = "+" + ShenQiBaoShiDateModel.Instens.GetFenJieSuiPianShu(baoShiClass);
            queRenMoShiText.text = "+" + ShenQiBaoShiDateModel.Instens.GetFenJieMoShiShu(baoShiClass);
        }
    }
    /// <summary>
    /// 取消分解宝石
    /// </summary>
    public void CloseQueRenUI()
    {
        QueRenFenJieUIGo.SetActive(false);
    }
    /// <summary>
    /// 关闭游戏物体
    /// </summary>
    public void CloseUI(GameObject g)
    {
        g.SetActive(false);
        // Closing a panel through this handler also sets the game clock back to normal speed.
        Time.timeScale = 1f;
    }
    /// <summary>
    /// 分解宝石
    /// </summary>
    public void FenJieBaoShi()
    {
        // The confirmation dialog closes first, whatever the outcome.
        CloseQueRenUI();
        // BaoShi_null is the marker for no gem, and it is also the initial value of baoShiClass.
        if (baoShiClass != ShenQiBaoShiDateModel.BaoShi_null)
        {
            if (ShenQiBaoShiDateModel.Instens.FenSuiBaoShi(baoShiClass))
            {
                // The yield is read again from baoShiClass after FenSuiBaoShi succeeds, using the
                // same gem object.
                TiShiManager.Instens.SetTiShi("获得宝石碎片:+" + ShenQiBaoShiDateModel.Instens.GetFenJieSuiPianShu(baoShiClass));
                GengXinSuiPianShuText();
                if (fenJieYinCangBaoShi != null)
                {
                    fenJieYinCangBaoShi();
                }
                // The slots are not rebuilt here. The fenJieYinCangBaoShi subscribers handle the
                // removed gem, and this method resets the stats and the bag count.
                ChuShiShuJu();
                GengXinNameHeRongLiang();
            }
            else
            {
                // A false result from FenSuiBaoShi is reported as the shard cap being reached.
                TiShiManager.Instens.SetCuoWuTiShi("宝石碎片数量上限！");
            }
        }
    }
    /// <summary>
    /// 打开一键分解
    /// </summary>
    public void OpenYiJianFenJie()
    {

        YiJianFenJieUIGO.SetActive(true);
        // The bulk breakdown window is opened for the current hero.
        YiJianFenJieUIGO.GetComponent<YiJianFenJieUI>().OpenUI(HeroId);
    }
    /// <summary>
    /// 一键分解宝石
    /// </summary>
    public void YiJianFenJie()
    {
        // Element 0 is the shard yield and element 1 is the magic stone yield for the rarities
        // ticked in xiYouDuXuanZe. Both are read before the breakdown so the amounts match the
        // gems about to be removed.
        ulong suipian = ShenQiBaoShiDateModel.Instens.GetYiJianFenJieShu(HeroId, xiYouDuXuanZe)[0];
        ulong moshi = ShenQiBaoShiDateModel.Instens.GetYiJianFenJieShu(HeroId, xiYouDuXuanZe)[1];
        // A shard yield of zero is taken to mean no gem of the chosen rarities exists.
        if (suipian == 0)
        {
            TiShiManager.Instens.SetCuoWuTiShi("没有特定稀有度的宝石可以分解！");
        }
        else
        {
            ShenQiBaoShiDateModel.Instens.YiJianFenJieBaoShi(HeroId, xiYouDuXuanZe);
            TiShiManager.Instens.SetTiShi("宝石碎片+" + suipian);
            // The magic stone notice appears only when the yield is non-zero.
            if (moshi > 0)
                TiShiManager.Instens.SetTiShi("魔石+" + moshi);
            // After a bulk breakdown the selection is cleared and every slot is rebuilt, because
            // many slots may have changed.
            if (qiangZhiYinCang != null)
            {
                qiangZhiYinCang();
            }
            ChuShiShuJu();
            GengXinNameHeRongLiang();
            GengXinBaoShi();
            CloseYiJianFenJie();
        }
    }
    /// <summary>
    /// 关闭一键分解
    /// </summary>
    public void CloseYiJianFenJie()
    {
        YiJianFenJieUIGO.SetActive(false);
    }

    /// <summary>
    /// 一键分解稀有度选择
    /// </summary>
    public bool[] xiYouDuXuanZe = new bool[6];



    /// <summary>
    /// 单例化
    /// </summary>
    public static BaoShiShuXingManager Instens { get; private set; }
    /// <summary>
    /// Publishes this component as the shared instance. If several exist, the last one to wake
    /// wins.
    /// </summary>
    void Awake()
    {
        Instens = this;
    }


    // Use this for initialization
    void Start()
    {
        // The buttons are wired in code, and then hero 1 is selected so the slots and bag header
        // are filled.
        shengJiButton.onClick.AddListener(BaoShiLevelUp);
        fenJieButton.onClick.AddListener(OpenQueRenFenJieUI);
        queDingFenJieButton.onClick.AddListener(FenJieBaoShi);
        yiJianFenJieButton.onClick.AddListener(OpenYiJianFenJie);
        houHuiButton.onClick.AddListener(CloseQueRenUI);
        SetHeroId(1);
    }
    private void OnEnable()
    {
        // Each time the panel is enabled, it returns to placeholders and reloads the current
        // hero's slots and bag count.
        ChuShiShuJu();
        GengXinNameHeRongLiang();
        GengXinBaoShi();
    }
}
