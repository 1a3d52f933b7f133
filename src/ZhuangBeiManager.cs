/*
 * Controls the equipment screen and is reached through the static Instens set in Awake.
 * GengXinJinDu fills the button grid from one hero's list in ZhuangBeiPool and clicks the first
 * button. A button click calls GengXinText, which stores the chosen item and its ids and redraws
 * the name, description, gem slots and forge controls. It then fires YinCangXuanZe so other
 * buttons drop their highlight. After a selection, Update redraws the forge costs and the
 * auto-forge button every frame. The other handlers act on the stored item: forging, toggling auto
 * forging, opening gem inlay, and routing to the item's drop level, either in this scene or by
 * loading another.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ZhuangBeiManager : MonoBehaviour
{
    private ZhuangBei zhuangBei;
    private ZhuangBeiAnNiu zhuangBeiAnNiu;
    public ZhuangBeiAnNiu[] AllAnNiu;
    public GameObject zhuangBeiUIGO;
    public GameObject TiaoZhuanUI;
    public GameObject duanZaoJieSuoGO;
    public Text zhuangBeiJinDuText;
    public BaoShiDongUI[] baoShiDongUIs;
    public Text baoShiJiaChengText;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text neiRongText;
    public GameObject baoShiXiangQianUIGO;
    public Text needMuCai;
    public Text needKuangShi;
    [SerializeField]
    private Button quShuaButton;
    [SerializeField]
    private Button paiQianButton;
    [SerializeField]
    private Button duanZaoButton;
    [SerializeField]
    private Button ziDongButton;
    public Sprite[] ziDongDuanZaoSprites;
    private int diaoLuoLevel;
    private int nanDu;
    private bool isXuanZe;
    /// <summary>
    /// xuanZeID and heroID start at 1 and are overwritten from the clicked button. Each
    /// ZhuangBeiAnNiu compares its own ids against them to decide whether it is still selected.
    /// </summary>
    public int xuanZeID = 1;
    private int heroID = 1;

    public ZhuangBeiAnNiu ZhuangBeiAnNiu { get { return zhuangBeiAnNiu; } }
    public int HeroID { get { return heroID; } }
    public static ZhuangBeiManager Instens { get; private set; }

    public delegate void XiangQianBaoShiWeiTuo();
    public event XiangQianBaoShiWeiTuo YinCangXuanZe;
    public event XiangQianBaoShiWeiTuo GengXinDongXinXi;

    private void Awake()
    {
        Instens = this;
    }

    void Start()
    {
        quShuaButton.onClick.AddListener(QuShua);
        paiQianButton.onClick.AddListener(PaiQian);
        duanZaoButton.onClick.AddListener(DuanZao);
        ziDongButton.onClick.AddListener(ZiDongDuanZao);

        // Shows hero 1's items at startup; this also clicks the first button, so zhuangBei is set
        // by the time Start ends.
        GengXinJinDu(1);
    }

    private void OnEnable()
    {
        // The forge-unlock overlay shows while GuanKaLevel is 10 or lower, the same threshold
        // GengXinXinXi uses for the forge button.
        duanZaoJieSuoGO.SetActive(PlayerDataModel.GetInstance().GuanKaLevel <= 10);
    }

    /// <summary>
    /// The toggle is written through ShengChanDataModel by hero and item id rather than set on the
    /// item itself. The button's label and sprite are read again from IsZiDongDuanZao on the next
    /// Update.
    /// </summary>
    public void ZiDongDuanZao()
    {
        bool b = !zhuangBei.IsZiDongDuanZao;
        ShengChanDataModel.GetInstance().SetZiDongDuanZao(zhuangBei.HeroId, zhuangBei.ZhuangBeiId, b);
    }

    void Update()
    {
        // isXuanZe becomes true on the first GengXinText call and is not reset in this class, so
        // from then on the costs are redrawn every frame.
        if(isXuanZe)
        {
            GengXinDuanZao();
        }
    }

    void GengXinDuanZao()
    {
        // Forging controls are enabled only for an item with a level above 0. A cost turns red
        // when stock is below the need, e.g. a need of 800 with 500 held. Sprite index 1 marks
        // auto forging on and index 0 marks it off, so ziDongDuanZaoSprites needs at least two
        // entries.
        if (zhuangBei != null && zhuangBei.Level > 0)
        {
            duanZaoButton.interactable = true;
            ziDongButton.interactable = true;
            needMuCai.text = PlayerDataModel.HumanReadableByteCount(zhuangBei.NeedMuCai);
            needMuCai.color = ShengChanDataModel.GetInstance().MuCaiShuLiang >= zhuangBei.NeedMuCai ? Color.white : Color.red;
            needKuangShi.text = PlayerDataModel.HumanReadableByteCount(zhuangBei.NeedKuangShi);
            needKuangShi.color = ShengChanDataModel.GetInstance().KuangShiShuLiang >= zhuangBei.NeedKuangShi ? Color.white : Color.red;

            bool b = zhuangBei.IsZiDongDuanZao;
            ziDongButton.gameObject.transform.Find("Text").GetComponent<Text>().text = b ? "关闭自动锻造" : "开启自动锻造";
            ziDongButton.gameObject.GetComponent<Image>().sprite = b ? ziDongDuanZaoSprites[1] : ziDongDuanZaoSprites[0];
        }
        else
        {
            duanZaoButton.interactable = false;
            ziDongButton.interactable = false;
            ziDongButton.gameObject.transform.Find("Text").GetComponent<Text>().text = "开启自动锻造";
            ziDongButton.gameObject.GetComponent<Image>().sprite = ziDongDuanZaoSprites[0];
            needMuCai.text = "???";
            needKuangShi.text = "???";
        }
    }

    /// <summary>
    /// The selection fields are updated before YinCangXuanZe fires, so every subscribed button
    /// compares against the new selection. With no subscribers the event is skipped.
    /// </summary>
    public void GengXinText(ZhuangBeiAnNiu zban)
    {
        isXuanZe = true;
        zhuangBei = zban.ZhuangBei;
        zhuangBeiAnNiu = zban;
        heroID = zban.HeroID;
        xuanZeID = zban.BaoWuID;
        diaoLuoLevel = zban.DiaoLuoGuan;
        nanDu = zban.NanDu;
        GengXinXinXi();
        if(YinCangXuanZe != null)
        {
            YinCangXuanZe();
        }
    }

    public void GengXinXinXi()
    {
        if (zhuangBei.Level == 0)
        {
            nameText.text = "????";
            neiRongText.text = "??????";

            quShuaButton.gameObject.SetActive(false);
            paiQianButton.gameObject.SetActive(false);
        }
        else
        {
            nameText.text = zhuangBei.ZhuangBeiName + "(等级上限: " + zhuangBei.LevelMax + ")";
            neiRongText.text = zhuangBei.NeiRong();
            // Button visibility depends on the active scene's name. In Level_GuanKa the paiQian
            // button also needs GuanKaLevel above 15. In Level_01 only the quShua button shows,
            // and in any other scene neither does.
            string sceneName = SceneManager.GetActiveScene().name;
            if (sceneName == "Level_GuanKa")
            {
                quShuaButton.gameObject.SetActive(true);
                paiQianButton.gameObject.SetActive(PlayerDataModel.GetInstance().GuanKaLevel > 15);
            }
            else if(sceneName == "Level_01")
            {
                quShuaButton.gameObject.SetActive(true);
                paiQianButton.gameObject.SetActive(false);
            }
            else
            {
                quShuaButton.gameObject.SetActive(false);
                paiQianButton.gameObject.SetActive(false);
            }
        }

        GengXinBaoShiDong();
        
        // The forge button also needs GuanKaLevel above 10.
        if(PlayerDataModel.GetInstance().GuanKaLevel > 10 && name != "????")
        {
            duanZaoButton.gameObject.SetActive(true);
        }
        else
        {
            duanZaoButton.gameObject.SetActive(false);
        }

        GengXinDuanZao();
    }

    void GengXinBaoShiDong()
    {
        for (byte i = 0; i < baoShiDongUIs.Length; i++)
        {
            baoShiDongUIs[i].SetDong(zhuangBei, zhuangBei.GetDongBaoShi(i));
        }

        // The label comes from whichever of HpUp and DamageUp is larger, and a tie picks the
        // attack label. An xN multiplier part and a +N part follow, each left out when not
        // positive. For example, BaoShiUP_Cheng of 2 with BaoShiUP_Jia of 0 adds only the
        // multiplier part.
        baoShiJiaChengText.text = (zhuangBei.HpUp > zhuangBei.DamageUp ? "血量:" : "攻击:") +
            (zhuangBei.BaoShiUP_Cheng > 0 ? "x" + zhuangBei.BaoShiUP_Cheng + "倍 " : string.Empty) +
            (zhuangBei.BaoShiUP_Jia > 0 ? "+" + zhuangBei.BaoShiUP_Jia : string.Empty);
    }

    void GengXinDengJiShangXian()
    {

        nameText.text = zhuangBei.ZhuangBeiName + "(等级上限: " + zhuangBei.LevelMax + ")";
    }

    /// <summary>
    /// id picks which hero list fills the grid, and button i gets item i, so AllAnNiu needs at
    /// least as many entries as that list. An id outside 1 to 6 fills nothing but still clicks the
    /// first button.
    /// </summary>
    public void GengXinJinDu(int id)
    {
        switch (id)
        {
            case 1:
                zhuangBeiJinDuText.text = ZhuangBeiPool.Instens.GetHeroZhuangBeiShu(id) + "/" + ZhuangBeiPool.Instens.Hero01ZhuangBei.Count;
                for (int i = 0; i < ZhuangBeiPool.Instens.Hero01ZhuangBei.Count; i++)
                {
                    AllAnNiu[i].SetZhuangBei(ZhuangBeiPool.Instens.Hero01ZhuangBei[i]);
                }
                break;
            case 2:
                zhuangBeiJinDuText.text = ZhuangBeiPool.Instens.GetHeroZhuangBeiShu(id) + "/" + ZhuangBeiPool.Instens.Hero02ZhuangBei.Count;
                for (int i = 0; i < ZhuangBeiPool.Instens.Hero02ZhuangBei.Count; i++)
                {
                    AllAnNiu[i].SetZhuangBei(ZhuangBeiPool.Instens.Hero02ZhuangBei[i]);
                }
                break;
            case 3:
                zhuangBeiJinDuText.text = ZhuangBeiPool.Instens.GetHeroZhuangBeiShu(id) + "/" + ZhuangBeiPool.Instens.Hero03ZhuangBei.Count;
                for (int i = 0; i < ZhuangBeiPool.Instens.Hero03ZhuangBei.Count; i++)
                {
                    AllAnNiu[i].SetZhuangBei(ZhuangBeiPool.Instens.Hero03ZhuangBei[i]);
                }
                break;
            case 4:
                zhuangBeiJinDuText.text = ZhuangBeiPool.Instens.GetHeroZhuangBeiShu(id) + "/" + ZhuangBeiPool.Instens.Hero04ZhuangBei.Count;
                for (int i = 0; i < ZhuangBeiPool.Instens.Hero04ZhuangBei.Count; i++)
                {
                    AllAnNiu[i].SetZhuangBei(ZhuangBeiPool.Instens.Hero04ZhuangBei[i]);
                }
                break;
            case 5:
                zhuangBeiJinDuText.text = ZhuangBeiPool.Instens.GetHeroZhuangBeiShu(id) + "/" + ZhuangBeiPool.Instens.Hero05ZhuangBei.Count;
                for (int i = 0; i < ZhuangBeiPool.Instens.Hero05ZhuangBei.Count; i++)
                {
                    AllAnNiu[i].SetZhuangBei(ZhuangBeiPool.Instens.Hero05ZhuangBei[i]);
                }
                break;
            case 6:
                zhuangBeiJinDuText.text = ZhuangBeiPool.Instens.GetHeroZhuangBeiShu(id) + "/" + ZhuangBeiPool.Instens.Hero06ZhuangBei.Count;
                for (int i = 0; i < ZhuangBeiPool.Instens.Hero06ZhuangBei.Count; i++)
                {
                    AllAnNiu[i].SetZhuangBei(ZhuangBeiPool.Instens.Hero06ZhuangBei[i]);
                }
                break;

        }
        AllAnNiu[0].OnClick();
    }

    /// <summary>
    /// A locked item only shows an error. In Level_GuanKa the drop level opens in the current scene
    /// once GuanKaLevel has reached diaoLuoLevel. In Level_01 the TiaoZhuanUI panel opens instead,
    /// and other scenes do nothing.
    /// </summary>
    public void QuShua()
    {
        if (zhuangBei.Level > 0)
        {
            string sceneName = SceneManager.GetActiveScene().name;

            if (sceneName == "Level_GuanKa")
            {
                if (PlayerDataModel.GetInstance().GuanKaLevel >= diaoLuoLevel)
                {
                    XuanZeGuanKa.Instens.OpenCloseUI(zhuangBeiUIGO);
                    XuanZeGuanKa.Instens.OpenGuanKa(diaoLuoLevel, nanDu);
                }
                else
                {
                    TiShiManager.Instens.SetCuoWuTiShi("关卡未解锁！！");
                }
            }
            else if (sceneName == "Level_01")
            {
                TiaoZhuanUI.SetActive(true);
            }
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("该装备未解锁！！");
        }
    }

    /// <summary>
    /// Writes the drop level and difficulty to PlayerDataModel and saves the level before calling
    /// HuiFuJiaCheng and loading Level_Loading.
    /// </summary>
    public void TiaoZhuanLevel()//跳转至开启页面
    {
        PlayerDataModel.GetInstance().LoadLevel_Int = diaoLuoLevel;
        PlayerDataModel.GetInstance().SaveLoadLevel();
        PlayerDataModel.GetInstance().SetGameNanDu(nanDu);
        GameGUI.instance.HuiFuJiaCheng();
        SceneManager.LoadScene("Level_Loading");
    }

    /// <summary>
    /// Uses the same unlock check as QuShua, but opens the paiQian hall instead of the level.
    /// </summary>
    public void PaiQian()
    {
        if (PlayerDataModel.GetInstance().GuanKaLevel >= diaoLuoLevel)
        {
            XuanZeGuanKa.Instens.OpenCloseUI(zhuangBeiUIGO);
            XuanZeGuanKa.Instens.OpenPaiQianDaTing(diaoLuoLevel, nanDu);
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("关卡未解锁！！");
        }
    }

    /// <summary>
    /// On success the cap text, the forge costs and the selected button's level badge are all
    /// refreshed, and the message reports the increase from LevelUpShu.
    /// </summary>
    public void DuanZao()
    {
        if (zhuangBei.DuanZao())
        {
            GengXinDengJiShangXian();
            GengXinDuanZao();
            zhuangBeiAnNiu.GetLevel();
            TiShiManager.Instens.SetTiShi(zhuangBei.ZhuangBeiName + " 等级上限 + " + zhuangBei.LevelUpShu);
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("资源不足！！");
        }
    }

    /// <summary>
    /// Also sets Time.timeScale back to 1, so a paused game resumes when a panel closes.
    /// </summary>
    public void CloseUI(GameObject g)
    {
        g.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// dongId is the gem slot index, passed with the selected item to BaoShiXiangQianManager.
    /// </summary>
    public void OpenXiangQianUI(byte dongId)
    {
        baoShiXiangQianUIGO.SetActive(true);
        BaoShiXiangQianManager.Instens.ShengChengBaoShi(zhuangBei, dongId);
    }

    public void GengXinZhuangBeiIconDong ()
    {
        zhuangBeiAnNiu.GetLevel();
    }

    public void CloseTiaoZhuanUI()
    {
        TiaoZhuanUI.SetActive(false);
    }
}
