// Stand-in for the ad networks' native side: runs their callbacks on the next frame, as the SDKs answer later.
using System;
using System.Collections.Generic;
using UnityEngine;

internal sealed class GuangGaoWangLuo : MonoBehaviour
{
    private static GuangGaoWangLuo dangQian;
    private readonly List<Action> daiBan = new List<Action>();
    public bool UnityBoFang; // a Unity ad is on screen

    public static GuangGaoWangLuo DangQian
    {
        get
        {
            if (dangQian == null)
            {
                var go = new GameObject("GuangGaoWangLuo");
                DontDestroyOnLoad(go);
                dangQian = go.AddComponent<GuangGaoWangLuo>();
            }
            return dangQian;
        }
    }

    public void XiaYiZhen(Action a) => daiBan.Add(a);

    private void Update()
    {
        Action[] a = daiBan.ToArray();
        daiBan.Clear();
        foreach (Action x in a)
        {
            try { x(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
