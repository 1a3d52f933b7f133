/*
 * Drives one building's upgrade panel, where shengChanID picks the building: 1 uses the FaMuChang
 * values of ShengChanDataModel and 2 uses the KuangShiChang values. Start locks or unlocks the
 * buttons by stage progress and fills the panel. Update then rewrites the stats and the upgrade
 * cost every frame, so the panel follows changes made elsewhere. SetWuZi reads the three costs,
 * and GetWuZi shows each one and records whether it is affordable; LeveUpShengChan checks those
 * records before upgrading.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShengChanManager : MonoBehaviour
{
    public GameObject xuanZeGuanKaGO;
    private XuanZeGuanKa xuanZeGuanKa;
    public Text shengChanLevel;
    public Text shengChanChanNeng;
    public Text shengChanKuCun_Max;
    public Text shengChanYuanGong_Max;
    public Text shengChanYuanGong;
    public Text liXianCangKuText;
    public int shengChanID;
    public GameObject muCaiGO;
    private long muCaiXiaoHao;
    private Text muCaiShuLiangText;
    /// <summary>
    /// Affordability flags written by GetWuZi; LeveUpShengChan requires all three to be true.
    /// </summary>
    private bool muCaiBool;

    public GameObject kuangShiGO;
    private long kuangShiXiaoHao;
    private Text kuangShiShuLiangText;
    private bool kuangShiBool;

    public GameObject zuanShiGO;
    private int zuanShiXiaoHao;
    private Text zuanShiShuLiangText;
    private bool zuanShiBool;

    private long wuZi_MuCai;
    private long wuZi_KuangShi;
    private int wuZi_ZuanShi;

    public Button shengChanButton;
    public Button diTuButton;

    public Button zengJiaButton;
    public Button jianShaoButton;
    /// <summary>
    /// Stage level that must be passed to unlock this building's buttons.
    /// </summary>
    public int jieSuoTiaoJian;

    // Start is called before the first frame update
    void Start()
    {
        Init();
        // The test is strictly greater: with jieSuoTiaoJian 5, GuanKaLevel 5 stays locked and 6
        // unlocks. It is evaluated only once, in Start.
        if (PlayerDataModel.GetInstance().GuanKaLevel > jieSuoTiaoJian)
        {
            shengChanButton.interactable = true;
            diTuButton.interactable = true;
        }
        else
        {
            shengChanButton.interactable = false;
            diTuButton.interactable = false;
        }

        SetText();
        SetWuZi();
    }

    private void Init()
    {
        // Each cost object needs a child named Text carrying a Text component.
        muCaiShuLiangText = muCaiGO.transform.Find("Text").GetComponent<Text>();
        kuangShiShuLiangText = kuangShiGO.transform.Find("Text").GetComponent<Text>();
        zuanShiShuLiangText = zuanShiGO.transform.Find("Text").GetComponent<Text>();
        xuanZeGuanKa = xuanZeGuanKaGO.GetComponent<XuanZeGuanKa>();
    }
    private void SetText()
    {
        switch (shengChanID)
        {
            case 1:
                shengChanLevel.text = "等级:" + ShengChanDataModel.GetInstance().FaMuChangLevel.ToString();
                shengChanChanNeng.text = "产能:" + ShengChanDataModel.GetInstance().FaMuChangChanNeng.ToString();
                shengChanKuCun_Max.text = "最大库存:" + PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().FaMuChangKuCun_Max);
                liXianCangKuText.text = "离线仓库上限:" + PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().MuCaiShuLiang_LiXian_Max);
                shengChanYuanGong_Max.text = "员工上限:" + ShengChanDataModel.GetInstance().FaMuChangRenKong_Max.ToString();
                shengChanYuanGong.text = ShengChanDataModel.GetInstance().RenKou_FaMuChang.ToString() + "/" + ShengChanDataModel.GetInstance().FaMuChangRenKong_Max.ToString();
                break;
            case 2:
                shengChanLevel.text = "等级:" + ShengChanDataModel.GetInstance().KuangShiChangLevel.ToString();
                shengChanChanNeng.text = "产能:" + ShengChanDataModel.GetInstance().KuangShiChangChanNeng.ToString();
                shengChanKuCun_Max.text = "最大库存:" + PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiChangKuCun_Max);
                liXianCangKuText.text = "离线仓库上限:" + PlayerDataModel.HumanReadableByteCount(ShengChanDataModel.GetInstance().KuangShiShuLiang_LiXian_Max);
                shengChanYuanGong_Max.text = "员工上限:" + ShengChanDataModel.GetInstance().KuangShiChangRenKouMax.ToString();
                shengChanYuanGong.text = ShengChanDataModel.GetInstance().RenKou_KuangShiChang.ToString() + "/" + ShengChanDataModel.GetInstance().KuangShiChangRenKouMax.ToString();
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// A zero cost hides its icon and counts as affordable. Otherwise the amount is shown, and it
    /// turns red and clears its flag when it exceeds stock. MuCai and KuangShi are checked against
    /// ShengChanDataModel, and ZuanShi against PlayerDataModel's BaoShi. For example, cost 300
    /// against stock 200 blocks the upgrade, while 200 against 200 passes.
    /// </summary>
    private void GetWuZi(long m, long k, int z)
    {
        if (m == 0)
        {
            muCaiGO.SetActive(false);
            muCaiBool = true;
        }
        else
        {
            muCaiGO.SetActive(true);
            muCaiXiaoHao = m;
            muCaiShuLiangText.text = PlayerDataModel.HumanReadableByteCount(m);
            if (m > ShengChanDataModel.GetInstance().MuCaiShuLiang)
            {
                muCaiShuLiangText.color = Color.red;
                muCaiBool = false;
            }
            else
            {
                muCaiShuLiangText.color = Color.white;
                muCaiBool = true;
            }
        }
        if (k == 0)
        {
            kuangShiGO.SetActive(false);
            kuangShiBool = true;
        }
        else
        {
            kuangShiGO.SetActive(true);
            kuangShiXiaoHao = k;
            kuangShiShuLiangText.text = PlayerDataModel.HumanReadableByteCount(k);
            if (k > ShengChanDataModel.GetInstance().KuangShiShuLiang)
            {
                kuangShiShuLiangText.color = Color.red;
                kuangShiBool = false;
            }
            else
            {
                kuangShiShuLiangText.color = Color.white;
                kuangShiBool = true;
            }
        }
        if (z == 0)
        {
            zuanShiGO.SetActive(false);
            zuanShiBool = true;
        }
        else
        {
            zuanShiGO.SetActive(true);
            zuanShiXiaoHao = z;
            zuanShiShuLiangText.text = PlayerDataModel.HumanReadableByteCount(z);
            if (z > PlayerDataModel.GetInstance().BaoShi)
            {
                zuanShiShuLiangText.color = Color.red;
                zuanShiBool = false;
            }
            else
            {
                zuanShiShuLiangText.color = Color.white;
                zuanShiBool = true;
            }
        }


    }

    /// <summary>
    /// For an ID other than 1 or 2, the wuZi fields keep their earlier values, which are zero
    /// unless set, so every cost icon is hidden.
    /// </summary>
    private void SetWuZi()
    {
        switch (shengChanID)
        {
            case 1:
                wuZi_MuCai = ShengChanDataModel.GetInstance().FaMuChangNeedMuCai;
                wuZi_KuangShi = ShengChanDataModel.GetInstance().FaMuChangNeedKuangShi;
                wuZi_ZuanShi = ShengChanDataModel.GetInstance().FaMuChangNeedZuanShi;
                break;
            case 2:
                wuZi_MuCai = ShengChanDataModel.GetInstance().KuangShiChangNeedMuCai;
                wuZi_KuangShi = ShengChanDataModel.GetInstance().KuangShiChangNeedKuangShi;
                wuZi_ZuanShi = ShengChanDataModel.GetInstance().KuangShiChangNeedZuanShi;
                break;
            default:
                break;
        }
        GetWuZi(wuZi_MuCai, wuZi_KuangShi, wuZi_ZuanShi);


    }


    private void AddYuanGong(int a)
    {
        int c;
        // b is the free population. With none free, only the message is shown and staffing is left
        // unchanged.
        int b = ShengChanDataModel.GetInstance().RenKou_JiaYuan;
        if (b==0)
        {
            TiShiManager.Instens.SetCuoWuTiShi("空闲人口不足！！");
        }
        else
        {
            switch (shengChanID)
            {
                case 1:
                    // c is the room left in the building. The amount added is whatever
                    // PanDuanIntMin returns for the free population, the room left and the
                    // requested a.
                    c = ShengChanDataModel.GetInstance().FaMuChangRenKong_Max - ShengChanDataModel.GetInstance().RenKou_FaMuChang;
                    if (c==0)
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("宿舍人口已上限！！");
                    }
                    ShengChanDataModel.GetInstance().AddRenKou_FaMuChang(PlayerDataModel.GetInstance().PanDuanIntMin(new int[] { b, c, a }));
                    break;
                case 2:
                    c = ShengChanDataModel.GetInstance().KuangShiChangRenKouMax - ShengChanDataModel.GetInstance().RenKou_KuangShiChang;
                    if (c == 0)
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("宿舍人口已上限！！");
                    }
                    ShengChanDataModel.GetInstance().AddRenKou_KuangShi(PlayerDataModel.GetInstance().PanDuanIntMin(new int[] { b, c, a }));
                    break;
                default:
                    break;
            }
            SetText();
        }
        

    }

    public void RemoveYuanGong(int a)
    {
        switch (shengChanID)
        {
            case 1:
                int b = ShengChanDataModel.GetInstance().RenKou_FaMuChang;
                // The requested amount and the current staff count go to PanDuanIntMin, and its
                // result is what gets removed.
                ShengChanDataModel.GetInstance().RemoveRenKou_FaMuChang(PlayerDataModel.GetInstance().PanDuanIntMin(new int[] { b, a }));
                break;
            case 2:
                b = ShengChanDataModel.GetInstance().RenKou_KuangShiChang;
                ShengChanDataModel.GetInstance().RemoveRenKou_KuangShi(PlayerDataModel.GetInstance().PanDuanIntMin(new int[] { b, a }));
                break;
            default:
                break;

        }
        SetText();
    }

    public void LeveUpShengChan()
    {
        // These flags come from the latest SetWuZi call, which Update makes every frame, so they
        // reflect stock as of the last frame.
        if (muCaiBool && kuangShiBool && zuanShiBool)
        {
            switch (shengChanID)
            {
                case 1:
                    ShengChanDataModel.GetInstance().FaMuChangLevelUp();
                    TiShiManager.Instens.SetTiShi("伐木场等级+1");
                    break;
                case 2:
                    ShengChanDataModel.GetInstance().KuangShiChangLevelUp();
                    TiShiManager.Instens.SetTiShi("矿石场等级+1");
                    break;
                default:
                    break;          
            }
            SetText();
            // Recomputed after the upgrade so the text and flags show the next level's costs. The
            // map building text is refreshed last.
            SetWuZi();
            xuanZeGuanKa.SetDiTuJianZhuText();
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("物资不足!!");
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the cost colours and affordability flags stay current even when
        // stock changes outside this panel.
        SetWuZi();
        SetText();

    }
}
