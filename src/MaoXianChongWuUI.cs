/*
 * One pooled pet entry in the adventure selection list. SetChongWuXinXi binds a pet, subscribes
 * YinCangZiJi to UI_MoShiKuYuLan's hide delegate and fills every text. YinCangZiJi unsubscribes,
 * hands the entry back to the XuanZeUI pool and deactivates it. Deploy and carry status is
 * recomputed every frame by Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaoXianChongWuUI : MonoBehaviour
{
    public Image touXiangImage;
    public Image kuangZiImage;

    public Text chongWuNameText;
    public Text chongWuLevelText;
    public Text chongWuJiNengText;
    public Text chongWuFanWeiText;
    public Text chongWuGongJiCDText;
    public Text chongWuHPText;
    public Text chongWuDamageText;

    public Button shangZhenButton;

    public GameObject xieDaiGO;
    public GameObject yiShangZhanGO;

    private ChongWuClass chongWu;

    public void SetChongWuXinXi(ChongWuClass c)
    {
        RectTransform m_Rect = GetComponent<RectTransform>();

        float l = m_Rect.localPosition.x;
        float z = m_Rect.localPosition.y;

        // Keeps x and y but forces local z to 0.
        GetComponent<RectTransform>().localPosition = new Vector3(l, z, 0);

        // Subscribed on every bind and removed only in YinCangZiJi. Each bind must be followed by
        // a hide before the entry is bound again, or the handler is registered twice.
        UI_MoShiKuYuLan.Instens.yinCangChongWuWeiTuo += YinCangZiJi;

        chongWu = c;

        touXiangImage.sprite = chongWu.TouXiang;

        // "+N" is appended only when JinJie is above 1; for example, JinJie 3 shows the name
        // followed by "+3".
        chongWuNameText.text = chongWu.CWName + (chongWu.JinJie > 1 ? "+" + chongWu.JinJie : string.Empty);
        XiYouDuYanSe xidu = new XiYouDuYanSe();
        kuangZiImage.color = xidu.XiYouYanSe(chongWu.XiYouDu);
        chongWuNameText.color = xidu.XiYouYanSe(chongWu.XiYouDu);

        chongWuLevelText.text = "等级:" + chongWu.Level;

        chongWuJiNengText.text = "技能:" + GetJiNengXinXi.Instens().JiNengName(chongWu.XieDaiJiNeng);
        chongWuFanWeiText.text = "范围:" + chongWu.GongJiFanWei;
        chongWuGongJiCDText.text = "速度:" + chongWu.HitCD + "秒";
        // The displayed HP is HPUp plus 1, so an HPUp of 0 shows 1.
        chongWuHPText.text = "血量:" + PlayerDataModel.HumanReadableByteCount(chongWu.HPUp + 1);
        chongWuDamageText.text = "攻击:" + PlayerDataModel.HumanReadableByteCount(chongWu.DamageUp);

        PanDuanZhuangTai();
    }

    public void PanDuanZhuangTai()
    {
        // A carried pet (XieDai not 0) shows the carried marker and never the deploy button.
        // Otherwise the button shows only while the pet is not on an adventure, and the deployed
        // marker shows while it is.
        if (chongWu.XieDai == 0)
        {
            xieDaiGO.SetActive(false);
            yiShangZhanGO.SetActive(chongWu.IsMaoXian);

            shangZhenButton.gameObject.SetActive(!chongWu.IsMaoXian);
        }
        else
        {
            xieDaiGO.SetActive(true);
            yiShangZhanGO.SetActive(false);
            
            shangZhenButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 上阵
    /// </summary>
    private void ShangZhen()
    {
        // Status is rechecked right away so the button hides in the same frame the pet is
        // deployed.
        UI_MoShiKuYuLan.Instens.QueDingXuanZe(chongWu);

        PanDuanZhuangTai();
    }

    /// <summary>
    /// 修整
    /// </summary>
    private void XiuXi()
    {
        UI_MoShiKuYuLan.Instens.ChongWuXiuXi(chongWu);

        PanDuanZhuangTai();
    }

    public void YinCangZiJi()
    {
        //隐藏显示宠物 加入对象池

        UI_MoShiKuYuLan.Instens.yinCangChongWuWeiTuo -= YinCangZiJi;

        XuanZeUI.Instens.AddXuanZeChongWuPool(this.gameObject);

        gameObject.SetActive(false);
    }

    private void Start()
    {
        shangZhenButton.onClick.AddListener(ShangZhen);
    }

    private void Update()
    {
        PanDuanZhuangTai();
    }
}
