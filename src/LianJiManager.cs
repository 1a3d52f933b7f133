/*
 * Tracks the combo counter. LianJiKaiShi adds one hit in PlayerDataModel and shows the count. Once
 * the count passes 500, it asks each hero to recompute its stats and plays the bonus flash once.
 * LianJieOver resets the count, hides the buff, plays the fade trigger if the flash had played,
 * and recomputes hero stats again. Update tints the flash image by bonus tier every frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 连击管理器
/// </summary>
public class LianJiManager : MonoBehaviour
{
    public GameObject[] heros;

    private Text lianJiText;

    public GameObject shanGuangGO;

    public GameObject lianJiBuffGO;

    private Animator shanGuangAnimator;

    private bool shanGuangBool;

    void Start()
    {
        lianJiText = gameObject.transform.Find("Text").GetComponent<Text>();

        shanGuangAnimator = shanGuangGO.GetComponent<Animator>();
    }
    public void LianJiKaiShi()
    {
        PlayerDataModel.GetInstance().AddLianJi();

        lianJiText.text = PlayerDataModel.HumanReadableByteCount(PlayerDataModel.GetInstance().LianJiShu);

        // Past 500 hits, every further hit recomputes hero stats, not only the first hit over the
        // threshold.
        if (PlayerDataModel.GetInstance().LianJiShu > 500)
        {
            //除死去的英雄，其他的英雄伤害加成 

            HeroGetDamage();

            // shanGuangBool keeps the flash trigger from firing on every hit while the combo
            // lasts.
            if (!shanGuangBool)
            {
                lianJiBuffGO.SetActive(true);

                shanGuangAnimator.SetTrigger("LJ_JiaCheng");

                shanGuangBool = true;
            }
        }
    }

    /// <summary>
    /// 除了死亡状态的英雄，其他英雄主动加成伤害
    /// </summary>
    private void HeroGetDamage()
    {
        // Each entry in heros must carry a HeroManager. The same call is used both to apply and to
        // remove the bonus, so its effect depends on the combo state in PlayerDataModel when it is
        // called.
        for (int i = 0; i < heros.Length; i++)
        {
            heros[i].GetComponent<HeroManager>().GetHeroShuXing();
        }
    }

    public void LianJieOver()
    {


        // The fade trigger fires only if the flash was shown during this combo.
        if (shanGuangBool)
        {
            shanGuangAnimator.SetTrigger("LJ_XiaoShi");
        }

        // The count is reset before HeroGetDamage runs, so the heroes recompute with no combo.
        PlayerDataModel.GetInstance().LianJiShuGuiLing();

        lianJiBuffGO.SetActive(false);

        shanGuangBool = false;


        //除死去的英雄，其他的英雄伤害归位
        HeroGetDamage();
    }

    /// <summary>
    /// 按照连击加成改变颜色
    /// </summary>
    private void ChangeColoer()
    {
        long lianJiJiaChengIndex = PlayerDataModel.GetInstance().LianJiJiaCheng;
        // Tiers 1 and 2 tint blue, tier 3 yellow and tier 4 orange; any other value tints magenta.
        if (lianJiJiaChengIndex >= 1 && lianJiJiaChengIndex <= 4)
        {
            switch (lianJiJiaChengIndex - 1)
            {
                case 0:
                    shanGuangGO.GetComponent<Image>().color = Color.blue;
                    break;

                case 1:
                    shanGuangGO.GetComponent<Image>().color = Color.blue;
                    break;

                case 2:
                    shanGuangGO.GetComponent<Image>().color = Color.yellow;
                    break;

                case 3:
                    shanGuangGO.GetComponent<Image>().color = new Color(1, 0.43f, 0);
                    break;

                default:

                    break;
            }
        }
        else
        {
            shanGuangGO.GetComponent<Image>().color = new Color(1, 0, 1);
        }
    }

    void Update()
    {
        ChangeColoer();
    }
}
