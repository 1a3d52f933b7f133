/*
 * Selectable gem icon for BaoShiShuXingManager's panel. Start wires the button, and a click
 * subscribes five handlers to the manager's events, shows xuanZeGO and asks the manager to display
 * the gem for geZiID. When the manager raises yinCangXuanZe, PanDuanXuanZe keeps the selection
 * only if heroID and geZiID still match; otherwise it, like QiangZhiYinCang, removes every handler
 * and hides the frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaoShiIconXuanZe : BaoShiIconClass
{
    protected int heroID;
    protected byte geZiID;
    public GameObject zhuangBeiGO;
    public GameObject xuanZeGO;
    protected Button myButton;



    /// <summary>
    /// These event subscriptions are the only link from manager to icon, so each exit path removes
    /// the same set.
    /// </summary>
    protected virtual void OnClick()
    {
        BaoShiShuXingManager.Instens.gengXinBaoShiIcon += GengXinIcon;
        BaoShiShuXingManager.Instens.yinCangXuanZe += PanDuanXuanZe;
        BaoShiShuXingManager.Instens.qiangZhiYinCang += QiangZhiYinCang;
        BaoShiShuXingManager.Instens.gengXinBaoShiXinXi += GengXinMianBanXinXi;
        BaoShiShuXingManager.Instens.fenJieYinCangBaoShi += FenJie;
        xuanZeGO.SetActive(true);
        GengXinMianBanXinXi();
    }

    public override void SetBaoShiIcon(ShenQiBaoShiClass baoShi)
    {
        base.SetBaoShiIcon(baoShi);
        zhuangBeiGO.SetActive(baoShi.isZhuangBei);
    }

    /// <summary>
    /// heroID and geZiID are set only by this overload and stay 0 if the one-argument form is used.
    /// </summary>
    public void SetBaoShiIcon(ShenQiBaoShiClass baoShi, int heroID, byte geZiId)
    {
        base.SetBaoShiIcon(baoShi);
        zhuangBeiGO.SetActive(baoShiClass.isZhuangBei);
        this.heroID = heroID;
        this.geZiID = geZiId;
    }

    protected virtual void GengXinMianBanXinXi()
    {
        BaoShiShuXingManager.Instens.XianShiBaoShiXinXi(baoShiClass, geZiID);
    }

    public virtual void GengXinIcon()
    {
        // Calls the base painter directly, so zhuangBeiGO is left as it was unless an override
        // refreshes it.
        base.SetBaoShiIcon(baoShiClass);
    }

    public virtual void PanDuanXuanZe()
    {
        // Example: selected icon with hero 2, cell 3; the manager moves to HeroId 2, GeZiId 4, the
        // cell differs, so the icon unsubscribes and closes.
        if ((this.heroID != BaoShiShuXingManager.Instens.HeroId) || geZiID != BaoShiShuXingManager.Instens.GeZiId)
        {
            BaoShiShuXingManager.Instens.yinCangXuanZe -= PanDuanXuanZe;
            BaoShiShuXingManager.Instens.qiangZhiYinCang -= QiangZhiYinCang;
            BaoShiShuXingManager.Instens.gengXinBaoShiIcon -= GengXinIcon;
            BaoShiShuXingManager.Instens.gengXinBaoShiXinXi -= GengXinMianBanXinXi;
            BaoShiShuXingManager.Instens.fenJieYinCangBaoShi -= FenJie;
            CloseXuanZe();
        }
    }

    public void CloseXuanZe()
    {
        xuanZeGO.SetActive(false);
    }

    protected virtual void QiangZhiYinCang()
    {
        BaoShiShuXingManager.Instens.yinCangXuanZe -= PanDuanXuanZe;
        BaoShiShuXingManager.Instens.qiangZhiYinCang -= QiangZhiYinCang;
        BaoShiShuXingManager.Instens.gengXinBaoShiIcon -= GengXinIcon;
        BaoShiShuXingManager.Instens.gengXinBaoShiXinXi -= GengXinMianBanXinXi;
        BaoShiShuXingManager.Instens.fenJieYinCangBaoShi -= FenJie;
        CloseXuanZe();
    }

    /// <summary>
    /// Breaking hides the frame and the whole object.
    /// </summary>
    protected virtual void FenJie()
    {
        CloseXuanZe();
        gameObject.SetActive(false);
        BaoShiShuXingManager.Instens.fenJieYinCangBaoShi -= FenJie;
    }

    /// <summary>
    /// Needs a Button on the same GameObject.
    /// </summary>
    void Start()
    {
        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(OnClick);
    }
}
