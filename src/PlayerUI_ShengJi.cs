/*
 * Upgrade panel for the character selected in PlayerUIManager. GengXin reads the level, HP, damage
 * and cost of the next step from PlayerDataModel for the player (ID -1) or from HeroPool for a
 * hero. Level 0 means locked: the cost is diamonds and the button reads unlock; otherwise the cost
 * is EXP and the button reads upgrade. OnClick calls the matching level-up method. On success it
 * redraws this panel and the portrait and, in scene "Level_01", activates or refreshes the hero's
 * object in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//人物属性面板  
public class PlayerUI_ShengJi : MonoBehaviour,GengXinNeiRong
{
    public Text LevelText;
    public Text HPText;
    public Text DamageText;
    public Text NeedZiYuanText;
    public Image NeedIconImage;
    public Sprite[] ZiYuanSprites;

    public Button ShengJiButton;

    //更新内容  
    public void GengXin()
    {
        uint lv = 0;
        ulong hp = 0;
        ulong dam = 0;
        ulong neeZY = 0;

        int palyerID = PlayerUIManager.Instance.PlayerID;

        //麒麟臂的属性依然是作为勇者的属性，不更新  
        if (palyerID==-1)
        {
            lv = (uint)PlayerDataModel.GetInstance().TapLevel;
            // The player always shows an HP of 1, the same fixed value the attribute panel shows.
            hp = 1;
            dam = (ulong)PlayerDataModel.GetInstance().TapDamage;
            neeZY = PlayerDataModel.GetInstance().TapNeedEXP;
        }
        else
        {
            lv = (uint)HeroPool.Instens.SuoYouHero[palyerID].Level;
            hp = (ulong)HeroPool.Instens.SuoYouHero[palyerID].HpMax;
            dam = (ulong)HeroPool.Instens.SuoYouHero[palyerID].Damage;
            if (lv == 0)
            {
                // A level-0 hero is locked, so the displayed cost is its diamond price rather than
                // EXP.
                neeZY = (ulong)HeroPool.Instens.SuoYouHero[palyerID].NeedZuanShi;
            }
            else
            {
                neeZY = (ulong)HeroPool.Instens.SuoYouHero[palyerID].NeedExp;
            }
        }


        LevelText.text = "等级：" + lv;
        HPText.text = "血量："+PlayerDataModel.HumanReadableByteCount(hp);
        DamageText.text = (palyerID==-1?"麒麟臂：":"攻击力：") + PlayerDataModel.HumanReadableByteCount(dam);
        NeedZiYuanText.text = PlayerDataModel.HumanReadableByteCount(neeZY);

        // Index 0 is the icon for the locked cost and index 1 for the EXP cost, so the array needs
        // at least two sprites.
        NeedIconImage.sprite = (lv==0)?ZiYuanSprites[0]:ZiYuanSprites[1];

        //需要钻石不足  
        if (lv==0)
        {
            // Red when the held amount is below the cost. For example, BaoShi 50 against a cost of
            // 80 shows red. The cost is cast to int here to compare with BaoShi.
            NeedZiYuanText.color = (PlayerDataModel.GetInstance().BaoShi >= (int)neeZY)?Color.white:Color.red;
        }
        else
        {
            NeedZiYuanText.color = ((ulong)PlayerDataModel.GetInstance().EXP >= neeZY) ? Color.white : Color.red;
        }
        // Expects the button's first child to carry the Text label.
        ShengJiButton.gameObject.transform.GetChild(0).GetComponent<Text>().text = (lv == 0) ? "解锁" : "升级";


    }

    //升级  
    void OnClick()
    {
        int jieGuo;
        if (PlayerUIManager.Instance.PlayerID==-1)
        {
            jieGuo = PlayerDataModel.GetInstance().TapLevelUp();
        }
        else
        {
            jieGuo = HeroPool.Instens.SuoYouHero[PlayerUIManager.Instance.PlayerID].HeroLevelUp();
        }

        // The level-up methods return 0 for insufficient resources and 1 for success. Any other
        // value is shown as the level cap.
        switch (jieGuo)
        {
            //资源不足
            case 0:
                TiShiManager.Instens.SetCuoWuTiShi("资源不足！");
                break;

            //等级上升
            case 1:
                TiShiManager.Instens.SetTiShi(PlayerUIManager.Instance.PlayerNameText.text + " 等级+1");
                GengXin();
                PlayerUIManager.Instance.GengXinLiHui();

                //如果英雄  
                if (PlayerUIManager.Instance.PlayerID!=-1)
                {
                    string sceneName = SceneManager.GetActiveScene().name;
                    //判断是否加入队伍  
                    if (HeroPool.Instens.SuoYouHero[PlayerUIManager.Instance.PlayerID].Level==1)
                    {
                        TiShiManager.Instens.SetTiShi(PlayerUIManager.Instance.PlayerNameText.text + "加入队伍～");
                        if (sceneName == "Level_01")
                        {
                            GameManager.instance.heroGO[PlayerUIManager.Instance.PlayerID].SetActive(true);
                            GameGUI.instance.JieSuoDuiBai(PlayerUIManager.Instance.PlayerID);
                        }
                    }
                    //如果已经存在，则刷新属性  
                    else
                    {
                        if (sceneName == "Level_01")
                        {
                            // For a hero that was already unlocked, its scene HeroManager reloads
                            // attributes and texts so the battle stats match the new level.
                            HeroManager heroManager = GameManager.instance.heroGO[PlayerUIManager.Instance.PlayerID].GetComponent<HeroManager>();  
                            heroManager.GetHeroShuXing();  
                            heroManager.SetTexts();
                        }
                    }
                }
                
                break;

            //等级已上限
            default:
                TiShiManager.Instens.SetCuoWuTiShi("等级已上限");
                break;
        }     
    }

    // Start is called before the first frame update
    void Start()
    {
        //添加启动  
        ShengJiButton.onClick.AddListener(OnClick);

        GengXin();
    }

    /// <summary>
    /// Also redrawing on enable means reopening the panel shows current values even when nothing
    /// called GengXin.
    /// </summary>
    private void OnEnable()
    {
        GengXin();
    }      
}
