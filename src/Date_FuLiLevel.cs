/*
 * Serializable save record covering three parallel activities, each made of an Is flag, uint
 * counters and a ulong time field, all stored as plain fields.
 */
using UnityEngine;

[System.Serializable]
public class Date_FuLiLevel
{
   public uint DateID;

   public uint IsBaMao ;
   public uint BaMaoChengGongShu ;
   public uint WanMeiBaMaoCiShu ;
   public ulong ChongZhiBaMaoTime ;  //机会重置时间

   public uint IsZhuaWaWa;
   public uint WaWaBiShuLiang;
   public uint ZhuaWaWaShu;  //抓娃娃次数
   public ulong ChongZhiWaWaJiTime;  //抓娃娃重置时间

   public uint IsBaYa;
   public uint BaYaZongCiShu;    //拔鸭累计次数
   public uint YaConst;  //获得的作物
   public uint WanMeiBaYaConst;
   public ulong ChongZhiBaYaTime;  //拔鸭重置时间


}
