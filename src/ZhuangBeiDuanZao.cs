/*
 * Shows a single forging panel for the item chosen by the inspector fields heroID and baoWuID. On
 * each enable it finds its child widgets again, looks the item up in ZhuangBeiPool and draws the
 * name, level, cap and icon. Every frame, Update re-reads the material costs and colours each one
 * red when the stock in ShengChanDataModel or PlayerDataModel falls short. DuanZao asks the item
 * to forge; on success it re-reads and redraws the level fields, otherwise it shows an error
 * message. Init must run first, because the other methods read the item and widgets it sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhuangBeiDuanZao : MonoBehaviour
{
    public GameObject xuanZeGuanKaGO;
    private XuanZeGuanKa xuanZeGuanKa;
    private ZhuangBei zhuangBei;
    public int heroID;
    public int baoWuID;
    private string name;
    private int level;//等级
    private GameObject levelGO;
    private int levelMax;//等级上限
    private Image iconImage;
    private Sprite zhuangBeiSprite;
    private string neiRong;
    private Button duanZaoButton;
    private GameObject muCaiGO;
    private long muCaiXiaoHao;
    private Text muCaiShuLiangText;
    private bool muCaiBool;
    private GameObject kuangShiGO;
    private long kuangShiXiaoHao;
    private Text kuangShiShuLiangText;
    private bool kuangShiBool;
    private GameObject zuanShiGO;
    private int zuanShiXiaoHao;
    private Text zuanShiShuLiangText;
    private bool zuanShiBool;
    private Text levelText;
    private Text levelMaxText;
    private Text nameText;
    private long wuZi_MuCai;
    private long wuZi_KuangShi;
    private int wuZi_ZuanShi;

    void OnEnable()
    {
        Init();

        GetNeiRong();
        GengXinNeiRong();

        GetTextColor();

        // A locked item (level 0) hides the level badge and the forge button and draws the icon as
        // a half-transparent black shape.
        if (level == 0)
        {
            levelGO.SetActive(false);
            duanZaoButton.gameObject.SetActive(false);
            iconImage.sprite = zhuangBeiSprite;
            iconImage.color = new Color(0, 0, 0, 0.5f);
        }
        else
        {
            levelGO.SetActive(true);
            duanZaoButton.gameObject.SetActive(true);
            iconImage.sprite = zhuangBeiSprite;
            iconImage.color = new Color(1, 1, 1, 1);
        }


    }

    void Init()
    {
        levelGO = transform.Find("Kuang/Level").gameObject;
        levelText = transform.Find("Kuang/Level/Text").GetComponent<Text>();
        levelMaxText = transform.Find("ShangXian/Text").GetComponent<Text>();
        nameText = transform.Find("Name/Text").GetComponent<Text>();
        muCaiGO = transform.Find("SuoXuWuZi/WuZi_MuCai").gameObject;
        kuangShiGO = transform.Find("SuoXuWuZi/WuZi_KuangShi").gameObject;
        zuanShiGO = transform.Find("SuoXuWuZi/WuZi_ZuanShi").gameObject;
        muCaiShuLiangText = transform.Find("SuoXuWuZi/WuZi_MuCai/Text").GetComponent<Text>();
        kuangShiShuLiangText = transform.Find("SuoXuWuZi/WuZi_KuangShi/Text").GetComponent<Text>();
        zuanShiShuLiangText = transform.Find("SuoXuWuZi/WuZi_ZuanShi/Text").GetComponent<Text>();
        iconImage = transform.Find("Kuang/Image").GetComponent<Image>();
        duanZaoButton = transform.Find("Button").GetComponent<Button>();
        xuanZeGuanKa = xuanZeGuanKaGO.GetComponent<XuanZeGuanKa>();

        // heroID selects one of six per-hero lists, and baoWuID is 1-based, so baoWuID 1 reads
        // index 0. A heroID outside 1 to 6 leaves zhuangBei as it was, which is null on the first
        // enable.
        switch (heroID)
        {
            case 1:
                zhuangBei = ZhuangBeiPool.Instens.Hero01ZhuangBei[baoWuID - 1];
                break;
            case 2:
                zhuangBei = ZhuangBeiPool.Instens.Hero02ZhuangBei[baoWuID - 1];
                break;
            case 3:
                zhuangBei = ZhuangBeiPool.Instens.Hero03ZhuangBei[baoWuID - 1];
                break;
            case 4:
                zhuangBei = ZhuangBeiPool.Instens.Hero04ZhuangBei[baoWuID - 1];
                break;
            case 5:
                zhuangBei = ZhuangBeiPool.Instens.Hero05ZhuangBei[baoWuID - 1];
                break;
            case 6:
                zhuangBei = ZhuangBeiPool.Instens.Hero06ZhuangBei[baoWuID - 1];
                break; 
        }

        zhuangBeiSprite = zhuangBei.ZhuangBeiSprite;
    }

    /// <summary>
    /// A cost of 0 hides its widget and counts as affordable. Otherwise the amount is shown through
    /// HumanReadableByteCount and compared with its stock: m against MuCaiShuLiang, k against
    /// KuangShiShuLiang, and z against PlayerDataModel's BaoShi. For example, m of 500 with 300 in
    /// stock turns the text red and sets muCaiBool to false.
    /// </summary>
    void GetWuZi(long m, long k, int z)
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
        if(z == 0)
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
    /// Red once level reaches levelMax, green below it.
    /// </summary>
    void GetTextColor()
    {
        if (level >= levelMax)
        {
            levelText.color = Color.red;
        }
        else
        {
            levelText.color = Color.green;
        }
    }

    void SetWuZi()
    {
        wuZi_MuCai = zhuangBei.NeedMuCai;
        wuZi_KuangShi = zhuangBei.NeedKuangShi;
        // The third cost is fixed at 0, so the zuanShi widget stays hidden once Update has run.
        wuZi_ZuanShi = 0;

        GetWuZi(wuZi_MuCai, wuZi_KuangShi, wuZi_ZuanShi);
    }

    void GetNeiRong()
    {
        level = zhuangBei.Level;
        levelMax = zhuangBei.LevelMax;
        name = zhuangBei.ZhuangBeiName;
        neiRong = zhuangBei.NeiRong();
    }

    /// <summary>
    /// At level 0 the name and cap become placeholders and the level text is left unchanged.
    /// Otherwise the cap line shows levelMax followed by a literal " + 10" suffix.
    /// </summary>
    void GengXinNeiRong()
    {
        if (level == 0)
        {
            nameText.text = "???";
            levelMaxText.text = "等级上限：???";
        }
        else
        {
            nameText.text = name;
            levelText.text = "等级:" + level.ToString();
            levelMaxText.text = "等级上限：" + levelMax.ToString() + " + 10";
        }
    }

    public void DuanZao()
    {
        // The item's own DuanZao reports success or failure. After a success the values cached by
        // GetNeiRong are stale, so they are re-read before the texts and colour are redrawn.
        if(zhuangBei.DuanZao())
        {
            TiShiManager.Instens.SetTiShi(name + "等级上限+10");
            GetNeiRong();
            GengXinNeiRong();
            GetTextColor();
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("物资不足!!");
        }
    }

    /// <summary>
    /// Costs are recomputed every frame, so the red or white colouring follows stock changes while
    /// the panel stays open.
    /// </summary>
    void Update()
    {
        SetWuZi();
    }
}
