/*
 * Fills the drop list of the boss catalogue. GengXin hides the active rows under FuJi, reads the
 * selected boss and difficulty from BossTuJianManager, and adds one row per dropped item, or a
 * single fixed row when PlayerID is 48. Rows come from a pool: GetZhuangBeiTiaoPrefab reuses a
 * pooled object or instantiates the prefab, GetJiNengTiao reparents and resets it, and
 * AddZhuangBeiTiao puts objects back.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BossTuJian_DiaoLuo : MonoBehaviour, GengXinNeiRong {

    public GameObject ZhuangBeiTiaoPrefab;
    public Transform FuJi;
    List<GameObject> zhuangBeiTiaoPool = new List<GameObject>();

    public GameObject GetZhuangBeiTiaoPrefab
    {
        get
        {
            // The oldest pooled object is reused first; when the pool is empty a new instance is
            // created from the prefab with no parent.
            if (zhuangBeiTiaoPool.Count > 0)
            {
                GameObject g = zhuangBeiTiaoPool[0];
                zhuangBeiTiaoPool.RemoveAt(0);
                return g;
            }
            else
            {
                GameObject g = (GameObject)GameObject.Instantiate(ZhuangBeiTiaoPrefab);
                return g;
            }
        }
    }

    public void AddZhuangBeiTiao(GameObject g)
    {
        zhuangBeiTiaoPool.Add(g);
    }

    public void GengXin()
    {
        // GetComponentsInChildren skips inactive objects by default, so only rows still shown are
        // hidden here, which keeps a repeated call from stacking the previous boss's rows.
        BossDiaoLuoTiao[] diaoLuoTiao = FuJi.GetComponentsInChildren<BossDiaoLuoTiao>();
        for (int i = 0; i < diaoLuoTiao.Length; i++)
        {
            diaoLuoTiao[i].YinCang();
        }
        Boss b = BossPool.Instens.SuoYouBoss[BossTuJianManager._Instance.PlayerID];
        int nandu = BossTuJianManager._Instance.NanDuID;
        ZhuangBei[] zhuangBei = b.GetDiaoLuoZhuangBei(nandu);
        float gaiLv = b.GetDiaoLuoGaiLv(nandu);
        // Nothing is listed unless the boss has a drop array at this difficulty and the manager's
        // clear flag is set.
        if (zhuangBei != null && BossTuJianManager._Instance.IsTongGuan)//有掉落
        {
            for (int i = 0; i < zhuangBei.Length; i++)//生成掉落条
            {
                // PlayerID 48 is skipped here and handled by the fixed row below, which needs the
                // clear flag but not a drop array.
                if (BossTuJianManager._Instance.PlayerID != 48)
                {
                    Sprite s = zhuangBei[i].ZhuangBeiSprite;
                    string name = zhuangBei[i].ZhuangBeiName;
                    // gaiLv is a fraction: 0.05 times 100 is 5, which the "00.00" format writes as
                    // 05.00.
                    string gl = "概率：" + (gaiLv * 100).ToString("00.00") + "%";
                    string shuxing = "血量 + " + PlayerDataModel.HumanReadableByteCount(zhuangBei[i].HpUp) + "，攻击 + " + PlayerDataModel.HumanReadableByteCount(zhuangBei[i].DamageUp);
                    string text = "当前等级：" + zhuangBei[i].Level + "/" + zhuangBei[i].LevelMax;
                    // Red marks an item whose Level has reached LevelMax.
                    Color c = (zhuangBei[i].Level >= zhuangBei[i].LevelMax) ? Color.red : Color.white;
                    GetJiNengTiao().SetJiNengTiao(s, name, gl, shuxing, text, c);
                }
            }
        }
        if (BossTuJianManager._Instance.PlayerID == 48 && BossTuJianManager._Instance.IsTongGuan)
        {
            // The fixed row loads its icon from Resources by a constant path and formats the same
            // gaiLv without the prefix used in the loop.
            Sprite s = Resources.Load<Sprite>("ZhuangBeiSprites/" + "Icon_ChongWuSiLiao");
            string name = "宠物饲料";
            string gl = (gaiLv * 100).ToString("00.00") + "%";
            string shuxing = "用来抓宠物的东西，留着肯定有用。";
            string text = "宠物们就好这口～";
            Color c = Color.white;
            GetJiNengTiao().SetJiNengTiao(s, name, gl, shuxing, text, c);
        }
    }

    public BossDiaoLuoTiao GetJiNengTiao()
    {
        // Each row is reparented to FuJi, has its scale and anchored position reset, and is moved
        // last, so rows appear in the order they are requested.
        GameObject g = GetZhuangBeiTiaoPrefab;
        g.SetActive(true);
        g.transform.SetParent(FuJi);
        g.transform.localScale = new Vector3(1, 1, 1);
        g.gameObject.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        g.transform.SetAsLastSibling();
        return g.GetComponent<BossDiaoLuoTiao>();
    }



    public static BossTuJian_DiaoLuo Instance { get; private set; }
    void Awake()
    {
        Instance = this;
    }
}
