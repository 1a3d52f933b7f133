/*
 * Serializable save record holding an array of per-entry ChongWuDate records, plus shared
 * counters, ulong times and six JinHuaShi amounts, with no logic of its own.
 */
using UnityEngine;

[System.Serializable]
public class Date_ChongWu
{
  public uint DateID; //ID

    public ChongWuDate[] SuoYouChongWuDate;
//拥有宠物
    public uint ChongWuIsZiDongJiNeng;
//是否开启 自动放技能  1为开启


    public uint ZhuaChongZongShu; //抓宠总数
    public uint ZhuaChongShiBaiShu; //抓宠失败数

    public uint HeChengChongWuCiShu;
    public uint ChongWuSiLiao; //饲料
    public uint DangTianZhuaChongShu; //当天抓宠数

    public ulong CaoCongChongZhiTime; //草丛重置时间

    /// <summary>
    /// Stores one flag-style uint per point; the array's length is whatever the code that fills it
    /// assigns.
    /// </summary>
    public uint[] DianIsOpen; //5个扎蛋的点是否开启扎蛋了
    public ulong ZaDanChongZhiTime; //砸蛋重置时间

    public uint JinHuaShi_Feng;
    public uint JinHuaShi_Huo;
    public uint JinHuaShi_Shui;
    public uint JinHuaShi_Di;
    public uint JinHuaShi_Guang;
    public uint JinHuaShi_An;
}

[System.Serializable]
public class ChongWuDate
{
    public uint ChongWuID;
    public uint ChongWuLevel;
    public uint ChongWuJinHua;
    public uint ChongWuJinJie;
    public ulong ChongWuYongJiu_HP;
    public ulong ChongWuYongJiu_Damage;
    /// <summary>
    /// Kept as a uint flag rather than a bool, like the other Is fields in this file.
    /// </summary>
    public uint IsXieDai;
    /// <summary>
    /// A signed int, unlike the other fields here, so it can hold the -1 state listed in its
    /// comment.
    /// </summary>
    public int IsMaoXian; //1是冒险小队，2是自积忙，-1是不工作，
}
