using System;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Home and production, dispatch, forging, the artifact, magic-stone skills, gems and the gem cave.
public class HomeForgeAndGemTests
{
    static PlayerDataModel Pdm => PlayerDataModel.GetInstance();
    static ShengChanDataModel Scdm => ShengChanDataModel.GetInstance();
    static ShenQiBaoShiDateModel Gems => ShenQiBaoShiDateModel.Instens;
    static string CuoWu() => TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text;
    static bool Toast(string s) => UnityEngine.Object.FindObjectsOfType<UI_TiShi>().Any(t => TestGame.Field<Text>(t, "tiShiText").text == s);
    static T On<T>(string name) where T : Component => Scenes.Object(name).GetComponent<T>();
    static void Press(object script, string button) => TestGame.Field<Button>(script, button).onClick.Invoke();

    // A player with a save of its own on this device, the server's clock known, on the map with the stage reached; the
    // save holds the wood and ore (the yard and the mine at level cangKu) and the diamonds; save writes more before it loads.
    static void Map(int stage, long muCai = 0, long kuangShi = 0, int zuanShi = 0, int cangKu = 0, Action save = null)
    {
        TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        ObscuredPrefs.SetInt("FaMuChangLevel_Key", cangKu);
        ObscuredPrefs.SetInt("KuangShiChangLevel_Key", cangKu);
        ObscuredPrefs.SetLong("MuCaiShuLiang_Key", muCai);
        ObscuredPrefs.SetLong("KuangShiShuLiang_Key", kuangShi);
        save?.Invoke();
        ShuJuDate.Instance.LoadGame();
        TestGame.Frames(31);
        Assert.True(Scdm.IsLoadOver);
        Pdm.SetLevel(stage);
        Pdm.AddZuanShi(zuanShi);
        TestGame.Load("Level_GuanKa");
        TestGame.Frames(1);
    }

    // A map panel opened by its button.
    static T Open<T>(string panel) where T : Component
    {
        XuanZeGuanKa.Instens.OpenCloseUI(Scenes.Object(panel));
        TestGame.Frames(1);
        return On<T>(panel);
    }

    // A gem of that colour (the bag of hero colour+1), grade, rarity and level, kept in its bag.
    static ShenQiBaoShiClass Gem(uint yanSe, uint pinJie, BaoShiXiYouDu xiYouDu, uint level = 1)
    {
        ShenQiBaoShiClass b = Gems.ZhiDingBaoShi(yanSe, pinJie, xiYouDu);
        b.baoShiLevel = level;
        Assert.True(Gems.AddBaoShi(b));
        return b;
    }

    // The home is built and raised (the next level costs 4000 wood and ore, refused while short); the lumber yard
    // is built for free and takes workers from the home's idle ones up to 2 per level, and gives them back.
    [Fact]
    public void HomeAndLumberYardBuiltAndWorkersAssignedUpToTheYardsPlaces()
    {
        Map(11);
        JiaYuanManager jiaYuan = Open<JiaYuanManager>("JiaYuanManager");
        jiaYuan.LeveUpJiaYuan();
        Assert.True(Toast("家园等级+1"));
        Assert.Equal(4, Scdm.RenKou_JiaYuan);
        Assert.Equal("闲置人口：4", jiaYuan.jiaYuanRenKou_KongXian.text);
        jiaYuan.LeveUpJiaYuan();
        Assert.Equal("物资不足!!", CuoWu());
        Assert.Equal(1, Scdm.JiaYuanLevel);

        ZiYuanUI_ShengChan faMu = Open<ZiYuanUI_ShengChan>("FaMuChangUI");
        faMu.AddYuanGong(1);
        Assert.Equal("宿舍人口已上限！！", CuoWu());
        Assert.Equal(0, Scdm.RenKou_FaMuChang);
        faMu.LevelUP();
        Assert.True(Toast("伐木场等级+1"));
        faMu.AddYuanGong(5);
        Assert.Equal(2, Scdm.RenKou_FaMuChang);
        Assert.Equal(2, Scdm.RenKou_JiaYuan);
        Assert.Equal("2/2", faMu.renKouFenPeiText.text);
        faMu.AddYuanGong(1);
        Assert.Equal("宿舍人口已上限！！", CuoWu());
        Assert.Equal(2, Scdm.RenKou_FaMuChang);
        faMu.RemoveYuanGong(5);
        Assert.Equal(0, Scdm.RenKou_FaMuChang);
        Assert.Equal(4, Scdm.RenKou_JiaYuan);
    }

