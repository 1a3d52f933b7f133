/*
 * Lets the player choose which gem rarities a one-click breakdown covers. OpenUI loads one saved
 * bool per toggle for the given hero, sets the toggles and BaoShiShuXingManager's xiYouDuXuanZe,
 * and previews the yield. SetXiYouDu saves a single toggle change and refreshes the preview.
 */
using UnityEngine.UI;
using UnityEngine;

public class YiJianFenJieUI : MonoBehaviour
{
    public Toggle[] toggles;
    public Text suiPianText;//随机预览碎片数量
    public Text moShiText;//随机预览魔石数量
    public Button guanBiButton;//关闭按钮
    public Button fenJieButton;//奉献按钮

    private const string xiYouKey = "BaoShi_Key_";//记录保存是否勾选魔石品质

    private int heroID;//当前角色ID
    private int xiYouDuID;//稀有度ID
    /// <summary>
    /// Holds one flag per rarity, so toggles must not have more than six entries.
    /// </summary>
    private bool[] isTures = new bool[6];

    public void OpenUI(int heroID)
    {
        this.heroID = heroID;

        for (int i = 0; i < toggles.Length; i++)
        {
            //已经保存过则进行读取
            if (ES2.Exists(xiYouKey + heroID + i) == true)
            {
                isTures[i] = ES2.Load<bool>(xiYouKey + heroID + i);
            }
            else//不存在则进行初始化
            {
                isTures[i] = false;
            }
            toggles[i].isOn = isTures[i];                   //设置Toggle是否勾选
            BaoShiShuXingManager.Instens.xiYouDuXuanZe[i] = isTures[i];     //设置稀有度是否可以随机出来
        }

        JiSuanSuiPian();//计算一间分解预览碎片魔石
    }

    public void SetXiYouDu(int id)
    {
        isTures[id] = toggles[id].isOn;//SetisTures
        ES2.Save<bool>(isTures[id], xiYouKey + heroID + id);

        // This assigns the array itself, so from then on the manager and this panel share one bool
        // array.
        BaoShiShuXingManager.Instens.xiYouDuXuanZe = isTures;

        JiSuanSuiPian();//计算一间分解预览碎片魔石
    }

    void JiSuanSuiPian()
    {
        // The yield is computed twice: index 0 of the result feeds suiPianText and index 1 feeds
        // moShiText.
        suiPianText.text = "+" + ShenQiBaoShiDateModel.Instens.GetYiJianFenJieShu
            (heroID, isTures)[0];
        moShiText.text = "+" + ShenQiBaoShiDateModel.Instens.GetYiJianFenJieShu
            (heroID, isTures)[1];
    }

    void YiJianFenJie()
    {
        BaoShiShuXingManager.Instens.YiJianFenJie();
    }

    public void CloseUI()
    {
        this.gameObject.SetActive(false);
    }

    private void Start()
    {
        guanBiButton.onClick.AddListener(CloseUI);
        fenJieButton.onClick.AddListener(YiJianFenJie);
    }
}
