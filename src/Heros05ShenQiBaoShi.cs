/*
 * Serializable wrapper holding one array of hero 5's gems.
 */
using System;
[Serializable]
public class Heros05ShenQiBaoShi
{
    public ShenQiBaoShiClass[] hero05BaoShi;
}
