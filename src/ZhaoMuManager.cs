/*
 * Drives a selection screen for a repeated timed run: the player picks a level, a difficulty and a
 * repeat count. From these it shows the boss, the drop rates, two material costs and the run time,
 * all rebuilt every frame in Update. Selections are saved in ShengChanDataModel and restored in
 * Start. Starting a run deducts the costs, sets the shared state to 1 and saves the start time
 * under the key ZhaoMuDaTing reads; ZhaoMuDaTing sets state 2 when the time runs out. Collecting
 * rolls the drops and returns to state 0, and PanDuanZhuangTai locks or unlocks the controls for
 * each state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhaoMuManager : MonoBehaviour
{
    public GameObject xuanZeGuanKaGO;
    XuanZeGuanKa xuanZeGuanKa; 
    public GameObject shuoMingGO;

    public GameObject zhaoMuDaTingGO;
    ZhaoMuDaTing zhaoMuDaTing;

    /// <summary>
    /// 1-based level: the boss is read from SuoYouBoss[guanKa - 1]. AddGuanKa keeps it between 1
    /// and 61.
    /// </summary>
    int guanKa = 1;

    /// <summary>
    /// In practice 0 or 1. It picks the DiaoLuo00 or DiaoLuo01 drop set and the index into
    /// ZuiSuTongGuan and HpMax_JB, and any nonzero value multiplies the costs by 10.
    /// </summary>
    int nanDu;

    public Text guanKaText;

    Boss boss;
    public Image bossImage;

    int ciShu;
    /// <summary>
    /// This base cap is scaled by a bonus in CiShuMax, while the raw 10 is also used directly as
    /// the cost multiplier in SetWuZiAndText.
    /// </summary>
    const int ciShuMax = 10;

    public Text ciShuText;

    ulong bossHP;

    public GameObject[] diaoLuoGO;
    public GameObject diaoLuoSiLiaoGO;

    public GameObject muCaiGO;
    int wuZi_MuCai;
    /// <summary>
    /// True when the MuCai cost is zero or covered by stock; KaiShiPaiQian needs both this and
    /// kuangShiBool.
    /// </summary>
    bool muCaiBool;
    public Text wuZi_MuCai_Text;

    public GameObject kuangShiGO;
    int wuZi_KuangShi;
    bool kuangShiBool;
    public Text wuZi_KuangShi_Text;

    public Button paiQianButton;
    float paiQianTime;
    public Text paiQianTimeText;

    public Button quXiaoButton;
    public Button shouHuoButton;

    public Button xuanGuanButton_L;
    public Button xuanGuanButton_R;

    public Button xuanZeCiShuButton_L;
    public Button xuanZeCiShuButton_R;

    public Button xuanZeCiShuButton_L_01;
    public Button xuanZeCiShuButton_R_01;

    public Button xuanZeRenKouButton_L;
    public Button xuanZeRenKouButton_R;

    public Button xuanZeRenKouButton_L_01;
    public Button xuanZeRenKouButton_R_01;

    public Button button_NanDu00;
    public Button button_NanDu01;
   

    public GameObject wuZiGO;
    public GameObject tiShiGO;
    Text tiShiText;

    public GameObject queRenTiShiGO;


    public GameObject paiQianChengGongUI;
    public GameObject[] diaoLuoZhuangBei;
    public GameObject diaoLuoEXP;
    public GameObject diaoLuoZuanShi;
    public GameObject diaoLuoSiLiao;





    //-------------------------
    public void AddGuanKa(int g)
    {
        // Every preview slot is hidden first because SetWuZiAndText only turns on the slots it
        // fills.
        for (int i = 0; i < diaoLuoGO.Length ; i++)
        {
            diaoLuoGO[i].SetActive(false);
        }

       
            guanKa += g;
        
        

        // With GuanKaLevel 20, a step up to 25 is pulled back to 19, and 61 is a hard cap.
        // Mathf.Max keeps the result at least 1 when GuanKaLevel is 1 or less.
        if (guanKa <= 1)
        {
            guanKa = 1;
        }
        else if (guanKa >= PlayerDataModel.GetInstance().GuanKaLevel-1 || guanKa > 61)
        {
            if (guanKa > 61)
            {
                guanKa = 61;
            }
            else
            {
                guanKa = Mathf.Max(1, PlayerDataModel.GetInstance().GuanKaLevel-1);
            }
        }

        

        // Difficulty returns to 0 on every level change, so an elite choice must pass SetNanDu's
        // checks again for the new level.
        SetNanDu(0);

        // boss must be set before SetWuZiAndText, which reads it.
        boss = BossPool.Instens.SuoYouBoss[guanKa - 1];
        ShengChanDataModel.GetInstance().SetPaiQianLevelID(guanKa);

        SetWuZiAndText(nanDu);
       
    }

    /// <summary>
    /// Values above 0 need GuanKaLevel over 49 and, except on level 1, a nonzero TongGuan on the
    /// previous level's boss; otherwise an error prompt shows and nanDu becomes 0. Values of 0 or
    /// below are stored as given, and the result is saved in ShengChanDataModel either way.
    /// </summary>
    public void SetNanDu(int n)
    {
        if (n > 0)
        {
            if (PlayerDataModel.GetInstance().GuanKaLevel > 49)
            {
                if (guanKa == 1)
                {
                    nanDu = n;
                }
                else
                {
                    if(BossPool.Instens.SuoYouBoss[guanKa -2].TongGuan == 0)
                    {
                        TiShiManager.Instens.SetCuoWuTiShi("请先通关上一关的精英模式！");
                        nanDu = 0;
                    }
                    else
                    {
                        nanDu = n;
                    }
                }
               
            }
            else
            {
                TiShiManager.Instens.SetCuoWuTiShi("通关一周目后解锁！");
          
                nanDu = 0;
            }


        }
        else
        {
            nanDu = n;
        }
        


        ShengChanDataModel.GetInstance().SetPaiQianNanDu(nanDu);
    }

    /// <summary>
    /// Only acts in state 0. l skips the clamp in AddGuanKa, so it must be a valid 1-based index
    /// into SuoYouBoss.
    /// </summary>
    public void JinRuPaiQian(int l, int n)
    {
        if (ShengChanDataModel.GetInstance().PaiQianZhuangTai == 0)
        {
          

            for (int i = 0; i < diaoLuoGO.Length; i++)
            {
                diaoLuoGO[i].SetActive(false);
            }

            guanKa =l;
           

            SetNanDu(n);

            boss = BossPool.Instens.SuoYouBoss[guanKa - 1];
            ShengChanDataModel.GetInstance().SetPaiQianLevelID(guanKa);

            SetWuZiAndText(nanDu);
        }
    }

    /// <summary>
    /// For example, with PaiQianCiShuJiaCheng 2 the cap is 20.
    /// </summary>
    public int CiShuMax
    {
        get
        {
            return ciShuMax * ShengMingShuDate.GetIntance().PaiQianCiShuJiaCheng;
        }
    }

    public void AddCiShu(int c)
    {
        // The count is kept between 1 and CiShuMax and saved, then the costs are rebuilt for the
        // new count.
        ciShu += c;
        if (ciShu <= 1)
        {
            ciShu = 1;
        }
        else if (ciShu >= CiShuMax)
        {
            ciShu = CiShuMax;
        }

        ShengChanDataModel.GetInstance().SetPaiQianCiShu(ciShu);
        SetWuZiAndText(nanDu);
    }


    void SetWuZiAndText(int n)
    {
        // The sprite path uses a two-digit level, so level 7 loads BossSprites/UI_GuanKa_07.
        bossImage.sprite = Resources.Load<Sprite>("BossSprites/UI_GuanKa_" + guanKa.ToString("00"));

        guanKaText.text = "第" + guanKa.ToString() + "关";



        // When ZuiSuTongGuan[n] equals 1000000000 the else branch runs: black image, no previews
        // and, in state 0, a disabled dispatch button. Any other value tints the image gray and
        // shows the drops.
        if (boss.ZuiSuTongGuan[n] != 1000000000)
        {
            
          bossImage.color  = Color.gray;

            // Every level except 49 previews equipment; level 49 previews only the diaoLuoSiLiaoGO
            // slot.
            if (guanKa <49 || guanKa > 49)
            {
                if (n == 0)
                {
                    diaoLuoGO[0].SetActive(false);
                    diaoLuoGO[1].SetActive(false);

                    // Rates are shown times 100, capped at 100, with one decimal: 0.125 shows 12.5
                    // and 1.3 shows 100.0. One slot is filled per drop, so diaoLuoGO needs at
                    // least as many slots as the drop set, and only slots 0 and 1 are hidden
                    // beforehand.
                    for (int i = 0; i < boss.DiaoLuo00.Length; i++)
                    {
                        diaoLuoGO[i].SetActive(true);
                        diaoLuoGO[i].GetComponent<Image>().sprite = boss.DiaoLuo00[i].ZhuangBeiSprite;
                        diaoLuoGO[i].gameObject.transform.Find("Name/Name_Text").GetComponent<Text>().text =
                            boss.DiaoLuo00[i].ZhuangBeiName + "\n(" + (boss.DiaoLuoGaiLv00 * 100 > 100 ? 100 : boss.DiaoLuoGaiLv00 * 100).ToString("0.0") + "%)\n(" +
                            boss.DiaoLuo00[i].Level + "/" + boss.DiaoLuo00[i].LevelMax + ")";
                    }
                }
                else if (n == 1)
                {
                    diaoLuoGO[0].SetActive(false);
                    diaoLuoGO[1].SetActive(false);

                    for (int i = 0; i < boss.DiaoLuo01.Length; i++)
                    {
                        diaoLuoGO[i].SetActive(true);
                        diaoLuoGO[i].GetComponent<Image>().sprite = boss.DiaoLuo01[i].ZhuangBeiSprite;
                        diaoLuoGO[i].gameObject.transform.Find("Name/Name_Text").GetComponent<Text>().text =
                            boss.DiaoLuo01[i].ZhuangBeiName + "\n(" + (boss.DiaoLuoGaiLv01 * 100 > 100 ? 100 : boss.DiaoLuoGaiLv01 * 100).ToString("0.0") + "%)\n(" +
                            boss.DiaoLuo01[i].Level + "/" + boss.DiaoLuo01[i].LevelMax + ")";

                    }
                }

                diaoLuoSiLiaoGO.SetActive(false);


            }
            else if(guanKa == 49)
            {
                diaoLuoSiLiaoGO.SetActive(true);

                // Here any n other than 0 uses the elite rate.
                if (n == 0)
                {
                    diaoLuoSiLiaoGO.gameObject.transform.Find("Name/Name_Text").GetComponent<Text>().text =
                           "宠物饲料" + "\n" + (boss.DiaoLuoGaiLv00 * 100 > 100 ? 100 : boss.DiaoLuoGaiLv00 * 100).ToString("0.0") + "%";

                }
                else
                {
                    diaoLuoSiLiaoGO.gameObject.transform.Find("Name/Name_Text").GetComponent<Text>().text =
                          "宠物饲料" + "\n" + (boss.DiaoLuoGaiLv01 * 100 > 100 ? 100 : boss.DiaoLuoGaiLv01 * 100).ToString("0.0") + "%";

                }

                    
                    
                
            }

        }
        else
        {
            bossImage.color = Color.black;
            diaoLuoGO[0].SetActive(false);
            diaoLuoGO[1].SetActive(false);

            diaoLuoSiLiaoGO.SetActive(false);
        }

        ciShuText.text = "刷" + ciShu.ToString() + "次";

        // Costs scale with level, count and difficulty, with an extra factor of 10 from level 50
        // on. Level 12, 3 runs, elite gives 80*12*3*10 = 28800 and 50*12*3*10 = 18000; level 55, 2
        // runs, normal gives 80*550*2 = 88000.
        if(guanKa < 50)
        {
            wuZi_MuCai = 80 * guanKa * ciShu * (nanDu == 0 ? 1 : ciShuMax);
        }
        else
        {
            wuZi_MuCai = 80 * (guanKa * ciShuMax) * ciShu * (nanDu == 0 ? 1 : ciShuMax);
        }

        if (guanKa < 50)
        {
            wuZi_KuangShi = 50 * guanKa * ciShu * (nanDu == 0 ? 1 : ciShuMax);
        }
        else
        {
            wuZi_KuangShi = 50 * (guanKa * ciShuMax) * ciShu * (nanDu == 0 ? 1 : ciShuMax);
        }
       
        

        GetWuZi(wuZi_MuCai, wuZi_KuangShi);

        // Time and button are only recomputed while idle, so the stored duration stays as it was
        // at dispatch.
        if (ShengChanDataModel.GetInstance().PaiQianZhuangTai == 0)
        {
            if (boss.ZuiSuTongGuan[n] != 1000000000)
            {
                paiQianButton.interactable = true;
                GetBossHP(n);

                PlayerDataModel.GetInstance().GetZhanDouLi();
                // Run time is ZuiSuTongGuan[n] times 5 with IsHuangJin or 20 without, times the
                // count, with a floor of 60. So 4 × 20 × 3 gives 240, while 2 × 5 × 1 gives 10 and
                // is raised to 60.
                paiQianTime = boss.ZuiSuTongGuan[n] * (ShengMingShuDate.GetIntance().IsHuangJin ? 5f : 20f) * ciShu;

                if(paiQianTime <= 60)
                {
                    paiQianTime = 60;
                }

                // A Time of -1 is treated as unavailable: dispatch is disabled and no duration is
                // stored.
                if (TimeGetter.Instance.Time == -1)
                {
                    paiQianButton.interactable = false;
                    paiQianTimeText.text = "请连接网络！！";
                }
                else
                {
                    paiQianButton.interactable = true;
                    ShengChanDataModel.GetInstance().SetPaiQianTimes((long)paiQianTime);
                    paiQianTimeText.text = "派遣(耗时：" + TimeGetter.Instance.JiSuanTime((long)paiQianTime) + ")";
                }

            }
            else
            {
                paiQianButton.interactable = false;
                paiQianTimeText.text = "需要打败该关魔王";
            }
        }


    }

    /// <summary>
    /// A zero cost hides its display and counts as affordable. Otherwise the amount is shown
    /// through HumanReadableByteCount, and it turns red and marks the cost unaffordable when it
    /// exceeds stock.
    /// </summary>
    void GetWuZi(long m, long k)
    {
        if (m == 0)
        {
            muCaiGO.SetActive(false);
            muCaiBool = true;
        }
        else
        {
            muCaiGO.SetActive(true);
            wuZi_MuCai_Text.text = PlayerDataModel.HumanReadableByteCount(m);
            if (m > ShengChanDataModel.GetInstance().MuCaiShuLiang)
            {
                wuZi_MuCai_Text.color = Color.red;
                muCaiBool = false;
            }
            else
            {
                wuZi_MuCai_Text.color = Color.white;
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
            wuZi_KuangShi_Text.text = PlayerDataModel.HumanReadableByteCount(k);
            if (k > ShengChanDataModel.GetInstance().KuangShiShuLiang)
            {
                wuZi_KuangShi_Text.color = Color.red;
                kuangShiBool = false;
            }
            else
            {
                wuZi_KuangShi_Text.color = Color.white;
                kuangShiBool = true;
            }
        }

        
    }

    /// <summary>
    /// Reads the HpMax_JB entry for difficulty n into bossHP.
    /// </summary>
    void GetBossHP(int n)
    {
        bossHP = boss.HpMax_JB[n];
    }

    //开始派遣
    public void PaiQian()
    {
        KaiShiPaiQian();
    }

    void KaiShiPaiQian()
    {
        //材料都足够的前提下
        if (muCaiBool && kuangShiBool)
        {
            // Steps run in this order: count, deductions, state 1, UI lock, then the start time
            // under the key ZhaoMuDaTing reads. KaiShiTimeSpan then runs so ShiJianCha counts from
            // this moment.
            ShengChanDataModel.GetInstance().AddZhaoMuCiShu(ciShu);

            ShengChanDataModel.GetInstance().RemoveMuCaiShuLiang(wuZi_MuCai);
            ShengChanDataModel.GetInstance().RemoveKuangShiShuLiang(wuZi_KuangShi);
       

            TiShiManager.Instens.SetTiShi("派遣成功！");

            ShengChanDataModel.GetInstance().SetPaiQianZhuangTai(1);
            PanDuanZhuangTai();


            long a = TimeGetter.Instance.Time;
            PlayerPrefs.SetString("Time_PaiQian_Key", a.ToString());
            zhaoMuDaTing.KaiShiTimeSpan();

        }
        else
        {
            //不足给出提示
            TiShiManager.Instens.SetCuoWuTiShi("物资不足!!");
        }

    }

    public void QuXiaoPaiQian()
    {
        // Only opens the confirmation panel; QueRenQuXiao does the actual cancel.
        queRenTiShiGO.SetActive(true);

    }

    public void CloseQuXiaoUI()
    {
        queRenTiShiGO.SetActive(false);
    }

    public void QueRenQuXiao()
    {
        CloseQuXiaoUI();
        // Returns to state 0; the materials deducted at dispatch are not given back here.
        ShengChanDataModel.GetInstance().SetPaiQianZhuangTai(0);
        PanDuanZhuangTai();

    }

    //收获
    public void PaiQianWanCheng()
    {

        //50关
        if (guanKa == 49)
        {
            // Level 49 rolls once per run at the chosen difficulty's rate and counts successes, so
            // 5 runs at 0.4 give between 0 and 5. Random.Range with floats includes both ends, so
            // a rate of 1 always succeeds.
            int s = 0;
            for (int i = 0; i < ciShu; i++)
            {
                if (Random.Range(0.0f, 1.0f) <= (nanDu == 0 ? boss.DiaoLuoGaiLv00 : boss.DiaoLuoGaiLv01))
                {
                    s += 1;
                }
            }

            if(s > 0)
            {
                diaoLuoSiLiao.GetComponent<JiangLiEXPandZS>().JiangLiSiLiaoShuLiang(s);
                diaoLuoSiLiao.SetActive(true);
            }
            else
            {
                diaoLuoSiLiao.SetActive(false);
            }
        }
        else
        {
            // This relies on guanKa, nanDu and ciShu still matching the dispatched run;
            // PanDuanZhuangTai disables the selectors in states 1 and 2.
            switch (nanDu)
            {
                //普通
                case 0:

                    for (int i = 0; i < boss.DiaoLuo00.Length; i++)
                    {
                        // Each drop is rolled ciShu times. A nonzero count shows the slot with
                        // "+count" and is passed to LevelUP, so diaoLuoZhuangBei needs a slot for
                        // every drop.
                        int s = 0;
                        for (int j = 0; j < ciShu; j++)
                        {
                            if (Random.Range(0.0f, 1.0f) <= boss.DiaoLuoGaiLv00)
                            {
                                s += 1;
                            }
                        }

                        if (s > 0)
                        {
                            diaoLuoZhuangBei[i].SetActive(true);
                            diaoLuoZhuangBei[i].GetComponent<Image>().sprite = boss.DiaoLuo00[i].ZhuangBeiSprite;
                            diaoLuoZhuangBei[i].transform.Find("Name/Name_Text").GetComponent<Text>().text
                                = boss.DiaoLuo00[i].ZhuangBeiName + "+" + s;

                            boss.DiaoLuo00[i].LevelUP(s);

                            // After leveling up, display mode 0 is used at level 1, mode 2 at or
                            // above LevelMax, and mode 1 otherwise.
                            if (boss.DiaoLuo00[i].Level == 1)
                            {
                                diaoLuoZhuangBei[i].GetComponent<ZhuangBeiXianShi>().SetXianShi(0);
                            }
                            else if (boss.DiaoLuo00[i].Level >= boss.DiaoLuo00[i].LevelMax)
                            {
                                diaoLuoZhuangBei[i].GetComponent<ZhuangBeiXianShi>().SetXianShi(2);
                            }
                            else
                            {
                                diaoLuoZhuangBei[i].GetComponent<ZhuangBeiXianShi>().SetXianShi(1);
                            }

                        }
                        else
                        {
                            diaoLuoZhuangBei[i].SetActive(false);
                        }
                    }

                    break;
                //精英
                case 1:

                    // Same steps as the normal case, using DiaoLuo01 and DiaoLuoGaiLv01.
                    for (int i = 0; i < boss.DiaoLuo01.Length; i++)
                    {
                        int s = 0;
                        for (int j = 0; j < ciShu; j++)
                        {
                            if (Random.Range(0.0f, 1.0f) <= boss.DiaoLuoGaiLv01)
                            {
                                s += 1;
                            }
                        }

                        if (s > 0)
                        {
                            diaoLuoZhuangBei[i].SetActive(true);
                            diaoLuoZhuangBei[i].GetComponent<Image>().sprite = boss.DiaoLuo01[i].ZhuangBeiSprite;
                            diaoLuoZhuangBei[i].transform.Find("Name/Name_Text").GetComponent<Text>().text
                                = boss.DiaoLuo01[i].ZhuangBeiName + "+" + s;


                            boss.DiaoLuo01[i].LevelUP(s);

                            if (boss.DiaoLuo01[i].Level == 1)
                            {
                                diaoLuoZhuangBei[i].GetComponent<ZhuangBeiXianShi>().SetXianShi(0);
                            }
                            else if (boss.DiaoLuo01[i].Level >= boss.DiaoLuo01[i].LevelMax)
                            {
                                diaoLuoZhuangBei[i].GetComponent<ZhuangBeiXianShi>().SetXianShi(2);
                            }
                            else
                            {
                                diaoLuoZhuangBei[i].GetComponent<ZhuangBeiXianShi>().SetXianShi(1);
                            }
                        }
                        else
                        {
                            diaoLuoZhuangBei[i].SetActive(false);
                        }
                    }


                    break;
            }

            //除了第50关特殊处理之外都不掉落
            diaoLuoSiLiao.SetActive(false);
        }
            

        // Shows the results, returns to state 0 and schedules the close after 6 seconds. Invoke
        // finds ClosePaiQianWanCheng by name, so renaming that method stops the close.
        paiQianChengGongUI.SetActive(true);
        ShengChanDataModel.GetInstance().SetPaiQianZhuangTai(0);
        PanDuanZhuangTai();
        Invoke("ClosePaiQianWanCheng", 6.0f);
    }

    public void ClosePaiQianWanCheng()
    {
        paiQianChengGongUI.SetActive(false);
        diaoLuoEXP.SetActive(false);
        diaoLuoSiLiaoGO.SetActive(false);
        for (int i = 0; i< diaoLuoZhuangBei.Length; i++)
        {
            diaoLuoZhuangBei[i].SetActive(false);
        }
    }




    /// <summary>
    /// State 0 unlocks every selector and shows the dispatch button; 1 locks them and shows cancel
    /// with the time left; 2 locks them and shows collect. Any other value leaves the UI unchanged.
    /// </summary>
    void PanDuanZhuangTai()
    {
        switch (ShengChanDataModel.GetInstance().PaiQianZhuangTai)
        {
            case 0:
                xuanGuanButton_L.interactable = true;
                xuanGuanButton_R.interactable = true;

                xuanZeCiShuButton_L.interactable = true;
                xuanZeCiShuButton_R.interactable = true;
                xuanZeCiShuButton_L_01.interactable = true;
                xuanZeCiShuButton_R_01.interactable = true;
                
              
                xuanZeRenKouButton_L.interactable = true;
                xuanZeRenKouButton_R.interactable = true;

                xuanZeRenKouButton_L_01.interactable = true;
                xuanZeRenKouButton_R_01.interactable = true;

                button_NanDu00.interactable = true;
                button_NanDu01.interactable = true;

                wuZiGO.SetActive(true);
                tiShiGO.SetActive(false);

                paiQianButton.gameObject.SetActive(true);
                quXiaoButton.gameObject.SetActive(false);
                shouHuoButton.gameObject.SetActive(false);

                break;
            case 1:
                xuanGuanButton_L.interactable = false;
                xuanGuanButton_R.interactable = false;
                xuanZeCiShuButton_L.interactable = false;
                xuanZeCiShuButton_R.interactable = false;
                xuanZeCiShuButton_L_01.interactable = false;
                xuanZeCiShuButton_R_01.interactable = false;

                xuanZeRenKouButton_L.interactable = false;
                xuanZeRenKouButton_R.interactable = false;
                xuanZeRenKouButton_L_01.interactable = false;
                xuanZeRenKouButton_R_01.interactable = false;


                button_NanDu00.interactable = false;
                button_NanDu01.interactable = false;

                wuZiGO.SetActive(false);
                tiShiGO.SetActive(true);

                if (TimeGetter.Instance.Time == -1)
                {
                    tiShiText.text = "请连接网络！！";
                }
                else
                {
                    // ShiJianCha comes from ZhaoMuDaTing, which recomputes it every frame while
                    // the state is 1.
                    tiShiText.text = "正在派遣中，请等待:" + TimeGetter.Instance.JiSuanTime(zhaoMuDaTing.ShiJianCha);
                }
                paiQianButton.gameObject.SetActive(false);
                quXiaoButton.gameObject.SetActive(true);
                shouHuoButton.gameObject.SetActive(false);
                break;
            case 2:
                xuanGuanButton_L.interactable = false;
                xuanGuanButton_R.interactable = false;

                xuanZeCiShuButton_L.interactable = false;
                xuanZeCiShuButton_R.interactable = false;
                xuanZeCiShuButton_L_01.interactable = false;
                xuanZeCiShuButton_R_01.interactable = false;

                xuanZeRenKouButton_L.interactable = false;
                xuanZeRenKouButton_R.interactable = false;
                xuanZeRenKouButton_L_01.interactable = false;
                xuanZeRenKouButton_R_01.interactable = false;

                button_NanDu00.interactable = false;
                button_NanDu01.interactable = false;

                wuZiGO.SetActive(false);
                tiShiGO.SetActive(true);
                tiShiText.text = "派遣完成！！";

                paiQianButton.gameObject.SetActive(false);
                quXiaoButton.gameObject.SetActive(false);
                shouHuoButton.gameObject.SetActive(true);
                break;
        }
    }

    public void OpenCloseShuoMingUI(bool b)
    {
        shuoMingGO.SetActive(b);
    }
    
    // Start is called before the first frame update
    void Start()
    {
        // Init must run first because PanDuanZhuangTai, called from Update, uses tiShiText and
        // zhaoMuDaTing.
        Init();

        // The stored level must be at least 1 here, since it indexes SuoYouBoss without a clamp.
        guanKa = ShengChanDataModel.GetInstance().LevelID_PaiQian;
        nanDu = ShengChanDataModel.GetInstance().LevelNanDu_PaiQian;
        ciShu = ShengChanDataModel.GetInstance().CiShu_PaiQian;

        // The stored count can exceed the current cap when the bonus is now lower, so it is cut to
        // CiShuMax.
        if(ciShu > CiShuMax)
        {
            ciShu = CiShuMax;
        }

        boss = BossPool.Instens.SuoYouBoss[guanKa - 1];
        SetWuZiAndText(nanDu);
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilding every frame keeps the costs, affordability flags, state controls and time
        // left up to date.
        SetWuZiAndText(nanDu);
        PanDuanZhuangTai();

        PanDuanYanSe();
    
    }

    void PanDuanYanSe()
    {
        // The selected difficulty's button is drawn white and the other grey; any other nanDu
        // leaves the colors as they are.
        if(nanDu == 0)
        {
            button_NanDu00.GetComponent<Image>().color = Color.white;
            button_NanDu01.GetComponent<Image>().color = Color.grey;
        }
        else if(nanDu == 1)
        {
            button_NanDu00.GetComponent<Image>().color = Color.grey;
            button_NanDu01.GetComponent<Image>().color = Color.white;
        }
    }


    //关联
    void Init()
    {
        xuanZeGuanKa = xuanZeGuanKaGO.GetComponent<XuanZeGuanKa>();
        zhaoMuDaTing = zhaoMuDaTingGO.GetComponent<ZhaoMuDaTing>();
        // tiShiText is the Text on the child named Text under tiShiGO.
        tiShiText = tiShiGO.transform.Find("Text").GetComponent<Text>();
    }


  
}
