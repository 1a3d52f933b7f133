/*
 * One skin tile in the skin list. SetPiFuIcon takes the PiFu from the player's list when PLID is
 * -1, or from that hero's list otherwise, and PanDuanIconNeiRong then draws the price, icon and
 * equipped mark from it. A click makes this tile PlayerUI_PiFu's current skin and previews its
 * sprite through PlayerUIManager. YinCang deactivates the tile and returns it to PlayerUI_PiFu's
 * pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class PiFuIcon: MonoBehaviour {

    int playerID=0;
    int piFuID =0;
    public Sprite[] AnNiuSprites;
    Button myButton;
    public Image PiFuImage;
    public Image AnNiuImage;
    public GameObject XuanZeGO;
    public GameObject IsZhuangBeiGO;
    public GameObject JiaGeGO;
    bool IsZhuangBei;
    public Text JiaGeText;

    PiFu piFu = new PiFu();

    public PiFu PiFu
    {
        get { return piFu; }
    }

    public void SetPiFuIcon(int PLID,int PFID)
    {
        playerID = PLID;
        piFuID = PFID;
        if (playerID == -1)
        {
            piFu = ZhuangBeiPool.Instens.PlayerPiFu[piFuID];//所有的信息都从这获取
        }
        else
        {
            piFu = ZhuangBeiPool.Instens.GetHeroPiFuList(playerID)[piFuID];
        }

        PanDuanIconNeiRong();

        // Index 0 clicks itself, so each rebuild of the list shows the first skin in the detail
        // panel.
        if (PFID == 0)
        {
            OnClick();
        }
    }

    public void PanDuanIconNeiRong()
    {
        // At Level 0 the price text is filled and shown and the first button sprite is used;
        // otherwise the price object is hidden and the second sprite is used.
        if (piFu.Level == 0)
        {
            JiaGeText.text = piFu.NeedZuanShi.ToString();
        }
        JiaGeGO.SetActive(piFu.Level == 0);
        AnNiuImage.sprite = piFu.Level == 0 ? AnNiuSprites[0] : AnNiuSprites[1];
        PiFuImage.sprite = piFu.Icon;
        if (playerID == -1)
        {
            IsZhuangBei = PlayerData.GetInstance().PiFuXuanZe == piFuID;
        }
        else
        {
            IsZhuangBei = HeroPool.Instens.SuoYouHero[playerID].PiFuXUanZe == piFuID;
        }
        IsZhuangBeiGO.SetActive(IsZhuangBei);
        PanDuanXuanZe();
    }

    public void PanDuanXuanZe()
    {
        XuanZeGO.SetActive(PlayerUI_PiFu.Instance.DangQianPiFu == this);
    }

    void OnClick()
    {
        PlayerUI_PiFu.Instance.SetDangQianPiFu(this,IsZhuangBei);
        PlayerUIManager.Instance.YuLanLiHui(piFu.PiFuSprite);
    }

    void Start () {
        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(OnClick);
    }

    public void YinCang()
    {
        gameObject.SetActive(false);
        PlayerUI_PiFu.Instance.AddPiFuIcon(gameObject);
    }
}
