/*
 * The skill plays the attack trigger and applies ShangHaiBaiFenBi(0.6f) to every hero. The minion
 * then hides itself after 0.4 seconds without the SiWang death trigger.
 */
using UnityEngine;

public class ZHW_GuiDan : BossZhaoHuanWuClass
{
    //技能：对所有英雄造成百分比伤害，然后自己消失
    protected override void JNGongJi()
    {
        base.JNGongJi();
        for (int i = 0; i < boss.herosList.Count; i++)
        {
            boss.herosList[i].GetComponent<HeroManager>().ShangHaiBaiFenBi(0.6f);
        }
        isDead = true;
        Invoke("YinCangZiJi", 0.4f);
    }
}
