/*
 * Drives the gem-dungeon screen. Each dig spends wood, ore and one stamina point, and asks
 * ShenQiBaoShiDateModel for a gem for the current layer. It then rolls whether the player goes
 * down a layer, stays at the bottom, or is sent back to layer 0. The rolled gem is kept in the
 * shared baoShi field, so the discard, break-down and keep buttons act on it and assume a dig has
 * already happened. Stamina is stored as points used, not points left. It is loaded in Awake and
 * reset in OnEnable once the network clock reaches the stored reset time.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiXiaChengUIManager : MonoBehaviour {
    public GameObject WangLuoLianJieGO;
    private string xianJiName;
    public string XianJiName
    {
        // Reads PlayerPrefs on every access. If nothing is saved, it picks one of two default
        // names at random without storing it, so two reads can return different names until
        // SetXianJiName is called.
        get
        {
            xianJiName = PlayerPrefs.GetString("XianJiNameKey", string.Empty);
            if (xianJiName == string.Empty)
            {
                string s = UnityEngine.Random.Range(0f, 1f) <= 0.5f ? "骚骚" : "包子";
                return s;
            }
            else
            {
                return xianJiName;
            }
        }
    }
    public void SetXianJiName(string s)
    {
        xianJiName = s;
        PlayerPrefs.SetString("XianJiNameKey", xianJiName);
    }
    //当前体力
    private int baoShiDongTiLi = 0;
    /// <summary>
    /// Counts stamina points already spent, not points left, so 0 means full; the display shows
    /// BaoShiDongTiLiMax minus this value.
    /// </summary>
    public int BaoShiDongTiLi
    {
        get
        {
            return baoShiDongTiLi;
        }
    }
    private const int baoShiDongTiLiMax = 20;
    public int BaoShiDongTiLiMax {
        get {
            // A base of 20 plus a bonus from ShengMingShuDate; for example, a bonus of 5 gives a
            // cap of 25.
            return baoShiDongTiLiMax + ShengMingShuDate.GetIntance().BaoShiTiLiJiaCheng;
        }
    }
    public Image tiLiImage;
    public Sprite[] tiliIcon;
    public Text tiLiText;
    //上一次充值时间
    private long chongZhiTime;
    private string chongZhiKey;
    private string tiLiKey;
    public GameObject jingLingDuiHuanGO;
    public BaoShiDongCengUI[] cengJiUI;
    //当前层级
    private int dangQianCengJi = 0;
    /// <summary>
    /// Runs from 0 up to cengJiMax (6), which gives seven layers in all.
    /// </summary>
    public int DangQianCengJi
    {
        get
        {
            return dangQianCengJi;
        }
    }
    //层级数量
    private const int cengJiMax = 6;
    //下一层出现概率
    private const float nextCengGaiLv = 0.9f;
    public float NextCengGaiLv
    {
        get
        {
            // Worked example: 0.9 minus 0.1 per layer plus two bonuses; at layer 3 with no bonuses
            // this is 0.6. The result is not clamped, and the dig roll compares with <=, so any
            // value of 1 or more always passes.
            return nextCengGaiLv - DangQianCengJi * 0.1f + ShengMingShuDate.GetIntance().BaoShiNextCengJiaCheng + (ChongWuPool.Instens.XieDaiChongWu == null ? 0 : ChongWuPool.Instens.XieDaiChongWu.WaBaoShiUp);
        }
    }
    private string cengJiKey;
    public GameObject huoDeBaoShiUIGo;
    public GameObject fanHuiUIGo;
    public GameObject baoShiShuoMingGo;
    public GameObject xianJiUIGO;
    public GameObject queRenDiuQiGO;
    public GameObject queRenFenJieGO;
    public Animator tiShiAnimator;
    public Animator fangZiAnimator;
    public Image tiShiImage;
    public Text tiShiText;
    private ShenQiBaoShiClass baoShi;
    private const long needMuCai_JiBen = 1000;
    private const long needKuangShi_JiBen = 850;

    //精灵提示
    //宝石精灵：
    private string[] tiShiXiaYiCeng = new string[] {
        "宝石精灵：\n我已发现下层的入口了～嘻嘻",
        "宝石精灵：\n可以去下一层冒险了～",
        "宝石精灵：\n下一层开启了～",
        "宝石精灵：\n发现了下一层的钥匙～",
        "宝石精灵：\n运气真不错呢～",
    };
    private string[] tiShiFanHui = new string[] {
        "宝石精灵：\n不妙！我们遭怪物袭击被迫回城～",
        "宝石精灵：\n哎～稿子断了还是回去休息吧～",
        "宝石精灵：\n哇！挖到一条蛇！快跑！！"
    };
    private string[] tiShiZuiHou = new string[] {
        "宝石精灵：\n你真厉害，到达了最后一层。",
        "宝石精灵：\n赶快拿好宝石回家吧。",
        "宝石精灵：\n嘿嘿～这次运气如何？"
    };
    private string[] tiShiLiuXia = new string[] {
        "宝石精灵：\n庆幸自己能够留在这一层。",
        "宝石精灵：\n继续挖吧，这次能出传说？",
        "宝石精灵：\n远古宝石在哪里？"
    };
    //下一层需要的矿石，和木材数量
    public long NeedMuCai
    {
        get
        {
            // Cost grows with the cube of (layer + 1): layer 0 costs 1000 wood, layer 1 costs
            // 8000, and layer 6 costs 343000.
            return needMuCai_JiBen * (DangQianCengJi+1) * (DangQianCengJi + 1) * ((DangQianCengJi + 1));
        }
    }
    public long JiSuanMuCai(int c)
    {
        // Same cubic formula as NeedMuCai, but for any layer c instead of the current one.
        return needMuCai_JiBen * (c+1) * (c + 1) * ((c + 1));
    }

    public long NeedKuangShi
    {
        get
        {
            // Ore cost follows the same cube rule on a base of 850: 850 at layer 0, 6800 at layer
            // 1, and 291550 at layer 6.
            return needKuangShi_JiBen * (DangQianCengJi + 1) * (DangQianCengJi + 1) * ((DangQianCengJi + 1));
        }
    }
    public long JiSuanKuangShi(int c)
    {
        return needKuangShi_JiBen * (c+1) * (c + 1) * ((c + 1));
    }
    //挖宝石
    public void SuiJiBaoShi()
    {
        //确定 挖的是什么石头
        //上一层概率 和 下一层概率 所能获得的 石头
        if (baoShiDongTiLi < BaoShiDongTiLiMax)
        {
            //确定时候有矿石和 木材
            if (ShengChanDataModel.GetInstance().MuCaiShuLiang >= NeedMuCai && ShengChanDataModel.GetInstance().KuangShiShuLiang >= NeedKuangShi)
            {
                // The costs are read before the layer changes below, so the price paid is that of
                // the layer being dug.
                ShengChanDataModel.GetInstance().RemoveMuCaiShuLiang(NeedMuCai);
                ShengChanDataModel.GetInstance().RemoveKuangShiShuLiang(NeedKuangShi);
                RemoveTiLi();
                // The gem is rolled for the layer as it was before this dig's layer roll, and it
                // stays in baoShi for the keep, break-down and discard buttons that follow.
                baoShi = ShenQiBaoShiDateModel.Instens.GetRandomBaoShi((uint)dangQianCengJi);
                huoDeBaoShiUIGo.SetActive(true);
                huoDeBaoShiUIGo.GetComponent<WaDaoBaoShiUI>().SetBaoShiXinXi(baoShi, dangQianCengJi);
                if (UnityEngine.Random.Range(0f, 1f) <= NextCengGaiLv)
                {
                    // At the bottom layer a successful roll cannot go deeper, so the player stays
                    // and gets a "stay" message instead.
                    if (dangQianCengJi == cengJiMax)
                    {
                        //扩展功能 下一层没有了
                        dangQianCengJi = cengJiMax;
                        tiShiText.text = tiShiLiuXia[UnityEngine.Random.Range(0, tiShiLiuXia.Length)];
                        tiShiImage.color = Color.white;
                        tiShiAnimator.SetTrigger("JingLingTiShi");
                    }
                    else
                    {
                        //进入下一层
                        dangQianCengJi++;
                        tiShiText.text = tiShiXiaYiCeng[UnityEngine.Random.Range(0, tiShiXiaYiCeng.Length)];
                        tiShiImage.color = Color.white;
                        tiShiAnimator.SetTrigger("JingLingTiShi");
                    }
                }
                else
                {
                    //定位到最上层
                    //是否提示
                    if (dangQianCengJi > 0)
                    {
                        dangQianCengJi = 0;
                        tiShiText.text = tiShiFanHui[UnityEngine.Random.Range(0, tiShiFanHui.Length)];
                        tiShiImage.color = Color.red;
                        tiShiAnimator.SetTrigger("JingLingTiShi");
                    }
                }
                // The new layer is saved to the model first, then every layer widget is refreshed.
                ShenQiBaoShiDateModel.Instens.SetBaoShiDongCengJi(dangQianCengJi);
                GengXinCengUI();
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("资源不足！");
            }
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("宝石精灵体力不足！明天再来吧！");
        }
    }
    public void OpenDiuQiUI(bool b)
    {
        queRenDiuQiGO.SetActive(b);
    }
    public void DiuDiaoBaoShi()
    {
        // Only closes the panels. The gem is never passed to the model, so it is lost, although
        // baoShi still refers to it.
        queRenDiuQiGO.SetActive(false); 
        huoDeBaoShiUIGo.SetActive(false);
        TiShiManager.Instens.SetTiShi(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "已被丢弃！");
    }
    public void OpenFanHuiUI(bool b)
    {
        // Blocks the return-to-top dialog once all stamina is used.
        if (baoShiDongTiLi >= BaoShiDongTiLiMax)
        {
            TiShiManager.Instens.SetCuoWuTiShi("宝石精灵正在睡美容觉，请勿打扰！");
        }
        else
        {
            fanHuiUIGo.SetActive(b);
        }
    }
    public void OpenCloseShuoMing(bool b)
    {
        baoShiShuoMingGo.SetActive(b);
    }
    public void FanHuiDiYiCeng()
    {
        // Resets to layer 0 without spending resources or stamina.
        fanHuiUIGo.SetActive(false);
        dangQianCengJi = 0;
        ShenQiBaoShiDateModel.Instens.SetBaoShiDongCengJi(dangQianCengJi);
        GengXinCengUI();
    }
    private void GengXinCengUI()
    {
        for (int i = 0; i < cengJiUI.Length; i++)
        {
            cengJiUI[i].PanDuanZheZhao();
        }
    }
    //宝石碎片还是 获得
    public void FenJieBaoShi()
    {
        // Legendary and Ancient gems ask for confirmation before they are broken down; all other
        // rarities are broken down at once.
        if (baoShi.baoShiXiYouDu == BaoShiXiYouDu.ChuanShuo || baoShi.baoShiXiYouDu == BaoShiXiYouDu.YuanGu)
        {
            OpenQueRenFenJieUI(true);
        }
        else
        {
            QueDingFenJie();
        }
        
       
    }
    public void OpenQueRenFenJieUI(bool b)
    {
        queRenFenJieGO.SetActive(b);
    }
    public void QueDingFenJie()
    {
        // When FenSuiBaoShi returns false because the fragment cap is reached, the gem panel stays
        // open so the player can still keep or discard the gem.
        if (ShenQiBaoShiDateModel.Instens.FenSuiBaoShi(baoShi))
        {
            TiShiManager.Instens.SetTiShi("获得宝石碎片+" + ShenQiBaoShiDateModel.Instens.GetFenJieSuiPianShu(baoShi));
            huoDeBaoShiUIGo.SetActive(false);
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("宝石碎片已经到达上限！");
        }
    }
    public void HuoDeBaoShi()
    {
        // A false result means the bag is full; the panel stays open, as with breaking down.
        if (ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi))
        {
            TiShiManager.Instens.SetTiShi("获得 " + ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi));
            huoDeBaoShiUIGo.SetActive(false);
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("宝石袋装已经满了！");
        }

    }
    //体力相关
    private void RemoveTiLi()
    {
        // The used count is capped at the maximum and mirrored to the model, so the local value
        // and the saved value move together.
        if (baoShiDongTiLi < BaoShiDongTiLiMax)
		{
            baoShiDongTiLi ++;
            ShenQiBaoShiDateModel.Instens.AddBaoShiDongTiLi();
		}
        GengXinTiLi();
        JingLingIsSleep();
    }
    private void ChongZhiTiLi()
    {
        // The model performs the reset, then the local copies are read back from it, so the model
        // stays the source of truth.
        ShenQiBaoShiDateModel.Instens.ChongZhiBaoShiDong();
        baoShiDongTiLi = ShenQiBaoShiDateModel.Instens.BaoShiDongTiLi;
        chongZhiTime = ShenQiBaoShiDateModel.Instens.BaoShiDongChongZhiTime;
        GengXinTiLi(); 
    }
    private void GengXinTiLi()
    {
        // Example with a cap of 20: 0 used shows "20/20" with icon 3, 19 used shows "1/20" with
        // icon 1, 20 used shows "0/20" with icon 0, and anything in between shows icon 2. tiliIcon
        // needs at least four sprites.
        tiLiText.text = (BaoShiDongTiLiMax - baoShiDongTiLi) + "/" + BaoShiDongTiLiMax;
        if ((BaoShiDongTiLiMax - baoShiDongTiLi) > 0)
        {
            if ((BaoShiDongTiLiMax - baoShiDongTiLi) == 1)
            {
                tiLiImage.sprite = tiliIcon[1];
            }
            else
            {
                if (baoShiDongTiLi == 0)
                {
                    tiLiImage.sprite = tiliIcon[3];
                }
                else
                {
                    tiLiImage.sprite = tiliIcon[2];
                }
            }
        }
        else
        {
            tiLiImage.sprite = tiliIcon[0];
        }
    }
    //精灵相关
    //按钮变化
    private void JingLingIsSleep()
    {
        // Only a used count exactly equal to the cap puts the sprite to sleep and shows the
        // exchange object.
        if (baoShiDongTiLi == BaoShiDongTiLiMax)
        {
            //让精灵进入睡眠状态
            fangZiAnimator.SetTrigger("ShuiJiao");
            jingLingDuiHuanGO.SetActive(true);
        }
        else
        {
            //精灵开始工作
            fangZiAnimator.SetTrigger("GanHuo");
            jingLingDuiHuanGO.SetActive(false);
        }
    }
    //进入物体的初始化
    private void Awake()
    {
        // Restores the saved layer and stamina before OnEnable runs, which may then reset the
        // stamina.
        dangQianCengJi = ShenQiBaoShiDateModel.Instens.BaoShiDongDangQianCengJi;
        baoShiDongTiLi = ShenQiBaoShiDateModel.Instens.BaoShiDongTiLi;
    }
    public void OpenXianJiSheZhi()
    {
        xianJiUIGO.SetActive(true);
    }
    private void OnEnable()
    {
        //每次进入的时候检测时间
        if (TimeGetter.Instance.Time !=-1)
        {
            // A clock time of -1 means the time fetch failed. In that case the network warning is
            // shown and the stamina reset is skipped, but the UI is still redrawn from the values
            // already loaded.
            WangLuoLianJieGO.SetActive(false);
    //体力相关
            chongZhiTime = ShenQiBaoShiDateModel.Instens.BaoShiDongChongZhiTime;
            // Stamina resets once the current network time has reached the stored reset time.
            if (TimeGetter.Instance.Time >= chongZhiTime)
            {
                ChongZhiTiLi();
            }
        }
        else
        {
            //链接时钟失败
            WangLuoLianJieGO.SetActive(true);
        }
        
        GengXinTiLi();
        JingLingIsSleep();
        GengXinCengUI();
    }

}
