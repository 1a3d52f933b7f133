/*
 * Keeps seven separate reuse lists of GameObjects, each paired with one serialized prefab. A
 * scene-wide Instens reference to the pool is set in Awake. Callers fetch an object through a Get
 * property, which returns the oldest stored object or instantiates a fresh copy of the matching
 * prefab when that list is empty. They later return it with the matching Add method. The pool does
 * no activation, reset or parenting itself, so an object comes back in whatever state it was
 * stored in.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 

public class Pool : MonoBehaviour
{
    /// <summary>
    /// Each prefab is the fallback for one Get property; if it is left unassigned, that property's
    /// Instantiate call throws once its list is empty.
    /// </summary>
    [SerializeField]
    private GameObject demageTextPrefabs;
    [SerializeField]
    private GameObject heroDamageTextPrefabs;
    [SerializeField]
    private GameObject bossDamageTextPrefabs;
    [SerializeField]
    private GameObject healingTextPrefabs;
    [SerializeField]
    private GameObject baoJiTextPrefabs;
    [SerializeField]
    private GameObject diaoLuoTextPrefabs;
    [SerializeField]
    private GameObject wenBenTiShiPrefabs;

    /// <summary>
    /// Each list pairs with one prefab and one Add/Get pair; all lists start empty, so the first
    /// Get of each kind instantiates.
    /// </summary>
    List<GameObject> demageTextPool = new List<GameObject>();
    List<GameObject> herosTextPool = new List<GameObject>();
    List<GameObject> bossTextPool = new List<GameObject>();
    List<GameObject> healingTextPool = new List<GameObject>();
    List<GameObject> baoJiTextPool = new List<GameObject>();
    List<GameObject> diaoLuoTextPool = new List<GameObject>();
    List<GameObject> wenZiTiShiTextPool = new List<GameObject>();

   

    /// <summary>
    /// Assigned in Awake, so it is null until a Pool has awoken, and with several Pool components
    /// the last one to awake wins.
    /// </summary>
    public static Pool Instens { get; private set; }

    /// <summary>
    /// Appends without checking for null or duplicates, so an object added twice is later handed
    /// out twice.
    /// </summary>
    public void AddDemageText_pool(GameObject t)
    {
        demageTextPool.Add(t);
    }

    public GameObject GetDemageText
    {
        get
        {
            // Takes from the front, so objects are reused in the order they were returned; after
            // adding A then B, the next two gets yield A then B, and a third instantiates a new
            // copy.
            if(demageTextPool.Count > 0)
            {
                GameObject t = demageTextPool[0];
                
                // RemoveAt(0) shifts the remaining entries down, so its cost grows with the list
                // length.
                demageTextPool.RemoveAt(0);
                return t;
            }
            // Instantiate without a parent places the copy at the scene root; it joins the pool
            // only once a caller adds it back.
            return Instantiate(demageTextPrefabs);
        }
    }

    /// <summary>
    /// Same contract as AddDemageText_pool, feeding the list that GetHerosDemageText reads.
    /// </summary>
    public void AddHeroText_Pool(GameObject t)
    {
        herosTextPool.Add(t);
    }

    public GameObject GetHerosDemageText
    {
        get
        {
            if (herosTextPool.Count > 0)
            {
                GameObject t = herosTextPool[0];
                herosTextPool.RemoveAt(0);
                return t;
            }
            return Instantiate(heroDamageTextPrefabs);
        }
    }

    public void AddBossText_Pool(GameObject t)
    {
        bossTextPool.Add(t);
    }

    public GameObject GetBossDemageText
    {
        get
        {
            if (bossTextPool.Count > 0)
            {
                GameObject t = bossTextPool[0];
                bossTextPool.RemoveAt(0);
                return t;
            }
            return Instantiate(bossDamageTextPrefabs);
        }
    }

    public void AddHealingList_Pool(GameObject t)
    {
        healingTextPool.Add(t);
    }

    public GameObject GetHealingText
    {
        get
        {
            if (healingTextPool.Count > 0)
            {
                GameObject t = healingTextPool[0];
                healingTextPool.RemoveAt(0);
                return t;
            }
            return Instantiate(healingTextPrefabs);
        }
    }

    public void AddBaoJiText_Pool(GameObject g)
    {
        baoJiTextPool.Add(g);
    }

    public GameObject GetBaoJiText
    {
        get
        {
            if(baoJiTextPool.Count > 0)
            {
                GameObject t = baoJiTextPool[0];
                baoJiTextPool.RemoveAt(0);
                return t;
            }
            return Instantiate(baoJiTextPrefabs);
        }
    }

    public void AddDiaoLuoTextPool(GameObject g)
    {
        diaoLuoTextPool.Add(g);
    }
    public GameObject GetDiaoLuoText
    {
        get
        {
            if (diaoLuoTextPool.Count > 0)
            {
                GameObject t = diaoLuoTextPool[0];
                diaoLuoTextPool.RemoveAt(0);
                return t;
            }
            return Instantiate(diaoLuoTextPrefabs);
        }
    }

    public void AddWenBenTiShiPool(GameObject g)
    {
        wenZiTiShiTextPool.Add(g);
    }
    
    public GameObject GetWenBenTiShiText
    {
        get
        {
            if(wenZiTiShiTextPool.Count > 0)
            {
                GameObject t = wenZiTiShiTextPool[0];
                wenZiTiShiTextPool.RemoveAt(0);
                return t;
            }
            return Instantiate(wenBenTiShiPrefabs);
        }
    }



    /// <summary>
    /// Awake runs before Start, so other components' Start methods can already use Instens.
    /// </summary>
    private void Awake()
    {
        Instens = this;
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
