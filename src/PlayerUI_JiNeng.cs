/*
 * Builds the skill list for the character selected in PlayerUIManager. GengXin hides the active
 * JiNengTiao rows under FuJi, then adds a row for each of the hero's JiNeng values and for each
 * entry in the MSJiNeng arrays of ZhuangBeiPool.Instens.ShenQi at the same index. PlayerID -1 gets
 * a single qiLinBi row and no second list. JiNengTiao.YinCang returns rows through AddJiNengTiao,
 * and GetJiNengTiaoPrefab hands them out oldest first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerUI_JiNeng : MonoBehaviour, GengXinNeiRong {

    public GameObject JiNengTiaoPrefab;
    public Transform FuJi;
    List<GameObject> jiNengTiaoPool = new List<GameObject>();

    public GameObject GetJiNengTiaoPrefab
    {
        get
        {
            if (jiNengTiaoPool.Count > 0)
            {
                GameObject g = jiNengTiaoPool[0];
                jiNengTiaoPool.RemoveAt(0);
                return g;
            }
            else
            {
                GameObject g = (GameObject)GameObject.Instantiate(JiNengTiaoPrefab);
                return g;
            }
        }
    }

    public void AddJiNengTiao(GameObject g)
    {
        jiNengTiaoPool.Add(g);
    }

    public void GengXin()
    {
        // Hiding comes first because YinCang refills the pool that the rows below are drawn from,
        // so a rebuild reuses those objects before instantiating new ones.
        JiNengTiao[] jiNengTiao = FuJi.GetComponentsInChildren<JiNengTiao>();
        for (int i = 0; i < jiNengTiao.Length; i++)
        {
            jiNengTiao[i].YinCang();
        }
        JiNeng[] jiNeng;
        MoShiJiNengArrays[] mango;
        if (PlayerUIManager.Instance.PlayerID == -1)
        {
            jiNeng = new JiNeng[] { JiNeng.qiLinBi };
            mango = null;
        }
        else
        {
            jiNeng = HeroPool.Instens.SuoYouHero[PlayerUIManager.Instance.PlayerID].JiNeng;
            mango = ZhuangBeiPool.Instens.ShenQi[PlayerUIManager.Instance.PlayerID].MSJiNeng;
        }
        if (jiNeng != null && jiNeng.Length > 0)
        {
            for (int i = 0; i < jiNeng.Length; i++)
            {
                Sprite s = Resources.Load<Sprite>("JiNengSprites/" + jiNeng[i].ToString());
                string name = GetJiNengXinXi.Instens().JiNengName(jiNeng[i]);
                string text = GetJiNengXinXi.Instens().JiNengMiaoShu(jiNeng[i]);
                GetJiNengTiao().SetJiNengTiao(s, name, text);
            }
        }
        if (mango != null && mango.Length > 0)
        {
            for (int mm = 0; mm < mango.Length; mm++)
            {
                // Every entry of every inner Array gets a row, outer order first and inner order
                // second; the row's name and text are elements 0 and 1 of GetMoShiJiNengXinXi's
                // result.
                for (int m = 0; m < mango[mm].Array.Length; m++)
                {
                    Sprite s = Resources.Load<Sprite>("JiNengSprites/" + mango[mm].Array[m].JiNeng.ToString());
                    string[] bb = GetJiNengXinXi.Instens().GetMoShiJiNengXinXi(mango[mm].Array[m].JiNeng);
                    GetJiNengTiao().SetJiNengTiao(s, bb[0], bb[1]);
                }
            }
            
        }
    }

    public JiNengTiao GetJiNengTiao()
    {
        GameObject g = GetJiNengTiaoPrefab;
        g.SetActive(true);
        g.transform.SetParent(FuJi);
        g.transform.localScale = new Vector3(1, 1, 1);
        g.gameObject.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        g.transform.SetAsLastSibling();
        return g.GetComponent<JiNengTiao>();
    }



    public static PlayerUI_JiNeng Instance { get; private set; }
    void Awake()
    {
        Instance = this;
    }
}
