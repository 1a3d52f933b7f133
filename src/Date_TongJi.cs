/*
 * Serializable save record for account-wide totals: currency, experience, identity strings,
 * counters and ulong time values, read and written directly as fields with no behaviour of its
 * own.
 */
using UnityEngine;


[System.Serializable]
public class Date_TongJi
{
    public uint DateID;

    // 货币信息
    public uint ZuanShi;

    public ulong JingYan; //经验数量

    public string WeiYiMa; // 唯一码
    public string ZhangHao; //游戏号码
    public uint ChenMiLevel;
    public ulong GameStartTime;
    public ulong LianJiBest;
    public uint OuQiShuLiang;
    public uint FeiQiShuLiang;
    public uint NeiGouCiShu;
    public uint NeiGouZuanShiZongShu;

    public uint KanGuangGaoCiShu;
    public uint DangQianGuangGaoCiShu ;
    public ulong ChongZhiGuangGaoTime;

    public ulong JinJiRenShuCiShu; // 总点击量

    public uint GameMiMiShu;//游戏密室的数量
    public uint JingLingGeShu;//游戏精灵数量
    /// <summary>
    /// Declared as int rather than uint, so entries can be negative.
    /// </summary>
    public int[] LiBaoIDs;//支持领取的图标
    public string ZhiChiID;

}
