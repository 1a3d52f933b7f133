/*
 * Serializable save record listing ChengJiuDate entries, each pairing an ID with a level.
 */
using UnityEngine;

[System.Serializable]
public class Date_ChengJiu
{
    public uint DateID;
    public ChengJiuDate[] SuoYouChengJiu;
}

[System.Serializable]
public class ChengJiuDate
{
    public uint ChengJiuID;
    public uint ChengJiuLevel;
}