    // From level 10 a building also costs diamonds (level/10*10); the yard's panel refuses while any of wood, ore
    // or diamonds is short and charges nothing, then charges all three and the map shows the new level.
    [Fact]
    public void LumberYardFromLevelTenAlsoCostsDiamonds()
    {
        Map(11, 500000, 200000, 9, 10);
        ShengChanManager faMu = Open<ShengChanManager>("ShengChanManager");
        Assert.Equal("10", TestGame.Field<GameObject>(faMu, "zuanShiGO").transform.Find("Text").GetComponent<Text>().text);
        faMu.LeveUpShengChan();
        Assert.Equal("物资不足!!", CuoWu());
        Assert.Equal(10, Scdm.FaMuChangLevel);
        Assert.Equal(500000, Scdm.MuCaiShuLiang);

        Pdm.AddZuanShi(1);
        TestGame.Frames(1);
        faMu.LeveUpShengChan();
        Assert.Equal(11, Scdm.FaMuChangLevel);
        Assert.Equal(0, Scdm.MuCaiShuLiang);
        Assert.Equal(0, Scdm.KuangShiShuLiang);
        Assert.Equal(0, Pdm.BaoShi);
        Assert.Equal("伐木场 等级:11", TestGame.Field<Text[]>(XuanZeGuanKa.Instens, "diTuJianZhuText")[1].text);
    }

    // The map sends troops to farm stage 2, whose demon king was beaten in 30 s: ten runs cost 80*2*10 wood and
    // 50*2*10 ore and take 30 s*20 a run; when the time is up the gear the boss drops rises by the runs that dropped it.
    [Fact]
    public void TroopsFarmABeatenStageAndBringTheDropsBack()
    {
        Map(5, 10000, 10000);
        Boss boss = BossPool.Instens.SuoYouBoss[1];
        boss.SetZuiSuTongGuan(30f);
        ZhuangBei zhuangBei = boss.DiaoLuo00[0];
        int level = zhuangBei.Level;

        XuanZeGuanKa.Instens.OpenPaiQianDaTing(2, 0);
        TestGame.Frames(1);
        ZhaoMuManager zhaoMu = TestGame.Live<ZhaoMuManager>();
        zhaoMu.AddCiShu(20);
        TestGame.Frames(1);
        Assert.Equal("第2关", zhaoMu.guanKaText.text);
        Assert.Equal("刷10次", zhaoMu.ciShuText.text);
        Assert.Equal("派遣(耗时：" + TimeGetter.Instance.JiSuanTime(6000) + ")", zhaoMu.paiQianTimeText.text);
        zhaoMu.PaiQian();
        Assert.True(Toast("派遣成功！"));
        Assert.Equal(10000 - 1600, Scdm.MuCaiShuLiang);
        Assert.Equal(10000 - 1000, Scdm.KuangShiShuLiang);
        TestGame.Frames(1);
        Assert.Equal(1, Scdm.PaiQianZhuangTai);
        Assert.False(zhaoMu.paiQianButton.gameObject.activeSelf);

        long start = long.Parse(PlayerPrefs.GetString("Time_PaiQian_Key"));
        PlayerPrefs.SetString("Time_PaiQian_Key", (start - 6000 * 1000).ToString());
        TestGame.Frames(2);
        Assert.Equal(2, Scdm.PaiQianZhuangTai);
        Assert.True(zhaoMu.shouHuoButton.gameObject.activeSelf);

        zhaoMu.PaiQianWanCheng();
        Assert.True(zhaoMu.paiQianChengGongUI.activeSelf);
        Assert.Equal(0, Scdm.PaiQianZhuangTai);
        GameObject diaoLuo = zhaoMu.diaoLuoZhuangBei[0];
        int runs = diaoLuo.activeSelf ? int.Parse(diaoLuo.transform.Find("Name/Name_Text").GetComponent<Text>().text.Split('+')[1]) : 0;
        Assert.InRange(runs, 0, 10);
        Assert.Equal(Math.Min(level + runs, zhuangBei.LevelMax), zhuangBei.Level);
    }

