/*
 * A stamina purchase panel. The button buys geShu stamina through MoShiKuManager and shows a
 * message chosen by the returned code. Update rewrites the price and remaining stock every frame,
 * coloring each by whether a purchase is currently possible.
 */
using UnityEngine;
using UnityEngine.UI;

public class GouMaiTiLiUI : MonoBehaviour
{
    public Text needZuanShiText;
    public Text kuCunText;
    public Button gouMaiButton;

    private const int geShu = 1;

    private void GouMaiTiLi()
    {
        //花费钻石 体力增加

        switch (MoShiKuManager.Instens.GouMaiTiLi(geShu))
        {
            // Result codes: 0 means not enough diamonds, 1 success, 2 stamina near its cap, and 3
            // out of stock. Any other value shows nothing.
            case 0:
                TiShiManager.Instens.SetCuoWuTiShi("钻石不足！");
                break;
            case 1:
                TiShiManager.Instens.SetTiShi("购买成功，体力+" + geShu);
                break;
            case 2:
                TiShiManager.Instens.SetCuoWuTiShi("体力即将到极限！");
                break;
            case 3:
                TiShiManager.Instens.SetCuoWuTiShi("库存不足！");
                break;
            default:
                break;
        }
    }

    public void ZuoBiTiLi()
    {
        MoShiKuManager.Instens.ZuoBiGouMai();
    }

    private void Start()
    {
        gouMaiButton.onClick.AddListener(GouMaiTiLi);
    }

    private void Update()
    {
        needZuanShiText.text = MoShiKuManager.Instens.TiLiDanJia.ToString();
        // The price turns red when it exceeds PlayerDataModel's BaoShi value, which is the balance
        // the purchase is checked against.
        needZuanShiText.color = MoShiKuManager.Instens.TiLiDanJia <= PlayerDataModel.GetInstance().BaoShi ? Color.white : Color.red;
        kuCunText.text = "库存:" + MoShiKuManager.Instens.GouMaiTiLiKuCun;
        // Stock shows red only at exactly 0; any positive stock is green.
        kuCunText.color = MoShiKuManager.Instens.GouMaiTiLiKuCun == 0 ? Color.red : Color.green;
    }

}
