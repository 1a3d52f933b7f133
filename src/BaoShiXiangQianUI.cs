/*
 * Fills one gem row in an inlay list for a given equipment piece and slot, and lets the player
 * inlay that gem from the row. SetUINeiRong stores the gem, equipment and slot and draws the row;
 * the inlay button then writes the gem into the model and the matching hero's equipment entry and
 * redraws. Disabling the row sends it back to the ShengChengBaoShiUI pool.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class BaoShiXiangQianUI : MonoBehaviour {
    private uint baoShiId;
    public BaoShiIconClass baoShiIcon;
    public Text baoShiNameText;
    public Text jiaChengLeiXingText;
    public Text baoShiJiaChengText;
    public Button xiangQianButton;
    public GameObject yiXiangQianGo;

    public ShenQiBaoShiClass baoShiClass;
    private ZhuangBei zhuangBei;
    /// <summary>
    /// Slot index set by SetUINeiRong; used as the second element of the inlay array.
    /// </summary>
    private byte dongId;
    #region 既定UI位置并更新内容
    /// <summary>
    /// 既定UI位置并更新内容
    /// </summary>
    /// <param name="baoShi">宝石</param>
    /// <param name="zb">装备类</param>
    public void SetUINeiRong(ShenQiBaoShiClass baoShi, ZhuangBei zb, byte Id) {
        // Keeps x and y but forces local z to 0, so the row sits flat in the canvas whatever its
        // pooled position was.
        RectTransform thisRect = this.GetComponent<RectTransform>();
        float x = thisRect.localPosition.x;
        float y = thisRect.localPosition.y;
        this.GetComponent<RectTransform>().localPosition = new Vector3(x, y, 0);
        // A YuanGu gem at level 100 or above has a 30% chance per call to load the scene
        // "Level_ZuoBi" instead of finishing normally; the fields below are still set after
        // LoadScene returns.
        if (baoShi.baoShiXiYouDu == BaoShiXiYouDu.YuanGu) {
            if (baoShi.baoShiLevel >= 100) {
                if (Random.Range(0f, 1f) <= 0.3f) {
                    SceneManager.LoadScene("Level_ZuoBi");
                }
            }
        }
        this.zhuangBei = zb;
        this.dongId = Id;
        this.baoShiClass = baoShi;
        this.GengXinNeiRong();
    }
    #endregion

    #region 更新UI内容
    /// <summary>
    /// 更新UI内容
    /// </summary>
    private void GengXinNeiRong() {
        baoShiIcon.SetBaoShiIcon(baoShiClass);
        baoShiNameText.text = ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShiClass);
        #region 宝石信息
        baoShiNameText.color = ShenQiBaoShiDateModel.Instens.BaoShiXiYouYanSe(baoShiClass.baoShiXiYouDu);
        // HP label only when HpUp is strictly larger; ties show attack.
        jiaChengLeiXingText.text = zhuangBei.HpUp > zhuangBei.DamageUp ? "血量加成：" : "攻击加成：";

        // Every rarity from ChuanShuo upward shows the thousandths value as a two-decimal
        // multiplier, e.g. 2250 becomes "x2.25倍".
        if (baoShiClass.baoShiXiYouDu >= BaoShiXiYouDu.ChuanShuo) {
            baoShiJiaChengText.text = "x" + ((float)ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShiClass) / 1000).ToString("0.00") + "倍";
        } else {
            baoShiJiaChengText.text = "+" + ShenQiBaoShiDateModel.Instens.GetBaoShiJiaCheng(baoShiClass);
        }
        #endregion
        // The inlay button and the inlaid marker are mutually exclusive.
        xiangQianButton.gameObject.SetActive(!baoShiClass.isZhuangBei);
        yiXiangQianGo.SetActive(baoShiClass.isZhuangBei);
    }
    #endregion

    #region 宝石镶嵌
    /// <summary>
    /// 宝石镶嵌
    /// </summary>
    public void XiangQianBaiBaoShi() {
        #region 宝石镶嵌到该装备上
        //ShenQiBaoShiDateModel.Instens.XiangQianBaoShi：修改该宝石的状态  装备ID 装备栏ID
        int[] dong = new int[2];
        dong[0] = zhuangBei.ZhuangBeiId;
        dong[1] = dongId;

        ShenQiBaoShiDateModel.Instens.XiangQianBaoShi(baoShiClass, true, dong);
        // baoShiZhuanShuID 0 to 5 maps to hero lists 01 to 06; ZhuangBeiId is 1-based, so id 1
        // hits element 0. Other IDs update only the model.
        switch (baoShiClass.baoShiZhuanShuID) {
            case 0:
                ZhuangBeiPool.Instens.Hero01ZhuangBei[zhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dongId, baoShiClass);
                break;
            case 1:
                ZhuangBeiPool.Instens.Hero02ZhuangBei[zhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dongId, baoShiClass);
                break;
            case 2:
                ZhuangBeiPool.Instens.Hero03ZhuangBei[zhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dongId, baoShiClass);
                break;
            case 3:
                ZhuangBeiPool.Instens.Hero04ZhuangBei[zhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dongId, baoShiClass);
                break;
            case 4:
                ZhuangBeiPool.Instens.Hero05ZhuangBei[zhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dongId, baoShiClass);
                break;
            case 5:
                ZhuangBeiPool.Instens.Hero06ZhuangBei[zhuangBei.ZhuangBeiId - 1].BaoShiXiangQian(dongId, baoShiClass);
                break;
            default:
                break;
        }
        #endregion

        #region 更新信息
        //更新宝石界面的内容
        GengXinNeiRong();
        ZhuangBeiManager.Instens.GengXinXinXi();
        ZhuangBeiManager.Instens.GengXinZhuangBeiIconDong();
        #endregion
    }
    #endregion

    #region 回收UI至装备宝石UI的对象池中
    /// <summary>
    /// 回收UI至装备宝石UI的对象池中
    /// </summary>
    public virtual void YinCang() {
        // Returns the row to the ShengChengBaoShiUI pool, not the manager's pool; the SetActive
        // call is redundant when reached from OnDisable.
        this.gameObject.SetActive(false);
        ShengChengBaoShiUI.Instens.AddBaoShiUiPool(this.gameObject);
    }
    #endregion

    #region 游戏生命周期
    private void Start() {
        xiangQianButton.onClick.AddListener(XiangQianBaiBaoShi);
    }
    private void OnDisable() {
        YinCang();
    }
    #endregion
}
