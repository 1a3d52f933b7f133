/*
 * Serializable save record for all heroes: Date_Heros holds a HeroDate array, and each HeroDate
 * nests ZhuangBeiDate, ShenQiBaoShiClass and MoShiJiNengDate arrays, forming a tree that is saved
 * field by field.
 */
using UnityEngine;

[System.Serializable]
public class Date_Heros
{
    public uint DateID;
    public HeroDate[] HerosDates;
}

[System.Serializable]
public class HeroDate
{
    public uint HeroID;
    public string HeroName;
    public uint HeroLevel;
    public uint[] HeroPiFus;
    public uint HeroPiFuXuanZeID;
    public ZhuangBeiDate[] HeroZhuangBeis;
    public ShenQiBaoShiClass[] HeroBaoShis;
    public uint HeroShenQiLevel;
    public MoShiJiNengDate[] MoShiJiNengs;
    public uint ZiDongJiNengID;

}

[System.Serializable]
public class ZhuangBeiDate
{
    public uint ZhuangBeiID;
    public uint ZhuangBeiLevel;
    public uint ZhuangBeiLevelMax;
    /// <summary>
    /// Uses ulong entries rather than the uint used for most IDs here, so each slot can hold wider
    /// values.
    /// </summary>
    public ulong[] XiangQianBaoShiID;

}

[System.Serializable]
public class MoShiJiNengDate
{
    /// <summary>
    /// A signed int, unlike the other fields here, so it can hold negative values.
    /// </summary>
    public int MoShiJNXuanZe;
    public uint MoShiJiNengLevel;
}
