/*
 * Shows one skill stage of the ShenQi selected by shenQiID, either as the chosen skill's icon and
 * level or as a locked notice. OnEnable refreshes the display. A click opens MSJiNengLevelUPUI
 * only when the boss at index 48 has been cleared and the ShenQi level reaches jieSuoTiaoJian.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 魔石技能按钮
/// </summary>
public class MoShiJiNengButton : MonoBehaviour
{
    [SerializeField]
    private MSJiNengLevelUPUI mSJiNengLevelUPUI;

    /// <summary>
    /// 解锁未开放文本
    /// </summary>
    public GameObject jieSuoWenBenGO;

    /// <summary>
    /// icon图片
    /// </summary>
    public Image iconImage;
    /// <summary>
    /// 技能等级
    /// </summary>
    public Text jiNengLevelText;

    /// <summary>
    /// 按钮
    /// </summary>
    public Button myButton;

    /// <summary>
    /// 神器ID
    /// </summary>
    [SerializeField]
    private int shenQiID;

    /// <summary>
    /// 技能阶段
    /// </summary>
    [SerializeField]
    private int jiNengJieDuan;
    /// <summary>
    /// 解锁条件
    /// </summary>
    [SerializeField]
    private int jieSuoTiaoJian;

    private ShenQi shenQi;

    void Start()
    {
        Init();
        myButton.onClick.AddListener(OnClick);
    }
    /// <summary>
    /// OnEnable runs before Start on the first activation, so Init is repeated here to have shenQi
    /// set before PanDuanJieSuo reads it.
    /// </summary>
    void OnEnable()
    {
        Init();
        PanDuanJieSuo();
    }
    /// <summary>
    /// 按钮点击
    /// </summary>
    private void OnClick()
    {

        if (BossPool.Instens.SuoYouBoss[48].TongGuan > 0 && shenQi.ShenQiLevel >= jieSuoTiaoJian)
        {
            mSJiNengLevelUPUI.OpenJiNengXuanZeUI(shenQiID, jiNengJieDuan);
            // Registers PanDuanJieSuo as the sync callback so this button can redraw after a skill
            // is chosen in that UI.
            MSJiNengLevelUPUI.Instens.TongBuJiNengWeiTuo = PanDuanJieSuo;
        }
        else
        {
            TiShiManager.Instens.SetCuoWuTiShi("需要通过二周目！并神器到达满级。");
        }

    }
    /// <summary>
    /// 判断
    /// </summary>
    private void PanDuanJieSuo()
    {
        if (shenQi.ShenQiLevel >= jieSuoTiaoJian)
        {
            jieSuoWenBenGO.SetActive(false);
            // JiNengXuanZe holds the chosen skill index per stage, with -1 meaning nothing chosen,
            // which hides the icon.
            if (shenQi.JiNengXuanZe[jiNengJieDuan] > -1)
            {
                iconImage.gameObject.SetActive(true);
                MSJiNeng msJiNeng = shenQi.MSJiNeng[jiNengJieDuan].Array[shenQi.JiNengXuanZe[jiNengJieDuan]];
                iconImage.sprite= msJiNeng.JiNengIconSprite;
                jiNengLevelText.text = msJiNeng.JiNengLevel + "";
            }
            else
            {
                iconImage.gameObject.SetActive(false);
            }
        }
        else
        {
            jieSuoWenBenGO.SetActive(true);
            iconImage.gameObject.SetActive(false);
        }
    }
    private void Init()
    {
        shenQi = ZhuangBeiPool.Instens.ShenQi[shenQiID];
    }
}
