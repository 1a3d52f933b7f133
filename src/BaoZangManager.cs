/*
 * Runs the chest screen, where keys are spent for diamonds. A chest slot's click reaches
 * BaoXiangXuanZe, which stores the chosen index and type in xuanZe and baoXiangLeiXing, shows the
 * open button and closes the other slots' frames; the open button then calls OpenBaoZang, which
 * reads those two fields. Load runs on Start and on each enable: it hides the main panel when the
 * time reads -1, resets all chests once the current time reaches the saved reset time, and chooses
 * how many slots are shown. Opening awards diamonds by type and adds luck counters at the ends of
 * the 1 to 50 range.
 */
using UnityEngine.UI;
using UnityEngine;

public class BaoZangManager : MonoBehaviour
{
    /// <summary>
    /// Upper bound of a diamond roll. Type 2 always awards exactly this amount, and reaching it
    /// triggers AddOuQiShu(2).
    /// </summary>
    const int zuanShiMax = 50;//开出钻石最大值50
    public int ZuanShiMax
    {
        get { return zuanShiMax; }
    }

    private uint baoXiangLeiXing;
    public uint BaoXiangLeiXing
    {
        get { return baoXiangLeiXing; }
    }

    [SerializeField]
    private GameObject zhuJieMianGO;
    [SerializeField]
    private GameObject jieShaoUIGO;
    [SerializeField]
    private GameObject baoXiangNeiRongGO;

    [SerializeField]
    private Text huoDeZuanShiText;//开到多少钻石
    [SerializeField]
    private Text tiaoPiText;//一些屁话
    [SerializeField]
    private Text tiShiText;//钻石的提示   
    private int kaiXiangCiShu;
    public Text anNiuWenBenText;//钻石按钮文本


    [SerializeField]
    private BaoXiangXuanZe[] suoYouBaoZang;
    [SerializeField]
    private Button kaiQiButton;

    [SerializeField]
    private Text yaoShuText;//持有的钥匙数量
    /// <summary>
    /// Index into suoYouBaoZang of the last clicked chest. OpenBaoZang uses it, so a chest must be
    /// clicked before the open button is pressed.
    /// </summary>
    private int xuanZe;

    private long dangQianTime;
    private long chongZhiTime;

    public void BaoXiangXuanZe(int x, uint l)
    {
        xuanZe = x;
        baoXiangLeiXing = l;

        kaiQiButton.gameObject.SetActive(true);

        switch (baoXiangLeiXing)
        {
            case 0:
                anNiuWenBenText.text = "打开普通宝箱"; 
                break;
            case 1:
                anNiuWenBenText.text = "打开木质宝箱";
                break;
            case 2:
                anNiuWenBenText.text = "打开黄金宝箱";
                break;
            default:
                anNiuWenBenText.text = "打开普通宝箱"; 
                break;
        }

        // Shows the key cost of the selected chest, coloured red when the player holds fewer keys
        // than it needs.
        PanDuanYaoShiShuLiangYanSe(suoYouBaoZang[xuanZe].NeedYaoShi);
        // Only the clicked chest keeps its selection frame visible.
        for (int i = 0; i < suoYouBaoZang.Length; i++)
        {
            if(i!=x)
            {
                suoYouBaoZang[i].CloseXuanZeKuang();
            }
        }
    }

