/*
 * Serializable save record for one level's run state; MoWangDate wraps a float array so a jagged
 * set of times can be serialized.
 */
using UnityEngine;

[System.Serializable]
public class Date_Level
{
   public uint DateID;
   public uint GuanKaLevel;
   public uint IsGameOver;
   public uint GuanKaLoad;
   public uint GuanKaNaDu;
   public MoWangDate[] GuanKaSuTongTimes;
   public ulong GuanKaShengYuHP;
   public uint GuanKaShengYuXueTiaoShu;
   public float GuanKaJinXingTime;
}

[System.Serializable]
public class MoWangDate
{
    public float[] SuTongTimes;
}
