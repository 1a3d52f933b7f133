/*
 * Holds, on one scene-persistent instance, the equipment lists of six heroes, the skin lists of
 * the player and of each hero, and a list of ShenQi, all filled from serialized fields. Awake
 * publishes the instance through Instens, and Start keeps its object across scene loads. Callers
 * read totals by hero id. Equipment HP and damage bonuses are sums over every entry of a hero's
 * list, and skin bonuses are sums of entry levels; counts and bought checks treat a Level above
 * zero as owned. Most lookups take hero ids 1 to 6, while GetHeroPiFuList takes 0 to 5, and
 * LoadZhuangBeiPool calls Load on every entry of every list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZhuangBeiPool : MonoBehaviour {
    /// <summary>
    /// Set by each Awake, so it returns the last instance that was awakened.
    /// </summary>
    public static ZhuangBeiPool Instens { get; private set; }

    [SerializeField]
    private List<ZhuangBei> hero01ZhuangBei = new List<ZhuangBei>();    // 英雄01装备池
    [SerializeField]
    private List<ZhuangBei> hero02ZhuangBei = new List<ZhuangBei>();    // 英雄02装备池
    [SerializeField]
    private List<ZhuangBei> hero03ZhuangBei = new List<ZhuangBei>();    // 英雄03装备池
    [SerializeField]
    private List<ZhuangBei> hero04ZhuangBei = new List<ZhuangBei>();    // 英雄04装备池
    [SerializeField]
    private List<ZhuangBei> hero05ZhuangBei = new List<ZhuangBei>();    // 英雄05装备池
    [SerializeField]
    private List<ZhuangBei> hero06ZhuangBei = new List<ZhuangBei>();    // 英雄06装备池

    /// <summary>
    /// Player skins use PiFu_Player, a separate type from the per-hero PiFu lists;
    /// PlayerPiFuJiaCheng sums their levels.
    /// </summary>
    [SerializeField]
    private List<PiFu_Player> playerPiFu = new List<PiFu_Player>();     // 玩家的皮肤列表

    /// <summary>
    /// Index k holds skin k+1, matching the p-1 lookup in PiFuIsBuy.
    /// </summary>
    [SerializeField]
    private List<PiFu> hero01PiFu = new List<PiFu>();   // 英雄01的皮肤列表
    [SerializeField]
    private List<PiFu> hero02PiFu = new List<PiFu>();   // 英雄02的皮肤列表
    [SerializeField]
    private List<PiFu> hero03PiFu = new List<PiFu>();   // 英雄03的皮肤列表
    [SerializeField]
    private List<PiFu> hero04PiFu = new List<PiFu>();   // 英雄04的皮肤列表
    [SerializeField]
    private List<PiFu> hero05PiFu = new List<PiFu>();   // 英雄05的皮肤列表
    [SerializeField]
    private List<PiFu> hero06PiFu = new List<PiFu>();   // 英雄06的皮肤列表
    /// <summary>
    /// Exposed through the ShenQi property and loaded last by LoadZhuangBeiPool.
    /// </summary>
    [SerializeField]
    private List<ShenQi> shenQi = new List<ShenQi>();

    private void Awake()
    {
        Instens = this;
    }

    void Start () {
        // Runs after Awake, so Instens is already set when the object is marked to persist.
        DontDestroyOnLoad(gameObject);
	}

    #region 装备池的属性
    public List<ZhuangBei> Hero01ZhuangBei
    {
        // Returns the list itself, not a copy, so changes made by callers act on the pool.
        get{ return hero01ZhuangBei; }
    }
    /// <summary>
    /// Sums HpUp over every entry whatever its Level, accumulating in a long; an empty list gives
    /// 0. The Hero02 to Hero06 properties follow the same pattern.
    /// </summary>
    public long Hero01ZhuangBeiHpUp
    {
        get {
            long hpUp = 0;
            for (int i = 0; i < hero01ZhuangBei.Count; i++)
            {
                hpUp += hero01ZhuangBei[i].HpUp;
            }
            return hpUp;   
        }
    }
    public long Hero01ZhuangBeiDamageUp
    {
        get
        {
            // Same summation for DamageUp; for example, entries with 10, 0 and 25 give 35.
            long damageUp = 0;
            for (int i = 0; i < hero01ZhuangBei.Count; i++)
            {
                damageUp += hero01ZhuangBei[i].DamageUp;
            }
            return damageUp;
        }
    }

    public List<ZhuangBei> Hero02ZhuangBei
    {
        get { return hero02ZhuangBei; }
    }
    public long Hero02ZhuangBeiHpUp
    {
        get
        {
            long hpUp = 0;
            for (int i = 0; i < hero02ZhuangBei.Count; i++)
            {
                hpUp += hero02ZhuangBei[i].HpUp;
            }
            return hpUp;
        }
    }
    public long Hero02ZhuangBeiDamageUp
    {
        get
        {
            long damageUp = 0;
            for (int i = 0; i < hero02ZhuangBei.Count; i++)
            {
                damageUp += hero02ZhuangBei[i].DamageUp;
            }
            return damageUp;
        }
    }

    public List<ZhuangBei> Hero03ZhuangBei
    {
        get { return hero03ZhuangBei; }
    }
    public long Hero03ZhuangBeiHpUp
    {
        get
        {
            long hpUp = 0;
            for (int i = 0; i < hero03ZhuangBei.Count; i++)
            {
                hpUp += hero03ZhuangBei[i].HpUp;
            }
            return hpUp;
        }
    }
    public long Hero03ZhuangBeiDamageUp
    {
        get
        {
            long damageUp = 0;
            for (int i = 0; i < hero03ZhuangBei.Count; i++)
            {
                damageUp += hero03ZhuangBei[i].DamageUp;
            }
            return damageUp;
        }
    }

    public List<ZhuangBei> Hero04ZhuangBei
    {
        get { return hero04ZhuangBei; }
    }
    public long Hero04ZhuangBeiHpUp
    {
        get
        {
            long hpUp = 0;
            for (int i = 0; i < hero04ZhuangBei.Count; i++)
            {
                hpUp += hero04ZhuangBei[i].HpUp;
            }
            return hpUp;
        }
    }
    public long Hero04ZhuangBeiDamageUp
    {
        get
        {
            long damageUp = 0;
            for (int i = 0; i < hero04ZhuangBei.Count; i++)
            {
                damageUp += hero04ZhuangBei[i].DamageUp;
            }
            return damageUp;
        }
    }

    public List<ZhuangBei> Hero05ZhuangBei
    {
        get { return hero05ZhuangBei; }
    }
    public long Hero05ZhuangBeiHpUp
    {
        get
        {
            long hpUp = 0;
            for (int i = 0; i < hero05ZhuangBei.Count; i++)
            {
                hpUp += hero05ZhuangBei[i].HpUp;
            }
            return hpUp;
        }
    }
    public long Hero05ZhuangBeiDamageUp
    {
        get
        {
            long damageUp = 0;
            for (int i = 0; i < hero05ZhuangBei.Count; i++)
            {
                damageUp += hero05ZhuangBei[i].DamageUp;
            }
            return damageUp;
        }
    }

    public List<ZhuangBei> Hero06ZhuangBei
    {
        get { return hero06ZhuangBei; }
    }
    public long Hero06ZhuangBeiHpUp
    {
        get
        {
            long hpUp = 0;
            for (int i = 0; i < hero06ZhuangBei.Count; i++)
            {
                hpUp += hero06ZhuangBei[i].HpUp;
            }
            return hpUp;
        }
    }
    public long Hero06ZhuangBeiDamageUp
    {
        get
        {
            long damageUp = 0;
            for (int i = 0; i < hero06ZhuangBei.Count; i++)
            {
                damageUp += hero06ZhuangBei[i].DamageUp;
            }
            return damageUp;
        }
    }
    #endregion


    #region 英雄装备血伤加成
    /// <summary>
    /// Maps hero ids 1 to 6 to the matching HP total; any other id gives 0.
    /// </summary>
    public long HeroZhuangBeiHpUp(int id)
    {
        switch (id)
        {
            case 1:
                return Hero01ZhuangBeiHpUp;
            case 2:
                return Hero02ZhuangBeiHpUp;
            case 3:
                return Hero03ZhuangBeiHpUp;
            case 4:
                return Hero04ZhuangBeiHpUp;
            case 5:
                return Hero05ZhuangBeiHpUp;
            case 6:
                return Hero06ZhuangBeiHpUp;
        }
        // Reached only when no case matched, since every case returns.
        return 0;
    }
    /// <summary>
    /// Damage counterpart of HeroZhuangBeiHpUp, also returning 0 for ids outside 1 to 6.
    /// </summary>
    public long HeroZhuangBeiDamageUp(int id)
    {
        switch (id)
        {
            case 1:
                return Hero01ZhuangBeiDamageUp;
            case 2:
                return Hero02ZhuangBeiDamageUp;
            case 3:
                return Hero03ZhuangBeiDamageUp;
            case 4:
                return Hero04ZhuangBeiDamageUp;
            case 5:
                return Hero05ZhuangBeiDamageUp;
            case 6:
                return Hero06ZhuangBeiDamageUp;
        }
        return 0;
    }

    /// <summary>
    /// 获得hero有多少个装备，用于解锁界面装备展示
    /// </summary>
    /// <param name="id">heroID</param>
    public int GetHeroZhuangBeiShu(int id)
    {
        // Counts entries with a Level above zero, so levels 0, 2 and 1 give 2; an id outside 1 to
        // 6 gives 0.
        int zhuangBeiShu = 0;
        switch(id)
        {
            case 1:
                for (int i = 0; i < hero01ZhuangBei.Count; i++)
                {
                    if (hero01ZhuangBei[i].Level > 0)
                        zhuangBeiShu++;
                }
                return zhuangBeiShu;
            case 2:
                for (int i = 0; i < hero02ZhuangBei.Count; i++)
                {
                    if (hero02ZhuangBei[i].Level > 0)
                        zhuangBeiShu++;
                }
                return zhuangBeiShu;
            case 3:
                for (int i = 0; i < hero03ZhuangBei.Count; i++)
                {
                    if (hero03ZhuangBei[i].Level > 0)
                        zhuangBeiShu++;
                }
                return zhuangBeiShu;
            case 4:
                for (int i = 0; i < hero04ZhuangBei.Count; i++)
                {
                    if (hero04ZhuangBei[i].Level > 0)
                        zhuangBeiShu++;
                }
                return zhuangBeiShu;
            case 5:
                for (int i = 0; i < hero05ZhuangBei.Count; i++)
                {
                    if (hero05ZhuangBei[i].Level > 0)
                        zhuangBeiShu++;
                }
                return zhuangBeiShu;
            case 6:
                for (int i = 0; i < hero06ZhuangBei.Count; i++)
                {
                    if (hero06ZhuangBei[i].Level > 0)
                        zhuangBeiShu++;
                }
                return zhuangBeiShu;
        }
        return 0;
    }

    /// <summary>
    /// 获得装备
    /// </summary>
    public ZhuangBei GetZhuangBei(int heroID, int zhuangBeiID)
    {
        // Hero ids are 1 to 6 and equipment ids start at 1. An unknown hero gives null, while an
        // equipment id outside the list throws from the List indexer.
        ZhuangBei zB = null;
        switch (heroID)
        {
            case 1:
                zB = hero01ZhuangBei[zhuangBeiID-1];
                break;
            case 2:
                zB = hero02ZhuangBei[zhuangBeiID-1];
                break;
            case 3:
                zB = hero03ZhuangBei[zhuangBeiID-1];
                break;
            case 4:
                zB = hero04ZhuangBei[zhuangBeiID-1];
                break;
            case 5:
                zB = hero05ZhuangBei[zhuangBeiID-1];
                break;
            case 6:
                zB = hero06ZhuangBei[zhuangBeiID-1];
                break;
            default:
                zB = null;
                break;
        }
        // A single return after the switch; the default branch sets null explicitly.
        return zB;
    }
    #endregion
    /// <summary>
    /// 皮肤池的属性
    /// </summary>
    public List<PiFu_Player> PlayerPiFu
    {
        get { return playerPiFu; }
    }

    /// <summary>
    /// 玩家皮肤的加成
    /// </summary>
    public int PlayerPiFuJiaCheng
    {
        get {
            // Sums Level over the player skins, so a skin at level 3 adds 3 and one at level 0
            // adds nothing.
            int jiaCheng = 0;
            for (int i = 0; i < PlayerPiFu.Count; i++)
            {
                jiaCheng += PlayerPiFu[i].Level;
            }
            return jiaCheng;   
        }
    }
    /// <summary>
    /// 英雄01的皮肤增加
    /// </summary>
    public int Hero01PiFuJiaCheng
    {
        get {
            // Same level sum for hero 01; the properties for heroes 02 to 06 differ only in the
            // list they read.
            int jiaCheng = 0;
            for (int i = 0; i < hero01PiFu.Count; i++)
            {
                jiaCheng += hero01PiFu[i].Level;
            }
            return jiaCheng;  
        }
    }
    /// <summary>
    /// 英雄02的皮肤增加
    /// </summary>
    public int Hero02PiFuJiaCheng
    {
        get {
            int jiaCheng = 0;
            for (int i = 0; i < hero02PiFu.Count; i++)
            {
                jiaCheng += hero02PiFu[i].Level;
            }
            return jiaCheng;
        }
    }
    /// <summary>
    /// 英雄03的皮肤增加
    /// </summary>
    public int Hero03PiFuJiaCheng
    {
        get
        {
            int jiaCheng = 0;
            for (int i = 0; i < hero03PiFu.Count; i++)
            {
                jiaCheng += hero03PiFu[i].Level;
            }
            return jiaCheng;
        }
    }
    /// <summary>
    /// 英雄04的皮肤增加
    /// </summary>
    public int Hero04PiFuJiaCheng
    {
        get
        {
            int jiaCheng = 0;
            for (int i = 0; i < hero04PiFu.Count; i++)
            {
                jiaCheng += hero04PiFu[i].Level;
            }
            return jiaCheng;
        }
    }
    /// <summary>
    /// 英雄05的皮肤增加
    /// </summary>
    public int Hero05PiFuJiaCheng
    {
        get
        {
            int jiaCheng = 0;
            for (int i = 0; i < hero05PiFu.Count; i++)
            {
                jiaCheng += hero05PiFu[i].Level;
            }
            return jiaCheng;
        }
    }
    /// <summary>
    /// 英雄06的皮肤增加
    /// </summary>
    public int Hero06PiFuJiaCheng
    {
        get
        {
            int jiaCheng = 0;
            for (int i = 0; i < hero06PiFu.Count; i++)
            {
                jiaCheng += hero06PiFu[i].Level;
            }
            return jiaCheng;
        }
    }
    /// <summary>
    /// 判断该皮肤是否购买
    /// </summary>
    public bool PiFuIsBuy(int h , int p)
    {
        // h is a hero id from 1 to 6 and p a 1-based skin id. A skin counts as bought when its
        // Level is above zero, and any other h gives false.
        switch (h)
        {
            case 1:
                // A p of zero or less throws from the List indexer rather than returning false.
                return (hero01PiFu[p-1].Level > 0);
            case 2:
                return (hero02PiFu[p-1].Level > 0);
            case 3:
                return (hero03PiFu[p-1].Level > 0);
            case 4:
                return (hero04PiFu[p-1].Level > 0);
            case 5:
                return (hero05PiFu[p-1].Level > 0);
            case 6:
                return (hero06PiFu[p - 1].Level > 0);
        }
        return false;
    }
    //展示英雄的皮肤
    public void HeroZhuangBeiPiFu(int h,int p)
    {
        // h is passed to SuoYouHero as given, with no offset applied here.
        HeroPool.Instens.SuoYouHero[h].SetPiFuXuanZe(p);
    }
    /// <summary>
    /// 通过索引id获取英雄皮肤加城
    /// </summary>
    public int HeroPiFuJiaCheng(int id)
    {
        // Ids 1 to 6 give that hero's skin level sum; any other id gives 1, not the 0 returned by
        // the equipment lookups.
        switch (id)
        {
            case 1:
                return Hero01PiFuJiaCheng;
            case 2:
                return Hero02PiFuJiaCheng;
            case 3:
                return Hero03PiFuJiaCheng;
            case 4:
                return Hero04PiFuJiaCheng;
            case 5:
                return Hero05PiFuJiaCheng;
            case 6:
                return Hero06PiFuJiaCheng;
        }
        return 1;
    }

    /// <summary>
    /// 获取对应英雄的皮肤列表
    /// </summary>
    public List<PiFu> GetHeroPiFuList(int ID)
    {
        // Takes a 0-based index, unlike the other hero lookups: 0 gives hero01PiFu and 5 gives
        // hero06PiFu, and other values give null.
        switch (ID)
        {
            case 0:
                return hero01PiFu;
            case 1:
                return hero02PiFu;
            case 2:
                return hero03PiFu;
            case 3:
                return hero04PiFu;
            case 4:
                return hero05PiFu;
            case 5:
                return hero06PiFu;
        }
        return null;
    }

    public List<ShenQi> ShenQi
    {
        // Returns the live list, not a copy.
        get { return shenQi; }
    }

    public void LoadZhuangBeiPool()     // 调用各个池 进行加载
    {
        // Loads the equipment lists in hero order 1 to 6, then the player skins, then each hero's
        // skins, then ShenQi.
        for (int i = 0; i < hero01ZhuangBei.Count; i++)
        {
            hero01ZhuangBei[i].Load();
        }
        for (int i = 0; i < hero02ZhuangBei.Count; i++)
        {
            hero02ZhuangBei[i].Load();
        }
        for (int i = 0; i < hero03ZhuangBei.Count; i++)
        {
            hero03ZhuangBei[i].Load();
        }
        for (int i = 0; i < hero04ZhuangBei.Count; i++)
        {
            hero04ZhuangBei[i].Load();
        }
        for (int i = 0; i < hero05ZhuangBei.Count; i++)
        {
            hero05ZhuangBei[i].Load();
        }
        for (int i = 0; i < hero06ZhuangBei.Count; i++)
        {
            hero06ZhuangBei[i].Load();
        }

        // Player skins are loaded between the equipment lists and the hero skin lists.
        for (int i = 0; i < playerPiFu.Count; i++)
        {
            playerPiFu[i].Load();
        }
        for (int i = 0; i < hero01PiFu.Count; i++)
        {
            hero01PiFu[i].Load();
        }
        for (int i = 0; i < hero02PiFu.Count; i++)
        {
            hero02PiFu[i].Load();
        }
        for (int i = 0; i < hero03PiFu.Count; i++)
        {
            hero03PiFu[i].Load();
        }
        for (int i = 0; i < hero04PiFu.Count; i++)
        {
            hero04PiFu[i].Load();
        }
        for (int i = 0; i < hero05PiFu.Count; i++)
        {
            hero05PiFu[i].Load();
        }
        for (int i = 0; i < hero06PiFu.Count; i++)
        {
            hero06PiFu[i].Load();
        }

        // ShenQi entries are loaded last.
        for (int i = 0; i < shenQi.Count; i++)
        {
            shenQi[i].Load();
        }
    }
}