    /// <summary>
    /// 打开宝藏
    /// </summary>
    private void OpenBaoZang()
    {
        // Keys are compared before anything changes, so a shortfall leaves all state untouched and
        // only shows an error.
        if (PlayerDataModel.GetInstance().DaoZeiYaoShi >= suoYouBaoZang[xuanZe].NeedYaoShi)
        {
            #region 满足条件增加指定钻石
            PlayerDataModel.GetInstance().RemovYaoShi(suoYouBaoZang[xuanZe].NeedYaoShi);

            PlayerDataModel.GetInstance().AddKaiXiangCiShu();

            // The chest is marked opened before the unopened chests are counted, so when this was
            // the last one KeKaiBaoXiangShu returns 0 and SetTiShi shows the all-opened message.
            suoYouBaoZang[xuanZe].OpenBaoXiang();

            kaiQiButton.gameObject.SetActive(false);

            kaiXiangCiShu = KeKaiBaoXiangShu();
            SetTiShi();
            OpenBaoXiangNeiRong();

            int zuanShiShu;

            // Random.Range with int arguments excludes the upper bound, so type 0 and unknown
            // types roll 1 to 50 inclusive. Type 1 is fixed at 1 and type 2 at 50.
            switch (baoXiangLeiXing)
            {
                case 0:
                    zuanShiShu = Random.Range(1, ZuanShiMax + 1);
                    break;
                case 1:
                    zuanShiShu = 1;
                    break;
                case 2:
                    zuanShiShu = ZuanShiMax;
                    break;
                default:
                    zuanShiShu = Random.Range(1, ZuanShiMax + 1);
                    break;
            }

            huoDeZuanShiText.text = "+" + zuanShiShu.ToString();
            PlayerDataModel.GetInstance().AddZuanShi(zuanShiShu);
            #endregion

            #region 如果各种开出(增加欧气非气)
            // The bands are checked from the top. A roll of 50 gives two AddOuQiShu points and 46
            // to 49 gives one. The ranges 41 to 45, 11 to 40 and 6 to 10 only change the message.
            // A roll of 2 to 5 gives one AddFeiQiShu point and 1 gives two. For example, a roll of
            // 47 fails the first test and passes the second.
            if (zuanShiShu == zuanShiMax)
            {
                tiaoPiText.text = "咦～你居然开出了最高钻石？不可能！！！这一定是BUG!!不可能有欧皇！不可能！(作者已疯...)";
                TiShiManager.Instens.SetTiShi("获得 欧气+2");
                PlayerDataModel.GetInstance().AddOuQiShu(2);
            }
            else if (zuanShiShu > 45 && zuanShiShu <= 49)
            {
                TiShiManager.Instens.SetTiShi("获得 欧气+1");
                PlayerDataModel.GetInstance().AddOuQiShu(1);
                tiaoPiText.text = "哇！！！你今天的运气爆表啊，等会去个张彩票吧，中奖后先别买别墅，来游戏里氪金金支持下苦逼的作者吧。";
            }
            else if (zuanShiShu > 40 && zuanShiShu <= 45)
            {
                tiaoPiText.text = "嗯～今天运气不错，这些钻石可以偷偷的留一些当私房钱，别的上交老婆。";
            }
            else if (zuanShiShu > 10 && zuanShiShu <= 40)
            {
                tiaoPiText.text = "值了，没有看广告就能拿钻，感觉血赚啊，如果每天都能开这些钻，我就可以成功饿死作者了，哈哈。";
            }
            else if (zuanShiShu > 5 && zuanShiShu <= 10)
            {
                tiaoPiText.text = "白忙活了，哎～～～总比没有强点。";
            }
            else if (zuanShiShu > 1 && zuanShiShu <= 5)
            {
                TiShiManager.Instens.SetTiShi("获得 非气+1");
                PlayerDataModel.GetInstance().AddFeiQiShu(1);
                tiaoPiText.text = "你确定今天出门洗脸了？";
            }
            else if (zuanShiShu == 1)
            {
                TiShiManager.Instens.SetTiShi("获得 非气+2");
                PlayerDataModel.GetInstance().AddFeiQiShu(2);
                tiaoPiText.text = "非洲酋长～～你好～";
            }
            else
            {
                tiaoPiText.text = "还不错～";
            }

            #endregion
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("盗贼钥匙数量不足！！");
        }
    }

    #region 积分墙

    public void OpenJieShao()
    {
        jieShaoUIGO.SetActive(true);
    }

    public void CloseJieShaoUI()
    {
        jieShaoUIGO.SetActive(false);
    }

    public void OpenBaoXiangNeiRong()
    {
        baoXiangNeiRongGO.SetActive(true);
    }

