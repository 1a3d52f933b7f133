// Stand-in for the ad networks' native side: runs their callbacks on the next frame, as the SDKs answer later.
using System;
using System.Collections.Generic;
using UnityEngine;

internal sealed class GuangGaoWangLuo : MonoBehaviour
{
    private static GuangGaoWangLuo dangQian;
    private readonly List<Action> daiBan = new List<Action>();

    public static void XiaYiZhen(Action a)
    {
        if (dangQian == null)
        {
            var go = new GameObject("GuangGaoWangLuo");
            DontDestroyOnLoad(go);
            dangQian = go.AddComponent<GuangGaoWangLuo>();
        }
        dangQian.daiBan.Add(a);
    }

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
