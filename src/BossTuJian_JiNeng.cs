/*
 * Lists a catalogue boss's skills at the selected difficulty. GengXin hides the active rows under
 * FuJi, looks up the boss by BossTuJianManager.PlayerID and NanDuID, and adds a row per skill,
 * with an icon loaded by the skill's enum name and text from GetJiNengXinXi. Rows are pooled the
 * same way as the drop list: taken from the front of bossJiNengTiaoPool or instantiated, then
 * placed last under FuJi.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BossTuJian_JiNeng : MonoBehaviour, GengXinNeiRong {

    public GameObject BossJiNengTiaoPrefab;
    public Transform FuJi;
    List<GameObject> bossJiNengTiaoPool = new List<GameObject>();

    public GameObject GetBossJiNengTiaoPrefab
    {
        get
        {
            if (bossJiNengTiaoPool.Count > 0)
            {
                GameObject g = bossJiNengTiaoPool[0];
                bossJiNengTiaoPool.RemoveAt(0);
                return g;
            }
            else
            {
                GameObject g = (GameObject)GameObject.Instantiate(BossJiNengTiaoPrefab);
                return g;
            }
        }
    }

    public void AddBossJiNengTiao(GameObject g)
    {
        bossJiNengTiaoPool.Add(g);
    }

    public void GengXin()
    {
        BossJiNengTiao[] jiNengTiao = FuJi.GetComponentsInChildren<BossJiNengTiao>();
        for (int i = 0; i < jiNengTiao.Length; i++)
        {
            jiNengTiao[i].YinCang();
        }
        Boss b = BossPool.Instens.SuoYouBoss[BossTuJianManager._Instance.PlayerID];
        int nandu = BossTuJianManager._Instance.NanDuID;
        JiNeng[] jiNeng = b.GetBossJiNeng(nandu);
        // The list stays empty until the manager reports the boss cleared at this difficulty.
        if (jiNeng != null && BossTuJianManager._Instance.IsTongGuan)
        {
            for (int i = 0; i < jiNeng.Length; i++)
            {
                // The path is built from the enum value's name, so a value named X loads
                // JiNengSprites/X; when no sprite is found, Resources.Load returns null.
                Sprite s = Resources.Load<Sprite>("JiNengSprites/" + jiNeng[i].ToString());
                string name = GetJiNengXinXi.Instens().JiNengName(jiNeng[i]);
                string text = GetJiNengXinXi.Instens().JiNengMiaoShu(jiNeng[i]);
                GetJiNengTiao().SetJiNengTiao(s, name, text);
            }
        }
    }

    public BossJiNengTiao GetJiNengTiao()
    {
        GameObject g = GetBossJiNengTiaoPrefab;
        g.SetActive(true);
        g.transform.SetParent(FuJi);
        g.transform.localScale = new Vector3(1, 1, 1);
        g.gameObject.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        g.transform.SetAsLastSibling();
        return g.GetComponent<BossJiNengTiao>();
    }



    public static BossTuJian_JiNeng Instance { get; private set; }
    void Awake()
    {
        Instance = this;
    }
}