    public void CloseBaoXiangNeiRong()
    {
        baoXiangNeiRongGO.SetActive(false);
    }

    private void SetTiShi()
    {
        if (kaiXiangCiShu == 0)
        {
            tiShiText.text = "盗贼的宝箱已经被你偷偷开完了，明天再来看看吧。";
        }
        else
        {
            tiShiText.text = "请选择一个宝箱";
        }
    }

    /// <summary>
    /// Counts every chest in the array whose IsOpen is false, including slots that Load has
    /// deactivated.
    /// </summary>
    private int KeKaiBaoXiangShu()
    {
        int no = 0;

        for (int i = 0; i < suoYouBaoZang.Length; i++)
        {
            if (suoYouBaoZang[i].IsOpen == false)
            {
                no++;
            }
        }
        return no;
    }



    #endregion

    /// <summary>
    /// 重置宝箱状态
    /// </summary>
    public void ChongZhiBaoXiang()
    {
        // Saved chest data is reset first, so each slot's ChongZhiBaoXiang reloads the new values.
        PlayerDataModel.GetInstance().ChongZhiDaoZeiBaoXiang();
        for (int i = 0; i < suoYouBaoZang.Length; i++)
        {
            suoYouBaoZang[i].ChongZhiBaoXiang();
        }
    }

    /// <summary>
    /// Start and OnEnable both call Load, so on first activation it runs twice, once from each.
    /// </summary>
    private void Start()
    {
        Load();

        kaiQiButton.onClick.AddListener(OpenBaoZang);
    }

    private void OnEnable()
    {
        Load();
    }

    private void Load()
    {
        // A time of -1 hides the main panel and the hint, and skips the reset check.
        if (TimeGetter.Instance.Time == -1)
        {
            zhuJieMianGO.SetActive(false);
            tiShiText.gameObject.SetActive(false);
        }
        else
        {
            zhuJieMianGO.SetActive(true);
            tiShiText.gameObject.SetActive(true);

            chongZhiTime = PlayerDataModel.GetInstance().ChongZhiDaoZeiBaoXiangTime;


            // A reset happens once the current time reaches the saved reset time. The next reset
            // time comes from PlayerDataModel and is not written here.
            if (TimeGetter.Instance.Time >= chongZhiTime)
            {
                ChongZhiBaoXiang();
            }
        }

        // All slots show when both IsJiHuo and IsHuangJin hold. Only indexes 0 to 5 show when just
        // IsJiHuo holds, and only 0 to 2 otherwise. Activating a slot runs its OnEnable, which
        // reloads its state.
        if (ShengMingShuDate.GetIntance().IsJiHuo)
        {
            if (ShengMingShuDate.GetIntance().IsHuangJin)//如果是黄金生命树则打开全部
            {
                for (int i = 0; i < suoYouBaoZang.Length; i++)
                {
                    suoYouBaoZang[i].gameObject.SetActive(true);
                }
            }
            else
            {
                //否则若绿宝石生命树则六个
                for (int i = 0; i < suoYouBaoZang.Length; i++)
                {
                    if (i >= 6)
                    {
                        suoYouBaoZang[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        suoYouBaoZang[i].gameObject.SetActive(true);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < suoYouBaoZang.Length; i++)
            {
                if (i >= 3)
                {
                    suoYouBaoZang[i].gameObject.SetActive(false);
                }
                else
                {
                    suoYouBaoZang[i].gameObject.SetActive(true);
                }
            }
        }


    }

    /// <summary>
    /// 判断钥匙数量颜色
    /// </summary>
    void PanDuanYaoShiShuLiangYanSe(int s)
    {
        // Displays s, the key count the selected chest needs.
        yaoShuText.text = s.ToString();

        if (PlayerDataModel.GetInstance().DaoZeiYaoShi < s)
        {
            yaoShuText.color = Color.red;
        }
        else
        {
            yaoShuText.color = Color.white;
        }
    }

}
