/*
 * Selectable gem icon for the inlay panel of BaoShiXiangQianManager. A click subscribes four
 * handlers to the manager's events, with no gengXinBaoShiXinXi, shows the selection frame and asks
 * the manager to show this gem. The icon deselects when the manager's DangQianBaoShi is a
 * different object, or when forced to. Breaking the gem or disabling the icon returns it to the
 * manager's pool.
 */
using UnityEngine;

public class BaoShiIconXiangQian : BaoShiIconXuanZe
{
    protected override void OnClick()
    {
        BaoShiXiangQianManager.Instens.gengXinBaoShiIcon += GengXinIcon;
        BaoShiXiangQianManager.Instens.yinCangXuanZe += PanDuanXuanZe;
        BaoShiXiangQianManager.Instens.qiangZhiYinCang += QiangZhiYinCang;
        BaoShiXiangQianManager.Instens.fenJieYinCangBaoShi += FenJie;

        xuanZeGO.SetActive(true);
        GengXinMianBanXinXi();
    }

    protected override void GengXinMianBanXinXi()
    {
        // The info request passes only the gem, without geZiID.
        BaoShiXiangQianManager.Instens.XianShiBaoShiXinXi(baoShiClass);
    }

    public override void PanDuanXuanZe()
    {
        // Reference comparison: only the very same gem object stays selected.
        if (baoShiClass != BaoShiXiangQianManager.Instens.DangQianBaoShi)
        {
            BaoShiXiangQianManager.Instens.yinCangXuanZe -= PanDuanXuanZe;
            BaoShiXiangQianManager.Instens.qiangZhiYinCang -= QiangZhiYinCang;
            BaoShiXiangQianManager.Instens.gengXinBaoShiIcon -= GengXinIcon;
            BaoShiXiangQianManager.Instens.fenJieYinCangBaoShi -= FenJie;
            CloseXuanZe();
        }
    }

    public override void GengXinIcon()
    {
        base.GengXinIcon();
        // Refreshes the equipped marker too, since the base refresh repaints only the shared
        // visuals.
        zhuangBeiGO.SetActive(baoShiClass.isZhuangBei);
    }

    protected override void QiangZhiYinCang()
    {
        BaoShiXiangQianManager.Instens.yinCangXuanZe -= PanDuanXuanZe;
        BaoShiXiangQianManager.Instens.qiangZhiYinCang -= QiangZhiYinCang;
        BaoShiXiangQianManager.Instens.gengXinBaoShiIcon -= GengXinIcon;
        BaoShiXiangQianManager.Instens.fenJieYinCangBaoShi -= FenJie;
        CloseXuanZe();
    }

    protected override void FenJie()
    {
        CloseXuanZe();
        gameObject.SetActive(false);
        BaoShiXiangQianManager.Instens.AddBaoShiUiPool(gameObject);
        BaoShiXiangQianManager.Instens.fenJieYinCangBaoShi -= FenJie;
    }

    /// <summary>
    /// Any deactivation goes through YinCang, so the object is handed back to AddBaoShiUiPool
    /// however it was hidden.
    /// </summary>
    private void OnDisable()
    {
        YinCang();
    }

    public virtual void YinCang()
    {
        gameObject.SetActive(false);
        BaoShiXiangQianManager.Instens.AddBaoShiUiPool(gameObject);
    }
}
