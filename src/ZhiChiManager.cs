/*
 * Runs a support-reward claim panel. A coroutine downloads a '#'-separated list of hex DES
 * ciphertexts, decrypts each into a ChongZhiBao package and keeps them in suoYouBao. IsCunZai
 * picks the package whose DaiMa equals the player ID, which switches the button from refresh to
 * claim. Claiming compares that package's Key with the last key stored locally, grants the listed
 * items through the game's data singletons, and stores the new Key so the same package is refused
 * next time. It then swaps the form for a success panel listing the grants; a click with no
 * matching package starts another fetch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.Networking;
using LitJson;
using System.IO;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;

public class ZhiChiManager : MonoBehaviour {

    public GameObject zhiFuUI;
    public GameObject chengGongUI;
    public Text taiTouText;
    public Text niChengText;
    public Text buttonText;
    public InputField inputField;
    private string chongZhiKey;
    public Button lingQuButton;
    public Button guanBiButton;

    /// <summary>
    /// Passed to DesDecrypt as both the DES key and the IV, so it must encode to exactly 8 ASCII
    /// bytes or setting the key throws.
    /// </summary>
    private const string MIMA = "CHANGEME";
    /// <summary>
    /// Package matched by the last successful IsCunZai scan. It starts as an empty instance, so the
    /// null check in OnClickButton passes before any fetch, and it keeps its old value when a later
    /// scan finds no match.
    /// </summary>
    private ChongZhiBao chongZhiBao = new ChongZhiBao();
    /// <summary>
    /// Packages from the latest download; emptied on a failed request and replaced by any reply
    /// other than "0".
    /// </summary>
    private List<ChongZhiBao> suoYouBao = new List<ChongZhiBao>();

    private void CloseUI()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Labels the button as refresh until a fetch finds a package, shows the player's display name
    /// and ID, and wires both buttons. Listeners are added only here, once per component, so
    /// reopening the panel adds no duplicates.
    /// </summary>
    private void Start()
    {
        buttonText.text = "刷新";
        niChengText.text = PlayerData.GetInstance().XianShiName;
        inputField.text = PlayerData.GetInstance().GetID();
        lingQuButton.onClick.AddListener(OnClickButton);
        guanBiButton.onClick.AddListener(CloseUI);
        StartCoroutine(GetRenZheng());
    }
    /// <summary>
    /// Each activation resets to the payment view, so a panel closed on the success view reopens on
    /// the form, and refetches the list. On the first activation this runs before Start, so two
    /// fetches run and the later reply decides the list.
    /// </summary>
    private void OnEnable()
    {
        taiTouText.text = "支持作者";
        zhiFuUI.SetActive(true);
        chengGongUI.SetActive(false);
        StartCoroutine(GetRenZheng());
    }
    /// <summary>
    /// Scans every package without stopping, so when several share the player's ID the last one
    /// wins: with matches at indexes 0 and 2, chongZhiBao ends as package 2 and the result is true.
    /// With no match it returns false and leaves chongZhiBao unchanged.
    /// </summary>
    private bool IsCunZai()
    {
        int a = 0;
        for (int i = 0; i < suoYouBao.Count; i++)
        {
            if (suoYouBao[i].DaiMa == PlayerData.GetInstance().GetID())
            {
                chongZhiBao = suoYouBao[i];
                a++;
            }
        }
        if (a > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Grants only when the fetched list holds a package for this player and its Key differs from
    /// the key saved by the previous claim. Only one key is remembered, so each new package Key can
    /// be claimed once.
    /// </summary>
    private void OnClickButton()
    {
        if (chongZhiBao != null && IsCunZai())
        {
            // Reads the last claimed key from the same store GetDaoJu writes to: the game's data
            // object when DateLoadLeiXing is set, otherwise PlayerPrefs.
            string key = PlayerData.GetInstance().DateLoadLeiXing ? ShuJuDate.Instance.TongJiDate.ZhiChiID : PlayerPrefs.GetString("GanXieKey", string.Empty);
            if (key != chongZhiBao.Key)
            {
                GetDaoJu(chongZhiBao);
                taiTouText.text = "感谢支持";
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("您已经领取过了！");
            }
        }
        else
        {
            // No package matches this player, so the button acts as refresh and downloads the list
            // again.
            StartCoroutine(GetRenZheng());
        }
    }

    /// <summary>
    /// Applies each item of the package in order and collects display entries for the success
    /// panel. ShuLiang is the amount per portion and FenShu the number of portions, except where a
    /// case reads them differently.
    /// </summary>
    private void GetDaoJu(ChongZhiBao bao)
    {
       List<string> daoJu = new List<string>();
        for (int i = 0; i < bao.ChongZhiDaoJus.Length; i++)
        {
            ChongZhiDaoJu da = bao.ChongZhiDaoJus[i];
            // Turns the item's type text into a ChongZhiLeiXing; a type with no case below falls
            // to default and grants nothing.
            ChongZhiLeiXing type = EnumChange<ChongZhiLeiXing>.StringToEnum(da.LeiXing);
            switch (type)
            {
                case ChongZhiLeiXing.zuanShi:
                    // Diamonds are added in one call as amount times portions, and the purchase
                    // counter goes up once per item: ShuLiang 100 and FenShu 3 add 300 and list
                    // three entries of 100.
                    PlayerDataModel.GetInstance().AddZuanShi(da.ShuLiang * da.FenShu);
                    PlayerDataModel.GetInstance().AddNeiGouCiShu();
                    for (int j=0;j< da.FenShu;j++)
                        daoJu.Add("钻石+" + da.ShuLiang);
                    break;
                case ChongZhiLeiXing.huangJinShu:
                    // Ignores ShuLiang and FenShu: one activation and one entry per item.
                    PlayerDataModel.GetInstance().AddNeiGouCiShu();
                    ShengMingShuDate.GetIntance().JiHuoHuangJinShu();
                    daoJu.Add("黄金树激活30天");
                    break;
                case ChongZhiLeiXing.chongWu_SuiJi:
                    // Each portion picks a random catchable pet and calls ZhuBuChengGong on it.
                    // Portions are skipped when the pool is empty, yet one summary entry with the
                    // full FenShu is always added.
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        if (ChongWuPool.Instens.KeZhuaChongWu.Count > 0)
                        {
                            ChongWuClass chongWue = ChongWuPool.Instens.KeZhuaChongWu[Random.Range(0, ChongWuPool.Instens.KeZhuaChongWu.Count)];
                            ChongWuPool.Instens.ZhuBuChengGong(chongWue);
                            TiShiManager.Instens.SetTiShi("获得宠物:" + chongWue.CWName);
                        }
                    }
                    daoJu.Add("随机可抓宠物+" + da.FenShu);
                    break;
                case ChongZhiLeiXing.chongWu_TeDing:
                    // ShuLiang here is an index into SuoYouChongWu, not an amount, so it must lie
                    // within that list's range.
                    ChongWuClass chongWu = ChongWuPool.Instens.SuoYouChongWu[da.ShuLiang];
                    for (int j = 0;j< da.FenShu;j++)      
                    {
                        // JinJie is rechecked for every portion; a portion made while it is 10 or
                        // more grants nothing and adds no entry.
                        if (chongWu.JinJie < 10)
                        {
                            ChongWuPool.Instens.ZhuBuChengGong(chongWu);
                            daoJu.Add(chongWu.CWName+ "+1") ;

                        }
                    }
                    break;
                case ChongZhiLeiXing.chongWu_SuiJiJueBan:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        // Draws from the limited pet list for each portion with the same JinJie
                        // cap, so a draw that lands on a capped pet uses up that portion.
                        ChongWuClass chongWue = ChongWuPool.Instens.SuoYouXianShiChongWu[Random.Range(0, ChongWuPool.Instens.SuoYouXianShiChongWu.Count)];
                        if (chongWue.JinJie < 10)
                        {
                            ChongWuPool.Instens.ZhuBuChengGong(chongWue);
                            daoJu.Add(chongWue.CWName+"+1");
                        }
                    }
                    break;
                case ChongZhiLeiXing.jinHuaShi_S:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        ShuXing shuxing = ShuXing.Shui;
                        // Each portion adds ShuLiang stones of the element fixed by this case; the
                        // five stone cases below differ only in element and label.
                        PlayerDataModel.GetInstance().AddJinHuaShi(shuxing, da.ShuLiang);
                        daoJu.Add("水之石+" + da.ShuLiang);
                    }
                    break;
                case ChongZhiLeiXing.jinHuaShi_H:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        ShuXing shuxing = ShuXing.Huo;
                        PlayerDataModel.GetInstance().AddJinHuaShi(shuxing, da.ShuLiang);
                        daoJu.Add("火之石+" + da.ShuLiang);
                    }
                    break;
                case ChongZhiLeiXing.jinHuaShi_F:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        ShuXing shuxing = ShuXing.Feng;
                        PlayerDataModel.GetInstance().AddJinHuaShi(shuxing, da.ShuLiang);
                        daoJu.Add("风之石+" + da.ShuLiang);
                    }                        
                    break;
                case ChongZhiLeiXing.jinHuaShi_D:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        ShuXing shuxing = ShuXing.Di;
                        PlayerDataModel.GetInstance().AddJinHuaShi(shuxing, da.ShuLiang);
                        daoJu.Add("地之石+" + da.ShuLiang);
                    }                        
                    break;
                case ChongZhiLeiXing.jinHuaShi_G:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        ShuXing shuxing = ShuXing.Guang;
                        PlayerDataModel.GetInstance().AddJinHuaShi(shuxing, da.ShuLiang);
                        daoJu.Add("光之石+" + da.ShuLiang);
                    }                        
                    break;
                case ChongZhiLeiXing.jinHuaShi_A:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        ShuXing shuxing = ShuXing.An;
                        PlayerDataModel.GetInstance().AddJinHuaShi(shuxing, da.ShuLiang);
                        daoJu.Add("暗之石+" + da.ShuLiang);
                    }                        
                    break;
                case ChongZhiLeiXing.baoShi_C_SuiJi:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        // Random.Range on ints excludes the upper bound, so zhiYe is 0 to 5 and
                        // dengJi 4 to 6; the specific-colour cases use the same fixed zhiYe values
                        // 0 to 5.
                        uint zhiYe= (uint)Random.Range(0, 6);
                        uint dengJi = (uint)Random.Range(4, 7);
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe,dengJi,BaoShiXiYouDu.ChuanShuo);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_C_TeDing_Hong:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = (uint)0;
                        // In every specific-colour case ShuLiang is used as the gem level and the
                        // case fixes zhiYe.
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe,dengJi, BaoShiXiYouDu.ChuanShuo);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi)+"+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_C_TeDing_Lv:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = 1;
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.ChuanShuo);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_C_TeDing_Lan:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = 2;
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.ChuanShuo);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_C_TeDing_Huang:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = 3;
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.ChuanShuo);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_C_TeDing_Zi:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = 4;
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.ChuanShuo);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_C_TeDing_Yu:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = 5;
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.ChuanShuo);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_Y_SuiJi:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        // The random ancient-rarity gem draws its level from 0 to 6, a wider range
                        // than the random legend gem.
                        uint zhiYe = (uint)Random.Range(0,6);
                        uint dengJi = (uint)Random.Range(0, 7);
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.YuanGu);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_Y_TeDing_Hong:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = 0;
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.YuanGu);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_Y_TeDing_Lv:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = 1;
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.YuanGu);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_Y_TeDing_Lan:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = 2;
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.YuanGu);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_Y_TeDing_Huang:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = 3;
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.YuanGu);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_Y_TeDing_Zi:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = 4;
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.YuanGu);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShi_Y_TeDing_Yu:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        uint zhiYe = 5;
                        uint dengJi = (uint)da.ShuLiang;
                        ShenQiBaoShiClass baoShi = ShenQiBaoShiDateModel.Instens.ZhiDingBaoShi(zhiYe, dengJi, BaoShiXiYouDu.YuanGu);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        daoJu.Add(ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi) + "+1");
                    }
                    break;
                case ChongZhiLeiXing.baoShiSuiPian:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        // Gem shards, ouQi, feiQi and moShi add ShuLiang once per portion, so the
                        // total is ShuLiang times FenShu spread over FenShu calls.
                        ShenQiBaoShiDateModel.Instens.AddBaoShiSuiPian((ulong)da.ShuLiang);
                        daoJu.Add("宝石碎片+"+da.ShuLiang);
                    }
                    break;
                case ChongZhiLeiXing.ouQi:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        PlayerDataModel.GetInstance().AddOuQiShu(da.ShuLiang);
                        daoJu.Add("欧气+" + da.ShuLiang);
                    }
                    break;
                case ChongZhiLeiXing.feiQi:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        PlayerDataModel.GetInstance().AddFeiQiShu(da.ShuLiang);
                        daoJu.Add("非气+" + da.ShuLiang);
                    }
                    break;
                case ChongZhiLeiXing.moShi:
                    for (int j = 0; j < da.FenShu; j++)
                    {
                        MoShiKuManager.Instens.AddMoShiShuLiang(da.ShuLiang);
                        daoJu.Add("魔石+" + da.ShuLiang);
                    }
                    break;
                default:
                    break;
            }
        }

        // Stores the claimed Key in the same store OnClickButton reads, which is what refuses a
        // second claim of this package. It uses the chongZhiBao field rather than the bao
        // parameter; they are the same object in the shown call.
        if(PlayerData.GetInstance().DateLoadLeiXing)
            ShuJuDate.Instance.TongJiDate.ZhiChiID = chongZhiBao.Key;
        else
            PlayerPrefs.SetString("GanXieKey",chongZhiBao.Key);
        // Switches to the success view and hands it the collected entries; the success object must
        // carry a ZhiChiChengGongUI component.
        zhiFuUI.SetActive(false);
        chengGongUI.SetActive(true);
        chengGongUI.gameObject.GetComponent<ZhiChiChengGongUI>().SetDaoJu(daoJu.ToArray());
    }

    /// <summary>
    /// Downloads the reward list. The claim button is disabled for the whole request, and after a
    /// failed request it stays disabled, with an empty list, until a later fetch succeeds.
    /// </summary>
    IEnumerator GetRenZheng()
    {
        lingQuButton.interactable = false;
        //创建请求
        UnityWebRequest uwr = UnityWebRequest.Get("https://files.example/TapDemons/raw/master/ZhiChi/GanXieZhiChi_New");
        //发送请求
        yield return uwr.SendWebRequest();

        // On an HTTP or network error the list is emptied, so IsCunZai finds nothing to claim.
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            suoYouBao.Clear();
        }
        else
        {
            //获取下载完成的数据
            string sisi = uwr.downloadHandler.text;
            // A body of "0" leaves the previous list in place; any other body replaces it.
            if (sisi != "0")
            {
                suoYouBao.Clear();
                // Every '#'-separated segment must be a complete hex ciphertext. A segment that
                // fails to decrypt throws and ends the coroutine before the button is re-enabled.
                string[] asasa = sisi.Split('#');
                for (int i = 0; i < asasa.Length; i++)
                {
                    // JsonUtility fills ChongZhiBao by matching JSON keys to its public field
                    // names.
                    ChongZhiBao b = JsonUtility.FromJson<ChongZhiBao>(DesDecrypt(asasa[i],MIMA));
                    suoYouBao.Add(b);
                }
            }
            lingQuButton.interactable = true;
            // Shows claim when this list holds a package for the player's ID and refresh
            // otherwise.
            buttonText.text = IsCunZai()?"领取":"刷新";
        }
    }

    /// <summary>
    /// Turns the hex string into bytes two characters at a time, so "0AFF" gives 0x0A and 0xFF and
    /// a trailing odd character is dropped. It then DES-decrypts them in the provider's default CBC
    /// mode with PKCS7 padding, using sKey's ASCII bytes as both key and IV, and reads the
    /// plaintext as UTF-8.
    /// </summary>
    private string DesDecrypt(string DecryptText, string sKey)
    {
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        byte[] inputByteArray = new byte[DecryptText.Length / 2];
        for (int x = 0; x < DecryptText.Length / 2; x++)
        {
            int i = (System.Convert.ToInt32(DecryptText.Substring(x * 2, 2), 16));
            inputByteArray[x] = (byte)i;
        }
        des.Key = Encoding.ASCII.GetBytes(sKey);
        des.IV = Encoding.ASCII.GetBytes(sKey);
        MemoryStream ms = new MemoryStream();
        CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
        cs.Write(inputByteArray, 0, inputByteArray.Length);
        // FlushFinalBlock decrypts the last block and strips the padding; without it ms would lack
        // the final block. A wrong key or corrupt input throws here.
        cs.FlushFinalBlock();
        return Encoding.UTF8.GetString(ms.ToArray());
    }
}
/// <summary>
/// Serializable with public fields so JsonUtility can fill it. Key identifies the package for the
/// claim-once check, and DaiMa must equal the player's ID for the package to match.
/// </summary>
[System.Serializable]
public class ChongZhiBao
{
    public string Key;
    public string DaiMa;
    public ChongZhiDaoJu[] ChongZhiDaoJus;
}
/// <summary>
/// One grant entry. LeiXing names a ChongZhiLeiXing value, ShuLiang is the per-portion amount (a
/// pet index or gem level in some cases) and FenShu the number of portions.
/// </summary>
[System.Serializable]
public class ChongZhiDaoJu
{
    public string LeiXing;
    public int ShuLiang;
    public int FenShu;
} 
