/*
 * Singleton that holds the scene-assigned boss list, survives scene loads, and on LoadBossPool
 * calls Load on each boss in list order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Boss池
/// </summary>
public class BossPool : MonoBehaviour
{
    public static BossPool Instens { get; private set; }

    [SerializeField]
    private List<Boss> suoYouBoss = new List<Boss>();

    public List<Boss> SuoYouBoss { get { return suoYouBoss; } }
    private void Awake()
    {
        Instens = this;
    }
    private void Start()
    {
        Object.DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// 加载boss池
    /// </summary>
    public void LoadBossPool()
    {
        for (int i = 0; i < suoYouBoss.Count; i++)
        {
            suoYouBoss[i].Load();
        }
    }
}