    // A stage whose demon king is not beaten can't be farmed; elite waits for the first playthrough; the cost rises
    // with stage and runs (stage 3, 2 runs: 480 wood, 300 ore) and is refused while short; a cancelled dispatch keeps
    // what it cost. A player with no stage cleared stays on stage 1 at the next-stage arrow.
    [Fact]
    public void DispatchNeedsTheDemonKingBeatenAndTheStockAndCancellingRefundsNothing()
    {
        Map(1);
        XuanZeGuanKa.Instens.OpenPaiQianDaTing(1, 0);
        TestGame.Frames(1);
        TestGame.Live<ZhaoMuManager>().AddGuanKa(1);
        Assert.Equal("第1关", TestGame.Live<ZhaoMuManager>().guanKaText.text);

        Map(5, 1000, 1000);
        BossPool.Instens.SuoYouBoss[2].SetZuiSuTongGuan(30f);
        XuanZeGuanKa.Instens.OpenPaiQianDaTing(4, 0);
        TestGame.Frames(1);
        ZhaoMuManager zhaoMu = TestGame.Live<ZhaoMuManager>();
        Assert.False(zhaoMu.paiQianButton.interactable);
        Assert.Equal("需要打败该关魔王", zhaoMu.paiQianTimeText.text);
        zhaoMu.AddGuanKa(5);
        Assert.Equal("第4关", zhaoMu.guanKaText.text);
        zhaoMu.SetNanDu(1);
        Assert.Equal("通关一周目后解锁！", CuoWu());

        zhaoMu.AddGuanKa(-1);
        zhaoMu.AddCiShu(1);
        TestGame.Frames(1);
        Assert.True(zhaoMu.paiQianButton.interactable);
        Assert.Equal("480", zhaoMu.wuZi_MuCai_Text.text);
        Assert.Equal("300", zhaoMu.wuZi_KuangShi_Text.text);
        Scdm.RemoveMuCaiShuLiang(600);
        TestGame.Frames(1);
        zhaoMu.PaiQian();
        Assert.Equal("物资不足!!", CuoWu());
        Assert.Equal(0, Scdm.PaiQianZhuangTai);

        Scdm.AddMuCaiShuLiang(600);
        TestGame.Frames(1);
        zhaoMu.PaiQian();
        zhaoMu.QuXiaoPaiQian();
        Assert.True(zhaoMu.queRenTiShiGO.activeSelf);
        zhaoMu.QueRenQuXiao();
        Assert.Equal(0, Scdm.PaiQianZhuangTai);
        Assert.Equal(1000 - 480, Scdm.MuCaiShuLiang);
        Assert.Equal(1000 - 300, Scdm.KuangShiShuLiang);
    }

    // The gear panel opens on hero 1's first piece (level 10 of 10 from drops); forging raises its cap by 10 for
    // ((cap/10)^2*30 + (hero-1)*100)*piece wood and, past a cap of 10, ((cap/10)^2*20 + (hero-1)*100)*piece ore; the
    // forge hall's panel of that piece forges the same way; a forge with too little wood is refused.
    [Fact]
    public void ForgingRaisesTheGearsLevelCapForWoodAndOre()
    {
        Map(11, 1000, 1000);
        ZhuangBei zhuangBei = ZhuangBeiPool.Instens.Hero01ZhuangBei[0];
        zhuangBei.LevelUP(10);
        ZhuangBeiManager manager = Open<ZhuangBeiManager>("ZhuangBeiManager");
        Assert.Equal(zhuangBei, manager.ZhuangBeiAnNiu.ZhuangBei);
        Assert.Equal("30", manager.needMuCai.text);
        Assert.Equal("0", manager.needKuangShi.text);

        manager.DuanZao();
        Assert.True(Toast(zhuangBei.ZhuangBeiName + " 等级上限 + 10"));
        Assert.Equal(20, zhuangBei.LevelMax);
        Assert.Equal(10, zhuangBei.Level);
        Assert.Equal(1000 - 30, Scdm.MuCaiShuLiang);
        TestGame.Frames(1);
        Assert.Equal("120", manager.needMuCai.text);
        Assert.Equal("80", manager.needKuangShi.text);

        ZhuangBeiDuanZao duanZao = Open<DuanZaoManager>("DuanZaoManager").GetComponentInChildren<ZhuangBeiDuanZao>();
        duanZao.DuanZao();
        Assert.Equal(30, zhuangBei.LevelMax);
        Assert.Equal(1000 - 30 - 120, Scdm.MuCaiShuLiang);
        Assert.Equal(1000 - 80, Scdm.KuangShiShuLiang);

        Scdm.RemoveMuCaiShuLiang(Scdm.MuCaiShuLiang - 269);
        duanZao.DuanZao();
        Assert.Equal("物资不足!!", CuoWu());
        Assert.Equal(30, zhuangBei.LevelMax);
        Assert.Equal(269, Scdm.MuCaiShuLiang);
    }

    // Auto-forge forges the chosen piece once a production cycle while its level stands at the cap.
    [Fact]
    public void AutoForgeRaisesTheCapEachCycleWhileTheLevelIsAtIt()
    {
        Map(3, 1000, 1000);
        ZhuangBei first = ZhuangBeiPool.Instens.Hero01ZhuangBei[0];
        first.LevelUP(10);
        ZhuangBeiManager manager = Open<ZhuangBeiManager>("ZhuangBeiManager");
        manager.ZiDongDuanZao();
        Assert.True(first.IsZiDongDuanZao);
        TestGame.Frames(160);
        Assert.Equal(20, first.LevelMax);
        Assert.Equal(1000 - 30, Scdm.MuCaiShuLiang);
        TestGame.Frames(160);
        Assert.Equal(20, first.LevelMax);
    }

