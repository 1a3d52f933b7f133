/*
 * Serializable wrapper holding one array of hero 3's gems.
 */
using System;
[Serializable]
public class Heros03ShenQiBaoShi
{
    public ShenQiBaoShiClass[] hero03BaoShi;
}
