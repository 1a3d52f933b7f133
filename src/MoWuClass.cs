/*
 * Declares serializable data shapes for creatures, their drops and skills, and per-floor best
 * times, with no logic of their own. ShengWuDate and MSK_CengJiTime each hold an array as a single
 * field, so a whole collection can be serialized as one object. Creature stats are stored as
 * arrays rather than single values.
 */
using UnityEngine;
[System.Serializable]
public class MoWuDiaoLuo
{
    public string[] DiaoLuoWuPinStr;
    public int[] DiaoLuoShuLiang;
    public float[] DiaoLuoGaiLv;
}

[System.Serializable]
public class MoWuJiNeng
{
    public string[] JiNengStr;
    public float JiNengCD;
}
[System.Serializable]
public class MoWuClass
{
    public int ID;
    public string Name;
    public string MiaoShu;
    public int[] JingHuaConst;
    public MoWuDiaoLuo[] DiaoLuoWuPin;
    public long[] HP;
    public long[] Damage;
    public float[] GongJiFanWei;
    public float[] HitCD;
    public MoWuJiNeng[] JiNengs;

}

/// <summary>
/// 生物数据
/// </summary>
[System.Serializable]
public class ShengWuDate
{
    public MoWuClass[] shengWu;
}
[System.Serializable]
public class CengJiTimeClass
{
    // 层级
    public int cengJi;
    // 最佳时间
    public float bestTime;
}
[System.Serializable]
public class MSK_CengJiTime
{
    public CengJiTimeClass[] cengJiTimes;
}
