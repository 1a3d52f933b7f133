/*
 * Shows the result of digging up a gem. SetBaoShiXinXi hides both panels and fills the title from
 * the layer index. It also sets the gem icon, name and rarity colour, and the shard and stone
 * amounts a breakdown would give. Finally it shows the bag fill for the gem's hero and the current
 * shard and stone totals. ChuanShuo and YuanGu gems first show xianJiGO for two seconds before
 * HuoDeBaoShi switches to the result panel; other gems show the result at once. The three buttons
 * hand the choice back to DiXiaChengUIManager.
 */
using UnityEngine.UI;
using UnityEngine;

public class WaDaoBaoShiUI : MonoBehaviour
{
    public GameObject xianJiGO;
    public GameObject huoDeBaoShiGO;

    public Image xianJiImage;
    public Text xianJiNeiRongText;
    /// <summary>
    /// Index 1 is used when XianJiName matches one of two specific names and index 0 otherwise, so
    /// the array needs two entries.
    /// </summary>
    public Sprite[] xianJiSprites = new Sprite[2];//1为花Q

    public DiXiaChengUIManager diXiaChengUIManager;

    public BaoShiIconClass _BaoShiIconClass;
    public Text BiaoTiNameText;
    public Text BaoShiNameText;
    public Text BaoShiDaiRongLiangText;
    public Text BaoShiSuiPianRongLiangText;
    public Text MoShiLiangText;
    public Button ShouQiButton;
    public Button FenJieButton;
    public Button GuanBiButton;

    public Text SuiPianShuLiang;
    public Text FenJieMoShiLiangText;

    public void SetBaoShiXinXi(ShenQiBaoShiClass baoShiClass,int cengJi)
    {
        xianJiGO.SetActive(false);
        huoDeBaoShiGO.SetActive(false);

        string biaoTiZiFu = "";
        // A cengJi of 0 to 6 maps to the seven layer titles. Any other value falls back to the
        // first title, so 9 shows the same title as 0.
        switch (cengJi)
        {
            case 0:
                biaoTiZiFu = "第一层挖到宝石";
                break;
            case 1:
                biaoTiZiFu = "第二层挖到宝石";
                break;
            case 2:
                biaoTiZiFu = "第三层挖到宝石";
                break;
            case 3:
                biaoTiZiFu = "第四层挖到宝石";
                break;
            case 4:
                biaoTiZiFu = "第五层挖到宝石";
                break;
            case 5:
                biaoTiZiFu = "第六层挖到宝石";
                break;
            case 6:
                biaoTiZiFu = "第七层挖到宝石";
                break;
            default:
                biaoTiZiFu = "第一层挖到宝石";
                break;
        }

        BiaoTiNameText.text = biaoTiZiFu;

        _BaoShiIconClass.SetBaoShiIcon(baoShiClass);
        BaoShiNameText.text = ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShiClass);
        BaoShiNameText.color = ShenQiBaoShiDateModel.Instens.BaoShiXiYouYanSe(baoShiClass.baoShiXiYouDu);

        SuiPianShuLiang.text = "+" + ShenQiBaoShiDateModel.Instens.GetFenJieSuiPianShu(baoShiClass);
        FenJieMoShiLiangText.text = "+" + ShenQiBaoShiDateModel.Instens.GetFenJieMoShiShu(baoShiClass);

        // A baoShiZhuanShuID of 0 to 5 picks the hero list whose count is shown over BaoShiDaiMax;
        // for example, 12 gems and a max of 30 read 12/30. Other ids leave the text as it was.
        switch (baoShiClass.baoShiZhuanShuID)
        {
            case 0:
                BaoShiDaiRongLiangText.text = ShenQiBaoShiDateModel.Instens.Hero01BaoShiList.Count + "/" + ShenQiBaoShiDateModel.Instens.BaoShiDaiMax;
                break;
            case 1:
                BaoShiDaiRongLiangText.text = ShenQiBaoShiDateModel.Instens.Hero02BaoShiList.Count + "/" + ShenQiBaoShiDateModel.Instens.BaoShiDaiMax;
                break;
            case 2:
                BaoShiDaiRongLiangText.text = ShenQiBaoShiDateModel.Instens.Hero03BaoShiList.Count + "/" + ShenQiBaoShiDateModel.Instens.BaoShiDaiMax;
                break;
            case 3:
                BaoShiDaiRongLiangText.text = ShenQiBaoShiDateModel.Instens.Hero04BaoShiList.Count + "/" + ShenQiBaoShiDateModel.Instens.BaoShiDaiMax;
                break;
            case 4:
                BaoShiDaiRongLiangText.text = ShenQiBaoShiDateModel.Instens.Hero05BaoShiList.Count + "/" + ShenQiBaoShiDateModel.Instens.BaoShiDaiMax;
                break;
            case 5:
                BaoShiDaiRongLiangText.text = ShenQiBaoShiDateModel.Instens.Hero06BaoShiList.Count + "/" + ShenQiBaoShiDateModel.Instens.BaoShiDaiMax;
                break;
            default:
                break;
        }

        BaoShiSuiPianRongLiangText.text = ShenQiBaoShiDateModel.Instens.BaoShiSuiPian.ToString();
        MoShiLiangText.text = MoShiKuManager.Instens.MoShiShuLiang.ToString();

        if (baoShiClass.baoShiXiYouDu == BaoShiXiYouDu.ChuanShuo 
            ||baoShiClass.baoShiXiYouDu == BaoShiXiYouDu.YuanGu)
        {
            if(diXiaChengUIManager.XianJiName=="花Q"||diXiaChengUIManager.XianJiName=="HQ")
                xianJiImage.sprite = xianJiSprites[1];
            else
                xianJiImage.sprite = xianJiSprites[0];

            // The suffix depends on rarity: ChuanShuo gets one label and YuanGu gets the other.
            xianJiNeiRongText.text = "献祭【" + diXiaChengUIManager.XianJiName + "】必出" +
                (baoShiClass.baoShiXiYouDu== BaoShiXiYouDu.ChuanShuo?"传说！！":"远古！！") ;

            xianJiGO.SetActive(true);
            // Invoke looks the method up by its name string, so renaming HuoDeBaoShi breaks the
            // delayed switch without a compile error.
            Invoke("HuoDeBaoShi", 2.0f);
        }
        else
        {
            HuoDeBaoShi();
        }
    }

    void HuoDeBaoShi()
    {
        xianJiGO.SetActive(false);
        huoDeBaoShiGO.SetActive(true);
    }

    void FenJieBaoShi()
    {
        diXiaChengUIManager.FenJieBaoShi();
    }

    void HuoQuBaoShi()
    {
        diXiaChengUIManager.HuoDeBaoShi();
    }

    void GuanBiUI()
    {
        // The close button forwards to OpenDiuQiUI(true) rather than hiding this panel itself.
        diXiaChengUIManager.OpenDiuQiUI(true);
    }

    /// <summary>
    /// Listeners are added once in Start, so the buttons respond only after this component has
    /// started.
    /// </summary>
    private void Start()
    {
        ShouQiButton.onClick.AddListener(HuoQuBaoShi);
        FenJieButton.onClick.AddListener(FenJieBaoShi);
        GuanBiButton.onClick.AddListener(GuanBiUI);
    }
}
