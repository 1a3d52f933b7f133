/*
 * Spawns the cave's creatures and objects under fixed spawn-point GameObjects. ShengChengShengWu
 * fills a floor with monsters, ores and chance-based extras; ShuaYiGeGuai adds one monster at a
 * spawn point still listed as free; ZhaoHuanLingZhu destroys creatures at the monster, box and pet
 * points and places a lord; ChuangJianTeDingGuai and SetHuangJinBaoXiang place specific monsters
 * and golden boxes. ShuaGuaiDiaoList, filled in Awake and shrunk as monster points are used, links
 * the floor spawn to later single spawns.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
/// <summary>
/// 生物池
/// </summary>
public class ShengWuPool : MonoBehaviour {

    /// <summary>
    /// Indexed directly by the guaiWuID passed to ChuangJianTeDingGuai, so that ID must be a valid
    /// index into this array.
    /// </summary>
    [SerializeField] GameObject[] suoYouGuaiPrefabs; //预制体-生物-所有怪物
    [SerializeField] GameObject[] guaiWuPrefabs; //预制体-生物-怪物
    [SerializeField] GameObject[] lingZhuPrefabs; //预制体-生物-领主
    [SerializeField] GameObject[] kuangShiPrefabs; //预制体-生物-矿石
    [SerializeField] GameObject[] baoXiangPrefabs; //预制体-生物-宝箱
    [SerializeField] GameObject[] chongWuPrefabs; //预制体-生物-宠物
    [SerializeField] GameObject[] nPCPrefabs; //预制体-生物-NPC 奇怪的黑影
    [SerializeField] GameObject[] taPredabs; //预制体-生物-塔图标
    [SerializeField] GameObject[] huangJinBaoXiangPrefabs;//预制体-生物-黄金宝箱

    [SerializeField] GameObject[] shuaGuaiWuDian;  //生成点-生物-怪物
    /// <summary>
    /// Monster points not yet used: Awake appends every monster point, and each spawn that uses a
    /// point removes it. Nothing in this class adds points back.
    /// </summary>
    public List<GameObject> ShuaGuaiDiaoList;
    [SerializeField] GameObject[] shuaKuangShiDian;  //生成点-生物-矿石
    [SerializeField] GameObject[] shuaBaoXiangDian;  //生成点-生物-宝箱
    [SerializeField] GameObject[] shuaChongWuDian;  //生成点-生物-宠物
    [SerializeField] GameObject[] shuaNPCDian;  //生成点-生物-NPC 
    [SerializeField] GameObject[] shuaTaDian;   //生成点-生物-塔
    [SerializeField] GameObject shuaLingZhuDian; //生成点-生物-领主
    [SerializeField] GameObject[] shuaHuangJinXiangDian;  //生成点-生物-黄金宝箱

    public static ShengWuPool Instens { get; private set; }
    private void Awake()
    {
        Instens = this;
        for (int i = 0; i < shuaGuaiWuDian.Length; i++)
        {
            ShuaGuaiDiaoList.Add(shuaGuaiWuDian[i]);
        }
    }

    /// <summary>
    /// 生成生物
    /// </summary>
    public void ShengChengShengWu()
    {
        // The count goes to Take below, so a value larger than the number of monster points just
        // uses every point once.
        int zhongCoreKuangLianjie = MoShiKuManager.Instens.GetSuiJiShu(3, shuaGuaiWuDian.Length - 5, 0.3f); //怪物生成数量
        // Lower and upper bounds for the int Random.Range on guaiWuPrefabs, whose maximum is
        // excluded; both are derived from the monster point count, not the prefab count, and equal
        // bounds always give the lower one.
        int[] guaiWuShuZu = { MoShiKuManager.Instens.GetSuiJiShu(0, shuaGuaiWuDian.Length - 5, 0.2f), MoShiKuManager.Instens.GetSuiJiShu(3, shuaGuaiWuDian.Length, 0.4f) };  //怪物集合ID
        // Computed from the monster point count but used to choose ore points; Take caps it at
        // shuaKuangShiDian.Length.
        int kuangShiShuLiang = MoShiKuManager.Instens.GetSuiJiShu(4, shuaGuaiWuDian.Length, 0.5f); //矿石数量
        
        // Gives every element a fresh random Guid as its sort key, so OrderBy yields a random
        // order and Take picks distinct points.
        System.Guid gk(int t)  //打乱顺序随机排序使用的辅助方法
        {
            return System.Guid.NewGuid();
        }

        //生成怪物
        int[] sjkgZuobiaoShuZu = Enumerable.Range(0, shuaGuaiWuDian.Length).OrderBy(gk).Take(zhongCoreKuangLianjie).ToArray();  //获取随机打乱的生成点的顺序
        for (int i = 0; i < sjkgZuobiaoShuZu.Length; i++)
        {
            // The float Random.Range includes both ends; with JiangYingGaiLv at 0.25, about one
            // monster in four gets reward flag 1.
            int jiangLiShuLiang = UnityEngine.Random.Range(0.0f, 1.0f) <= MoShiKuManager.Instens.JiangYingGaiLv ? 1 : 0; //设置生成的怪物是否有宝箱奖励     

            // Removing the point keeps ShuaYiGeGuai from placing a second monster there.
            ShuaGuaiDiaoList.Remove(shuaGuaiWuDian[sjkgZuobiaoShuZu[i]]);
            GameObject kg = Instantiate(guaiWuPrefabs[UnityEngine.Random.Range(guaiWuShuZu[0], guaiWuShuZu[1])]);  //获取要生成的怪物种类
            // Parenting without keeping world position and then zeroing localPosition puts the
            // object at the point's centre; each spawn below repeats this pattern.
            kg.transform.SetParent(shuaGuaiWuDian[sjkgZuobiaoShuZu[i]].transform, false);    //为生成的怪物设置父集合
            kg.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);    //为生成的怪物设置位置坐标
            kg.GetComponent<MoShiKuGuaiWu>().SetShengWu(jiangLiShuLiang);     //设置生成怪物初始化内容
        }

        //生成矿石
        int[] sjklZuobiaoShuZu = Enumerable.Range(0, shuaKuangShiDian.Length).OrderBy(gk).Take(kuangShiShuLiang).ToArray();  //获取随机打乱的生成点的顺序
        for (int i = 0; i < sjklZuobiaoShuZu.Length; i++)
        {
            // Only ore prefabs 0 and 1 can be chosen, because the maximum 2 is excluded.
            GameObject kuangShi = Instantiate(kuangShiPrefabs[UnityEngine.Random.Range(0, 2)]);  //获取要生成的矿石种类
            kuangShi.transform.SetParent(shuaKuangShiDian[sjklZuobiaoShuZu[i]].transform, false);	 //为生成的矿石设置父集合
            kuangShi.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);  //为生成的矿石设置位置坐标
            kuangShi.GetComponent<MoShiKuKuang>().SetShengWu();   //设置生成矿石初始化内容
        }

        //生成宝箱
        if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.4f)   //设置是否生成宝箱
        {
            // A 40% roll gives at most one ordinary box per call, at a random box point; boxes get
            // no SetShengWu call.
            GameObject baoXiang = Instantiate(baoXiangPrefabs[0]);  //获取要生成的宝箱种类
            baoXiang.transform.SetParent(shuaBaoXiangDian[UnityEngine.Random.Range(0, shuaBaoXiangDian.Length)].transform, false); //为生成的宝箱设置父集合
            baoXiang.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0); //为生成的宝箱设置位置坐标
        }

        //生成宠物
        if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.5f)  //设置是否生成宠物
        {
            // A pet appears on a 50% roll and carries a reward flag only 10% of the time.
            int jiangLiShuLiang = UnityEngine.Random.Range(0.0f, 1.0f) <= 0.1 ? 1 : 0; //设置生成的宠物是否有宝箱奖励  
            GameObject chongWu = Instantiate(chongWuPrefabs[UnityEngine.Random.Range(0, chongWuPrefabs.Length)]); //获取要生成的的宠物种类
            chongWu.transform.SetParent(shuaChongWuDian[UnityEngine.Random.Range(0, shuaChongWuDian.Length)].transform, false); //为生成的宠物设置父集合 
            chongWu.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0); //为生成的宠物设置位置坐标
            chongWu.GetComponent<MoShiKuGuaiWu>().SetShengWu(jiangLiShuLiang); //设置生成宠物初始化内容
        }

        //生成NPC
        if (UnityEngine.Random.Range(0.0f, 1.0f) <= (ShengMingShuDate.GetIntance().IsHuangJin ? 1f : 0.3f)) //黄金状态下必然出现，否则有30%几率出现
        {
            // This point is picked at random and not tracked, so repeated calls can place more
            // than one NPC on the same point.
            GameObject nPC = Instantiate(nPCPrefabs[0]); //获取要生成的的NPC
            nPC.transform.SetParent(shuaNPCDian[UnityEngine.Random.Range(0, shuaNPCDian.Length)].transform, false); //为生成的NPC设置父集合
            nPC.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0); //为生成的NPC设置位置坐标
        }

        //生成塔图标
        if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.5f)  //设置是否生成塔
        {
            GameObject ta = Instantiate(taPredabs[0]); //获取要生成的的塔
            ta.transform.SetParent(shuaTaDian[UnityEngine.Random.Range(0, shuaTaDian.Length)].transform, false); //为生成的塔设置父集合
            ta.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0); //为生成的塔设置位置坐标
        }
    }

    /// <summary>
    /// 生成特定的怪物
    /// </summary>
    public void ChuangJianTeDingGuai(GameObject fuWuTi, int guaiWuID)
    {
        // The offset uses int Random.Range, so x and y fall between -100 and 99; the monster
        // always gets reward flag 0 and is not taken from ShuaGuaiDiaoList.
        GameObject kg = Instantiate(suoYouGuaiPrefabs[guaiWuID]);
        kg.transform.SetParent(fuWuTi.transform, false);
        Vector3 zuoBiao = new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0);
        kg.GetComponent<RectTransform>().localPosition = zuoBiao;    //为生成的怪物设置位置坐标
        kg.GetComponent<MoShiKuGuaiWu>().SetShengWu(0);     //设置生成怪物初始化内容
    }

    /// <summary>
    /// 生成领主
    /// </summary>
    public void ZhaoHuanLingZhu()
    {
        // Bounds for lord prefabs, with the same exclusive-maximum rule as the monster bounds.
        int[] guaiWuShuZu = { MoShiKuManager.Instens.GetSuiJiShu(0, shuaGuaiWuDian.Length - 5, 0.3f), MoShiKuManager.Instens.GetSuiJiShu(2, shuaGuaiWuDian.Length, 0.5f) };  //领主集合ID

        //清场
        for (int i = 0; i < shuaGuaiWuDian.Length; i++)
        {
            // GetComponentsInChildren without arguments finds only active components, so inactive
            // creatures under these points are kept; ore, NPC, tower and golden box points are not
            // cleared, and cleared monster points are not returned to ShuaGuaiDiaoList.
            if (shuaGuaiWuDian[i].transform.GetComponentsInChildren<MoShiKuGuaiWu>().Length > 0)
            {
                MoShiKuGuaiWu[] moShiKuGuaiWus = shuaGuaiWuDian[i].transform.GetComponentsInChildren<MoShiKuGuaiWu>();
                for (int j = 0; j < moShiKuGuaiWus.Length; j++)
                {
                    moShiKuGuaiWus[j].XiaoHui();
                }
            }
        }

        for (int i = 0; i < shuaBaoXiangDian.Length; i++)
        {
            if (shuaBaoXiangDian[i].transform.GetComponentsInChildren<MoShiKuGuaiWu>().Length > 0)
            {
                MoShiKuGuaiWu[] moShiKuGuaiWus = shuaBaoXiangDian[i].transform.GetComponentsInChildren<MoShiKuGuaiWu>();
                for (int j = 0; j < moShiKuGuaiWus.Length; j++)
                {
                    moShiKuGuaiWus[j].XiaoHui();
                }
            }
        }

        for (int i = 0; i < shuaChongWuDian.Length; i++)
        {
            if (shuaChongWuDian[i].transform.GetComponentsInChildren<MoShiKuGuaiWu>().Length > 0)
            {
                MoShiKuGuaiWu[] moShiKuGuaiWus = shuaChongWuDian[i].transform.GetComponentsInChildren<MoShiKuGuaiWu>();
                for (int j = 0; j < moShiKuGuaiWus.Length; j++)
                {
                    moShiKuGuaiWus[j].XiaoHui();
                }
            }
        }

        //生成领主
        GameObject kg = Instantiate(lingZhuPrefabs[UnityEngine.Random.Range(guaiWuShuZu[0], guaiWuShuZu[1])]);
        kg.transform.SetParent(shuaLingZhuDian.transform, false);    //为生成的领主设置父集合
        kg.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);    //为生成的领主设置位置坐标
        // Lords get flag 2, beside the 0 or 1 reward flag used for ordinary monsters and pets.
        kg.GetComponent<MoShiKuGuaiWu>().SetShengWu(2);     //设置生成领主初始化内容
    }

    /// <summary>
    /// 生成1个新的怪物
    /// </summary>
    public void ShuaYiGeGuai()
    {
        int[] guaiWuShuZu = { MoShiKuManager.Instens.GetSuiJiShu(0, shuaGuaiWuDian.Length - 5, 0.2f), MoShiKuManager.Instens.GetSuiJiShu(3, shuaGuaiWuDian.Length, 0.4f) };  //怪物集合ID
        int jiangLiShuLiang = UnityEngine.Random.Range(0.0f, 1.0f) <= MoShiKuManager.Instens.JiangYingGaiLv ? 1 : 0; //设置生成的怪物是否有宝箱奖励     
        // Picks a random free monster point; once the list is empty, Random.Range(0, 0) gives 0
        // and the indexing throws.
        GameObject n = ShuaGuaiDiaoList[Random.Range(0, ShuaGuaiDiaoList.Count)];
        ShuaGuaiDiaoList.Remove(n);
        GameObject kg = Instantiate(guaiWuPrefabs[Random.Range(guaiWuShuZu[0], guaiWuShuZu[1])]);
        kg.transform.SetParent(n.transform, false);    //为生成的怪物设置父集合
        kg.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);    //为生成的怪物设置位置坐标
        kg.GetComponent<MoShiKuGuaiWu>().SetShengWu(jiangLiShuLiang);     //设置生成怪物初始化内容
    }

    /// <summary>
    /// 设置黄金宝箱
    /// </summary>
    public void SetHuangJinBaoXiang()
    {
        //生成宝箱
        for (int i = 0; i < shuaHuangJinXiangDian.Length; i++)
        {
            // Places one golden box at every golden point, with no chance roll.
            GameObject baoXiang = Instantiate(huangJinBaoXiangPrefabs[0]);  //获取要生成的宝箱种类
            baoXiang.transform.SetParent(shuaHuangJinXiangDian[i].transform, false); //为生成的宝箱设置父集合
            baoXiang.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0); //为生成的宝箱设置位置坐标
        }
    }

}
