using UnityEngine;

/// <summary>
/// Demon cave save record; it stores the best difficulty apart from the current one.
/// </summary>
[System.Serializable]
public class Date_MoShiKu
{
    public uint DateID;
    public uint MoGaoLevel; //魔窖的等级
    public ulong MoShiShuLiang; //拥有的魔石数量
    public uint MoKuNanDuDangQian; //当前难度
    public uint MoKuNanDuBest; //最高纪录难度
    public MSK_CengJiTime TongGuanTimeBest; //通关历史最短时间
    public ulong MoWuSuiPian; //得到魔物碎片的数量
    public uint MoKuTiLi; //魔窟体力
    public uint TiLiShopKuCun; //体力购买，的库存
    public ulong ChongZhiTime; //重置时间
}
