/*
 * Builds the gem-inlay list for one piece of equipment. It collects the gems of the equipment's
 * hero whose tier equals the equipment's tier. It then gives each gem a UI row, taken from a
 * simple pool or newly instantiated, and passes the row the gem, the equipment and dongId. Rows
 * return to the pool only through AddBaoShiUiPool; ShengChengBaoShi does not remove rows from
 * earlier calls, so those stay under FuJi until they are pooled elsewhere.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShengChengBaoShiUI : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so it is null until an instance has woken, and the last instance to wake
    /// replaces any earlier one.
    /// </summary>
    public static ShengChengBaoShiUI Instens { get; private set; }
    public GameObject BaoShiUIPrefabs;
    private RectTransform rectTransform;
    public RectTransform FuJi;
    private List<GameObject> xiangQianBaoShiUiPool = new List<GameObject>();
    private List<ShenQiBaoShiClass> benJieBaoShiList = new List<ShenQiBaoShiClass>();
    public GameObject GetPrefabs
    {
        get
        {
            // The pool is used first-in first-out by taking index 0. A pooled object is returned
            // as it is, and the caller reactivates it.
            if (xiangQianBaoShiUiPool.Count > 0)
            {
                GameObject prefab = xiangQianBaoShiUiPool[0];
                xiangQianBaoShiUiPool.RemoveAt(0);
                return prefab;
            }
            else
            {
                return GameObject.Instantiate(BaoShiUIPrefabs);
            }
        }
    }
    public void AddBaoShiUiPool(GameObject g)
    {
        // Accepts any object without checking for duplicates and without deactivating or
        // reparenting it; adding the same object twice would let it be handed out twice.
        xiangQianBaoShiUiPool.Add(g);
    }
    public void ShengChengBaoShi(ZhuangBei zhuangBei,byte dongId)
    {
        // Cleared first so that gems from an earlier call are not mixed into this list.
        benJieBaoShiList.Clear();
        // HeroId values 1 to 6 pick the matching hero list; any other value leaves the list empty,
        // and no rows are created.
        switch (zhuangBei.HeroId)
        {
            case 1:
                //遍历 1 号 英雄宝石库
                //当前英雄存在的宝石库的个数
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero01BaoShiList.Count; i++)
                {
                    // Matches on exact tier equality only; gems already marked isZhuangBei are not
                    // filtered out here.
                    if (ShenQiBaoShiDateModel.Instens.Hero01BaoShiList[i].baoShiPinJie == zhuangBei.PinJie)
                    {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero01BaoShiList[i]);
                    }
                }
                break;
            case 2:
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero02BaoShiList.Count; i++)
                {
                    if (ShenQiBaoShiDateModel.Instens.Hero02BaoShiList[i].baoShiPinJie == zhuangBei.PinJie)
                    {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero02BaoShiList[i]);
                    }
                }
                break;
            case 3:
                //遍历 3 号 英雄宝石库
                //当前英雄存在的宝石库的个数
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero03BaoShiList.Count; i++)
                {
                    if (ShenQiBaoShiDateModel.Instens.Hero03BaoShiList[i].baoShiPinJie == zhuangBei.PinJie)
                    {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero03BaoShiList[i]);
                    }
                }
                break;
            case 4:
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero04BaoShiList.Count; i++)
                {
                    if (ShenQiBaoShiDateModel.Instens.Hero04BaoShiList[i].baoShiPinJie == zhuangBei.PinJie)
                    {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero04BaoShiList[i]);
                    }
                }
                break;
            case 5:
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero05BaoShiList.Count; i++)
                {
                    if (ShenQiBaoShiDateModel.Instens.Hero05BaoShiList[i].baoShiPinJie == zhuangBei.PinJie)
                    {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero05BaoShiList[i]);
                    }
                }
                break;
            case 6:
                for (int i = 0; i < ShenQiBaoShiDateModel.Instens.Hero06BaoShiList.Count; i++)
                {
                    if (ShenQiBaoShiDateModel.Instens.Hero06BaoShiList[i].baoShiPinJie == zhuangBei.PinJie)
                    {
                        benJieBaoShiList.Add(ShenQiBaoShiDateModel.Instens.Hero06BaoShiList[i]);
                    }
                }
                break;
            default:
                break;
        }
        for (int i = 0; i < benJieBaoShiList.Count; i++)
        {
            GameObject g = GetPrefabs;
            g.SetActive(true);
            g.transform.SetParent(FuJi);
            // SetParent keeps the world transform by default, which can change the local scale, so
            // the scale is reset to 1 afterwards.
            g.transform.localScale = new Vector3(1, 1, 1);
            g.GetComponent<BaoShiXiangQianUI>().SetUINeiRong(benJieBaoShiList[i], zhuangBei,dongId);
        }
    }
    private void Awake()
    {
        Instens = this;
        rectTransform = GetComponent<RectTransform>();
    }
}
