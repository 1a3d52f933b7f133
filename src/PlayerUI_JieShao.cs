/*
 * Shows the description for PlayerUIManager's selection: PlayerData's PlayerMiaoShu when PlayerID
 * is -1, otherwise the MiaoShu of the hero at that index in HeroPool.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerUI_JieShao : MonoBehaviour, GengXinNeiRong {

    public Text JieShaoText;

    public void GengXin()
    {
        string ms;
        if (PlayerUIManager.Instance.PlayerID == -1)
        {
            ms = PlayerData.GetInstance().PlayerMiaoShu;
        }
        else
        {
            ms = HeroPool.Instens.SuoYouHero[PlayerUIManager.Instance.PlayerID].MiaoShu;
        }
        JieShaoText.text = ms;
    }
}
