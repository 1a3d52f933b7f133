/*
 * Builds the pet list of the selector. ShengChengChongWu makes one entry per pet in
 * ChongWuPool.Instens.ZhanDouChongWu, takes GameObjects from a local pool before instantiating
 * chongWuPrefabs, places each under fuJi and fills it through MaoXianChongWuUI. It then resizes
 * chongWuLan to fit the count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 正在选择宠物
/// </summary>
public class XuanZeUI : MonoBehaviour
{
    private int weiZhi;

    public RectTransform fuJi;

    public GameObject chongWuPrefabs;

    private ChongWuClass chongWu;
    public RectTransform chongWuLan;
    /// <summary>
    /// 加载宠物选择按钮
    /// </summary>

    //选择宠物预加载池子
    private List<GameObject> xuanZeChongWuPool = new List<GameObject>();

    /// <summary>
    /// Takes the first pooled object; when the list is empty, it creates a new copy of the prefab.
    /// </summary>
    public GameObject GetXuanZeChongWuUI
    {
        get
        {
            //如果池子里面有，就返回
            if (xuanZeChongWuPool.Count > 0)
            {
                GameObject g = xuanZeChongWuPool[0];
                xuanZeChongWuPool.RemoveAt(0);
                return g;
            }
            else
            {
                return Instantiate(chongWuPrefabs);
            }
        }
    }

    public void AddXuanZeChongWuPool(GameObject g)
    {
        xuanZeChongWuPool.Add(g);
    }

    public void ShengChengChongWu()
    {
        int chuZhenZhongShu = ChongWuPool.Instens.ZhanDouChongWu.Count;
        for (int i = 0; i < chuZhenZhongShu; i++)
        {
            chongWu = ChongWuPool.Instens.ZhanDouChongWu[i];
            GameObject g = GetXuanZeChongWuUI;
            g.SetActive(true);
            g.transform.SetParent(fuJi);
            // Resets the local scale to 1 because SetParent keeps world scale by default, which
            // can leave a different local scale under fuJi.
            g.transform.localScale = new Vector3(1, 1, 1);
            g.GetComponent<MaoXianChongWuUI>().SetChongWuXinXi(chongWu);
        }
        //如果加载宠物是否，超过3个
        if (chuZhenZhongShu > 3)
        {

            // Past three entries, the list grows 182 units downward for each extra pet; for
            // example, 5 pets give offsetMin.y = -364 with the top pinned at 0.
            float bianHua = (chuZhenZhongShu - 3) * -182;
            
            chongWuLan.offsetMax = new Vector2(chongWuLan.offsetMax.x, 0);
            chongWuLan.offsetMin = new Vector2(chongWuLan.offsetMin.x, bianHua);
        }
        else
        {
            // With three or fewer pets, only offsetMin.y goes back to 0, and offsetMax keeps its
            // current value.
            chongWuLan.offsetMin = new Vector2(chongWuLan.offsetMin.x, 0);
        }
        
    }

    public static XuanZeUI Instens { get; private set; }

    private void Awake()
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
}
