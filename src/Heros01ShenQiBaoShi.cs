/*
 * Serializable wrapper holding one array of hero 1's gems.
 */
using System;
// 英雄1 的神器宝石
[Serializable]
public class Heros01ShenQiBaoShi
{
    public ShenQiBaoShiClass[] hero01BaoShi;
}
