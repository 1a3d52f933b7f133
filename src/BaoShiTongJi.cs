/*
 * Serializable tally of gem counts in unsigned 64-bit fields: a grand total, then counts by six
 * colours, by seven level bands of two levels each, by six rarity tiers, and a fragment count. No
 * code here keeps the subtotals in step with the total.
 */
using System;
// 宝石通计
[Serializable]
public class BaoShiTongJi
{
    //宝石总数
    public UInt64 baoShiZongShu;
    //按颜色排序数量
    public UInt64 baoShiShu_Hong;
    public UInt64 baoShiShu_Lv;
    public UInt64 baoShiShu_lan;
    public UInt64 baoShiShu_Huang;
    public UInt64 baoShiShu_Zi;
    public UInt64 baoShiShu_Zuan;
    //按等级排序
    public UInt64 baoShiShuJie_01;//1-2
    public UInt64 baoShiShuJie_02;//3-4
    public UInt64 baoShiShuJie_03;//5-6
    public UInt64 baoShiShuJie_04;//7-8
    public UInt64 baoShiShuJie_05;//9-10
    public UInt64 baoShiShuJie_06;//11-12
    public UInt64 baoShiShuJie_07;//13-14
    //按稀有度排序
    public UInt64 baoShiShu_PuTong;
    public UInt64 baoShiShu_JingZhi;
    public UInt64 baoShiShu_XiYou;
    public UInt64 baoShiShu_ShiShi;
    public UInt64 baoShiShu_ChuanShuo;
    public UInt64 baoShiShu_YuanGu;
    //碎片
    public UInt64 baoShiShu_FenJie;
}
