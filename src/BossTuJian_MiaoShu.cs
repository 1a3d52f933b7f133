/*
 * Shows the selected catalogue boss's description, or "???" while the manager's clear flag is not
 * set for the current difficulty.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossTuJian_MiaoShu : MonoBehaviour, GengXinNeiRong {

    public Text JieShaoText;

    public void GengXin()
    {
        Boss b = BossPool.Instens.SuoYouBoss[BossTuJianManager._Instance.PlayerID];
        string t;
        if (!BossTuJianManager._Instance.IsTongGuan)
        {
            t = "???";
        }
        else
        {
            t = b.MiaoShu;
        }
        JieShaoText.text = t;
    }
}
