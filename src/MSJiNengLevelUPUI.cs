/*
 * Drives the panel for upgrading and converting an artifact's magic-stone skills.
 * OpenJiNengXuanZeUI fills the list with pooled rows, one per skill in the chosen group. A
 * conversion takes two steps. ZhuanHuanJiNeng stores the artifact, group and target entry and
 * shows the confirm panel with its price. The button wired in Start then runs QueRenZhuanHuan,
 * which spends stones, moves the current level to the target and resets the rest. Awake publishes
 * the instance before any Start runs, and the conversion count used for pricing is loaded in
 * Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;


public class MSJiNengLevelUPUI : MonoBehaviour
{
    [SerializeField] private GameObject moShiJiNengTiaoPefabs;
    [SerializeField] private GameObject jieMianMianBan;
    [SerializeField] private GameObject queRenZhuanHuanUI;

    public Text biaoTiText;
    public RectTransform fuJi;
    public RectTransform kuangZiHight;
    /// <summary>
    /// Number of successful conversions so far. It raises the stone price and is saved under
    /// ZhuanHuanKey.
    /// </summary>
    private int zhuanHuanCiShu;
    public int ZhuanHuanCiShu { get { return zhuanHuanCiShu; } }
    private int zhuanHuan_ShenQiID;
    private int zhuanHuan_JiNengID_A;
    private int zhuanHuan_JiNengID_B;

    private const int ZhuanHuanNeedZuanShi_JiChu = 50;

    public int ZhuanHuanNeedZuanShi
    {
        get
        {
            // Each past conversion adds 20% of the base price: 0 conversions cost 50, and 5 cost
            // 50 × 2 = 100. The clamp keeps the price between 50 and 5000, and the upper bound is
            // reached after about 495 conversions.
            int need = (int)(ZhuanHuanNeedZuanShi_JiChu * (1f + zhuanHuanCiShu * 0.2f));
            need = Mathf.Clamp(need, ZhuanHuanNeedZuanShi_JiChu, 5000);
            return need;
        }
    }

    public Button queDingZhuanHuanButton;
    public Text zhuanHuanNeedZuanShiText;

    string ZhuanHuanKey = JiaMi.Encrypt_New("ZhuanHuan_Key", "HUJMGTSR");//被转换技能次数

    /// <summary>
    /// Saves at once so the raised price survives a restart; it is called only after a successful
    /// conversion.
    /// </summary>
    private void AddZhuanHuanCiShu()
    {
        zhuanHuanCiShu += 1;
        ES2.Save(zhuanHuanCiShu, ZhuanHuanKey);
    }

    List<GameObject> moShiJiNengPool = new List<GameObject>();
    /// <summary>
    /// Hands out the oldest returned row if there is one, otherwise instantiates a new one from the
    /// prefab; the caller must activate and parent it.
    /// </summary>
    public GameObject GetMoShiJiNengUIGO
    {
        get
        {
            if (moShiJiNengPool.Count > 0)
            {
                GameObject go = moShiJiNengPool[0];
                moShiJiNengPool.RemoveAt(0);
                return go;
            }
            return Instantiate(moShiJiNengTiaoPefabs);
        }
    }

    /// <summary>
    /// The pool itself does not deactivate or detach returned rows.
    /// </summary>
    public void AddMoShiJiNengPool(GameObject g)
    {
        moShiJiNengPool.Add(g);
    }

    public event YinDangEventHandler YinCangWeiTuo;
    public event GengXinUIEventHandler GengXinUIWeiTuo;
    public void CloseUI()
    {
        jieMianMianBan.SetActive(false);
        if (YinCangWeiTuo != null)
        {
            YinCangWeiTuo();
        }
    }
    /// <summary>
    /// Lets subscribed rows redraw and TongBuJiNengWeiTuo listeners sync after a level change; each
    /// call is skipped when it has no subscribers.
    /// </summary>
    public void JiNengLevelUP()
    {
        if (GengXinUIWeiTuo != null)
        {
            GengXinUIWeiTuo();
            Debug.Log("执行更新委托");
        }
        if (TongBuJiNengWeiTuo != null)
        {
            TongBuJiNengWeiTuo();
        }
    }

    void OpenZhuanHuanUI()
    {
        //确认魔石转换数量
        zhuanHuanNeedZuanShiText.text = ZhuanHuanNeedZuanShi + "";
        // The price turns red when the player holds fewer stones than it, but the panel still
        // opens; the real check happens on confirm.
        zhuanHuanNeedZuanShiText.color = MoShiKuManager.Instens.MoShiShuLiang >= ZhuanHuanNeedZuanShi ? Color.white : Color.red;
        queRenZhuanHuanUI.SetActive(true);
    }
    public void CloseZhuanHuanUI()
    {
        queRenZhuanHuanUI.SetActive(false);
    }


    /// <summary>
    /// Only records the request, and nothing is spent until the confirm button runs
    /// QueRenZhuanHuan. a indexes both JiNengXuanZe and MSJiNeng, so it picks the skill group, and
    /// b is the entry inside that group.
    /// </summary>
    public void ZhuanHuanJiNeng(int s, int a, int b)//装备ID，技能ID，替换目标技能ID
    {
        zhuanHuan_ShenQiID = s;
        zhuanHuan_JiNengID_A = a;
        zhuanHuan_JiNengID_B = b;
        OpenZhuanHuanUI();
    }

    void QueRenZhuanHuan()
    {
        // Currently selected entry of group a. Below zero means nothing is selected, so there is
        // no level to move and the panel closes without charging.
        int curJiNengAIndex = ZhuangBeiPool.Instens.ShenQi[zhuanHuan_ShenQiID].JiNengXuanZe[zhuanHuan_JiNengID_A];
        if (curJiNengAIndex < 0)
        {
            CloseZhuanHuanUI();
            return;
        }
        if (MoShiKuManager.Instens.MoShiShuLiang >= ZhuanHuanNeedZuanShi)
        {
            MoShiKuManager.Instens.RemoveMoShiShuLiang(ZhuanHuanNeedZuanShi);
            // The level is read before the loop because the loop resets the old entry to its base
            // level.
            int curLevel = ZhuangBeiPool.Instens.ShenQi[zhuanHuan_ShenQiID].MSJiNeng[zhuanHuan_JiNengID_A].Array[curJiNengAIndex].JiNengLevel;

            // Entry b receives the old level and becomes the selection, and every other entry in
            // the group is reset. Example: entry 0 is selected at level 4 and b = 2, so entry 2
            // gets level 4 and entries 0 and 1 are reset.
            for (int i = 0; i < ZhuangBeiPool.Instens.ShenQi[zhuanHuan_ShenQiID].MSJiNeng[zhuanHuan_JiNengID_A].Array.Length; i++)
            {
                if (i == zhuanHuan_JiNengID_B)
                {
                    ZhuangBeiPool.Instens.ShenQi[zhuanHuan_ShenQiID].MSJiNeng[zhuanHuan_JiNengID_A].Array[i].ZhuanHuanLevel(curLevel);
                    ZhuangBeiPool.Instens.ShenQi[zhuanHuan_ShenQiID].XuanZeJiNeng(zhuanHuan_JiNengID_A, zhuanHuan_JiNengID_B);
                }
                else
                {
                    ZhuangBeiPool.Instens.ShenQi[zhuanHuan_ShenQiID].MSJiNeng[zhuanHuan_JiNengID_A].Array[i].ChongZhiLevel();
                }

            }
            if (GengXinUIWeiTuo != null)
            {
                GengXinUIWeiTuo();
                Debug.Log("执行更新委托");
            }
            if (TongBuJiNengWeiTuo != null)
            {
                TongBuJiNengWeiTuo();
            }
            TiShiManager.Instens.SetTiShi("技能转换成功");

            AddZhuanHuanCiShu();
            CloseZhuanHuanUI();
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("魔石不足！");
        }

    }

    //读取该武器魔石技能　关键点　（转换技能时会更新到这个面板）
    public void OpenJiNengXuanZeUI(int shenQiID, int jieDuan)
    {
        biaoTiText.text = ZhuangBeiPool.Instens.ShenQi[shenQiID].shenQiName + "技能强化";
        jieMianMianBan.SetActive(true);
        int jiNengNum = ZhuangBeiPool.Instens.ShenQi[shenQiID].MSJiNeng[jieDuan].Array.Length;
        // The container grows by 200 per skill on top of 200, so three skills give 900 × 800.
        kuangZiHight.sizeDelta = new Vector2(900, 200 + 200 * jiNengNum);
        Debug.Log("有" + jiNengNum + "个技能");
        if (jiNengNum > 0)
        {
            for (int i = 0; i < jiNengNum; i++)
            {
                GameObject go = GetMoShiJiNengUIGO;
                go.SetActive(true);
                // SetParent keeps world scale by default, so the scale is reset to one afterwards.
                go.transform.SetParent(fuJi);
                go.transform.localScale = new Vector3(1, 1, 1);
                go.GetComponent<MSJiNengLevelUP>().SetMoShiJiNengXinXi(shenQiID, jieDuan, i);
            }
        }
        else
        {
            Debug.Log("敬请期待");
        }
    }
    #region loadSave
    /// <summary>
    /// Without a saved count the price starts at the base of 50.
    /// </summary>
    void Load()
    {
        if (ES2.Exists(ZhuanHuanKey))
        {
            zhuanHuanCiShu = ES2.Load<int>(ZhuanHuanKey);
        }
        else
        {
            zhuanHuanCiShu = 0;
        }
    }
    #endregion loadSave
    #region sington
    public static MSJiNengLevelUPUI Instens { get; private set; }
    private void Awake()
    {
        Instens = this;
    }
    #endregion
    public TongBuHandler TongBuJiNengWeiTuo;
    void Start()
    {
        Load();
        queDingZhuanHuanButton.onClick.AddListener(QueRenZhuanHuan);
    }
}
