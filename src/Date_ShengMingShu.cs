/*
 * Serializable save record of uint flags and counters plus two ulong time fields, with no logic.
 */
using UnityEngine;

[System.Serializable]
public class Date_ShengMingShu
{
    public uint DateID;
    public uint IsJiHuo; //已激活
    public uint IsHuangJin;
    public ulong GuoQiTime; //过期时间
    public uint JiHuoCiShu; //已激活次数
    public uint GuoShiIsLingQu;
    public ulong GuoShiChongZhiTime;
}
