/*
 * Writes the selected catalogue boss's stats for the current difficulty into nine labels. Each
 * label is its prefix plus either "???" or the value read at index NanDuID from the boss's
 * per-difficulty arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossTuJian_ShuXing : MonoBehaviour, GengXinNeiRong {

    public Text ShuXingText;
    public Text HPText;
    public Text Damage_PText;
    public Text Damage_MText;
    public Text CD_PText;
    public Text CD_MText;
    public Text ShanBi_PText;
    public Text ShanBi_MText;
    public Text ZhanDouLiText;

    public void GengXin()
    {
        Boss b = BossPool.Instens.SuoYouBoss[BossTuJianManager._Instance.PlayerID];
        int nandu = BossTuJianManager._Instance.NanDuID;
        // yxxz is true while the boss is not cleared, and it hides every value at once.
        bool yxxz = !BossTuJianManager._Instance.IsTongGuan;

        ShuXingText.text = "属性：" + (yxxz ? "???" : b.ShuXingString(b.ShuXing_JB[nandu]));
        // Large values go through PlayerDataModel.HumanReadableByteCount for display.
        HPText.text = "血量：" + (yxxz ? "???" : PlayerDataModel.HumanReadableByteCount(b.HpMax_JB[nandu]));
        Damage_PText.text = "普攻：" + (yxxz ? "???" : PlayerDataModel.HumanReadableByteCount(b.Damage_JB[nandu]));
        Damage_MText.text = "魔攻：" + (yxxz ? "???" : PlayerDataModel.HumanReadableByteCount(b.SpellDamage_JB[nandu]));
        CD_PText.text = "普速：" + (yxxz ? "???" : b.DamageCD_JB[nandu].ToString() + "秒");
        CD_MText.text = "魔速：" + (yxxz ? "???" : b.SpellCD_JB[nandu].ToString() + "秒");
        // Dodge values are fractions shown as percents: 0.125 becomes "12.50%".
        ShanBi_PText.text = "普闪：" + (yxxz ? "???" : (b.DuoBi_JB[nandu] * 100).ToString("0.00") + "%");
        ShanBi_MText.text = "魔闪：" + (yxxz ? "???" : (b.SpellDuoBi_JB[nandu] * 100).ToString("0.00") + "%");
        ZhanDouLiText.text = "战斗力：" + (yxxz ? "???" : PlayerDataModel.HumanReadableByteCount(b.GetZhanDouLi(nandu)));
    }
}