    // The farm button opens the stage that drops a piece once it is reached, and refuses a piece not yet found or
    // a stage not yet reached.
    [Fact]
    public void FarmingOpensTheStageThatDropsThePiece()
    {
        Map(3);
        ZhuangBei first = ZhuangBeiPool.Instens.Hero01ZhuangBei[0];
        first.LevelUP(1);
        ZhuangBeiManager manager = Open<ZhuangBeiManager>("ZhuangBeiManager");
        manager.QuShua();
        Assert.False(manager.gameObject.activeSelf);
        Assert.Equal(first.DiaoLuoGuanKa, Pdm.LoadLevel_Int);

        ZhuangBei later = ZhuangBeiPool.Instens.Hero01ZhuangBei.First(z => z.DiaoLuoGuanKa > 3);
        XuanZeGuanKa.Instens.OpenCloseUI(manager.gameObject);
        manager.AllAnNiu.First(a => a.ZhuangBei == later).OnClick();
        manager.QuShua();
        Assert.Equal("该装备未解锁！！", CuoWu());
        later.LevelUP(1);
        manager.QuShua();
        Assert.Equal("关卡未解锁！！", CuoWu());
    }

    // The sword temple's artifact rises a level for (level+1)*1500 wood, *1000 ore and *20 diamonds (artifact 1),
    // which unlocks its first skill and shows on the map; it is refused while the diamonds are short.
    [Fact]
    public void ArtifactUpgradePaysWoodOreAndDiamonds()
    {
        Map(11, 10000, 10000, 50);
        ShenQiManager shenQi = Open<ShenQiManager>("ShenQiManager");
        GameObject suo = Scenes.Object("ShenQiJiNeng1").transform.Find("JieSuo_Text").gameObject;
        Assert.True(suo.activeSelf);

        shenQi.LevelUpShenQi();
        Assert.True(Toast("神器等级+1"));
        Assert.Equal(1, ZhuangBeiPool.Instens.ShenQi[0].ShenQiLevel);
        Assert.Equal(10000 - 1500, Scdm.MuCaiShuLiang);
        Assert.Equal(10000 - 1000, Scdm.KuangShiShuLiang);
        Assert.Equal(50 - 20, Pdm.BaoShi);
        Assert.Equal("剑之神殿 等级:1", TestGame.Field<Text[]>(XuanZeGuanKa.Instens, "diTuJianZhuText")[3].text);
        TestGame.Frames(1);
        Assert.False(suo.activeSelf);

        shenQi.LevelUpShenQi();
        Assert.Equal("物资不足!!", CuoWu());
        Assert.Equal(1, ZhuangBeiPool.Instens.ShenQi[0].ShenQiLevel);
        Assert.Equal(30, Pdm.BaoShi);
    }

    // Level 10 is the artifact's last: its cost panel goes, and a further upgrade is refused and charges nothing.
    [Fact]
    public void ArtifactStopsAtLevelTen()
    {
        Map(11, 20000, 20000, 500, 1, () => ObscuredPrefs.SetInt("ShenQi01Level_Key", 9));
        ShenQiManager shenQi = Open<ShenQiManager>("ShenQiManager");
        shenQi.LevelUpShenQi();
        Assert.Equal(10, ZhuangBeiPool.Instens.ShenQi[0].ShenQiLevel);
        Assert.Equal(20000 - 15000, Scdm.MuCaiShuLiang);
        Assert.Equal(500 - 200, Pdm.BaoShi);
        Assert.False(TestGame.Field<GameObject>(shenQi, "wuZiGO").activeSelf);

        shenQi.LevelUpShenQi();
        Assert.Equal("神器等级已上限!!", CuoWu());
        Assert.Equal(10, ZhuangBeiPool.Instens.ShenQi[0].ShenQiLevel);
        Assert.Equal(300, Pdm.BaoShi);
    }

