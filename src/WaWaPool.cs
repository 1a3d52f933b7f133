/*
 * Refills a claw machine's dolls: Start records the child count as the full load, and once Update
 * sees every child gone it sets IsBuHuo and uses Invoke to call BuHuo after buHuoTime seconds.
 * BuHuo then spawns that many random prefabs as children and clears IsBuHuo. A holder that starts
 * empty never refills.
 */
using UnityEngine;

/// <summary>
/// 娃娃池：挂在娃娃机里所有娃娃的父物体上。娃娃被抓完后补货，补货期间不能开始新的一局
/// </summary>
public class WaWaPool : MonoBehaviour
{
    public static WaWaPool Instens { get; private set; }

    [SerializeField]
    private GameObject[] waWaYuZhiTi;//娃娃预制体
    private const float buHuoTime = 3f;//补货时间
    private int waWaShu;//满货时的娃娃数量
    private bool isBuHuo;
    public bool IsBuHuo { get { return isBuHuo; } }

    private void Awake()
    {
        Instens = this;
    }

    private void Start()
    {
        waWaShu = transform.childCount;
    }

    private void Update()
    {
        if (!isBuHuo && waWaShu > 0 && transform.childCount == 0)
        {
            isBuHuo = true;
            Invoke("BuHuo", buHuoTime);
        }
    }

    private void BuHuo()
    {
        for (int i = 0; i < waWaShu; i++)
        {
            Instantiate(waWaYuZhiTi[Random.Range(0, waWaYuZhiTi.Length)], transform);
        }
        isBuHuo = false;
    }
}
