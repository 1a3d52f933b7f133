/*
 * Serializable wrapper holding one array of hero 2's gems.
 */
using System;
[Serializable]
public class Heros02ShenQiBaoShi
{
    public ShenQiBaoShiClass[] hero02BaoShi;
}
