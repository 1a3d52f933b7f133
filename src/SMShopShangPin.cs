/*
 * Runs one shop item. It shows remaining stock and price, checks the item's currency when the buy
 * button is clicked, and passes the purchase to a branch in ShangPinGouMai chosen by shangPinID.
 * kuCun counts units already bought; it is loaded from and saved to
 * PlayerDataModel.QiQiuShangPinKuCun, and remaining stock is kuCunMax minus kuCun. Each branch
 * checks a holding cap, then takes one unit of stock, and only then charges and grants. Items 0
 * and 1 can instead open a confirmation panel showing the confirm button for that id. GouMaiMuCai
 * and GouMaiKuangShi then complete those purchases without the cap check.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// shangPinID picks the saved stock slot, the currency and the ShangPinGouMai branch. Ids 0 to 12
/// have branches; any other id passes the currency check but then grants and charges nothing.
/// shuLiang is the amount granted per purchase, and shangPinJiaGe is the price charged.
/// </summary>
public class SMShopShangPin : MonoBehaviour
{
    /// <summary>
    /// 购物管理器
    /// </summary>
    [SerializeField]
    SMShopManager sMShopManager;

    /// <summary>
    /// 商品ID
    /// </summary>
    [SerializeField]
    int shangPinID;

    /// <summary>
    /// 商品价格
    /// </summary>
    [SerializeField]
    int shangPinJiaGe;

    /// <summary>
    /// 商品数量
    /// </summary>
    [SerializeField]
    int shuLiang;

    /// <summary>
    /// 商品库存
    /// </summary>
    int kuCun;

    /// <summary>
    /// 商品最大库存
    /// </summary>
    [SerializeField]
    int kuCunMax;

    /// <summary>
    /// 显示库存
    /// </summary>
    [SerializeField]
    Text kuCunText;

    /// <summary>
    /// 购买按钮
    /// </summary>
    [SerializeField]
    Button gouMaiButton;

    /// <summary>
    /// 钻石
    /// </summary>
    [SerializeField]
    Text zuanShiText;

    /// <summary>
    /// 提示UI
    /// </summary>
    [SerializeField]
    GameObject tiShiUI;

    /// <summary>
    /// 显示内容
    /// </summary>
    [SerializeField]
    Text tiShiNeiRongText;

    /// <summary>
    /// 确定按钮
    /// </summary>
    [SerializeField]
    Button[] queDingButtons;

    /// <summary>
    /// 取消按钮
    /// </summary>
    [SerializeField]
    Button quXiaoButton;

    // Start is called before the first frame update
    void Start()
    {
        // Stock must be loaded before GengXinXiXi, which draws kuCunMax - kuCun.
        LoadKuCun();
        GengXinXiXi();

        gouMaiButton.onClick.AddListener(GouMai);
        // Cancel only closes the confirmation panel; nothing is bought or charged.
        quXiaoButton.onClick.AddListener(CloseTiShi);
    }

    /// <summary>
    /// 切换场景调用
    /// </summary>
    public void GengXinXiXi()
    {
        // Example: with kuCunMax 5 and kuCun 3 the label shows 库存:2 in green; once kuCun reaches 5
        // it reads 缺货 in red. RemoveKuCun is driven by the same difference.
        if (kuCunMax - kuCun > 0)
        {
            kuCunText.text = "库存:" + (kuCunMax - kuCun);
            kuCunText.color = Color.green;
        }
        else
        {
            kuCunText.text = "缺货";
            kuCunText.color = Color.red;
        }
        zuanShiText.text = shangPinJiaGe.ToString();

        // The price turns red when the player holds less of the item's currency than
        // shangPinJiaGe. The ids and currencies here match those GouMai checks before buying.
        if (shangPinID == 10)
        {
            zuanShiText.color = PlayerDataModel.GetInstance().OuQiShuLiang >= shangPinJiaGe ? Color.white : Color.red;
        }
        else if (shangPinID == 11)
        {
            zuanShiText.color = PlayerDataModel.GetInstance().FeiQiShuLiang >= shangPinJiaGe ? Color.white : Color.red;
        }
        else
        {
            zuanShiText.color = PlayerDataModel.GetInstance().BaoShi >= shangPinJiaGe ? Color.white : Color.red;
        }
    }

    public void LoadKuCun()
    {
        // kuCun is read from the saved per-item array, so shangPinID must be a valid index into
        // QiQiuShangPinKuCun.
        kuCun = PlayerDataModel.GetInstance().QiQiuShangPinKuCun[shangPinID];
    }

    public void ChongZhi()
    {
        // This is the same read as LoadKuCun, followed by a redraw of the stock and price labels;
        // LoadKuCun alone does not redraw.
        kuCun = PlayerDataModel.GetInstance().QiQiuShangPinKuCun[shangPinID];
        GengXinXiXi();
    }

    /// <summary>
    /// 移除库存
    /// </summary>
    /// <returns></returns>
    private bool RemoveKuCun()
    {
        // Returns false once kuCun reaches kuCunMax, so a sold-out item is never charged.
        if (kuCun < kuCunMax)
        {
            kuCun += 1;
            // The local count and the saved count rise together, so a later LoadKuCun or ChongZhi
            // reads the same number.
            PlayerDataModel.GetInstance().AddQiQiuShangPinKuCun(shangPinID);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 购买
    /// </summary>
    private void GouMai()
    {
        // Only the currency balance is checked here; caps and stock are checked inside
        // ShangPinGouMai. GengXinXiXi runs after every attempt that passes this check, including
        // refused ones and ones left waiting on the panel.
        if (shangPinID == 10)
        {
            if (PlayerDataModel.GetInstance().OuQiShuLiang >= shangPinJiaGe)
            {
                ShangPinGouMai();
                GengXinXiXi();
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("欧气不足！");
            }
        }
        else if (shangPinID == 11)
        {
            if (PlayerDataModel.GetInstance().FeiQiShuLiang >= shangPinJiaGe)
            {
                ShangPinGouMai();
                GengXinXiXi();
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("非气不足！");
            }
        }
        else
        {
            // Every id other than 10 and 11, including ids with no branch, is checked against
            // BaoShi, while the branches that charge it do so through RemoveZuanShi.
            if (PlayerDataModel.GetInstance().BaoShi >= shangPinJiaGe)
            {
                ShangPinGouMai();
                GengXinXiXi();
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("钻石不足！");
            }
        }
    }

    /// <summary>
    /// 购买
    /// </summary>
    private void ShangPinGouMai()
    {
        // Every case follows the same order: cap check, then RemoveKuCun, then charge, grant,
        // message, JiaoSeKuaJiang and AddHeiShiCiShu. Because stock is taken before the charge, a
        // sold-out item leaves the currency untouched.
        switch (shangPinID)
        {
            case 0:
                // Example: 900 wood held, shuLiang 200 and FaMuChangKuCun_Max 1000 give 1100 >
                // 1000, so the panel opens with queDingButtons[0] instead of buying. With exactly
                // 1000 the purchase goes ahead.
                if (ShengChanDataModel.GetInstance().MuCaiShuLiang + shuLiang > ShengChanDataModel.GetInstance().FaMuChangKuCun_Max)
                {
                    OpenTiShi("您的伐木场库存即将到达上限，继续购买会造成资源溢出，您确定要继续吗？", shangPinID);
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
                    ShengChanDataModel.GetInstance().AddMuCaiShuLiang(shuLiang);
                    TiShiManager.Instens.SetTiShi("购买成功，木材 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    // Reached when the cap check passed but kuCunMax units have already been
                    // bought; the player gets both a toast and a shopkeeper line.
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 1:
                if (ShengChanDataModel.GetInstance().KuangShiShuLiang + shuLiang > ShengChanDataModel.GetInstance().KuangShiChangKuCun_Max)
                {
                    // Same as wood, but the panel shows queDingButtons[1], matching shangPinID 1.
                    OpenTiShi("您的矿石场库存即将到达上限，继续购买会造成资源溢出，您确定要继续吗？", shangPinID);
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
                    ShengChanDataModel.GetInstance().AddKuangShiShuLiang(shuLiang);
                    TiShiManager.Instens.SetTiShi("购买成功，矿石 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 2:
                // A pet can be bought only while KeZhuaChongWu has entries. This branch grants
                // through XuanZeGuanKa.ZhiFuChongWu and shows no success toast of its own.
                if (ChongWuPool.Instens.KeZhuaChongWu.Count <= 0)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("宠物已满！");
                    sMShopManager.DuiBaiDongHua("您的宠物已经满了哦～");
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);

                    XuanZeGuanKa.Instens.ZhiFuChongWu();
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 3:
                // Evolution stones in this case and in cases 4, 5, 6, 8 and 9 differ only in the
                // ShuXing element. Each refuses when the held amount plus shuLiang would exceed
                // JinHuaShiMax, with no option to continue. Example: 95 held, shuLiang 10 and max
                // 100 give 105, so the purchase is refused.
                if (PlayerDataModel.GetInstance().JinHuaShi(ShuXing.Feng) + shuLiang > PlayerDataModel.GetInstance().JinHuaShiMax)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("风之石已经达到上限！");
                    sMShopManager.DuiBaiDongHua("您的风之石已经达到上限哦～");
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
                    PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Feng, shuLiang);
                    TiShiManager.Instens.SetTiShi("购买成功，风之石 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 4:
                if (PlayerDataModel.GetInstance().JinHuaShi(ShuXing.Shui) + shuLiang > PlayerDataModel.GetInstance().JinHuaShiMax)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("水之石已经达到上限！");
                    sMShopManager.DuiBaiDongHua("您的水之石已经达到上限哦～");
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
                    PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Shui, shuLiang);
                    TiShiManager.Instens.SetTiShi("购买成功，水之石 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 5:
                if (PlayerDataModel.GetInstance().JinHuaShi(ShuXing.Huo) + shuLiang > PlayerDataModel.GetInstance().JinHuaShiMax)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("火之石已经达到上限！");
                    sMShopManager.DuiBaiDongHua("您的火之石已经达到上限哦～");
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
                    PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Huo, shuLiang);
                    TiShiManager.Instens.SetTiShi("购买成功，火之石 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 6:
                if (PlayerDataModel.GetInstance().JinHuaShi(ShuXing.Di) + shuLiang > PlayerDataModel.GetInstance().JinHuaShiMax)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("地之石已经达到上限！");
                    sMShopManager.DuiBaiDongHua("您的地之石已经达到上限哦～");
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
                    PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Di, shuLiang);
                    TiShiManager.Instens.SetTiShi("购买成功，地之石 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 7:
                // The cap is ZhuaCiShu plus shuLiang against ZhuaCiShuMax, and the grant is made
                // by calling RemoveCiShu with shuLiang.
                if (ChongWuPool.Instens.ZhuaCiShu + shuLiang > ChongWuPool.Instens.ZhuaCiShuMax)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("草丛已经达到上限！");
                    sMShopManager.DuiBaiDongHua("您的草丛已经达到上限哦～");
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
                    ChongWuPool.Instens.RemoveCiShu(shuLiang);
                    TiShiManager.Instens.SetTiShi("购买成功，草丛 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 8:
                if (PlayerDataModel.GetInstance().JinHuaShi(ShuXing.Guang) + shuLiang > PlayerDataModel.GetInstance().JinHuaShiMax)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("光之石已经达到上限！");
                    sMShopManager.DuiBaiDongHua("您的光之石已经达到上限哦～");
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
                    PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.Guang, shuLiang);
                    TiShiManager.Instens.SetTiShi("购买成功，光之石 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 9:
                if (PlayerDataModel.GetInstance().JinHuaShi(ShuXing.An) + shuLiang > PlayerDataModel.GetInstance().JinHuaShiMax)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("暗之石已经达到上限！");
                    sMShopManager.DuiBaiDongHua("您的暗之石已经达到上限哦～");
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
                    PlayerDataModel.GetInstance().AddJinHuaShi(ShuXing.An, shuLiang);
                    TiShiManager.Instens.SetTiShi("购买成功，暗之石 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 10:
                // Element 68 of SuoYouChongWu is advanced, with a cap at JinJie 10. The cost comes
                // off OuQiShuLiang, matching GouMai's check for id 10. JinJieUp runs once per
                // purchase; shuLiang only appears in the message.
                if (ChongWuPool.Instens.SuoYouChongWu[68].JinJie >= 10)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("宠物 小欧 的进阶已经到达上限！");
                    sMShopManager.DuiBaiDongHua("您的宠物进阶已经到上限了哦～");
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveOuQiShu(shangPinJiaGe);
                    ChongWuPool.Instens.SuoYouChongWu[68].JinJieUp();
                    TiShiManager.Instens.SetTiShi("购买成功，小欧 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 11:
                // Same as case 10 for element 69, charged through RemoveFeiQiShu to match the
                // FeiQiShuLiang check for id 11.
                if (ChongWuPool.Instens.SuoYouChongWu[69].JinJie >= 10)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("宠物 小非 的进阶已经到达上限！");
                    sMShopManager.DuiBaiDongHua("您的宠物进阶已经到上限了哦～");
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveFeiQiShu(shangPinJiaGe);
                    ChongWuPool.Instens.SuoYouChongWu[69].JinJieUp();
                    TiShiManager.Instens.SetTiShi("购买成功，小非 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;

            case 12:
                // Feed follows the same holding-cap rule, checked against ChongWuSiLiao_Max.
                if (PlayerDataModel.GetInstance().ChongWuSiLiao + shuLiang > PlayerDataModel.GetInstance().ChongWuSiLiao_Max)
                {
                    TiShiManager.Instens.SetCuoWuTiShi("宠物饲料即将到达上限！");
                    sMShopManager.DuiBaiDongHua("您的宠物饲料已经快要到上限了哦～消耗一部分再开吧～");
                }
                else if (RemoveKuCun())
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
                    PlayerDataModel.GetInstance().AddSiLiao(shuLiang);
                    TiShiManager.Instens.SetTiShi("购买成功，宠物饲料 + " + shuLiang);
                    sMShopManager.JiaoSeKuaJiang();
                    PlayerDataModel.GetInstance().AddHeiShiCiShu();
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
                    sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
                }
                break;
        }
    }

    /// <summary>
    /// 购买木材
    /// </summary>
    public void GouMaiMuCai()
    {
        // The panel closes first, so it disappears whether or not stock remains. The cap check
        // from ShangPinGouMai is not repeated, and the labels are refreshed here because GouMai's
        // own refresh is not part of this path.
        CloseTiShi();
        if (RemoveKuCun())
        {
            PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
            ShengChanDataModel.GetInstance().AddMuCaiShuLiang(shuLiang);
            TiShiManager.Instens.SetTiShi("购买成功，木材 + " + shuLiang);
            sMShopManager.JiaoSeKuaJiang();
            PlayerDataModel.GetInstance().AddHeiShiCiShu();
            GengXinXiXi();
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
            sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
        }
    }

    /// <summary>
    /// 购买矿石
    /// </summary>
    public void GouMaiKuangShi()
    {
        // Same as GouMaiMuCai, applied to ore.
        CloseTiShi();
        if (RemoveKuCun())
        {
            PlayerDataModel.GetInstance().RemoveZuanShi(shangPinJiaGe);
            ShengChanDataModel.GetInstance().AddKuangShiShuLiang(shuLiang);
            TiShiManager.Instens.SetTiShi("购买成功，矿石 + " + shuLiang);
            sMShopManager.JiaoSeKuaJiang();
            PlayerDataModel.GetInstance().AddHeiShiCiShu();
            GengXinXiXi();
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("这个商品已经卖完！");
            sMShopManager.DuiBaiDongHua("这个商品已经卖完了，明天再补货～");
        }
    }

    /// <summary>
    /// 打开提示
    /// </summary>
    private void OpenTiShi(string n, int d)
    {
        // Only the confirm button whose index equals d is shown. d is the shangPinID, so 0 shows
        // the wood button and 1 the ore button; if d is not below queDingButtons.Length, no
        // confirm button appears.
        for (int i = 0; i < queDingButtons.Length; i++)
        {
            if (i == d)
            {
                queDingButtons[i].gameObject.SetActive(true);
            }
            else
            {
                queDingButtons[i].gameObject.SetActive(false);
            }
        }
        tiShiNeiRongText.text = n;
        tiShiUI.SetActive(true);
    }

    /// <summary>
    /// 关闭提示UI
    /// </summary>
    public void CloseTiShi()
    {
        // Hides every confirm button as well as the panel, so no button from an earlier OpenTiShi
        // stays visible.
        for (int i = 0; i < queDingButtons.Length; i++)
        {
            queDingButtons[i].gameObject.SetActive(false);
        }
        tiShiUI.SetActive(false);
    }
}
