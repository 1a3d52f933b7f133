/*
 * Shows a one-time unlock panel as the player reaches certain levels, stepping a saved counter
 * from 0 to 4. Each check advances at most one step, and only when GuanKaLevel equals that step's
 * level exactly: 11, 16, 21, then 50. Each step shows the matching one of four neiRong panels and
 * saves the new step to ObscuredPrefs. The last step also grants the pet at SuoYouChongWu index 1.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class JieSuoXinNeiRong : MonoBehaviour
{
    private int jieSuoNeiRong;

    public GameObject UI_JieSuoNeiRongGO;
    public GameObject[] neiRong;

    private void OpenJieSuoNeiRong()
    {
        // A skipped level stalls the chain. With step 0 saved and level 12, no branch matches, and
        // no later step can fire because each needs the step before it.
        if(jieSuoNeiRong==0 && PlayerDataModel.GetInstance().GuanKaLevel==11)
        {
            //妹子上线
            UI_JieSuoNeiRongGO.SetActive(true);
            neiRong[0].SetActive(true);
            neiRong[1].SetActive(false);
            neiRong[2].SetActive(false);
            neiRong[3].SetActive(false);
            jieSuoNeiRong = 1;
            // Saved at once, so a repeated check does not show the same panel again.
            ObscuredPrefs.SetInt("JieSuoNeiRong_Key", jieSuoNeiRong);
        }
        else if(jieSuoNeiRong==1 && PlayerDataModel.GetInstance().GuanKaLevel==16)
        {
            //祭司小姐姐上线
            UI_JieSuoNeiRongGO.SetActive(true);
            neiRong[0].SetActive(false);
            neiRong[1].SetActive(true);
            neiRong[2].SetActive(false);
            neiRong[3].SetActive(false);
            jieSuoNeiRong = 2;
            ObscuredPrefs.SetInt("JieSuoNeiRong_Key", jieSuoNeiRong);
        }
        else if (jieSuoNeiRong == 2 && PlayerDataModel.GetInstance().GuanKaLevel == 21)
        {
            //召唤师小姐姐上线
            UI_JieSuoNeiRongGO.SetActive(true);
            neiRong[0].SetActive(false);
            neiRong[1].SetActive(false);
            neiRong[2].SetActive(true);
            neiRong[3].SetActive(false);
            jieSuoNeiRong = 3;
            ObscuredPrefs.SetInt("JieSuoNeiRong_Key", jieSuoNeiRong);
        }
        else if (jieSuoNeiRong == 3 && PlayerDataModel.GetInstance().GuanKaLevel == 50)
        {
            //通关一周目
            UI_JieSuoNeiRongGO.SetActive(true);
            neiRong[0].SetActive(false);
            neiRong[1].SetActive(false);
            neiRong[2].SetActive(false);
            neiRong[3].SetActive(true);
            jieSuoNeiRong = 4;
            ObscuredPrefs.SetInt("JieSuoNeiRong_Key", jieSuoNeiRong);
            //获得宠物史莱姆
            TiShiManager.Instens.SetTiShi("恭喜通关一周目，获得宠物：水史莱姆。");
            ChongWuClass chongwu = ChongWuPool.Instens.SuoYouChongWu[1];
            ChongWuPool.Instens.ZhuBuChengGong(chongwu);
        }
    }

    public void CloseUI()
    {
        // Only hides the panel; the saved step is unchanged.
        this.UI_JieSuoNeiRongGO.SetActive(false);
    }

    private void Awake()
    {
        // The saved step must be loaded before the first check, which OnEnable makes right after
        // Awake.
        jieSuoNeiRong = ObscuredPrefs.GetInt("JieSuoNeiRong_Key", 0);
        OpenJieSuoNeiRong();
    }

    private void OnEnable()
    {
        // On first activation this follows Awake's call and changes nothing, because the step just
        // saved now needs a different level.
        OpenJieSuoNeiRong();
    }
}