    // The sword artifact's magic-stone skill opens once the demon king's elite is beaten and the artifact is at
    // level 10; a skill levels for its diamonds and stones (the base times level+1) and becomes the one chosen, refused
    // while the stones are short; its level then moves to the other skill for 50 stones, 20 % more for each move.
    [Fact]
    public void MagicStoneSkillLevelledThenMovedToTheOtherSkill()
    {
        Map(50, 0, 0, 200, 0, () => ObscuredPrefs.SetInt("ShenQi01Level_Key", 10));
        MoShiKuManager.Instens.AddMoShiShuLiang(100);
        Open<ShenQiManager>("ShenQiManager");
        MoShiJiNengButton button = On<MoShiJiNengButton>("MoShiJiNeng1");
        button.myButton.onClick.Invoke();
        Assert.Equal("需要通过二周目！并神器到达满级。", CuoWu());
        Boss moWang = BossPool.Instens.SuoYouBoss[48];
        moWang.SetNanDu(1);
        moWang.SetTongGuanNanDu();

        button.myButton.onClick.Invoke();
        TestGame.Frames(1);
        Assert.True(Scenes.Object("MSJiNengMianBan").activeSelf);
        MSJiNengLevelUP[] rows = UnityEngine.Object.FindObjectsOfType<MSJiNengLevelUP>().OrderBy(r => TestGame.Field<int>(r, "jineng_B")).ToArray();
        Assert.Equal(2, rows.Length);
        MoShiJiNengArrays jiNeng = ZhuangBeiPool.Instens.ShenQi[0].MSJiNeng[0];
        long moShi = jiNeng[0].NeedMoShi;
        int zuanShi = jiNeng[0].NeedZuanShi;
        Assert.InRange(moShi, 1, 100);
        rows[0].levelUPButton.onClick.Invoke();
        Assert.True(Toast("技能升级成功！"));
        Assert.Equal(1, jiNeng[0].JiNengLevel);
        Assert.Equal(0, ZhuangBeiPool.Instens.ShenQi[0].JiNengXuanZe[0]);
        Assert.Equal(200 - zuanShi, Pdm.BaoShi);
        Assert.Equal(100 - moShi, MoShiKuManager.Instens.MoShiShuLiang);
        Assert.Equal("1", button.jiNengLevelText.text);
        Assert.Equal(2 * moShi, jiNeng[0].NeedMoShi);
        rows[0].levelUPButton.onClick.Invoke();
        Assert.Equal("资源不足！", CuoWu());
        Assert.Equal(1, jiNeng[0].JiNengLevel);

        MoShiKuManager.Instens.AddMoShiShuLiang(100);
        MSJiNengLevelUPUI ui = MSJiNengLevelUPUI.Instens;
        rows[1].zhuanHuanButton.onClick.Invoke();
        Assert.Equal("50", ui.zhuanHuanNeedZuanShiText.text);
        ui.queDingZhuanHuanButton.onClick.Invoke();
        Assert.True(Toast("技能转换成功"));
        Assert.Equal(1, jiNeng[1].JiNengLevel);
        Assert.Equal(0, jiNeng[0].JiNengLevel);
        Assert.Equal(1, ZhuangBeiPool.Instens.ShenQi[0].JiNengXuanZe[0]);
        Assert.Equal(100 - 50, MoShiKuManager.Instens.MoShiShuLiang);

        rows[0].zhuanHuanButton.onClick.Invoke();
        Assert.Equal("60", ui.zhuanHuanNeedZuanShiText.text);
        ui.queDingZhuanHuanButton.onClick.Invoke();
        Assert.Equal("魔石不足！", CuoWu());
        Assert.Equal(1, jiNeng[1].JiNengLevel);
        Assert.Equal(50, MoShiKuManager.Instens.MoShiShuLiang);
    }

    // A piece at level 10 has its first socket open (the second opens at 100); the socket opens the inlay panel
    // listing the hero's gems of the piece's grade; the chosen gem goes in and adds its bonus to the piece's larger
    // stat; a tap on the filled socket takes it out again.
    [Fact]
    public void GemInlaidIntoAnOpenSocketAndTakenOut()
    {
        Map(11);
        ZhuangBei zhuangBei = ZhuangBeiPool.Instens.Hero01ZhuangBei[0];
        zhuangBei.LevelUP(10);
        ShenQiBaoShiClass gem = Gem(0, zhuangBei.PinJie, BaoShiXiYouDu.XiYou, 3);
        long hp = zhuangBei.HpUp, damage = zhuangBei.DamageUp;
        Open<ZhuangBeiManager>("ZhuangBeiManager");
        BaoShiDongUI dong = On<BaoShiDongUI>("Dong0");
        Assert.False(TestGame.Field<Button>(On<BaoShiDongUI>("Dong1"), "myButton").interactable);
        Assert.Equal("100", On<BaoShiDongUI>("Dong1").jieSuoText.text);

        Press(dong, "myButton");
        TestGame.Frames(1);
        BaoShiXiangQianManager xiangQian = BaoShiXiangQianManager.Instens;
        Assert.True(xiangQian.gameObject.activeSelf);
        BaoShiIconXiangQian icon = Assert.Single(UnityEngine.Object.FindObjectsOfType<BaoShiIconXiangQian>());
        Press(icon, "myButton");
        Assert.Equal(Gems.GetBaoShiName(gem), xiangQian.baoShiNameText.text);
        Press(xiangQian, "xiangQianButton");
        Assert.False(xiangQian.gameObject.activeSelf);
        Assert.True(gem.isZhuangBei);
        Assert.Same(gem, zhuangBei.GetDongBaoShi(0));
        Assert.Equal((long)Gems.GetBaoShiJiaCheng(gem), Math.Max(zhuangBei.HpUp - hp, zhuangBei.DamageUp - damage));

        Press(dong, "myButton");
        Assert.False(gem.isZhuangBei);
        Assert.Equal(0u, zhuangBei.GetDongBaoShi(0).baoShiLevel);
        Assert.Equal(damage, zhuangBei.DamageUp);
    }

