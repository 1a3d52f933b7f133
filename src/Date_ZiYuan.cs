/*
 * Serializable save record grouping several sections, each with a level, a population count and
 * ulong amounts, plus dispatch state and an ID array; it holds data only and has no logic.
 */
using UnityEngine;

[System.Serializable]
public class Date_ZiYuan
{
   public uint DateID ;
 // 家园信息
   public uint JiaYuanLevel ;
   public uint JiaYuanRenKou ;
 // 伐木场信息
   public uint FaMuChangLevel ;
   public uint FaMuChangRenKou ;
   public ulong MuCaiShuLiang ;
   /// <summary>
   /// Stored in its own ulong field, separate from MuCaiShuLiang.
   /// </summary>
   public ulong MuCaiShuLiang_LiXianKu ;
 // 矿石场信息
    public uint KuangShiChangLevel  ;
    public uint KuangShiChangRenKou  ;
    public ulong KuangShiShuLiang  ;
    public ulong KuangShiShuLiang_LiXianKu  ;
 // 派遣信息
    public uint PaiQianZongCiShu  ;
    public uint PaiQianZhuangTai ;
    public ulong PaiQianOverTime ;  //派遣结束时间 到了这个时间之后开始领。
    // 派遣时用到的其他信息
    public uint PaiQianGuanKaID  ;
    public uint PaiQianNanDu ;
    public uint PaiQianCiShu ;
    /// <summary>
    /// A signed int array, unlike the uint fields around it, so entries can be negative.
    /// </summary>
    public int[] ZiDongDuanZaoID ;

}
