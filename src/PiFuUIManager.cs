/*
 * Detail panel for the selected skin. PiFuAnNiu buttons call XuanZePiFu, which stores the PiFu,
 * its price and its ids, then redraws the texts, the image and the buy/equip widgets. The buy and
 * equip handlers act on that stored selection. Afterwards they refresh every button through
 * PanDuanZhuangTai and redraw the panel by calling XuanZePiFu again. A skin must therefore be
 * selected before either button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PiFuUIManager : MonoBehaviour
{

    /// <summary>
    /// 皮肤价格
    /// </summary>
    private int piFuJiaGe;
    /// <summary>
    /// 现在选择的皮肤
    /// </summary>
    private PiFu piFu;
    /// <summary>
    /// 英雄的ID
    /// </summary>
    private int heroID;
    /// <summary>
    /// 皮肤的ID
    /// </summary>
    private int piFuID;

    [SerializeField]
    private HeroManager[] heroManager;

    [SerializeField]
    private Text zhiYeName;
    [SerializeField]
    private Text piFuName;
    [SerializeField]
    private Text piFuNeiRong;

    [SerializeField]
    private Text zuanShiText;
    [SerializeField]
    private Image piFuImage;
    [SerializeField]
    private Button gouMaiButton;
    [SerializeField]
    private Button zhuangBeiButton;
    [SerializeField]
    private GameObject yiZhuangBeiGO;

    [SerializeField]
    private PiFuAnNiu[] piFuAnNiuArray;


    // Start is called before the first frame update
    void Start()
    {
        //初始化button
        gouMaiButton.onClick.AddListener(GouMai);
        zhuangBeiButton.onClick.AddListener(ZhuangBei);
    }

    /// <summary>
    /// 选择当前Button对应的皮肤
    /// </summary>
    /// <param name="h">英雄ID</param>
    /// <param name="p">皮肤ID</param>
    public void XuanZePiFu(int h, int p)
    {
        //获取点击的皮肤
        piFu = ZhuangBeiPool.Instens.GetHeroPiFuList(h)[p];
        //获取购买价格
        piFuJiaGe = piFu.NeedZuanShi;
        heroID = h;
        piFuID = p;
        
        //刷新界面数据
        if(HeroPool.Instens.SuoYouHero[heroID].Level== 0)
        {
            zhiYeName.text = "？？？";
            piFuName.text = "？？？";
            piFuNeiRong.text = "？？？";
            piFuImage.color = Color.black;
        }
        else
        {
            zhiYeName.text = HeroPool.Instens.SuoYouHero[heroID].ShengWuName;
            piFuName.text = piFu.PiFuName;
            piFuNeiRong.text = piFu.PiFuMiaoShu;
            piFuImage.color = Color.white;
        }
        piFuImage.sprite = piFu.PiFuSprite;
        if (piFu.Level == 0)
        {
            gouMaiButton.gameObject.SetActive(true);
            zuanShiText.text = piFuJiaGe.ToString();
            // The price turns red when the BaoShi balance is below it; for example, a price of 100
            // with 80 diamonds shows red.
            zuanShiText.color = PlayerDataModel.GetInstance().BaoShi >= piFuJiaGe ? Color.white : Color.red;
            zhuangBeiButton.gameObject.SetActive(false);
            yiZhuangBeiGO.SetActive(false);
        }
        else
        {
            gouMaiButton.gameObject.SetActive(false);
            // For an owned skin, the equip button and the equipped marker exclude each other,
            // depending on whether this skin is the hero's PiFuXUanZe.
            zhuangBeiButton.gameObject.SetActive(HeroPool.Instens.SuoYouHero[h].PiFuXUanZe != p);
            yiZhuangBeiGO.SetActive(HeroPool.Instens.SuoYouHero[h].PiFuXUanZe == p);
        }
    }

    /// <summary>
    /// 购买皮肤
    /// </summary>
    private void GouMai()
    {
        if (piFu.BuyPiFu())
        {
            GameGUI.instance.SetTiShi("皮肤购买成功！",0);
            for (int i = 0; i < piFuAnNiuArray.Length; i++)
            {
                piFuAnNiuArray[i].PanDuanZhuangTai();
            }
            XuanZePiFu(heroID, piFuID);
        }
        else
        {
            // BuyPiFu does not report why it failed, so the reason is worked out again here. If
            // jieSuoLevel is not below GuanKaLevel, the level message is shown; otherwise a lack
            // of diamonds is assumed.
            if(piFu.JieSuoLevel >= PlayerDataModel.GetInstance().GuanKaLevel)
            {
                GameGUI.instance.SetTiShi_01("二周目解锁！", 0);
            }
            else
            {
                GameGUI.instance.SetTiShi_01("钻石不足！",0);
            }
        }
    }

    private void ZhuangBei()
    {
        //穿戴装备
        ZhuangBeiPool.Instens.HeroZhuangBeiPiFu(heroID,piFuID);
        //刷新英雄数值
        if (PlayerDataModel.GetInstance().LoadLevel_Int > 0)
            heroManager[heroID].GetHeroShuXing();

        //刷新所有button状态
        for (int i = 0; i < piFuAnNiuArray.Length; i++)
        {
            piFuAnNiuArray[i].PanDuanZhuangTai();
        }

        XuanZePiFu(heroID, piFuID);
    }

    public void CloseXuanKuang(GameObject p)
    {
        for (int i = 0; i < piFuAnNiuArray.Length; i++)
        {
            // Buttons are compared by GameObject name, so a different button with the same name
            // would keep its frame open.
            if (piFuAnNiuArray[i].gameObject.name != p.name)
            {
                piFuAnNiuArray[i].CloseXuanZe();
            }
        }
    }

    /// <summary>
    /// 返回当前皮肤是否装备佩带 0-未装备  1-装备
    /// </summary>
    /// <param name="h">英雄</param>
    /// <param name="p">皮肤ID</param>
    /// <returns></returns>
    public int[] GetZhuangTai(int h, int p)
    {
        // Returns a pair. Element 0 is the skin's Level, and element 1 is 1 when this skin is the
        // hero's chosen skin; for example, an owned and worn skin gives {1, 1}.
        PiFu pf = ZhuangBeiPool.Instens.GetHeroPiFuList(h)[p];

        int[] zhuangTai = { pf.Level, (HeroPool.Instens.SuoYouHero[h].PiFuXUanZe == p ? 1 : 0) };

        return zhuangTai;
    }
}
