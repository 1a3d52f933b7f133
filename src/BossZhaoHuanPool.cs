/*
 * Keeps two reuse lists of spawned objects, one per prefab, and picks between them by an integer
 * id: 0 for guiDanPrefabs and 1 for tiaoNanPrefabs. ZhaoHuan takes an object from the matching
 * list, or creates a new one when the list is empty. It then parents the object under this one,
 * activates it and calls its BossZhaoHuanWuClass.ZhaoHuan. AddPool hands an object back so a later
 * call can reuse it. Instens is set in Awake, so Awake must run before other code uses it.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossZhaoHuanPool : MonoBehaviour
{
    public GameObject guiDanPrefabs;
    public GameObject tiaoNanPrefabs;
    private Transform myTransform;

    List<GameObject> guiDanList = new List<GameObject>();
    List<GameObject> tiaoNanList = new List<GameObject>();

    public static BossZhaoHuanPool Instens { get; private set; }

    private void Awake()
    {
        Instens = this;
        myTransform = gameObject.GetComponent<Transform>();
    }

    /// <summary>
    /// Takes the oldest returned object from the front of the list; with an empty list a fresh copy
    /// of guiDanPrefabs is created instead. GetTiaoNan does the same for its own list.
    /// </summary>
    GameObject GetGuiDan
    {
        get
        {
            if (guiDanList.Count > 0)
            {
                GameObject gameObject = guiDanList[0];
                guiDanList.RemoveAt(0);
                return gameObject;
            }
            return GameObject.Instantiate(guiDanPrefabs);
        }
    }

    GameObject GetTiaoNan
    {
        get
        {
            if (tiaoNanList.Count > 0)
            {
                GameObject gameObject = tiaoNanList[0];
                tiaoNanList.RemoveAt(0);
                return gameObject;
            }
            return GameObject.Instantiate(tiaoNanPrefabs);
        }
    }

    public GameObject GetZhaoHuanWu (int id)
    {
        switch(id)
        {
            case 0:
                return GetGuiDan;
            case 1:
                return GetTiaoNan;
        }
        return null;
    }

    /// <summary>
    /// Ids other than 0 and 1 are ignored. The object is stored as given; it is not deactivated or
    /// unparented here.
    /// </summary>
    public void AddPool(int id, GameObject g)
    {
        switch(id)
        {
            case 0:
                guiDanList.Add(g);
                break;
            case 1:
                tiaoNanList.Add(g);
                break;
        }
    }

    public void ZhaoHuan(int id, int s)
    {
        for (int i = 0; i < s; i++)
        {
            GameObject g = GetZhaoHuanWu(id);
            g.transform.SetParent(myTransform, false);
            g.SetActive(true);
            g.GetComponent<BossZhaoHuanWuClass>().ZhaoHuan();
        }
    }
}
