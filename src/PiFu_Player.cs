/*
 * Player-character version of PiFu whose name and description depend on PlayerXingBie. Those two
 * texts choose among three Inspector strings by that value. Purchase and load use one
 * "PlayerFuZhuang_" prefs key per skin, with no hero number in it. The purchase checks and the
 * default for skin 0 are the same as in the base class.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PiFu_Player : PiFu
{

    [SerializeField] protected string piFuName_01;
    [SerializeField] protected string piFuName_02;
    [SerializeField] protected string piFuMiaoShu_01;
    [SerializeField] protected string piFuMiaoShu_02;

    public override string PiFuName
    {
        get
        {
            // Male uses the base piFuName, Female uses piFuName_01, and any other value uses
            // piFuName_02; every branch replaces the starting value.
            string pName = piFuName;
            switch (PlayerData.GetInstance().PlayerXingBie)
            {
                case PlayerData.E_Player_XingBie.Male:
                    pName = piFuName;
                    break;
                case PlayerData.E_Player_XingBie.Female:
                    pName = piFuName_01;
                    break;
                default:
                    pName = piFuName_02;
                    break;
            }
            return pName;
        }
    }

    public override string PiFuMiaoShu
    {
        get
        {
            // The same three-way choice as PiFuName, applied to the description strings.
            string pMiaoShu = piFuMiaoShu;
            switch (PlayerData.GetInstance().PlayerXingBie)
            {
                case PlayerData.E_Player_XingBie.Male:
                    pMiaoShu = piFuMiaoShu;
                    break;
                case PlayerData.E_Player_XingBie.Female:
                    pMiaoShu = piFuMiaoShu_01;
                    break;
                default:
                    pMiaoShu = piFuMiaoShu_02;
                    break;
            }
            return pMiaoShu;
        }
    }
    public override Sprite PiFuSprite
    {
        get
        {
            return Resources.Load<Sprite>("HeroSprites/Player_" + PlayerData.GetInstance().PlayerXingBie.ToString("00") + "_" + piFuId.ToString("00"));
        }
    }

    public override Sprite Icon
    {
        get
        {
            return Resources.Load<Sprite>("HeroSprites/Icon_PlayerPiFu_" + PlayerData.GetInstance().PlayerXingBie.ToString("00") + "_" + piFuId.ToString("00"));
        }
    }

    /// <summary>
    /// Same checks as the base purchase; only the saved key differs, for example
    /// "PlayerFuZhuang_02_Key" for skin 2.
    /// </summary>
    public override bool BuyPiFu()
    {
        if (level == 0)
        {
            if (NeedZuanShi <= PlayerDataModel.GetInstance().BaoShi)
            {
                if (jieSuoLevel < PlayerDataModel.GetInstance().GuanKaLevel)
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(needZuanShi);
                    level = 1;
                    ObscuredPrefs.SetInt("PlayerFuZhuang_" + piFuId.ToString("00") + "_Key", level);
                    return true;
                }
            }
        }
        return false;
    }

    public override void Load()
    {
        uint value;
        // The save-data branch reads ZhuJiaoDate.PlayerPiFus at piFuId. The prefs branch reads the
        // key BuyPiFu writes, and skin 0 counts as owned by default.
        if (PlayerData.GetInstance().DateLoadLeiXing)
        {
            value = ShuJuDate.Instance.ZhuJiaoDate.PlayerPiFus[piFuId];
        }
        else
        {
            value = (uint)ObscuredPrefs.GetInt("PlayerFuZhuang_" + piFuId.ToString("00") + "_Key", (piFuId == 0 ? 1 : 0));
        }

        level = (ObscuredInt)(int)value;
    }
}
