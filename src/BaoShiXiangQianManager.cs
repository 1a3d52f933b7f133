/*
 * Drives the gem-inlay panel: it lists the gems that match an equipment piece's hero and tier,
 * shows the chosen gem's upgrade, dismantle and bonus figures, and carries out upgrade, dismantle
 * and inlay through ShenQiBaoShiDateModel. ShengChengBaoShi must run first, because it stores the
 * equipment and slot that the later actions read. XianShiBaoShiXinXi then sets the current gem,
 * and each action reads it. Gem icons come from a list-backed pool (GetPrefabs / AddBaoShiUiPool).
 * The four events let other views hide selections, close, or refresh icons when the panel changes
 * state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

public class BaoShiXiangQianManager : MonoBehaviour {
    public delegate void YinCangXuanZe();
    public event YinCangXuanZe yinCangXuanZe;
    public delegate void QiangZhiYinCang();
    public event QiangZhiYinCang qiangZhiYinCang;
    public delegate void GengXinBaoShiIcon();
    public event GengXinBaoShiIcon gengXinBaoShiIcon;
    public delegate void FenJieYinCangBaoShi();
    public event FenJieYinCangBaoShi fenJieYinCangBaoShi;

    public Text baoShiSuiPianText;
    public Text moShiText;
    public Text levelUpNeedSuiPianText;
    public Text levelUpNeedMoShiText;
    public Text levelUpChengGongLvText;
    public Text fenJieZengJiaSuiPianText;
    public Text fenJieZengJiaMoShiText;
    public Text baoShiNameText;
    public Text baoShiJiaChengText;
    public Button levelUpButton;
    public Button fenJieButton;
    public Button queRenFenJieButton;
    public Button guanBiQueRenFenJieButton;
    public Button xiangQianButton;
    public Button guanBiButton;
    public GameObject yiXiangQianGO;
    public GameObject QueRenFenJieUIGO;

    /// <summary>
    /// Slot index on the current equipment, stored by ShengChengBaoShi and sent as the second
    /// element of the inlay array.
    /// </summary>
    private byte dangQianDongID;

    /// <summary>
    /// 生成宝石Prefabs
    /// </summary>
    public GameObject BaoShiUIPrefabs;
    /// <summary>
    /// 宝石Prefabs的父级。
    /// </summary>
    public RectTransform FuJi;

    /// <summary>
    /// 当前选中宝石信息。
    /// </summary>
    private ShenQiBaoShiClass dangQianBaoShi = new ShenQiBaoShiClass();
    private ZhuangBei dangQianZhuangBei = new ZhuangBei();
    /// <summary>
    /// 镶嵌宝石对象池
    /// </summary>
    private List<GameObject> xiangQianBaoShiUIPool = new List<GameObject>();
    /// <summary>
    /// 存放宝石信息的临时数组。
    /// </summary>
    private List<ShenQiBaoShiClass> benJieBaoShiList = new List<ShenQiBaoShiClass>();

    /// <summary>
    /// 宝石镶嵌管理类
    /// </summary>
    public static BaoShiXiangQianManager Instens { get; private set; }
    /// <summary>
    /// Last enabled instance wins; other scripts reach this panel only through Instens.
    /// </summary>
    private void Awake() {
        Instens = this;
    }

    #region 装备信息。
    public ShenQiBaoShiClass DangQianBaoShi {
        get { return dangQianBaoShi; }
    }
    public ZhuangBei DangQianZhuangBei {
        get { return dangQianZhuangBei; }
    }
    #endregion
    #region 当前宝石ID
    /// <summary>
    /// 当前宝石ID
    /// </summary>
    public byte DangQianDongID {
        get { return dangQianDongID; }
    }
    #endregion
    #region 从对象池获取预制并实例化宝石预制体
    /// <summary>
    /// 从对象池获取预制并实例化宝石预制体
    /// </summary>
    public GameObject GetPrefabs {
        // Reuses the oldest pooled icon first; an empty pool makes a fresh copy of
        // BaoShiUIPrefabs, so the pool only saves allocations and never limits how many icons
        // exist.
        get {
            if (xiangQianBaoShiUIPool.Count > 0) {
                GameObject g = xiangQianBaoShiUIPool[0];
                xiangQianBaoShiUIPool.RemoveAt(0);
                return g;
            } else {
                return GameObject.Instantiate(BaoShiUIPrefabs);
            }
        }
    }
    #endregion
    #region 初始化装备信息，生成宝石
    /// <summary>
    /// 初始化装备信息，生成宝石
    /// </summary>
    public void ShengChengBaoShi(ZhuangBei zhuangBei, byte dongId) {
        //装备
        dangQianZhuangBei = zhuangBei;
        // These two values persist after this call and are what XiangQianBaoShi later uses to find
        // the target equipment and slot.
        dangQianDongID = dongId;

        //获取本界宝石并生成在界面上。
        benJieBaoShiList.Clear();
        // HeroId 1 to 6 selects that hero's gem list and keeps only gems whose tier equals the
        // equipment's PinJie; any other HeroId leaves the list empty and no icons are built.
        switch (dangQianZhuangBei.HeroId) {
            case 1:
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero01BaoShiList.Count; i++) {
                    if (ShenQiBaoShiDateModel.Instens.Hero01BaoShiList[i].baoShiPinJie == dangQianZhuangBei.PinJie) {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero01BaoShiList[i]);
                    }
                }
                break;
            case 2:
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero02BaoShiList.Count; i++) {
                    if (ShenQiBaoShiDateModel.Instens.Hero02BaoShiList[i].baoShiPinJie == dangQianZhuangBei.PinJie) {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero02BaoShiList[i]);
                    }
                }
                break;
            case 3:
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero03BaoShiList.Count; i++) {
                    if (ShenQiBaoShiDateModel.Instens.Hero03BaoShiList[i].baoShiPinJie == dangQianZhuangBei.PinJie) {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero03BaoShiList[i]);
                    }
                }
                break;
            case 4:
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero04BaoShiList.Count; i++) {
                    if (ShenQiBaoShiDateModel.Instens.Hero04BaoShiList[i].baoShiPinJie == dangQianZhuangBei.PinJie) {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero04BaoShiList[i]);
                    }
                }
                break;
            case 5:
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero05BaoShiList.Count; i++) {
                    if (ShenQiBaoShiDateModel.Instens.Hero05BaoShiList[i].baoShiPinJie == dangQianZhuangBei.PinJie) {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero05BaoShiList[i]);
                    }
                }
                break;
            case 6:
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero06BaoShiList.Count; i++) {
                    if (ShenQiBaoShiDateModel.Instens.Hero06BaoShiList[i].baoShiPinJie == dangQianZhuangBei.PinJie) {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero06BaoShiList[i]);
                    }
                }
                break;
            default:
                break;
        }

        // Each icon is reparented under FuJi, with scale reset to 1 and anchored position zeroed
        // so pooled objects don't keep old transforms; a layout on FuJi is presumably what spaces
        // them.
        for (int i = 0; i < benJieBaoShiList.Count; i++) {
            GameObject g = GetPrefabs;
            g.SetActive(true);
            g.transform.SetParent(FuJi);
            g.transform.localScale = new Vector3(1, 1, 1);
            g.gameObject.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);

            g.GetComponent<BaoShiIconXiangQian>().SetBaoShiIcon(benJieBaoShiList[i]);
        }
    }
    #endregion
    #region 显示宝石信息
    /// <summary>
    /// 显示宝石信息
    /// </summary>
    public void XianShiBaoShiXinXi(ShenQiBaoShiClass b) {
        // The selection is stored before the event fires so subscribers and the panel refresh both
        // see the new gem.
        dangQianBaoShi = b;

        // Raised without a null check, so at least one subscriber must be registered before any
        // gem is shown.
        yinCangXuanZe();

        GengXinMianBanXinXi();
    }
    #endregion
    #region 更新面板信息
    /// <summary>
    /// 更新面板信息
    /// </summary>
    private void GengXinMianBanXinXi() {
        #region 设置按钮
        // Upgrade stays clickable only below BaoShiLevelMax; dismantle is always enabled once a
        // gem is selected.
        levelUpButton.interactable = dangQianBaoShi.baoShiLevel < ShenQiBaoShiDateModel.Instens.BaoShiLevelMax;
        fenJieButton.interactable = true;
        if (dangQianBaoShi.isZhuangBei) {
            xiangQianButton.gameObject.SetActive(false);
            yiXiangQianGO.SetActive(true);
        } else {
            xiangQianButton.gameObject.SetActive(true);
            xiangQianButton.interactable = true;
            yiXiangQianGO.SetActive(false);
        }
        #endregion
        #region 设置资源信息
        // Cost texts turn red when the need exceeds stock; equal amounts stay white, e.g. need 50
        // fragments with 50 owned is white, 51 is red.
        ulong suiPian = ShenQiBaoShiDateModel.Instens.GetLevelUpSuiPianShu(dangQianBaoShi);
        levelUpNeedSuiPianText.text = "-" + suiPian;
        levelUpNeedSuiPianText.color = suiPian > ShenQiBaoShiDateModel.Instens.BaoShiSuiPian ? Color.red : Color.white;

        ulong moShi = ShenQiBaoShiDateModel.Instens.GetLevelUpMoShi(dangQianBaoShi);
        levelUpNeedMoShiText.text = "-" + moShi;
        levelUpNeedMoShiText.color = moShi > (ulong)MoShiKuManager.Instens.MoShiShuLiang ? Color.red : Color.white;

        // At max level the caption shows the full-level label; otherwise the rate is scaled to
        // percent with two decimals, e.g. 0.355 becomes "升级(35.50%)".
        levelUpChengGongLvText.text = dangQianBaoShi.baoShiLevel >= ShenQiBaoShiDateModel.Instens.BaoShiLevelMax ? "满级" : "升级(" + (ShenQiBaoShiDateModel.Instens.GetLevelUpChengGongLv(dangQianBaoShi) * 100f).ToString("0.00") + "%)";

        fenJieZengJiaSuiPianText.text = "+" + ShenQiBaoShiDateModel.Instens.GetFenJieSuiPianShu(dangQianBaoShi);
        fenJieZengJiaMoShiText.text = "+" + ShenQiBaoShiDateModel.Instens.GetFenJieMoShiShu(dangQianBaoShi);
        #endregion
        #region 宝石效果显示信息
        baoShiNameText.color = ShenQiBaoShiDateModel.Instens.BaoShiXiYouYanSe(dangQianBaoShi.baoShiXiYouDu);
        baoShiNameText.text = ShenQiBaoShiDateModel.Instens.GetBaoShiName(dangQianBaoShi);
        // Bonus is labelled HP only when HpUp is strictly greater than DamageUp; ties fall to
        // attack.
        string leiXing = dangQianZhuangBei.HpUp > dangQianZhuangBei.DamageUp ? "血量" : "攻击";

        // ChuanShuo and YuanGu bonuses are stored in thousandths and shown as a multiplier, e.g.
        // 1500 gives "x1.5倍"; other rarities show the raw value added.
        if (dangQianBaoShi.baoShiXiYouDu == BaoShiXiYouDu.ChuanShuo || dangQianBaoShi.baoShiXiYouDu == BaoShiXiYouDu.YuanGu) {
            baoShiJiaChengText.text = leiXing + "x" + (float)ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(dangQianBaoShi) / 1000 + "倍";
        } else {
            baoShiJiaChengText.text = leiXing + "+" + ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(dangQianBaoShi);
        }
        #endregion
    }
    #endregion
    #region 初始化数据
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void ChuShiHuaXinXi() {
        // Resets the panel to the no-selection state: placeholder texts, white colours, inlay
        // button visible but every action button disabled.
        baoShiNameText.color = Color.white;
        baoShiJiaChengText.text = baoShiNameText.text = fenJieZengJiaMoShiText.text = fenJieZengJiaSuiPianText.text = levelUpNeedMoShiText.text = levelUpNeedSuiPianText.text = "???";
        levelUpNeedSuiPianText.color = levelUpNeedMoShiText.color = Color.white;
        yiXiangQianGO.SetActive(false);
        xiangQianButton.gameObject.SetActive(true);
        xiangQianButton.interactable = fenJieButton.interactable = levelUpButton.interactable = false;
    }
    #endregion
    #region 宝石升级
    /// <summary>
    /// 宝石升级
    /// </summary>
    public void BaoShiLevelUp() {
        // The model returns -1 for a failed roll, 0 for too few resources, 1 for success, and any
        // other value is treated as the level cap.
        switch (ShenQiBaoShiDateModel.Instens.BaoShiLevelUp(dangQianBaoShi)) {
            case -1:
                TiShiManager.Instens.SetCuoWuTiShi("很遗憾！宝石升级失败！");
                // A failed roll still refreshes the figures, while the shortage and cap cases
                // leave the panel untouched.
                GengXinMianBanXinXi();
                break;
            case 0:
                TiShiManager.Instens.SetCuoWuTiShi("宝石碎片或者魔石不足！");
                break;
            case 1:
                TiShiManager.Instens.SetTiShi("升级成功\n" + ShenQiBaoShiDateModel.Instens.GetBaoShiName(dangQianBaoShi) + " 等级+1");
                GengXinMianBanXinXi();
                // Only success redraws the resource totals and raises gengXinBaoShiIcon, which has
                // no null check and needs a subscriber.
                GengXinZiYuan();
                gengXinBaoShiIcon();
                break;
            default:
                TiShiManager.Instens.SetCuoWuTiShi("宝石等级上限！");
                break;
        }
    }
    #endregion
    #region 分解宝石

    /// <summary>
    /// 打开确认分解Ui
    /// </summary>
    public void OpenQueRenFenJieUI() {
        // Inlaid gems are blocked here, before the confirm dialog opens, so FenJieBaoShi itself
        // doesn't check isZhuangBei.
        if (dangQianBaoShi.isZhuangBei) {
            TiShiManager.Instens.SetCuoWuTiShi("该宝石正在装备中，不能分解！");
        } else {
            QueRenFenJieUIGO.SetActive(true);
        }
    }

    public void CloseQueRenUI() {
        QueRenFenJieUIGO.SetActive(false);
    }

    /// <summary>
    /// 分解宝石
    /// </summary>
    public void FenJieBaoShi() {
        // The dialog closes first so it is gone whichever way the dismantle turns out.
        CloseQueRenUI();
        if (dangQianBaoShi != null) {
            // A false result is reported as the fragment stock being at its cap, and nothing else
            // changes.
            if (ShenQiBaoShiDateModel.Instens.FenSuiBaoShi(dangQianBaoShi)) {
                TiShiManager.Instens.SetTiShi("获得宝石碎片:+" + ShenQiBaoShiDateModel.Instens.GetFenJieSuiPianShu(dangQianBaoShi));
                GengXinMianBanXinXi();
                if (fenJieYinCangBaoShi != null) {
                    fenJieYinCangBaoShi();
                }
                // After subscribers remove the gem's icon, the panel drops back to placeholders
                // because the dismantled gem is no longer a valid selection.
                ChuShiHuaXinXi();
                GengXinZiYuan();
                ZhuangBeiManager.Instens.GengXinZhuangBeiIconDong();
            } else {
                TiShiManager.Instens.SetCuoWuTiShi("宝石碎片数量上限！");
            }
        }
    }
    #endregion
    #region 镶嵌宝石
    /// <summary>
    /// 镶嵌宝石
    /// </summary>
    public void XiangQianBaoShi() {
        // Slot descriptor passed to the model: index 0 is the equipment id, index 1 the slot
        // index.
        int[] dong = new int[2];
        dong[0] = dangQianZhuangBei.ZhuangBeiId;
        dong[1] = dangQianDongID;

        ShenQiBaoShiDateModel.Instens.XiangQianBaoShi(dangQianBaoShi, true, dong);
        // baoShiZhuanShuID 0 to 5 picks hero lists 01 to 06; note this is 0-based while HeroId in
        // ShengChengBaoShi is 1-based. ZhuangBeiId is 1-based, hence the -1 index, e.g. id 3 uses
        // element 2.
        switch (dangQianBaoShi.baoShiZhuanShuID) {
            case 0:
                ZhuangBeiPool.Instens.Hero01ZhuangBei[dangQianZhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dangQianDongID, dangQianBaoShi);
                break;
            case 1:
                ZhuangBeiPool.Instens.Hero02ZhuangBei[dangQianZhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dangQianDongID, dangQianBaoShi);
                break;
            case 2:
                ZhuangBeiPool.Instens.Hero03ZhuangBei[dangQianZhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dangQianDongID, dangQianBaoShi);
                break;
            case 3:
                ZhuangBeiPool.Instens.Hero04ZhuangBei[dangQianZhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dangQianDongID, dangQianBaoShi);
                break;
            case 4:
                ZhuangBeiPool.Instens.Hero05ZhuangBei[dangQianZhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dangQianDongID, dangQianBaoShi);
                break;
            case 5:
                ZhuangBeiPool.Instens.Hero06ZhuangBei[dangQianZhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dangQianDongID, dangQianBaoShi);
                break;
            default:
                break;
        }
        gengXinBaoShiIcon();
        GengXinMianBanXinXi();
        ZhuangBeiManager.Instens.GengXinXinXi();
        ZhuangBeiManager.Instens.GengXinZhuangBeiIconDong();

        // The panel closes after a successful inlay, which also raises qiangZhiYinCang.
        CloseUI();
    }
    #endregion
    #region 更新资源信息
    /// <summary>
    /// 更新资源信息
    /// </summary>
    private void GengXinZiYuan() {
        baoShiSuiPianText.text = ShenQiBaoShiDateModel.Instens.BaoShiSuiPian.ToString();
        // Totals turn red at or above their maximum, e.g. 999 of a 999 cap is red.
        baoShiSuiPianText.color = ShenQiBaoShiDateModel.Instens.BaoShiSuiPian >= ShenQiBaoShiDateModel.Instens.BaoShiSuiPianMax ? Color.red : Color.white;
        moShiText.text = MoShiKuManager.Instens.MoShiShuLiang.ToString();
        moShiText.color = MoShiKuManager.Instens.MoShiShuLiang >= MoShiKuManager.Instens.MoShiShuLiangMax ? Color.red : Color.white;
    }
    #endregion

    #region 关闭UI
    /// <summary>
    /// 关闭UI
    /// </summary>
    private void CloseUI() {
        // Deactivating triggers OnEnable again the next time the panel is shown, which redraws
        // totals and clears the selection.
        this.gameObject.SetActive(false);
        if (qiangZhiYinCang != null) {
            qiangZhiYinCang();
        }
    }
    #endregion

    #region 对象池回收预制
    /// <summary>
    /// 对象池回收预制
    /// </summary>
    public void AddBaoShiUiPool(GameObject g) {
        xiangQianBaoShiUIPool.Add(g);
    }
    #endregion

    #region 游戏生命周期
    /// <summary>
    /// On first activation OnEnable has already run, so the refresh here repeats it; listeners are
    /// added only here, once per lifetime.
    /// </summary>
    private void Start() {
        GengXinZiYuan();
        ChuShiHuaXinXi();
        levelUpButton.onClick.AddListener(BaoShiLevelUp);
        fenJieButton.onClick.AddListener(OpenQueRenFenJieUI);
        queRenFenJieButton.onClick.AddListener(FenJieBaoShi);
        xiangQianButton.onClick.AddListener(XiangQianBaoShi);
        guanBiQueRenFenJieButton.onClick.AddListener(CloseQueRenUI);
        guanBiButton.onClick.AddListener(CloseUI);
    }
    /// <summary>
    /// Every reopen starts with no gem selected and current resource totals.
    /// </summary>
    private void OnEnable() {
        GengXinZiYuan();
        ChuShiHuaXinXi();
    }
    #endregion
}
