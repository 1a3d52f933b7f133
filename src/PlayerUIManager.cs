/*
 * Singleton controller for a character screen. It tracks the shown menu tab, whether the content
 * is collapsed, and the selected character, where -1 means the player and any other ID indexes
 * HeroPool.Instens.SuoYouHero. Setting the tab or character calls PanDuanZhuangTai on every
 * registered button and activates only the matching content page. It then calls GengXin on that
 * page's GengXinNeiRong component so the page redraws for the current selection. Instance is
 * assigned in Awake, so other scripts can use it from their Start onward.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>  
/// 人物UI总控制  
/// </summary>  
public class PlayerUIManager : MonoBehaviour
{
    public static PlayerUIManager Instance { get; private set; }  

    public JiHuoButton[] CaiDanButtons;  //菜单按钮组    
    public JiHuoButton[] PlayerButtons;  //Player按钮组

    public GameObject PlayerNeiRongGO; //Player独属的界面内容  
    public GameObject[] CaiDanNeiRongs; //菜单需要控制的UI组  
    public RectTransform YinCangButtonRT;  //菜单隐藏按钮  

    public Text PlayerNameText;  //player名称  
    public Text YuanHuaText;  //原画文本  
    public Image PlayerLiHuiImage;  //Player立绘  

    //菜单当前编号  
    protected int caiDanID;
    //菜单是隐藏状态  
    protected bool caiDanIsYinCang=false;
    //Player编号  
    protected int playerID;

    //菜单ID属性  
    public int CaiDanID
    {
        get
        {
            return caiDanID;
        }
    }
    public bool CaiDanIsYinCang
    {
        get
        {
            return caiDanIsYinCang;
        }
    }
    public int PlayerID
    {
        get
        {
            return playerID;
        }
    }

    void Awake()  
    {
        Instance = this;  
    }
    void Start()
    {
        //默认设置菜单为0  
        SetCaiDanID(0);
        //默认设置为原点  
        SetPlayerID(-1);
    }


    //设置菜单显示或者隐藏  
    public void SetCaiDanXianYin()
    {
        // When collapsed, the content object is hidden and the hide button's Y scale is 1; when
        // expanded, the Y scale is -1, which mirrors its graphic.
        caiDanIsYinCang = !caiDanIsYinCang;
        PlayerNeiRongGO.SetActive(!caiDanIsYinCang);
        float scaleY = (caiDanIsYinCang) ? 1 : -1;
        YinCangButtonRT.localScale = new Vector3(1f,scaleY,1f);
    }

    //设置菜单当前的编号并且判断按钮状态和界面显示  
    public void SetCaiDanID(int id)
    {
        // Stored first because both helper methods read CaiDanID.
        caiDanID = id;
        PanDuanCaiDanButton();
        PanDuanCaiDanNeiRong();
    }
    //判断菜单内容  
    protected void PanDuanCaiDanNeiRong()
    {
        //判断所有的界面状态  
        for (int i = 0; i < CaiDanNeiRongs.Length; i++)
        {
            //如果编号相等，则开启  
            CaiDanNeiRongs[i].SetActive(i == CaiDanID);
            //另外，如果界面显示，则刷新内容  
            if (i==CaiDanID)
            {
                // Each page in CaiDanNeiRongs needs a GengXinNeiRong component, since the shown
                // page's component is called without a null check.
                CaiDanNeiRongs[i].GetComponent<GengXinNeiRong>().GengXin();
            }
        }
    }
    //判断菜单按钮  
    protected void PanDuanCaiDanButton()
    {
        //判断所有菜单按钮状态  
        for (int i = 0; i < CaiDanButtons.Length; i++)
        {
            CaiDanButtons[i].PanDuanZhuangTai(CaiDanID);
        }
    }

    //设置player编号  
    public virtual void SetPlayerID(int id)
    {
        // -1 reads the player's display name; any other id indexes SuoYouHero directly, so it must
        // be a valid index.
        playerID = id;
        //玩家名称  
        PlayerNameText.text = (id == -1) ? PlayerData.GetInstance().XianShiName : HeroPool.Instens.SuoYouHero[id].ShengWuName;
        //判断原画  
        YuanHuaText.text = "原画：" + ((id == -1) ? "墨白" : "Studio Nova");
        //判断立绘  
        GengXinLiHui();
        //判断按钮  
        PanDuanPlayerButton();
        //判断菜单  
        PanDuanCaiDanNeiRong();
    }
    //判断player按钮  
    protected void PanDuanPlayerButton()
    {
        //判断所有player按钮状态  
        for (int i = 0; i < PlayerButtons.Length; i++)
        {
            PlayerButtons[i].PanDuanZhuangTai(PlayerID);
        }
    }

    //刷新立绘  
    public virtual void GengXinLiHui()
    {
        Sprite tar;
        int lv;
        if (playerID==-1)
        {
            tar = PlayerData.GetInstance().PlayerSprite;
            lv = PlayerDataModel.GetInstance().TapLevel;
        }
        else
        {
            tar = HeroPool.Instens.SuoYouHero[playerID].HeroSprite;
            lv = HeroPool.Instens.SuoYouHero[playerID].Level;
        }
        PlayerLiHuiImage.sprite = tar;
        // Level 0 (not yet unlocked) tints the portrait black as a silhouette; otherwise the tint
        // is white, leaving the sprite unchanged.
        PlayerLiHuiImage.color = (lv == 0) ? Color.black : Color.white;
    }

    //预览立绘  
    public void YuLanLiHui(Sprite piFuSprite)
    {
        // Shows a skin preview without changing playerID. GengXinLiHui later puts the character's
        // own sprite back.
        PlayerLiHuiImage.sprite = piFuSprite;
        int lv;
        if (playerID == -1)
        {
            lv = PlayerDataModel.GetInstance().TapLevel;
        }
        else
        {
            lv = HeroPool.Instens.SuoYouHero[playerID].Level;
        }
        PlayerLiHuiImage.color = (lv == 0) ? Color.black : Color.white;
    }

    //通用关闭  
    public void CloseUI(GameObject g)
    {
        g.SetActive(false);
        // Closing any panel this way also resumes game time if it was paused.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
    }
}
