/*
 * Drives the on-screen side of a timed envelope event whose timing and reward values live in
 * HongBaoYuManager. Start launches GetHuoDong, which downloads a '#'-separated response, checks
 * the app version, hands the JSON config to the manager and then calls HuoDongStart to load saved
 * state and set isHuoDong. Until isHuoDong is true, Update does nothing. After that it refreshes
 * the countdown texts each frame and calls FaHongBao whenever the manager's NextTime is reached.
 * Opening an envelope goes through OpenHongBao, which pays rewards into several player data
 * singletons and reports each amount back to the manager's tallies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 红包雨视图
/// </summary>
public class HongBaoYuView : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector or, if left empty, taken from this GameObject in Awake; every
    /// method here reads timing and reward values from it.
    /// </summary>
    public HongBaoYuManager hongBaoYuManager;
    /// <summary>
    /// Stays false until HuoDongStart runs, which only happens after a successful download and
    /// version check; it gates all work in Update.
    /// </summary>
    private bool isHuoDong = false;
    /// <summary>
    /// Endpoint fetched once by GetHuoDong when Start runs.
    /// </summary>
    private const string huoDongDiZhiStr = "https://huodong.example/HuoDong/QiQiuHuoDong";

    public GameObject tiShiIconGO;
    public GameObject tiShiUI01;
    public GameObject tiShiUI02;
    public GameObject hongBaoUI;
    public GameObject nextTiShiUI;

    public GameObject yanHuaGO;

    #region 红包活动文本
    public Text tiShiText;
    public Text zhuFuYuText;
    public Text hongBaoBiaoTi;
    public Text hongBaoShuText;
    public Text nextTiShiText;
    public Text huoDongNeiRongText;
    /// <summary>
    /// Closing line of the congratulation text, chosen by envelope level in OpenPuTongHongBao; if
    /// the level is not 1, 2 or 3 it keeps whatever value it had before.
    /// </summary>
    private string kaiXinStr;
    #endregion

    #region 红包图标
    public Sprite[] hongBaoIconSprite;
    public Image hongBaoIconImage;
    #endregion
    public Image huoDongIcon;// 活动闯关图标

    /// <summary>
    /// Two gem icon slots used only by case 5 of OpenPuTongHongBao, which shows one or both of them
    /// in place of hongBaoIconImage.
    /// </summary>
    public BaoShiIconClass baoshi01;
    public BaoShiIconClass baoshi02;

    /// <summary>
    /// Shown only when a reward is replaced by diamonds because the matching system is still
    /// locked; OpenPuTongHongBao hides it first so an earlier notice does not linger.
    /// </summary>
    public Text daiTiText;

    #region 红包动画
    /// <summary>
    /// Receives the DaiJi trigger when an envelope is opened and a HongBao_01 to HongBao_04 trigger
    /// when one is released; FaHongBao also rescales its RectTransform.
    /// </summary>
    public Animator hongBaoDongHua;
    #endregion
    /// <summary>
    /// Chooses which hint panel to pass to OpenCloseUI: tiShiUI02 once OverTime has passed or while
    /// IsKaiShi is true, otherwise tiShiUI01.
    /// </summary>
    public void OpenHongBaoTiShiUI()
    {
        if (TimeGetter.Instance.Time > hongBaoYuManager.OverTime)
        {
            XuanZeGuanKa.Instens.OpenCloseUI(tiShiUI02);
        }
        else
        {
            if (hongBaoYuManager.IsKaiShi)
            {
                XuanZeGuanKa.Instens.OpenCloseUI(tiShiUI02);
            }
            else
            {
                XuanZeGuanKa.Instens.OpenCloseUI(tiShiUI01);
            }
        }

    }
    /// <summary>
    /// Entry point for a click on a released envelope; IsChaoJiHongBao selects the super path,
    /// which pays a fixed reward instead of rolling a random one.
    /// </summary>
    public void OpenHongBao()
    {
        if (hongBaoYuManager.IsChaoJiHongBao)
        {
            OpenChaoJiHongBao();
        }
        else
        {
            OpenPuTongHongBao();
        }
    }


    #region 开红包
    /// <summary>
    /// 打开普通红包
    /// </summary>
    private void OpenPuTongHongBao()
    {
        daiTiText.gameObject.SetActive(false);
        // Counts the opened envelope in the manager before any reward is rolled.
        hongBaoYuManager.AddGeShu();
        hongBaoUI.SetActive(true);
        hongBaoDongHua.SetTrigger("DaiJi");
        // The int overload's upper bound is exclusive, so iconID runs from 0 to Length - 1; for
        // example, 8 sprites give 0..7 and every case below can be hit, while extra sprites fall
        // to the default diamond branch.
        int iconID = UnityEngine.Random.Range(0, hongBaoIconSprite.Length);
        int beiShu;
        // beiShu doubles every amount when IsHuangJin is set. The texts then show the single
        // amount with an x2 suffix, so 30 diamonds display as +30x2 while 60 are added.
        if (ShengMingShuDate.GetIntance().IsHuangJin)
        {
            beiShu = 2;
        }
        else
        {
            beiShu = 1;
        }

        // Level 1, 2 or 3 sets the title prefix and kaiXinStr; FaHongBao uses the same level as
        // the envelope's scale factor.
        switch (hongBaoYuManager.HongBaoLevel)
        {
            case 1:
                hongBaoBiaoTi.text = "迷你" + hongBaoYuManager.HuoDongName;
                kaiXinStr = "有点开心～";
                break;
            case 2:
                hongBaoBiaoTi.text = "好大" + hongBaoYuManager.HuoDongName;
                kaiXinStr = "好开心～";
                break;
            case 3:
                hongBaoBiaoTi.text = "超级" + hongBaoYuManager.HuoDongName;
                kaiXinStr = "超级开心～";
                break;
        }

        zhuFuYuText.text = "恭喜 " + PlayerData.GetInstance().XianShiName + "\n抢到了" + hongBaoYuManager.HuoDongName + "\n" + kaiXinStr;

        hongBaoIconImage.sprite = hongBaoIconSprite[iconID];

        // Index meaning follows the sprite order: 0 ZuanShi, 1 ChongWu, 2 JinHuaShi, 3 OuQi, 4
        // FeiQi, 5 BaoShi, 6 BaoShi fragments, 7 MoShi; icon 0 is also reused for every diamond
        // substitute.
        switch (iconID)
        {
            case 0://钻石
                hongBaoIconImage.gameObject.SetActive(true);
                baoshi01.gameObject.SetActive(false);
                baoshi02.gameObject.SetActive(false);
                // Amounts come from the manager cast to int. Each one goes both to the player's
                // balance and, through the manager's matching Add call, to the event's running
                // total; the other branches keep this same pair of calls.
                int zuanShi = (int)hongBaoYuManager.JiangLi_ZuanShi;
                PlayerDataModel.GetInstance().AddZuanShi(zuanShi * beiShu);
                hongBaoYuManager.AddZuanShi(zuanShi * beiShu);
                hongBaoShuText.text = (beiShu == 2 ? "+" + zuanShi + "x2" : "+" + zuanShi);
                TiShiManager.Instens.SetTiShi("恭喜获得 钻石+ " + zuanShi * beiShu);
                break;
            case 1://宠物
                hongBaoIconImage.gameObject.SetActive(true);
                baoshi01.gameObject.SetActive(false);
                baoshi02.gameObject.SetActive(false);
                // Pets need GuanKaLevel above 49, that is 50 or more; below that, ZuanShiDaiTi
                // pays diamonds instead.
                if (PlayerDataModel.GetInstance().GuanKaLevel > 49)
                {
                    // One draw per multiplier, each picking a random entry from KeZhuaChongWu. A
                    // draw is skipped when that list is empty, so a doubled envelope can grant
                    // zero, one or two pets.
                    for (int i = 0; i < beiShu; i++)
                    {
                        if (ChongWuPool.Instens.KeZhuaChongWu.Count > 0)
                        {
                            ChongWuClass chongWuClass = ChongWuPool.Instens.KeZhuaChongWu[UnityEngine.Random.Range(0, ChongWuPool.Instens.KeZhuaChongWu.Count)];
                            // 允许抓捕宠物列表
                            ChongWuPool.Instens.ZhuBuChengGong(chongWuClass);
                            hongBaoYuManager.AddChongWu(1);
                            TiShiManager.Instens.SetTiShi("恭喜获得 宠物：" + chongWuClass.CWName);
                        }
                    }
                    hongBaoShuText.text = (beiShu == 2 ? "+" + 1 + "x2" : "+" + 1);
                }
                else
                {
                    daiTiText.gameObject.SetActive(true);
                    daiTiText.text = "您抽到了宠物，但是没有解锁宠物系统，用钻石代替！";
                    ZuanShiDaiTi(beiShu);
                }
                break;
            case 2://进化石
                hongBaoIconImage.gameObject.SetActive(true);
                baoshi01.gameObject.SetActive(false);
                baoshi02.gameObject.SetActive(false);
                if (PlayerDataModel.GetInstance().GuanKaLevel > 49)
                {
                    // Range(1, 7) yields 1 to 6, so ShuXing value 0 is never chosen; the displayed
                    // name comes from ShuXingString plus a suffix.
                    ShuXing jinHuaShiShuXing = (ShuXing)UnityEngine.Random.Range(1, 7);
                    string jinHuaShiName = PlayerDataModel.GetInstance().ShuXingString(jinHuaShiShuXing) + "之石";
                    int jinHuaShiJiangLi = (int)hongBaoYuManager.JiangLi_JinHuaShi;

                    PlayerDataModel.GetInstance().AddJinHuaShi(jinHuaShiShuXing, jinHuaShiJiangLi * beiShu);
                    hongBaoYuManager.AddJinHuaShi(jinHuaShiJiangLi * beiShu);
                    hongBaoShuText.text = (beiShu == 2 ? "+" + jinHuaShiJiangLi + "x2" : "+" + jinHuaShiJiangLi);

                    TiShiManager.Instens.SetTiShi("恭喜获得 " + jinHuaShiName + "+" + jinHuaShiJiangLi*beiShu);
                }
                else
                {
                    daiTiText.gameObject.SetActive(true);
                    daiTiText.text = "您抽到了进化石，但是没有解锁该系统，用钻石代替！";
                    ZuanShiDaiTi(beiShu);
                }
                break;
            case 3://欧气
                hongBaoIconImage.gameObject.SetActive(true);
                baoshi01.gameObject.SetActive(false);
                baoshi02.gameObject.SetActive(false);
                int ouQi = (int)hongBaoYuManager.JiangLi_OuQi;
                PlayerDataModel.GetInstance().AddOuQiShu(ouQi * beiShu);
                hongBaoYuManager.AddOuQi(ouQi * beiShu);
                hongBaoShuText.text = (beiShu == 2 ? "+" + ouQi + "x2" : "+" + ouQi);
                TiShiManager.Instens.SetTiShi("恭喜获得 欧气+ " + ouQi * beiShu);
                break;
            case 4://非气
                hongBaoIconImage.gameObject.SetActive(true);
                baoshi01.gameObject.SetActive(false);
                baoshi02.gameObject.SetActive(false);
                int feiQi = (int)hongBaoYuManager.JiangLi_FeiQi;
                PlayerDataModel.GetInstance().AddFeiQiShu(feiQi * beiShu);
                hongBaoYuManager.AddFeiQi(feiQi * beiShu);
                hongBaoShuText.text = (beiShu == 2 ? "+" + feiQi + "x2" : "+" + feiQi);
                TiShiManager.Instens.SetTiShi("恭喜获得 非气+ " + feiQi * beiShu);
                break;
            case 5://宝石
                // BaoShi and its fragments unlock above GuanKaLevel 20, a lower threshold than
                // pets and JinHuaShi.
                if (PlayerDataModel.GetInstance().GuanKaLevel > 20)
                {
                    // With beiShu 2, JiangLi_BaoShi is read twice, once per slot, and each gem is
                    // added and announced on its own.
                    hongBaoYuManager.AddBaoShi(beiShu);
                    if (beiShu == 1)
                    {
                        ShenQiBaoShiClass baoShi = (ShenQiBaoShiClass)hongBaoYuManager.JiangLi_BaoShi;
                        hongBaoIconImage.gameObject.SetActive(false);
                        baoshi01.gameObject.SetActive(true);
                        baoshi01.SetBaoShiIcon(baoShi);
                        baoshi02.gameObject.SetActive(false);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi);
                        TiShiManager.Instens.SetTiShi("恭喜获得 " + ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi));
                    }
                    else if (beiShu == 2)
                    {
                        ShenQiBaoShiClass baoShi01 = (ShenQiBaoShiClass)hongBaoYuManager.JiangLi_BaoShi;
                        ShenQiBaoShiClass baoShi02 = (ShenQiBaoShiClass)hongBaoYuManager.JiangLi_BaoShi;
                        hongBaoIconImage.gameObject.SetActive(false);
                        this.baoshi01.gameObject.SetActive(true);
                        this.baoshi01.SetBaoShiIcon(baoShi01);
                        this.baoshi02.gameObject.SetActive(true);
                        this.baoshi02.SetBaoShiIcon(baoShi02);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi01);
                        ShenQiBaoShiDateModel.Instens.AddBaoShi(baoShi02);
                        TiShiManager.Instens.SetTiShi("恭喜获得 " + ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi01));
                        TiShiManager.Instens.SetTiShi("恭喜获得 " + ShenQiBaoShiDateModel.Instens.GetBaoShiName(baoShi02));
                    }
                }
                else
                {
                    hongBaoIconImage.gameObject.SetActive(true);
                    baoshi01.gameObject.SetActive(false);
                    baoshi02.gameObject.SetActive(false);
                    daiTiText.gameObject.SetActive(true);
                    daiTiText.text = "您抽到了宝石，但是没有解锁该系统，用钻石代替！";
                    ZuanShiDaiTi(beiShu);
                }

                break;
            case 6://宝石碎片
                hongBaoIconImage.gameObject.SetActive(true);
                baoshi01.gameObject.SetActive(false);
                baoshi02.gameObject.SetActive(false);
                if (PlayerDataModel.GetInstance().GuanKaLevel > 20)
                {
                    int baoSuiPian = (int)hongBaoYuManager.JingLi_BaoShiSuiPian;
                    ShenQiBaoShiDateModel.Instens.AddBaoShiSuiPian((ulong)(baoSuiPian * beiShu));
                    hongBaoYuManager.AddBaoShiSuiPian(baoSuiPian * beiShu);
                    hongBaoShuText.text = (beiShu == 2 ? "+" + baoSuiPian + "x2" : "+" + baoSuiPian);

                    TiShiManager.Instens.SetTiShi("恭喜获得 宝石碎片+" + baoSuiPian * beiShu);
                }
                else
                {
                    daiTiText.gameObject.SetActive(true);
                    daiTiText.text = "您抽到了宝石碎片，但是没有解锁该系统，用钻石代替！";
                    ZuanShiDaiTi(beiShu);
                }
                break;
            case 7://魔石
                hongBaoIconImage.gameObject.SetActive(true);
                baoshi01.gameObject.SetActive(false);
                baoshi02.gameObject.SetActive(false);
                // MoShi unlocks on the TongGuan counter of the boss at index 48 of SuoYouBoss, the
                // same check MoShiJiNengButton uses.
                if (BossPool.Instens.SuoYouBoss[48].TongGuan>0)
                {
                    int moShi = (int)hongBaoYuManager.JiangLi_MoShi;
                    MoShiKuManager.Instens.AddMoShiShuLiang(moShi * beiShu);
                    hongBaoYuManager.AddMoShi(moShi * beiShu);
                    hongBaoShuText.text = (beiShu == 2 ? "+" + moShi + "x2" : "+" + moShi);

                    TiShiManager.Instens.SetTiShi("恭喜获得 魔石+" + moShi * beiShu);
                }
                else
                {
                    daiTiText.gameObject.SetActive(true);
                    daiTiText.text = "您抽到了魔石，但是没有解锁该系统，用钻石代替！";
                    ZuanShiDaiTi(beiShu);
                }
                break;
            default://钻石奖励
                hongBaoIconImage.gameObject.SetActive(true);
                baoshi01.gameObject.SetActive(false);
                baoshi02.gameObject.SetActive(false);
                int zuan = (int)hongBaoYuManager.JiangLi_ZuanShi;
                PlayerDataModel.GetInstance().AddZuanShi(zuan * beiShu);
                hongBaoYuManager.AddZuanShi(zuan * beiShu);
                hongBaoShuText.text = (beiShu == 2 ? "+" + zuan + "x2" : "+" + zuan);
                TiShiManager.Instens.SetTiShi("恭喜获得 钻石+ " + zuan * beiShu);
                break;
        }




    }
    /// <summary>
    /// Diamond substitute for locked rewards: pays MoRenZuanShi times beiShu and swaps the icon to
    /// sprite 0. For example, MoRenZuanShi 50 with beiShu 2 adds 100 and shows +50x2. Callers show
    /// daiTiText themselves.
    /// </summary>
    private void ZuanShiDaiTi(int beiShu)
    {
        int zuanShi = hongBaoYuManager.MoRenZuanShi*beiShu;
        hongBaoIconImage.sprite = hongBaoIconSprite[0];
        PlayerDataModel.GetInstance().AddZuanShi(zuanShi);
        hongBaoYuManager.AddZuanShi(zuanShi);
        hongBaoShuText.text = (beiShu == 2 ? "+" + hongBaoYuManager.MoRenZuanShi + "x2" : "+" + hongBaoYuManager.MoRenZuanShi);
        TiShiManager.Instens.SetTiShi("恭喜获得 钻石+ " + zuanShi);
    }


    /// <summary>
    /// 打开超级红包
    /// </summary>
    private void OpenChaoJiHongBao()
    {
        // Claims the super envelope in the manager before any reward is paid; Update's second
        // release check reads IsLingQuChaoJiHongBao.
        hongBaoYuManager.LingQuChaoJiHongBao();
        hongBaoYuManager.AddGeShu();
        hongBaoUI.SetActive(true);
        hongBaoDongHua.SetTrigger("DaiJi");
        int beiShu;
        if (ShengMingShuDate.GetIntance().IsHuangJin)
        {
            beiShu = 2;
        }
        else
        {
            beiShu = 1;
        }
        hongBaoBiaoTi.text = "究极" + hongBaoYuManager.HuoDongName;
        zhuFuYuText.text = "恭喜 " + PlayerData.GetInstance().XianShiName + "\n你抢到了超级" + hongBaoYuManager.HuoDongName + "\n无比开心～\n感谢参与，么么哒～";

        hongBaoIconImage.sprite = hongBaoIconSprite[0];
        int moRenZuanShi = 0;
        // At GuanKaLevel 50 or more, the fixed pet SuoYouChongWu[ChongWuID] is caught and no
        // substitute is added. Otherwise MoRenZuanShi is added on top of the diamond reward.
        if (PlayerDataModel.GetInstance().GuanKaLevel > 49)
        {
            moRenZuanShi = 0;
            hongBaoYuManager.AddChongWu(1);
            ChongWuClass chongWu = new ChongWuClass();
            chongWu = ChongWuPool.Instens.SuoYouChongWu[hongBaoYuManager.ChongWuID];
            ChongWuPool.Instens.ZhuBuChengGong(chongWu);
            TiShiManager.Instens.SetTiShi("恭喜获得 活动绝版宠物: " + chongWu.ChongWuName[0]);
            daiTiText.gameObject.SetActive(false);
        }
        else
        {
            moRenZuanShi = hongBaoYuManager.MoRenZuanShi;
            daiTiText.gameObject.SetActive(true);
            daiTiText.text = "您没有解锁宠物系统，所以不能获得绝版宠物！用钻石代替！";
        }
        // Example: ZhongJiJiangLi 500, moRenZuanShi 50 and beiShu 2 give (500 + 50) * 2 = 1100
        // diamonds, and the text reads +500x2 +50x2. With the pet granted and beiShu 1, the text
        // is just +500.
        int zuan = (hongBaoYuManager.ZhongJiJiangLi+moRenZuanShi) * beiShu;

        PlayerDataModel.GetInstance().AddZuanShi(zuan);
        hongBaoYuManager.AddZuanShi(zuan);

        hongBaoShuText.text = (beiShu == 2 ? "+" + hongBaoYuManager.ZhongJiJiangLi + "x2" + (moRenZuanShi > 0 ? " +" + moRenZuanShi + "x2" : string.Empty) : "+" + hongBaoYuManager.ZhongJiJiangLi + (moRenZuanShi > 0 ? " +" + moRenZuanShi : string.Empty));
        TiShiManager.Instens.SetTiShi("恭喜获得 钻石+ " + zuan);

    }
    #endregion
    #region 红包活动方法
    /// <summary>
    /// Releases an envelope by announcing it, scaling the animation by HongBaoLevel or by 3 for the
    /// super envelope, and firing a random trigger before calling HongBaoFei. Update calls this in
    /// every frame in which its NextTime check holds.
    /// </summary>
    private void FaHongBao()
    {

        TiShiManager.Instens.SetTiShi("注意！" + hongBaoYuManager.HuoDongName + " 出现啦～");

        Vector3 suoFangBi = new Vector3();
        if (hongBaoYuManager.IsChaoJiHongBao)
        {
            suoFangBi = new Vector3(3, 3, 1);
        }
        else
        {
            int hongBaoLevel = hongBaoYuManager.HongBaoLevel;
            suoFangBi = new Vector3(hongBaoLevel, hongBaoLevel, 1);
        }
        hongBaoDongHua.gameObject.GetComponent<RectTransform>().localScale = suoFangBi;

        // Range(1, 5) gives 1 to 4 and the 00 format pads it, producing trigger names HongBao_01
        // to HongBao_04 that must exist in the Animator.
        int hongBaoDaXiao = UnityEngine.Random.Range(1, 5);
        hongBaoDongHua.SetTrigger("HongBao_" + hongBaoDaXiao.ToString("00"));

        hongBaoYuManager.HongBaoFei();
    }

    #endregion

    void Awake()
    {
        // Fallback lookup on the same GameObject; without either source, every later call on
        // hongBaoYuManager would throw.
        if (hongBaoYuManager == null)//没有赋值的情况下
        {
            hongBaoYuManager = gameObject.GetComponent<HongBaoYuManager>();
        }
    }
    void Start()
    {
        // The event stays idle until this request finishes, because only GetHuoDong leads to
        // HuoDongStart.
        StartCoroutine(GetHuoDong());
    }
    /// <summary>
    /// 获取活动数据
    /// </summary>
    private void HuoDongStart()
    {
        // Load runs after PeiZhiHuoDong has applied the downloaded config, and isHuoDong is set
        // only afterwards, so Update never reads an unconfigured manager.
        hongBaoYuManager.Load();
        isHuoDong = true;
        Debug.Log(TimeGetter.Instance.ZhuanHuanRiQi(hongBaoYuManager.StartTime));
        // Past ChaoJiOverTime the whole view is turned off. Between YuGaoTime and StartTime, the
        // announcement opens only while IsTiShiHuoDong is false.
        if (TimeGetter.Instance.Time > hongBaoYuManager.ChaoJiOverTime)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            if (TimeGetter.Instance.Time >= hongBaoYuManager.YuGaoTime && TimeGetter.Instance.Time <= hongBaoYuManager.StartTime && !hongBaoYuManager.IsTiShiHuoDong)
            {
                // Invoke finds the method by name, so renaming OpenHuoDongTiShi breaks this
                // delayed call without a compile error.
                Invoke("OpenHuoDongTiShi", 0.5f);
            }
        }
    }

    /// <summary>
    /// 打开红包活动提示
    /// </summary>
    private void OpenHuoDongTiShi()
    {
        tiShiUI01.SetActive(true);
        // Paired with the IsTiShiHuoDong check in HuoDongStart that decides whether this
        // announcement is scheduled.
        hongBaoYuManager.TiShiHuoDong();
    }


    void Update()
    {
        if (isHuoDong)
        {
            // Before YuGaoTime the icon stays hidden; from then on, the icon, text and envelope
            // sprites are copied from the manager every frame.
            if (TimeGetter.Instance.Time >= hongBaoYuManager.YuGaoTime)
            {
                tiShiIconGO.SetActive(true);
                huoDongIcon.sprite = hongBaoYuManager.HuoDongIcon;
                huoDongNeiRongText.text = hongBaoYuManager.huoDongNeiRong;

                hongBaoDongHua.gameObject.GetComponent<HongBaoImageDongHua>().HongBaoSprites = hongBaoYuManager.hongBaoSprites;

                if (TimeGetter.Instance.Time <= hongBaoYuManager.OverTime)
                {
                    // Bounds are inclusive, so at exactly StartTime the countdown-to-start branch
                    // still runs. Differences are divided by 1000 before JiSuanTime formats them,
                    // so a gap of 90000 becomes 90.
                    if (TimeGetter.Instance.Time >= hongBaoYuManager.YuGaoTime && TimeGetter.Instance.Time <= hongBaoYuManager.StartTime)
                    {//活动未开始

                        string bengKaiShi = TimeGetter.Instance.JiSuanTime((hongBaoYuManager.StartTime - TimeGetter.Instance.Time) / 1000);
                        tiShiText.text = bengKaiShi + "后开始";

                        nextTiShiUI.SetActive(false);
                    }
                    else
                    {//活动中
                        string huoDongOverTime = TimeGetter.Instance.JiSuanTime((hongBaoYuManager.OverTime - TimeGetter.Instance.Time) / 1000);
                        tiShiText.text = huoDongOverTime + "后结束";

                        nextTiShiUI.SetActive(true);
                        nextTiShiText.text = "下一个" + TimeGetter.Instance.JiSuanTime((hongBaoYuManager.NextTime - TimeGetter.Instance.Time) / 1000) + "后出现";
                    }
                }
                else
                {
                    tiShiText.text = "已经结束";
                    nextTiShiUI.SetActive(false);
                }
            }
            else
            {

                tiShiIconGO.SetActive(false);
            }



            // Both release checks compare against NextTime; when IsKaiShi and IsChaoJiHongBao are
            // both true, FaHongBao can run twice in one frame.
            if (hongBaoYuManager.IsKaiShi && TimeGetter.Instance.Time >= hongBaoYuManager.NextTime)
            {//活动开始的情况下，如果时间到了一个红包时间，那么就发红包。
                FaHongBao();
            }
            if (hongBaoYuManager.IsChaoJiHongBao && !hongBaoYuManager.IsLingQuChaoJiHongBao && TimeGetter.Instance.Time >= hongBaoYuManager.NextTime)
            {
                FaHongBao();
            }


            // The fireworks object is shown whenever either the normal rain or the super envelope
            // flag is on.
            if (hongBaoYuManager.IsKaiShi || hongBaoYuManager.IsChaoJiHongBao)
            {
                yanHuaGO.SetActive(true);
            }
            else
            {
                yanHuaGO.SetActive(false);
            }

        }
    }
    IEnumerator GetHuoDong()
    {

        // The literal response 0 means no event; any other text is split on '#', with a version
        // string at index 0 and a JSON HuoDongPeiZhi at index 1.
        UnityEngine.Networking.UnityWebRequest uwr = UnityEngine.Networking.UnityWebRequest.Get(huoDongDiZhiStr);
        yield return uwr.SendWebRequest();
        // On HTTP or network errors nothing changes: the view stays active but isHuoDong stays
        // false, so Update does nothing.
        if (uwr.isHttpError || uwr.isNetworkError)
        {
            //活动不存在情况:网页打不开
        }
        else
        {
            if (uwr.downloadHandler.text != "0")
            {
                string[] strs = uwr.downloadHandler.text.Split(new char[] { '#' });

                // Versions are compared part by part as numbers, e.g. "1.2.10" is older than
                // "1.3.0".
                int banBenBiJiao = BanBenNeiRong.BiJiaoBanBen(Application.version, strs[0]);

                // A negative comparison deactivates the view; zero or positive configures the
                // manager and starts the event.
                if (banBenBiJiao >= 0)
                {
                    HuoDongPeiZhi huoDongPeiZhi = JsonUtility.FromJson<HuoDongPeiZhi>(strs[1]);
                    hongBaoYuManager.PeiZhiHuoDong(huoDongPeiZhi);

                    HuoDongStart();

                }
                else
                {
                    //活动不存在情况:无数据或当前版本不可用
                    this.gameObject.SetActive(false);
                }


            }
            else
            {
                //活动不存在情况:无数据或当前版本不可用
                this.gameObject.SetActive(false);
            }
        }
    }

}