    // An inlaid gem is listed again from another socket (open at level 100); there it rises a level for
    // (grade+1)*(rarity+1)^2*(colour+1)*level shards (a rare gem below level 80 always succeeds), refused while they
    // are short; it can't be broken down while inlaid; the inlay is saved.
    [Fact]
    public void InlaidGemLevelledNotBrokenDownAndSaved()
    {
        Map(11, 10000, 10000);
        ZhuangBei zhuangBei = ZhuangBeiPool.Instens.Hero01ZhuangBei[0];
        zhuangBei.LevelUP(10);
        ShenQiBaoShiClass gem = Gem(0, zhuangBei.PinJie, BaoShiXiYouDu.XiYou, 3);
        Open<ZhuangBeiManager>("ZhuangBeiManager");
        Press(On<BaoShiDongUI>("Dong0"), "myButton");
        TestGame.Frames(1);
        BaoShiXiangQianManager xiangQian = BaoShiXiangQianManager.Instens;
        Press(UnityEngine.Object.FindObjectOfType<BaoShiIconXiangQian>(), "myButton");
        Press(xiangQian, "xiangQianButton");

        for (int i = 0; i < 9; i++) Assert.True(zhuangBei.DuanZao());
        zhuangBei.LevelUP(90);
        ZhuangBeiManager.Instens.GengXinXinXi();
        Assert.True(TestGame.Field<Button>(On<BaoShiDongUI>("Dong1"), "myButton").interactable);
        Press(On<BaoShiDongUI>("Dong1"), "myButton");
        TestGame.Frames(1);
        Press(UnityEngine.Object.FindObjectOfType<BaoShiIconXiangQian>(), "myButton");
        Assert.True(xiangQian.yiXiangQianGO.activeSelf);
        ulong cost = (zhuangBei.PinJie + 1) * 9 * 3;
        Assert.Equal("-" + cost, xiangQian.levelUpNeedSuiPianText.text);
        xiangQian.BaoShiLevelUp();
        Assert.Equal("宝石碎片或者魔石不足！", CuoWu());
        Gems.AddBaoShiSuiPian(cost + 5);
        xiangQian.BaoShiLevelUp();
        Assert.Equal(4u, gem.baoShiLevel);
        Assert.Equal(5ul, Gems.BaoShiSuiPian);
        xiangQian.OpenQueRenFenJieUI();
        Assert.Equal("该宝石正在装备中，不能分解！", CuoWu());
        Assert.False(xiangQian.QueRenFenJieUIGO.activeSelf);

        TestGame.Restart();
        TestGame.Server();
        TestGame.Load("Level");
        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        ShuJuDate.Instance.LoadGame();
        ShenQiBaoShiClass saved = ZhuangBeiPool.Instens.Hero01ZhuangBei[0].GetDongBaoShi(0);
        Assert.Equal(gem.baoShiID, saved.baoShiID);
        Assert.Equal(4u, saved.baoShiLevel);
        Assert.True(saved.isZhuangBei);
    }

