/*
 * Runs the skin panel for the character selected in PlayerUIManager, reading PlayerData when
 * PlayerID is -1 and a hero otherwise. GengXin hides the active PiFuIcon tiles, which puts them
 * back into piFUIconPool, then places one tile per skin. The index 0 tile calls SetDangQianPiFu,
 * which records the tile and its equipped flag, refreshes the text and buttons, and redraws each
 * tile's highlight. The buy and equip buttons act on that current tile and redraw afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerUI_PiFu : MonoBehaviour, GengXinNeiRong {

    /// <summary>
    /// Mirrors the current tile's equipped state; it is set on selection and after equipping, and
    /// it gates the equip button.
    /// </summary>
    bool IsZhuangBei;

    public Text PiFuNameText;
    public Text PiFuMiaoShuText;
    public Text JiaGeText;
    public Button BuyButton;
    public Button ZhuangBeiButton;
    public GameObject PiFuIconPrefab;
    public Transform FuJi;
    PiFuIcon dangQianPiFu = new PiFuIcon();
    List<GameObject> piFUIconPool = new List<GameObject>();

    public PiFuIcon DangQianPiFu {
        get { return dangQianPiFu; }
    }

    public GameObject GetPiFuIconPrefab
    {
        get
        {
            if (piFUIconPool.Count > 0)
            {
                GameObject g = piFUIconPool[0];
                piFUIconPool.RemoveAt(0);
                return g;
            }
            else
            {
                GameObject g = (GameObject)GameObject.Instantiate(PiFuIconPrefab);
                return g;
            }
        }
    }

    public void AddPiFuIcon(GameObject g)
    {
        piFUIconPool.Add(g);
    }

    public void SetDangQianPiFu(PiFuIcon p,bool IsZB)
    {
        dangQianPiFu = p;
        IsZhuangBei = IsZB;
        SetWenBen();
        PiFuIcon[] piFuIcon = GetSuoYouPiFuIcon();
        for (int i = 0; i < piFuIcon.Length; i++)
        {
            piFuIcon[i].PanDuanXuanZe();
        }
    }

    public void SetWenBen()
    {
        // Buying needs GuanKaLevel to be strictly above JieSuoLevel: with JieSuoLevel 20, level 20
        // still shows the locked suffix and a disabled buy button, while level 21 does not.
        if (PlayerDataModel.GetInstance().GuanKaLevel > dangQianPiFu.PiFu.JieSuoLevel)
        {
            PiFuNameText.text = dangQianPiFu.PiFu.PiFuName;
        }
        else
        {
            PiFuNameText.text = dangQianPiFu.PiFu.PiFuName + "(需通关第" + dangQianPiFu.PiFu.JieSuoLevel + "关才可购买)";
        }
        PiFuMiaoShuText.text = dangQianPiFu.PiFu.PiFuMiaoShu;
        // At Level 0 only the buy button shows, with the price in red when BaoShi is below
        // NeedZuanShi; otherwise only the equip button shows, disabled once equipped, and its
        // first child's label is changed.
        if (dangQianPiFu.PiFu.Level == 0)
        {
            BuyButton.gameObject.SetActive(true);
            BuyButton.interactable = PlayerDataModel.GetInstance().GuanKaLevel > dangQianPiFu.PiFu.JieSuoLevel;
            JiaGeText.text = dangQianPiFu.PiFu.NeedZuanShi.ToString();
            JiaGeText.color = PlayerDataModel.GetInstance().BaoShi >= dangQianPiFu.PiFu.NeedZuanShi ? Color.white : Color.red;
            ZhuangBeiButton.gameObject.SetActive(false);
        }
        else
        {
            BuyButton.gameObject.SetActive(false);
            ZhuangBeiButton.gameObject.SetActive(true);
            ZhuangBeiButton.interactable = !IsZhuangBei;
            ZhuangBeiButton.gameObject.transform.GetChild(0 ).GetComponent<Text>().text = IsZhuangBei ? "已装备" : "装备";
        }
    }

    /// <summary>
    /// Returns only active tiles because GetComponentsInChildren skips inactive ones by default;
    /// pooled tiles stay under FuJi but hidden.
    /// </summary>
    PiFuIcon[] GetSuoYouPiFuIcon()
    {
        PiFuIcon[] jingLingIcon = FuJi.GetComponentsInChildren<PiFuIcon>();
        return jingLingIcon;
    }

    public void GengXin()
    {
        PiFuIcon[] piFuIcon = GetSuoYouPiFuIcon();
        for (int i = 0; i < piFuIcon.Length; i++)
        {
            piFuIcon[i].YinCang();
        }

        int count;
        if (PlayerUIManager.Instance.PlayerID == -1)
        {
            count = ZhuangBeiPool.Instens.PlayerPiFu.Count;
        }
        else
        {
            count = ZhuangBeiPool.Instens.GetHeroPiFuList(PlayerUIManager.Instance.PlayerID).Count;
        }
        // Each tile is moved last, so tile order follows skin index, and SetPiFuIcon runs after
        // parenting, so the index 0 click happens with the tile already in the list.
        for (int i = 0; i < count; i++)
        {
            GameObject g = GetPiFuIconPrefab;
            g.SetActive(true);
            g.transform.SetParent(FuJi);
            g.transform.localScale = new Vector3(1, 1, 1);
            g.gameObject.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
            g.transform.SetAsLastSibling();
            g.GetComponent<PiFuIcon>().SetPiFuIcon(PlayerUIManager.Instance.PlayerID,i);
        }
    }

    void GouMaiPiFu()
    {
        if(dangQianPiFu!=null && dangQianPiFu.PiFu.Level == 0)
        {
            // On success the tile and the panel are redrawn, so the price gives way to the equip
            // button; on failure an error hint is shown.
            if (dangQianPiFu.PiFu.BuyPiFu())
            {
                TiShiManager.Instens.SetTiShi("皮肤购买成功,英雄属性增强～");
                dangQianPiFu.PanDuanIconNeiRong();
                SetWenBen();
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("钻石不足！");
            }
        }
    }

    void ZhuangBeiPiFu()
    {
        if (dangQianPiFu != null && !IsZhuangBei)
        {
            // Stores PiFuId in PlayerData for -1, or in the hero's selection otherwise; every tile
            // then recomputes its equipped mark so the previous one clears.
            if (PlayerUIManager.Instance.PlayerID == -1)
            {
                PlayerData.GetInstance().SetPiFu(dangQianPiFu.PiFu.PiFuId);
            }
            else
            {
                HeroPool.Instens.SuoYouHero[PlayerUIManager.Instance.PlayerID].SetPiFuXuanZe(dangQianPiFu.PiFu.PiFuId);
            }
            IsZhuangBei = true;
            PiFuIcon[] piFuIcon = GetSuoYouPiFuIcon();
            for (int i = 0; i < piFuIcon.Length; i++)
            {
                piFuIcon[i].PanDuanIconNeiRong();
            }

            SetWenBen();
            PlayerUIManager.Instance.GengXinLiHui();
            //改变战斗界面中的性状
            string sN = SceneManager.GetActiveScene().name;
            // Only in the scene named Level_01, and only for heroes, the HeroManager taken from
            // the Demons object gets the new sprite and refreshes its stats and portrait.
            if (sN == "Level_01"&& PlayerUIManager.Instance.PlayerID != -1)
            {
                HeroManager h = GameObject.Find("Demons").GetComponent<DemonsManager>().GetHeroManager(PlayerUIManager.Instance.PlayerID);
                h.HeroSprite = dangQianPiFu.PiFu.PiFuSprite;
                h.GetHeroShuXing();
                h.SetHeroTouXiang();
            }
        }
    }


	/// <summary>
	/// Tiles reach this panel through Instance, which is set here.
	/// </summary>
	void Awake () {
        Instance = this;
	}
	void Start () {
        BuyButton.onClick.AddListener(GouMaiPiFu);
        ZhuangBeiButton.onClick.AddListener(ZhuangBeiPiFu);
    }

    public static PlayerUI_PiFu Instance { get; private set; }
}
