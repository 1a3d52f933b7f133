/*
 * Singleton holding the scene-assigned hero list; it persists across scene loads, and LoadHeroPool
 * calls Load on each hero in list order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄池
/// </summary>
public class HeroPool : MonoBehaviour
{
    public static HeroPool Instens { get; private set; }
    [SerializeField]
    private List<Heros> suoYouHero = new List<Heros>();
    public List<Heros> SuoYouHero { get { return suoYouHero; } }

    private void Awake()
    {
        Instens = this;
    }
    /// <summary>
    /// 加载英雄池
    /// </summary>
    public void LoadHeroPool()
    {
        for (int i = 0; i < suoYouHero.Count; i++)
        {
            suoYouHero[i].Load();
        }
    }
    private void Start()
    {
        Object.DontDestroyOnLoad(gameObject);
    }
}
