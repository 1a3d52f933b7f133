/*
 * Drives one shop item in a Unity UI. Start fills the labels and wires the buy button to
 * GouMaiShangPin. That method checks stock, dispatches on shangPinID, spends currency, grants the
 * reward and redraws the labels through SetShangPinXinXi. IsBuy compares the balance named by
 * xiaoHaoLeiXing with the price, and both the price colour and every purchase case rely on it.
 * shangPinKuCun counts units already bought against shangPinKuCunMax, and ChongZhiKuCun is the
 * public way to set that count from outside.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// shangPinKuCun is not serialized, so it starts at zero each time the component loads. It counts
/// units bought, not units left: each purchase increments it.
/// </summary>
public class MoShiKuShangPinClass : MonoBehaviour
 {
    // 商品ID
    [SerializeField]
    protected int shangPinID;
    // 商品名
    [SerializeField]
    protected string shangPinName;
    // 商品简介1
    [SerializeField]
    protected string shangPinJieShao_01;
    // 商品简介2
    [SerializeField]
    protected string shangPinJieShao_02;
    // 消耗类型
    [SerializeField]
    protected XiaoHaoLeiXing xiaoHaoLeiXing;
    // 商品价格
    [SerializeField]
    protected int shangPinJiaGe;
    // 兑换数量
    [SerializeField]
    protected int duiHuanShuLiang;
    // 商品库存
    protected int shangPinKuCun;
    // 商品库存上限
    [SerializeField]
    protected int shangPinKuCunMax = 1;
    /// <summary>
    /// Read-only view of the serialized price; IsBuy compares against it and every purchase case
    /// deducts it.
    /// </summary>
    public int ShangPinJiaGe { get { return shangPinJiaGe; } }
    // 商品图片
    public Image iconImage;
    // 货币类型图片
    public Image huoBiLeiXingImage;
    // 购买按钮
    public Button gouMaiButton;

    // 商品名文本
    public Text shangPinNameText;
    // 商品内容文本
    public Text shangPinNeiRongText;
    // 需要资源文本
    public Text needZiYuanText;
    // 库存状态文本
    public Text kuCunText;
    /// <summary>
    /// 设置商品信息
    /// </summary>
    protected void SetShangPinXinXi()
    {
        shangPinNameText.text = shangPinName;
        // Description is prefix, exchange quantity, suffix; with duiHuanShuLiang 10 it reads
        // shangPinJieShao_01, then 10, then shangPinJieShao_02.
        shangPinNeiRongText.text = shangPinJieShao_01 + duiHuanShuLiang + shangPinJieShao_02;
        needZiYuanText.text = ShangPinJiaGe.ToString();

        // Price turns red when IsBuy finds the balance below it; the colour is only as fresh as
        // the last call to this method.
        needZiYuanText.color = IsBuy() ? Color.white : Color.red;

        // Remaining stock is maximum minus bought; with a maximum of 3 and 1 bought it shows 2.
        kuCunText.text = "库存:"+(shangPinKuCunMax - shangPinKuCun);

        // Red only when bought equals the maximum exactly; every other count, including one above
        // the maximum, shows green.
        kuCunText.color = shangPinKuCun == shangPinKuCunMax ? Color.red : Color.green;
    }
   
    /// <summary>
    /// 购买商品
    /// </summary>
    protected void GouMaiShangPin()
    {
        // Stock gate comes before the currency check, so a sold-out item shows the stock message
        // even when the player also lacks currency.
        if (shangPinKuCun < shangPinKuCunMax)
        {
            // Cases 0 to 3 deduct diamonds and cases 4 to 7 deduct monster fragments regardless of
            // xiaoHaoLeiXing, which only selects the balance IsBuy checks.
            switch (shangPinID)
            {
                // 购买魔石
                case 0:
                    if (IsBuy())
                    {
                        // 钻石-X
                        PlayerDataModel.GetInstance().RemoveZuanShi(ShangPinJiaGe);
                        // 魔石+X
                        MoShiKuManager.Instens.AddMoShiShuLiang(duiHuanShuLiang);

                        //提示
                        TiShiManager.Instens.SetTiShi("购买成功！魔石 + " + duiHuanShuLiang);
                        // 库存-1
                        shangPinKuCun++;
                        // Redraws after the deduction and counter increment, so stock text and
                        // price colour show the post-purchase state.
                        SetShangPinXinXi();
                    }
                    else
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("钻石不足！");
                    }
                    break;
                // 妮妮HP回满
                case 1:
                    if (IsBuy())
                    {
                        // 钻石-X
                        PlayerDataModel.GetInstance().RemoveZuanShi(ShangPinJiaGe);

                        // 库存-1
                        shangPinKuCun++;
                        SetShangPinXinXi();
                        // 当前爆种生物HP增加
                        for (int i = 0; i < MoShiKuManager.Instens.HuoZheDeChongWu.Count; i++)
                        {
                            // Heals every living pet by the exchange quantity; with no living pets
                            // the diamonds are still spent and nothing is healed.
                            MoShiKuManager.Instens.HuoZheDeChongWu[i].HuiFuHP(duiHuanShuLiang);
                        }

                        TiShiManager.Instens.SetTiShi("购买成功，宠物的血量恢复了");
                    }
                    else
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("钻石不足！");
                    }
                    break;
                // 黄金钥匙
                case 2:
                    if (IsBuy())
                    {
                        // 钻石-X
                        PlayerDataModel.GetInstance().RemoveZuanShi(ShangPinJiaGe);

                        // 库存-1
                        shangPinKuCun++;
                        SetShangPinXinXi();

                        // 添加黄金钥匙
                        MoShiKuManager.Instens.AddJinYaoShi(duiHuanShuLiang);

                        TiShiManager.Instens.SetTiShi("购买成功，黄金钥匙:+" + duiHuanShuLiang);
                    }
                    else
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("钻石不足！");
                    }
                    break;
                // 魔镜
                case 3:
                    if (IsBuy())
                    {
                        // 钻石-X
                        PlayerDataModel.GetInstance().RemoveZuanShi(ShangPinJiaGe);

                        // 库存-1
                        shangPinKuCun++;
                        SetShangPinXinXi();

                        // 添加魔镜
                        MoShiKuManager.Instens.AddMoJing(duiHuanShuLiang);

                        TiShiManager.Instens.SetTiShi("购买成功，魔镜:+" + duiHuanShuLiang);
                    }
                    else
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("钻石不足！");
                    }
                    break;
                //魔物碎片
                case 4:
                    // Cases 4 to 7 differ only in the SuoYouChongWu index passed to ZhuBuChengGong
                    // and in the message; the list must hold more entries than the largest index
                    // used.
                    if (IsBuy())
                    {
                        // 魔物碎片-X
                        MoShiKuManager.Instens.RemoveMoWuSuiPian(ShangPinJiaGe);

                        // 库存-1
                        shangPinKuCun++;
                        SetShangPinXinXi();

                        // 添加小白
                        ChongWuPool.Instens.ZhuBuChengGong(ChongWuPool.Instens.SuoYouChongWu[71]);

                        TiShiManager.Instens.SetTiShi("购买成功，获得小白");
                    }
                    else
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("魔物碎片不足！");
                    }
                    break;
                case 5:
                    if (IsBuy())
                    {
                        // 魔物碎片-X
                        MoShiKuManager.Instens.RemoveMoWuSuiPian(ShangPinJiaGe);

                        // 库存-1
                        shangPinKuCun++;
                        SetShangPinXinXi();

                        // 添加小青
                        ChongWuPool.Instens.ZhuBuChengGong(ChongWuPool.Instens.SuoYouChongWu[76]);

                        TiShiManager.Instens.SetTiShi("购买成功，获得小青");
                    }
                    else
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("魔物碎片不足！");
                    }
                    break;
                case 6:
                    if (IsBuy())
                    {
                        // 魔物碎片-X
                        MoShiKuManager.Instens.RemoveMoWuSuiPian(ShangPinJiaGe);

                        // 库存-1
                        shangPinKuCun++;
                        SetShangPinXinXi();

                        // 添加小红
                        ChongWuPool.Instens.ZhuBuChengGong(ChongWuPool.Instens.SuoYouChongWu[78]);

                        TiShiManager.Instens.SetTiShi("购买成功，获得小红");
                    }
                    else
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("魔物碎片不足！");
                    }
                    break;
                case 7:
                    if (IsBuy())
                    {
                        // 魔物碎片-X
                        MoShiKuManager.Instens.RemoveMoWuSuiPian(ShangPinJiaGe);

                        // 库存-1
                        shangPinKuCun++;
                        SetShangPinXinXi();

                        // 添加小黄
                        ChongWuPool.Instens.ZhuBuChengGong(ChongWuPool.Instens.SuoYouChongWu[82]);

                        TiShiManager.Instens.SetTiShi("购买成功，获得小黄");
                    }
                    else
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("魔物碎片不足！");
                    }
                    break;
                // Unknown IDs pass the stock check but do nothing: no charge, no counter change,
                // no message.
                default:
                    break;
            }
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("商品库存不足！");
        }
    }
    /// <summary>
    /// 是否可以购买商品
    /// </summary>
    /// <returns></returns>
    protected bool IsBuy()
    {
        // Any cost type without a case returns false, which blocks every purchase of that item.
        switch (xiaoHaoLeiXing)
        {
            case XiaoHaoLeiXing.zuanShi:
                // Comparison is inclusive: a balance of 100 against a price of 100 allows the
                // purchase. This case reads BaoShi, while cases 0 to 3 deduct through
                // RemoveZuanShi.
                return PlayerDataModel.GetInstance().BaoShi >= ShangPinJiaGe ? true : false;
            case XiaoHaoLeiXing.moShi:
                return MoShiKuManager.Instens.MoShiShuLiang >= ShangPinJiaGe  ? true : false;
            case XiaoHaoLeiXing.moWuSuiPian:
                return MoShiKuManager.Instens.MoWuSuiPianShuLiang >= ShangPinJiaGe ? true:false;
            default:
                return false;
        }
    }
    /// <summary>
    /// 重置商品库存
    /// </summary>
    public void ChongZhiKuCun()
    {
        // Sets the bought count equal to the maximum, so the label shows 库存:0 in red and
        // GouMaiShangPin refuses purchases while the count stays there.
        shangPinKuCun = shangPinKuCunMax;
        SetShangPinXinXi();
    }
	// Use this for initialization
	protected void Start ()
    {
        SetShangPinXinXi();
        // Listener is attached once here; each further AddListener call would add another handler,
        // making one click buy more than once.
        gouMaiButton.onClick.AddListener(GouMaiShangPin);
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
