/*
 * Serializable save record with uint counters, a name string, two ulong values and a BaoShiTongJi.
 */
using UnityEngine;

[System.Serializable]
public class Date_BaoShiDong
{
    public uint DateID;
    public uint DangQianTiLi;
    public uint DangQianCengJi;
    public string XianJiName;
    public ulong ChongZhiTime;
    public ulong BaoShiSuiPian;
    public BaoShiTongJi SuoYouBaoShiTongJi;
}
