/*
 * Serializable save record holding per-item stock usage, a chosen item ID, a count and a time.
 */
using UnityEngine;

[System.Serializable]
public class Date_QiQiuShop
{
    public uint DateID;
    public uint[] ShangPinKuCunXiaoHaos; //商品库存消耗
    public uint SuiJiShangPinID; //随机商品
    public uint QiQiuGouMaiCiShu; //购买次数
    public ulong ChongZhiTime; //重置时间
}
