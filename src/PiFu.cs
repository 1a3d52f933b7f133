/*
 * Holds one hero skin's data set in the Inspector (hero and skin ids, name, description, unlock
 * level and diamond price) and its owned state in level, stored as an ObscuredInt. Load must run
 * before Level is read. It fills level from either ShuJuDate or ObscuredPrefs, and BuyPiFu writes
 * the same prefs key after taking the price. Sprite properties load from Resources by path on
 * every read. The virtual members let PiFu_Player use its own keys, paths and texts.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 英雄皮肤
/// </summary>
public class PiFu : MonoBehaviour
{
    [SerializeField] protected int heroiD;
    [SerializeField] protected int piFuId;
    [SerializeField] protected string piFuName;
    [SerializeField] protected string piFuMiaoShu;
    [SerializeField] protected int jieSuoLevel;
    [SerializeField] protected int needZuanShi;

    /// <summary>
    /// 0 means not owned and 1 means owned; when no saved key exists, Load gives skin 0 the value
    /// 1.
    /// </summary>
    protected ObscuredInt level;
    protected ObscuredInt zhuangBei;

    public int HeroId
    {
        get
        {
            return heroiD;
        }
    }

    /// <summary>
    /// 皮肤id
    /// </summary>
    public int PiFuId { get { return piFuId; } }

    /// <summary>
    /// 皮肤名字
    /// </summary>
    public virtual string PiFuName
    {
        get
        {
            return piFuName;
        }
    }
    /// <summary>
    /// 皮肤描述
    /// </summary>
    public virtual string PiFuMiaoShu
    {
        get
        {
            return piFuMiaoShu;
        }
    }

    /// <summary>
    /// 皮肤解锁等级
    /// </summary>
    public int JieSuoLevel
    {
        get
        {
            return jieSuoLevel;
        }
    }

    /// <summary>
    /// 皮肤sprite
    /// </summary>
    public virtual Sprite PiFuSprite
    {
        get
        {
            // The sprite path uses HeroId minus one, while Icon uses HeroId unchanged; for
            // example, hero 3 with skin 2 loads "HeroSprites/JiaoSe_02_02" here.
            return Resources.Load<Sprite>("HeroSprites/JiaoSe_" + (HeroId - 1).ToString("00") + "_" + piFuId.ToString("00"));
        }
    }

    public virtual Sprite Icon
    {
        get
        {
            return Resources.Load<Sprite>("HeroSprites/Icon_PiFu_" + HeroId.ToString("00") + "_" + piFuId.ToString("00"));
        }
    }

    public int NeedZuanShi { get { return needZuanShi; } }

    public int Level { get { return level; } }

    public int ZhuangBei
    {
        get
        {
            return zhuangBei;
        }
    }


    /// <summary>
    /// 购买皮肤
    /// </summary>
    /// <returns></returns>
    public virtual bool BuyPiFu()
    {
        // A purchase succeeds only if the skin is not owned, the BaoShi balance covers
        // needZuanShi, and jieSuoLevel is strictly below GuanKaLevel. For example, jieSuoLevel 5
        // needs GuanKaLevel 6 or more. Only then are diamonds removed and ownership saved; any
        // failed check returns false and changes nothing.
        if (level == 0)
        {
            if (NeedZuanShi <= PlayerDataModel.GetInstance().BaoShi)
            {
                if (jieSuoLevel < PlayerDataModel.GetInstance().GuanKaLevel)
                {
                    PlayerDataModel.GetInstance().RemoveZuanShi(needZuanShi);
                    level = 1;
                    // For hero 3 and skin 2 the key is "Hero03FuZhuang_02_Key". Load reads this
                    // same key, so the two formats must stay identical.
                    ObscuredPrefs.SetInt("Hero" + heroiD.ToString("00") + "FuZhuang_" + piFuId.ToString("00") + "_Key", level);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 从本地读取
    /// </summary>
    public virtual void Load()
    {
        uint value;
        // DateLoadLeiXing picks the data source. True reads the save data at hero index heroiD-1
        // and position piFuId. False reads prefs, where a missing key gives 1 for skin 0 and 0 for
        // every other skin.
        if (PlayerData.GetInstance().DateLoadLeiXing)
        {
            value = ShuJuDate.Instance.HerosDate.HerosDates[heroiD - 1].HeroPiFus[piFuId];
        }
        else
        {
            value = (uint)ObscuredPrefs.GetInt("Hero" + heroiD.ToString("00") + "FuZhuang_" + piFuId.ToString("00") + "_Key", (piFuId == 0 ? 1 : 0));
        }

        level = (ObscuredInt)(int)value;
    }
}
