/*
 * Serializable save record with a name, a byte ID, counters and a PlayerPiFus array.
 */
using UnityEngine;

[System.Serializable]
public class Date_Player
{
    public uint DateID;
    public byte XiangBieID;
    public string PlayerName;
    public uint TapLevel;
    public ulong TapZongShu;
    public uint[] PlayerPiFus;
    public uint PlayerPiFuXuanZeID;
}
