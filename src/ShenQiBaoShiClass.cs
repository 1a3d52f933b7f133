using System;
/// <summary>
/// 神器宝石
/// </summary>
[Serializable]
public class ShenQiBaoShiClass
{
    /// <summary>
    /// 宝石ID
    /// </summary>
    public UInt64 baoShiID;
    /// <summary>
    /// 宝石等级
    /// </summary>
    public UInt32 baoShiLevel;
    /// <summary>
    /// 宝石专属属性 ID
    /// </summary>
    public UInt32 baoShiZhuanShuID;
    /// <summary>
    /// 宝石品阶
    /// </summary>
    public UInt32 baoShiPinJie;
    /// <summary>
    /// 宝石稀有度
    /// </summary>
    public BaoShiXiYouDu baoShiXiYouDu;
    /// <summary>
    /// 是否镶嵌装备
    /// </summary>
    public bool isZhuangBei;
    /// <summary>
    /// 装备的 ID
    /// </summary>
    public int[] zhuangBeiID;
}
