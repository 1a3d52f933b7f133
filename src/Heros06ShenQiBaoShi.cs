/*
 * Serializable wrapper holding one array of hero 6's gems.
 */
using System;
[Serializable]
public class Heros06ShenQiBaoShi
{
    public ShenQiBaoShiClass[] hero06BaoShi;
}
