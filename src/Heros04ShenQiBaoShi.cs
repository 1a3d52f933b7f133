/*
 * Serializable wrapper holding one array of hero 4's gems.
 */
using System;
[Serializable]
public class Heros04ShenQiBaoShi
{
    public ShenQiBaoShiClass[] hero04BaoShi;
}
