/*
 * Shows one magic-stone skill as a pooled UI entry and handles its buttons. SetMoShiJiNengXinXi
 * stores the artifact, group and slot indices, subscribes to MSJiNengLevelUPUI's hide and refresh
 * events, and draws the entry. GengXinXinXi reads the skill from ZhuangBeiPool each time, so the
 * entry follows changes in level and selection. YinCang hides the entry, hands it back to the pool
 * and unsubscribes both handlers, so an entry reused later does not receive the events twice.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSJiNengLevelUP : MonoBehaviour
{
    private MSJiNeng moShiJiNeng;

    private int moShiJiNengID;

    /// <summary>
    /// 添加UI的组件
    /// </summary>
    public Text nameText;
    public Text neiRongText;
    public Text needZuanShiText;
    public Text needMoShiText;
    public Text buttonText;

    public Button levelUPButton;
    public Button zhuanHuanButton;


    public Image jiNengIconImage;

    public GameObject zheZhaoGO;


    private int shenQiID;
    private int jiNeng_A;
    private int jineng_B;


    public void SetMoShiJiNengXinXi(int s, int a, int b)
    {
        RectTransform r = GetComponent<RectTransform>();
        float x = r.localPosition.x;
        float y = r.localPosition.y;
        // Keeps the x and y position but sets the local z to 0.
        r.localPosition = new Vector3(x, y, 0);
        shenQiID = s;
        jiNeng_A = a;
        jineng_B = b;
        // These subscriptions are undone only in YinCang, so every SetMoShiJiNengXinXi call needs
        // a matching hide, or the handlers stack up.
        MSJiNengLevelUPUI.Instens.YinCangWeiTuo += new YinDangEventHandler(YinCang);
        MSJiNengLevelUPUI.Instens.GengXinUIWeiTuo += new GengXinUIEventHandler(GengXinXinXi);
        GengXinXinXi();
    }

    private void GengXinXinXi()
    {

        // The skill is looked up again on every refresh instead of being cached, so level changes
        // made elsewhere show up.
        moShiJiNeng = ZhuangBeiPool.Instens.ShenQi[shenQiID].MSJiNeng[jiNeng_A].Array[jineng_B];

        int a = ZhuangBeiPool.Instens.ShenQi[shenQiID].JiNengXuanZe[jiNeng_A];
        Debug.Log(moShiJiNeng.JiNengName + a);
        // A selection of -1 means nothing is chosen; in that case the overlay keeps its current
        // state. Otherwise the overlay covers every slot except the chosen one.
        if (a != -1)
        {
            zheZhaoGO.SetActive(a != jineng_B);
        }

        jiNengIconImage.sprite = moShiJiNeng.JiNengIconSprite;
        nameText.text = moShiJiNeng.JiNengName + "（等级：" + moShiJiNeng.JiNengLevel + " + 1）";
        neiRongText.text = moShiJiNeng.JiNengMiaoShu;
        needZuanShiText.text = moShiJiNeng.NeedZuanShi.ToString();
        needMoShiText.text = moShiJiNeng.NeedMoShi.ToString();

        needZuanShiText.color = PlayerDataModel.GetInstance().BaoShi >= moShiJiNeng.NeedZuanShi ? Color.white : Color.red;
        needMoShiText.color = MoShiKuManager.Instens.MoShiShuLiang >= moShiJiNeng.NeedMoShi ? Color.white : Color.red;
        // The button is enabled from resources alone; the level cap is only reported through the
        // button label and JiNengLevelUP's return value of 0.
        levelUPButton.interactable = PlayerDataModel.GetInstance().BaoShi >= moShiJiNeng.NeedZuanShi &&
        MoShiKuManager.Instens.MoShiShuLiang >= moShiJiNeng.NeedMoShi;

        // At level 0 the first upgrade works as choosing the skill, so the label reads as a
        // choice.
        if (moShiJiNeng.JiNengLevel == 0)
        {
            buttonText.text = "选择";
        }
        else
        {
            buttonText.text = moShiJiNeng.JiNengLevel >= moShiJiNeng.JiNengLevelMax ? "等级上限" : "升级";
        }

    }

    public void LevelUP()
    {
        int a = moShiJiNeng.JiNengLevelUP();
        if (a == 1)
        {
            TiShiManager.Instens.SetTiShi("技能升级成功！");

            //选择技能也加载到
            ZhuangBeiPool.Instens.ShenQi[shenQiID].XuanZeJiNeng(jiNeng_A, jineng_B);
            MSJiNengLevelUPUI.Instens.JiNengLevelUP();
        }
        else if (a == 0)
        {
            TiShiManager.Instens.SetCuoWuTiShi("等级已经上限！");
        }
        else if (a == -1)
        {
            TiShiManager.Instens.SetCuoWuTiShi("资源不足！");
        }
    }

    public void ZhuanHuan()
    {
        MSJiNengLevelUPUI.Instens.ZhuanHuanJiNeng(shenQiID, jiNeng_A, jineng_B);
    }

    public void YinCang()
    {
        zheZhaoGO.SetActive(false);
        gameObject.SetActive(false);
        // Unsubscribing after the entry is returned to the pool keeps a reused entry from having
        // duplicate handlers.
        MSJiNengLevelUPUI.Instens.AddMoShiJiNengPool(this.gameObject);
        MSJiNengLevelUPUI.Instens.YinCangWeiTuo -= YinCang;
        MSJiNengLevelUPUI.Instens.GengXinUIWeiTuo -= GengXinXinXi;

    }
    // ==============================================================================================================
    /// 以下都是UNITY程序

    void Start()
    {
        // The listeners are added once in Start; pooled entries keep them across reuse.
        levelUPButton.onClick.AddListener(LevelUP);
        zhuanHuanButton.onClick.AddListener(ZhuanHuan);
    }
}
