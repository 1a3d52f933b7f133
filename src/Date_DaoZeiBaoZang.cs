using UnityEngine;

/// <summary>
/// Bandit treasure save record; the two box arrays are read side by side by index.
/// </summary>
[System.Serializable]
public class Date_DaoZeiBaoZang
{
    public uint DateID;
    public uint DaoZeiYaoShi; //进度  进度满时掉落钥匙，钥匙用完后会开启掉落机会
    public uint KaiXiangCiShu; //开箱次数
    public uint[] BaoXiangIsOpen; //是否打开
    public uint[] BaoXiangLeiXingInt; //宝箱掉落类型
    public ulong ChongZhiTime; //重置时间
}
