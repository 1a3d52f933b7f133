/*
 * Serializable save record with an ID and two uint counters.
 */
using UnityEngine;

[System.Serializable]
public class Date_DiaoYu
{
    public uint DateID;

    public uint YuErCount; //鱼饵总数
    public uint ZhuaQiuYinTiLi; //钓鱼体力
}
