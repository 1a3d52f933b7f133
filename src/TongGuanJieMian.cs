/*
 * Shows the level-clear reward screen and rolls its rewards. OpenJiangLiJieMian fills it with the
 * clear time and experience, a diamond for a first clear, and each boss item rolled against the
 * drop rate. It then either grants an extra reward at once or shows a button that offers one.
 * KanGuangGaoDeJiangLi grants that extra reward after an ad, or without one for activated players,
 * and rolls the extra item, diamond, key and evolution-stone displays from the drop list kept by
 * OpenJiangLiJieMian. CloseJiangLi hides everything again, so each opening starts from hidden
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TongGuanJieMian : MonoBehaviour
{

    UnityAdsExample unityADS;
    VungleADS vungleADS;
    [SerializeField]
    private GameObject EXPGO;
    [SerializeField]
    private GameObject zuanShiGO;
    [SerializeField]
    private GameObject eWaiZuanShiGO;
    [SerializeField]
    private GameObject[] jiangLiGO;
    [SerializeField]
    private GameObject[] eWaiJiangLiGO;
    /// <summary>
    /// Drop list kept from OpenJiangLiJieMian; the extra reward picks one item from it.
    /// </summary>
    ZhuangBei[] diaoLuoZhuangBei;
    [SerializeField]
    private GameObject eWaiYaoShiGO;
    [SerializeField]
    private GameObject eWaiJinHuaShiGO;
    [SerializeField]
    private Button eWaiJiangLiButton;
    [SerializeField]
    private GameObject eWaiJiangLiNeiRongGO;
    [SerializeField]
    private Text bossTimeText;

    public void OpenJiangLiJieMian(ZhuangBei[] zhuangBei, float diaoLuoLv, float time)
    {

        diaoLuoZhuangBei = zhuangBei;

        // Rounds to two decimals, e.g. 12.3456 becomes 12.35秒.
        bossTimeText.text = System.Math.Round(time, 2) + "秒";

        EXPGO.SetActive(true);

        // Diamond for a first clear: on difficulty 0 when the loaded level equals GuanKaLevel,
        // after which AddLevel is called; on difficulty 1 when that level's boss still has
        // TongGuan 0.
        if (PlayerDataModel.GetInstance().LevelNanDu == 0 && PlayerDataModel.GetInstance().LoadLevel_Int == PlayerDataModel.GetInstance().GuanKaLevel)
        {
            zuanShiGO.SetActive(true);
            PlayerDataModel.GetInstance().AddLevel();
        }
        else if (PlayerDataModel.GetInstance().LevelNanDu == 1 && BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 1].TongGuan == 0)
        {
            // LoadLevel_Int is one-based here: level L uses boss entry L - 1.
            zuanShiGO.SetActive(true);
            BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 1].SetNanDu(1);
            BossPool.Instens.SuoYouBoss[PlayerDataModel.GetInstance().LoadLevel_Int - 1].SetTongGuanNanDu();

        }

        // Level 49 has one fixed reward in slot 2, shown with chance 0.3 times one plus the
        // carried pet's BossDiaoLuoUp, e.g. 0.3 × 1.5 = 0.45 for a bonus of 0.5, or 0.3 with no
        // pet.
        if (PlayerDataModel.GetInstance().LoadLevel_Int == 49)
        {
            jiangLiGO[2].SetActive((UnityEngine.Random.Range(0f, 1f) <= 0.3 * (1 + (ChongWuPool.Instens.XieDaiChongWu == null ? 0f : ChongWuPool.Instens.XieDaiChongWu.BossDiaoLuoUp))));
        }
        else
        {
            // Other levels roll each item on its own against diaoLuoLv and use slot i for item i,
            // so jiangLiGO needs at least as many slots as there are items.
            for (int i = 0; i < zhuangBei.Length; i++)
            {
                if (UnityEngine.Random.Range(0f, 1f) <= diaoLuoLv)
                {
                    jiangLiGO[i].SetActive(true);
                    jiangLiGO[i].GetComponent<Image>().sprite = zhuangBei[i].ZhuangBeiSprite;
                    jiangLiGO[i].transform.Find("Name/Name_Text").GetComponent<Text>().text = zhuangBei[i].ZhuangBeiName + "+1";
                    zhuangBei[i].LevelUP(1);
                    // The item is levelled up before this check, so level 1 means it was just
                    // obtained (style 0), LevelMax means it has just reached the maximum (style
                    // 2), and any other level gets style 1.
                    if (zhuangBei[i].Level == 1)
                    {
                        jiangLiGO[i].GetComponent<ZhuangBeiXianShi>().SetXianShi(0);
                    }
                    else if (zhuangBei[i].Level == zhuangBei[i].LevelMax)
                    {
                        jiangLiGO[i].GetComponent<ZhuangBeiXianShi>().SetXianShi(2);
                    }
                    else
                    {
                        jiangLiGO[i].GetComponent<ZhuangBeiXianShi>().SetXianShi(1);
                    }
                }
            }
        }

        // Extra rewards are offered only while GetGuangGaoShengYu is above 0; with automatic
        // reward on for an activated player it is granted at once instead of showing the button.
        if (GuangGaoCiShu.GetIntance().GetGuangGaoShengYu() > 0)
        {
            if (ShengMingShuDate.GetIntance().IsZiDongJiangLi && ShengMingShuDate.GetIntance().IsJiHuo)//自动额外奖励
            {
                KanGuangGaoDeJiangLi();
            }
            else
            {
                eWaiJiangLiButton.gameObject.SetActive(true);
            }
        }
    }

    public void KanGuangGaoDeJiangLi()
    {
        // Nothing happens while TimeGetter reports -1.
        if (TimeGetter.Instance.Time != -1)//检查广告是否能用
        {
            // A non-activated player with no ad ready returns here, leaving the button in place.
            if (!ShengMingShuDate.GetIntance().IsJiHuo && !Advertisement.IsReady() && !vungleADS.SDKIsOver)
            {
                return;
            }
            eWaiJiangLiButton.gameObject.SetActive(false);

            // Only non-activated players are shown an ad, using Unity Ads first and Vungle as
            // fallback. With neither ready, the button stays and nothing is granted.
            if (!ShengMingShuDate.GetIntance().IsJiHuo)//未激活
            {
                if (Advertisement.IsReady())
                {
                    unityADS.ShowAd();
                }
                else if (vungleADS.SDKIsOver)
                {
                    vungleADS.DisplayInsentivizedAD();
                }
            }
            else
            {
                // Activated players get the reward without an ad, and AddGuangGao is called
                // instead.
                PlayerDataModel.GetInstance().AddGuangGao();
            }

            // Counts this use against the allowance that OpenJiangLiJieMian checks.
            GuangGaoCiShu.GetIntance().AddCiShu();

            eWaiJiangLiNeiRongGO.SetActive(true);

            if (PlayerDataModel.GetInstance().LoadLevel_Int == 49)
            {
                eWaiJiangLiGO[2].SetActive(true);
            }
            else
            {
                // The int overload of Random.Range excludes the upper bound, so any item in the
                // list can be picked; the list must not be empty.
                ZhuangBei zhuangbei = diaoLuoZhuangBei[Random.Range(0, diaoLuoZhuangBei.Length)];
                eWaiJiangLiGO[0].SetActive(true);
                eWaiJiangLiGO[0].GetComponent<Image>().sprite = zhuangbei.ZhuangBeiSprite;
                eWaiJiangLiGO[0].transform.Find("Name/Name_Text").GetComponent<Text>().text = zhuangbei.ZhuangBeiName + "+1";
                zhuangbei.LevelUP(1);
                if (zhuangbei.Level == 1)
                {
                    eWaiJiangLiGO[0].GetComponent<ZhuangBeiXianShi>().SetXianShi(0);
                }
                else if (zhuangbei.Level == zhuangbei.LevelMax)
                {
                    eWaiJiangLiGO[0].GetComponent<ZhuangBeiXianShi>().SetXianShi(2);
                }
                else
                {
                    eWaiJiangLiGO[0].GetComponent<ZhuangBeiXianShi>().SetXianShi(1);
                }
            }

            // Extra diamond chance falls with level L. On difficulty 0 up to 49 it is 0.004 × (101
            // − L), from 0.4 at L 1 to 0.208 at 49. On the other difficulty it is 0.004 × (51 −
            // L), 0.2 at 1 to 0.008 at 49. Above 49 both use 0.0007 × (62 − L), 0.0084 at 50 and
            // zero at 62.
            if (PlayerDataModel.GetInstance().LevelNanDu == 0)
            {
                if (PlayerDataModel.GetInstance().LoadLevel_Int > 49)
                {
                    eWaiZuanShiGO.SetActive((Random.Range(0f, 1f) <= 0.0007f * (62 - PlayerDataModel.GetInstance().LoadLevel_Int)));
                }
                else
                {
                    eWaiZuanShiGO.SetActive((Random.Range(0f, 1f) <= 0.004f * (101 - PlayerDataModel.GetInstance().LoadLevel_Int)));
                }
            }
            else
            {
                if (PlayerDataModel.GetInstance().LoadLevel_Int > 49)
                {
                    eWaiZuanShiGO.SetActive((Random.Range(0f, 1f) <= 0.0007f * (62 - PlayerDataModel.GetInstance().LoadLevel_Int)));
                }
                else
                {
                    eWaiZuanShiGO.SetActive((Random.Range(0f, 1f) <= 0.004f * (51 - PlayerDataModel.GetInstance().LoadLevel_Int)));
                }
            }

            // The key shows with chance 0.9.
            eWaiYaoShiGO.SetActive((Random.Range(0f, 1f) <= 0.9f));

            // Evolution-stone chance grows with L: 0.0025 × L on difficulty 0 above 49 (0.125 at
            // 50), 0.003 × L on the other difficulty above 49 (0.15 at 50), 0.002 × L up to 49
            // (0.098 at 49); difficulty 0 at 49 or below does not touch the stone.
            if (PlayerDataModel.GetInstance().LevelNanDu == 0)
            {
                if (PlayerDataModel.GetInstance().LoadLevel_Int > 49)
                {
                    eWaiJinHuaShiGO.SetActive((Random.Range(0f, 1f) <= 0.0025f * PlayerDataModel.GetInstance().LoadLevel_Int));
                }
            }
            else
            {
                if (PlayerDataModel.GetInstance().LoadLevel_Int > 49)
                {
                    eWaiJinHuaShiGO.SetActive((Random.Range(0f, 1f) <= 0.003f * PlayerDataModel.GetInstance().LoadLevel_Int));
                }
                else
                {
                    eWaiJinHuaShiGO.SetActive((Random.Range(0f, 1f) <= 0.002f * PlayerDataModel.GetInstance().LoadLevel_Int));
                }
            }
        }

    }

    public void CloseJiangLi()
    {
        // Hides every reward object, the extra-reward button and its panel, so the next opening
        // starts with all of them hidden.
        EXPGO.SetActive(false);
        zuanShiGO.SetActive(false);
        for (int i = 0; i < jiangLiGO.Length; i++)
        {
            jiangLiGO[i].SetActive(false);
        }
        eWaiYaoShiGO.SetActive(false);
        eWaiJinHuaShiGO.SetActive(false);
        eWaiZuanShiGO.SetActive(false);
        for (int i = 0; i < eWaiJiangLiGO.Length; i++)
        {
            eWaiJiangLiGO[i].SetActive(false);
        }
        eWaiJiangLiButton.gameObject.SetActive(false);
        eWaiJiangLiNeiRongGO.SetActive(false);
    }

    private void Start()
    {
        // The ad components are looked up by object name only when not already set.
        if (unityADS == null)
        {
            unityADS = GameObject.Find("UnityADS").GetComponent<UnityAdsExample>();
        }

        if (vungleADS == null)
        {
            vungleADS = GameObject.Find("VungleADS").GetComponent<VungleADS>();
        }

        eWaiJiangLiButton.onClick.AddListener(KanGuangGaoDeJiangLi);
    }
}
