/*
 * Attribute panel that GengXin fills for the selection in PlayerUIManager. The player (ID -1)
 * shows tap level and tap damage, with fixed texts for stats it lacks. A hero shows its stats read
 * from HeroPool, and large numbers are formatted by PlayerDataModel.HumanReadableByteCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerUI_ShuXing : MonoBehaviour, GengXinNeiRong
{
    //属性文本  
    public Text LevelText;
    public Text HPText;
    public Text DamageText;
    public Text BaoJitext;
    public Text CD_PText;
    public Text CD_MText;
    public Text ShanBi_PText;
    public Text ShanBi_MText;
    public Text ZhanLiText;

    public void GengXin()
    {
        if (PlayerUIManager.Instance.PlayerID == -1)
        {
            LevelText.text ="等级：" +  PlayerDataModel.GetInstance().TapLevel;
            HPText.text = "血量：1";
            DamageText.text = "麒麟臂："+PlayerDataModel.HumanReadableByteCount(PlayerDataModel.GetInstance().TapDamage);
            // The player has no crit, cooldown or dodge stats, so these lines are fixed texts, and
            // its combat power equals its tap damage.
            BaoJitext.text = "暴击：0.00%";
            CD_PText.text = "攻速：取决于手速";
            CD_MText.text = "魔速：无";
            ShanBi_PText.text = "躲闪：无";
            ShanBi_MText.text = "魔闪：无";
            ZhanLiText.text = "战斗力："+PlayerDataModel.HumanReadableByteCount(PlayerDataModel.GetInstance().TapDamage);
        }
        else
        {
            Heros heros = HeroPool.Instens.SuoYouHero[PlayerUIManager.Instance.PlayerID];
            LevelText.text = "等级："+heros.Level;
            HPText.text = "血量："+PlayerDataModel.HumanReadableByteCount(heros.HpMax);
            DamageText.text = "攻击："+PlayerDataModel.HumanReadableByteCount(heros.Damage);
            // Ratios are multiplied by 100 and shown with two decimals, so a BaoJi of 0.125 shows
            // "12.50%". The cooldowns below are shown in seconds with two decimals.
            BaoJitext.text = "暴击："+(heros.BaoJi*100f).ToString("0.00")+"%";
            CD_PText.text = "攻速："+heros.DamageCD.ToString("0.00")+ "秒";
            CD_MText.text = "魔速："+heros.SpellCD.ToString("0.00") + "秒"; 
            ShanBi_PText.text = "躲闪："+(heros.DuoBi * 100f).ToString("0.00")+"%";
            ShanBi_MText.text = "魔闪："+(heros.SpellDuoBi * 100f).ToString("0.00") + "%";
            ZhanLiText.text = "战斗力："+PlayerDataModel.HumanReadableByteCount(heros.HeroZDL);
        }
    }
}
