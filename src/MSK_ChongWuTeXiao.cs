/*
 * Plays pooled hit and buff effects taken from TeXiaoPool. PlayTeXiao reparents the effect under
 * this object and places it at the given local position, shifted at random by up to 20 units on
 * each axis. It then tells the effect's TeXiaoPerfabs to play. Awake stores the static instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MSK_ChongWuTeXiao : MonoBehaviour
{
    public static MSK_ChongWuTeXiao Instens { get; private set; }

    void Awake()
    {
        Instens = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayHitTeXiao(Vector3 zuoBiao)
    {
        PlayTeXiao(TeXiaoPool.Instens.GetHitTeXiao, zuoBiao);
    }
    public void PlayBuffHitTeXiao(Vector3 zuoBiao)
    {
        PlayTeXiao(TeXiaoPool.Instens.GetBuffTeXiao, zuoBiao);
    }
    void PlayTeXiao(GameObject duiXiang, Vector3 zuoBiao)
    {
        Vector3 zuoBiaoLin = zuoBiao;
        // The float overload of Random.Range includes both ends, so each offset falls in -20 to 20
        // inclusive.
        zuoBiaoLin.x += UnityEngine.Random.Range(-20f, 20f);
        zuoBiaoLin.y += UnityEngine.Random.Range(-20f, 20f);
        duiXiang.transform.SetParent(transform, false);
        duiXiang.GetComponent<RectTransform>().localPosition = zuoBiaoLin;
        duiXiang.GetComponent<TeXiaoPerfabs>().PlayTeXiao();
    }
}
