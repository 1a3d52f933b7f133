/*
 * Keeps one pool alive across scene loads and exposes it through Instens. LoadLiBaoPool first lets
 * each configured gift pack load its own state, then copies the saved redeemed-pack IDs from
 * ShuJuDate. DuiHuanLiBao offers a code to the packs in list order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 礼包池：短兑换码依次交给每个礼包判断，兑换码只由礼包自己持有
/// </summary>
public class LiBaoPool : MonoBehaviour
{
    public static LiBaoPool Instens { get; private set; }

    [SerializeField]
    private List<LiBaoClass> suoYouLiBao = new List<LiBaoClass>();

    private List<int> liBaoDuiHuanList = new List<int>();
    public List<int> LiBaoDuiHuanList { get { return liBaoDuiHuanList; } }

    private void Awake()
    {
        Instens = this;
    }
    private void Start()
    {
        Object.DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// 加载礼包池
    /// </summary>
    public void LoadLiBaoPool()
    {
        for (int i = 0; i < suoYouLiBao.Count; i++)
        {
            suoYouLiBao[i].Load();
        }
        // The list is rebuilt as a new copy of the saved IDs, so editing LiBaoDuiHuanList does not
        // change ShuJuDate's stored array.
        liBaoDuiHuanList = new List<int>(ShuJuDate.Instance.TongJiDate.LiBaoIDs);
    }

    /// <summary>
    /// 获取网络礼包。src 中没有网络礼包列表的地址，保留存档中的列表
    /// </summary>
    public void GetWangLuoLiBao()
    {
    }

    /// <summary>
    /// 兑换礼包：第一个认出兑换码的礼包自己处理并提示，没有礼包认出则提示错误
    /// </summary>
    public void DuiHuanLiBao(string duiHuanMa)
    {
        for (int i = 0; i < suoYouLiBao.Count; i++)
        {
            // Stops at the first pack whose SetLiBaoLingQu returns true; packs later in the list
            // are not asked, so list order decides which pack handles a code.
            if (suoYouLiBao[i].SetLiBaoLingQu(duiHuanMa))
            {
                return;
            }
        }
        TiShiManager.Instens.SetCuoWuTiShi("礼包码错误！");
    }
}