    // The hero's gem bag shows its gems in the grid, its name and fill also when opened again; a chosen common gem rises a level (always) for its shards;
    // a gem broken down gives half its shard value; the one-click breakdown breaks the ticked rarities but the inlaid
    // gems, and with nothing of those rarities left says so.
    [Fact]
    public void HerosGemsLevelledBrokenDownAndBrokenDownByRarity()
    {
        Map(11);
        ShenQiBaoShiClass puTong = Gem(0, 1, BaoShiXiYouDu.PuTong, 2);
        ShenQiBaoShiClass jingZhi = Gem(0, 1, BaoShiXiYouDu.JingZhi, 2);
        ShenQiBaoShiClass inlaid = Gem(0, 1, BaoShiXiYouDu.JingZhi, 1);
        Gems.XiangQianBaoShi(inlaid, true, new[] { 1, 0 });
        BaoShiShuXingManager manager = Open<BaoShiShuXingManager>("BaoShiShuXingManager");
        TestGame.Frames(1);
        Assert.Equal("3/200", manager.baoShiRongLiangText.text);
        Assert.Equal("红宝石袋", manager.taiTouText.text);
        XuanZeGuanKa.Instens.OpenCloseUI(manager.gameObject);
        Open<BaoShiShuXingManager>("BaoShiShuXingManager");
        Assert.Equal(("3/200", "红宝石袋"), (manager.baoShiRongLiangText.text, manager.taiTouText.text));
        BaoShiGeZi geZi = UnityEngine.Object.FindObjectsOfType<BaoShiGeZi>().First(g => TestGame.Field<ShenQiBaoShiClass>(g.BaoShiIcon, "baoShiClass") == puTong);

        Press(geZi.BaoShiIcon, "myButton");
        Assert.Equal("-4", manager.baoShiNeedSuiPianText.text);
        Assert.Equal("100.00%", manager.chengGongLvText.text);
        Gems.AddBaoShiSuiPian(4);
        manager.BaoShiLevelUp();
        Assert.Equal(3u, puTong.baoShiLevel);
        Assert.Equal("0", manager.suiPianShuText.text);

        manager.OpenQueRenFenJieUI();
        Assert.Equal("+3", manager.queRenSuiPianText.text);
        manager.FenJieBaoShi();
        Assert.Equal(3ul, Gems.BaoShiSuiPian);
        Assert.Equal("2/200", manager.baoShiRongLiangText.text);

        manager.OpenYiJianFenJie();
        TestGame.Frames(1);
        YiJianFenJieUI yiJian = TestGame.Live<YiJianFenJieUI>();
        yiJian.toggles[1].isOn = true;
        Assert.Equal("+8", yiJian.suiPianText.text);
        Press(yiJian, "fenJieButton");
        Assert.Equal(11ul, Gems.BaoShiSuiPian);
        Assert.Equal(new[] { inlaid }, Gems.Hero01BaoShiList);
        Assert.False(yiJian.gameObject.activeSelf);

        manager.OpenYiJianFenJie();
        Press(yiJian, "fenJieButton");
        Assert.Equal("没有特定稀有度的宝石可以分解！", CuoWu());
    }

    // An ancient gem broken down gives the magic stones its panel promises, 10*(grade+1)*(colour+1)*level/2, as
    // well as its shards.
    [Fact]
    public void AncientGemBrokenDownGivesItsMagicStones()
    {
        Map(11);
        ShenQiBaoShiClass yuanGu = Gem(0, 1, BaoShiXiYouDu.YuanGu, 3);
        BaoShiShuXingManager manager = Open<BaoShiShuXingManager>("BaoShiShuXingManager");
        TestGame.Frames(1);
        Press(UnityEngine.Object.FindObjectsOfType<BaoShiGeZi>().First(g => g.BaoShiIcon.gameObject.activeSelf).BaoShiIcon, "myButton");
        manager.OpenQueRenFenJieUI();
        Assert.Equal("+30", manager.queRenMoShiText.text);
        manager.FenJieBaoShi();
        Assert.Equal(30, MoShiKuManager.Instens.MoShiShuLiang);
        Assert.Equal(2ul * 36 * 3 / 2, Gems.BaoShiSuiPian);
    }

    // A dig on the cave's floor costs 1000*(floor+1)^3 wood and 850*(floor+1)^3 ore and one of the day's 20
    // stamina, and shows the gem found, which is kept in its colour's bag, broken down for shards, or dropped.
    [Fact]
    public void CaveFloorDugForGemsKeptBrokenDownAndDropped()
    {
        Map(11, 90000, 90000, 0, 2);
        DiXiaChengUIManager dong = Open<DiXiaChengUIManager>("DiXiaChengUIManager");
        Assert.Equal("20/20", dong.tiLiText.text);
        WaDaoBaoShiUI wa = On<WaDaoBaoShiUI>("WaDaoBaoShiUI");
        Func<int> bags = () => Gems.Hero01BaoShiList.Count + Gems.Hero02BaoShiList.Count + Gems.Hero03BaoShiList.Count
            + Gems.Hero04BaoShiList.Count + Gems.Hero05BaoShiList.Count + Gems.Hero06BaoShiList.Count;

        Dig(dong);
        Assert.Equal("19/20", dong.tiLiText.text);
        Assert.Equal("第一层挖到宝石", wa.BiaoTiNameText.text);
        Press(wa, "ShouQiButton");
        Assert.False(wa.gameObject.activeSelf);
        Assert.Equal(1, bags());

        ShenQiBaoShiClass gem = Dig(dong);
        ulong suiPian = Gems.GetFenJieSuiPianShu(gem);
        Press(wa, "FenJieButton");
        if (dong.queRenFenJieGO.activeSelf) dong.QueDingFenJie();
        Assert.False(wa.gameObject.activeSelf);
        Assert.Equal(suiPian, Gems.BaoShiSuiPian);
        Assert.Equal(1, bags());

        gem = Dig(dong);
        Press(wa, "GuanBiButton");
        Assert.True(dong.queRenDiuQiGO.activeSelf);
        dong.DiuDiaoBaoShi();
        Assert.True(Toast(Gems.GetBaoShiName(gem) + "已被丢弃！"));
        Assert.False(wa.gameObject.activeSelf);
        Assert.Equal(1, bags());
        Assert.Equal(17, 20 - Gems.BaoShiDongTiLi);
    }

