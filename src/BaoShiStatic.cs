/*
 * Serializable data shapes with fields only: a min/max level pair, seven arrays of such pairs
 * numbered 01 to 07, six float weights keyed by rarity tier, and seven float weights numbered 01
 * to 07. Nothing here checks that minLevel stays at or below maxLevel.
 */
using System;
using UnityEngine;
// 宝石等级
[Serializable]
public class BaoShiLevel
{
    public UInt32 minLevel;
    public UInt32 maxLevel;
}
[Serializable]
public class BaoShiDiaoLuoLevel
{
    public BaoShiLevel[] baoShiLevels_01;
    public BaoShiLevel[] baoShiLevels_02;
    public BaoShiLevel[] baoShiLevels_03;
    public BaoShiLevel[] baoShiLevels_04;
    public BaoShiLevel[] baoShiLevels_05;
    public BaoShiLevel[] baoShiLevels_06;
    public BaoShiLevel[] baoShiLevels_07;
}
[Serializable]
public class  BaoShiXiYouDuDiaoLuo
{
    public float xiYouDu_PT;
    public float xiYouDu_JZ;
    public float xiYouDu_XY;
    public float xiYouDu_SS;
    public float xiYouDu_CS;
    public float xiYouDu_YG;
}
[Serializable]
public class BaoShiPinJieDiaoLuo
{
    public float pinJie_01;
    public float pinJie_02;
    public float pinJie_03;
    public float pinJie_04;
    public float pinJie_05;
    public float pinJie_06;
    public float pinJie_07;
}
