/*
 * Drives the boss catalogue panel: a boss index (the inherited playerID) and a difficulty index
 * pick one Boss from BossPool, and the panel's name, image, counter and clear flag are refreshed
 * from it. SetPlayerID moves the index by a step and clamps it, and SetNanDu stores the difficulty
 * and restyles its buttons. Both then refresh and call PanDuanCaiDanNeiRong, so the content panels
 * that read NanDuID and IsTongGuan see fresh values. Start calls SetCaiDanID(0), SetPlayerID(0)
 * and SetNanDu(0) in that order.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossTuJianManager : PlayerUIManager {

    public JiHuoButton[] NanDuButtons;
    public Button LiftButton;
    public Button RightButton;
    protected int nanDuID;
    public int NanDuID
    {
        get { return nanDuID; }
    }
    bool isTongGuan;
    public bool IsTongGuan
    {
        get { return isTongGuan; }
    }

    public Text PlayerBianHaoText;

    public void SetNanDu(int nanDu)
    {
        nanDuID = nanDu;
        PanDuanNanDuButton();
        GengXinMianBanXinXi();
        PanDuanCaiDanNeiRong();
    }
    protected void PanDuanNanDuButton()
    {
        for (int i = 0; i < NanDuButtons.Length; i++)
        {
            NanDuButtons[i].PanDuanZhuangTai(nanDuID);
        }
    }
    public override void SetPlayerID(int id)
    {
        // id is a step, not an index: playerID 2 with id -1 gives 1, and the result is clamped to
        // 0..Count-1.
        playerID += id;
        if (playerID < 0)
        {
            playerID = 0;
        }
        else if (playerID > BossPool.Instens.SuoYouBoss.Count - 1)
        {
            playerID = BossPool.Instens.SuoYouBoss.Count - 1;
        }
        LiftButton.interactable = playerID == 0 ? false : true;
        RightButton.interactable = playerID == BossPool.Instens.SuoYouBoss.Count - 1 ? false : true;
        GengXinMianBanXinXi();
        PanDuanCaiDanNeiRong();
    }
    public void GengXinMianBanXinXi()
    {
        Boss b = BossPool.Instens.SuoYouBoss[playerID];
        PlayerNameText.text = b.ShengWuName;
        YuanHuaText.text = b.YuanHuaName;
        PlayerLiHuiImage.sprite = b.ShengWuSprite;
        // isTongGuan is true when the stored value differs from 1000000000, and it is set before
        // PanDuanCaiDanNeiRong runs because the content panels read it; while it is false the
        // image is tinted black.
        isTongGuan = b.ZuiSuTongGuan[nanDuID] != 1000000000 ? true : false;
        PlayerLiHuiImage.color = isTongGuan ? Color.white : Color.black;
        PlayerBianHaoText.text = (playerID + 1).ToString() + "/" + BossPool.Instens.SuoYouBoss.Count.ToString();
    }

    void Start()
    {
        SetCaiDanID(0);
        SetPlayerID(0);
        SetNanDu(0);
    }

    public static BossTuJianManager _Instance { get; private set; }
    void Awake()
    {
        _Instance = this;
    }
}