    // A dig on the current floor's button, charged for that floor; the gem shown.
    static ShenQiBaoShiClass Dig(DiXiaChengUIManager dong)
    {
        int ceng = dong.DangQianCengJi;
        long muCai = ShengChanDataModel.GetInstance().MuCaiShuLiang, kuangShi = ShengChanDataModel.GetInstance().KuangShiShuLiang;
        Press(On<BaoShiDongCengUI>("Ceng" + ceng), "myButton");
        Assert.Equal(muCai - 1000L * (ceng + 1) * (ceng + 1) * (ceng + 1), ShengChanDataModel.GetInstance().MuCaiShuLiang);
        Assert.Equal(kuangShi - 850L * (ceng + 1) * (ceng + 1) * (ceng + 1), ShengChanDataModel.GetInstance().KuangShiShuLiang);
        Assert.True(dong.DangQianCengJi == ceng + 1 || dong.DangQianCengJi == 0);
        TestGame.Frames(1);
        return TestGame.Field<ShenQiBaoShiClass>(dong, "baoShi");
    }

    // Each dig goes a floor deeper (90 % on the first) or back to the top; after the day's 20 digs the cave refuses
    // and charges nothing, and the way back up is closed; the stamina comes back at the day's reset.
    [Fact]
    public void CaveStaminaRunsOutAfterTwentyDigsUntilTheDaysReset()
    {
        Map(11, 90000, 90000, 0, 2);
        DiXiaChengUIManager dong = Open<DiXiaChengUIManager>("DiXiaChengUIManager");
        int deeper = 0;
        for (int i = 0; i < 20; i++)
        {
            Dig(dong);
            if (dong.DangQianCengJi == 1) deeper++;
            dong.FanHuiDiYiCeng();
        }
        Assert.InRange(deeper, 1, 20);
        Assert.Equal(90000 - 20 * 1000, Scdm.MuCaiShuLiang);
        Assert.Equal("0/20", dong.tiLiText.text);

        Press(On<BaoShiDongCengUI>("Ceng0"), "myButton");
        Assert.Equal("宝石精灵体力不足！明天再来吧！", CuoWu());
        Assert.Equal(90000 - 20 * 1000, Scdm.MuCaiShuLiang);
        dong.OpenFanHuiUI(true);
        Assert.Equal("宝石精灵正在睡美容觉，请勿打扰！", CuoWu());
        Assert.True(On<BaoShiDongCengUI>("Ceng0").zheZhaoGo.activeSelf);

        FieldInfo time = typeof(TimeGetter).GetField("time", BindingFlags.Instance | BindingFlags.NonPublic);
        time.SetValue(TimeGetter.Instance, Gems.BaoShiDongChongZhiTime);
        XuanZeGuanKa.Instens.OpenCloseUI(dong.gameObject);
        XuanZeGuanKa.Instens.OpenCloseUI(dong.gameObject);
        Assert.Equal("20/20", dong.tiLiText.text);
        Dig(dong);
        Assert.Equal("19/20", dong.tiLiText.text);
    }

    // The sacrifice's name typed in its panel is kept; the panel opened again on a later visit shows it, so closing
    // it unchanged keeps the name.
    [Fact]
    public void SacrificesNameKeptWhenItsPanelIsClosedAgain()
    {
        Map(11);
        DiXiaChengUIManager dong = Open<DiXiaChengUIManager>("DiXiaChengUIManager");
        dong.OpenXianJiSheZhi();
        XianJiSheZhi xianJi = On<XianJiSheZhi>("XianJiSheZhi");
        xianJi.shuRuKuang.text = "阿宝";
        xianJi.CloseUI();
        Assert.Equal("阿宝", dong.XianJiName);

        TestGame.Load("Level_GuanKa");
        dong = Open<DiXiaChengUIManager>("DiXiaChengUIManager");
        dong.OpenXianJiSheZhi();
        xianJi = On<XianJiSheZhi>("XianJiSheZhi");
        Assert.Equal("阿宝", xianJi.shuRuKuang.text);
        xianJi.CloseUI();
        Assert.Equal("阿宝", dong.XianJiName);
    }
}
