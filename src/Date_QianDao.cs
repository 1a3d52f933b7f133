/*
 * Serializable save record made of seven plain numeric fields, one of them a ulong.
 */
using UnityEngine;

[System.Serializable]
public class Date_QianDao
{
    public uint DateID;

    public uint QianDaoLevel;

    public uint QianDaoJinDu;

    public ulong QianDaoGuoQiTime;

    public uint QianDaoIsWanCheng;

    public uint QianDaoTianShu;

    public uint QianDaoZongShu;

}
