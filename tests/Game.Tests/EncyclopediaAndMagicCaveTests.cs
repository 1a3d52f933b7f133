using System;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The encyclopedia, the magic cave's camp and its run in Level_MoShiKu.
public class EncyclopediaAndMagicCaveTests
{
    static MoShiKuManager Ku => MoShiKuManager.Instens;
    static PlayerDataModel Pdm => PlayerDataModel.GetInstance();
    static string Scene() => SceneManager.GetActiveScene().name;
    static string CuoWu() => TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text;
    static bool Toast(string s) => UnityEngine.Object.FindObjectsOfType<UI_TiShi>().Any(t => TestGame.Field<Text>(t, "tiShiText").text == s);
    // The first legendary battle pet whose skill sets its target on fire (the pool's content).
    static int Pet => ChongWuPool.Instens.SuoYouChongWu.First(c => c.IsZhanDou && c.XiYouDu == XiYouDu.ChuanShuo && c.XieDaiJiNeng == JiNeng.penHuo).ChongWuID;

    // A player with a save of its own, on the map with the server's clock; heroes at the given levels (hero 1 first).
    static void Map(params int[] heroLevels)
    {
        TestGame.Fresh();
        for (int i = 0; i < heroLevels.Length; i++) ObscuredPrefs.SetInt("Hero" + (i + 1).ToString("00") + "Level_Key", heroLevels[i]);
        Start();
    }

    static void Start()
    {
        TestGame.Server();
        TestGame.Load("Level");
        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        ShuJuDate.Instance.LoadGame();
        TestGame.Load("Level_GuanKa");
    }

    // The same, with the pet caught before the game started again (the cave's picker lists the battle pets loaded).
    static void MapWithPet()
    {
        Map();
        ChongWuPool.Instens.ZhuBuChengGong(ChongWuPool.Instens.SuoYouChongWu[Pet]);
        TestGame.Restart();
        Start();
    }

    // A panel of the map opened by its button (XuanZeGuanKa.OpenCloseUI).
    static T Open<T>(string panel) where T : MonoBehaviour
    {
        XuanZeGuanKa.Instens.OpenCloseUI(Scenes.Object(panel));
        TestGame.Frames(1);
        return TestGame.Live<T>();
    }

    // The camp's slot button opens the pet picker; the pet's row sends it to that slot.
    static void Send(int slot, int pet)
    {
        Scenes.Object("XuanZe" + slot).GetComponent<XuanZeButton>().myButton.onClick.Invoke();
        TestGame.Frames(1);
        UnityEngine.Object.FindObjectsOfType<MaoXianChongWuUI>().First(r => TestGame.Field<ChongWuClass>(r, "chongWu").ChongWuID == pet)
            .shangZhenButton.onClick.Invoke();
        TestGame.Frames(1);
    }

    // The server's clock moved on by ms (the game keeps its own count between two fetches).
    static void Later(long ms)
    {
        FieldInfo f = typeof(TimeGetter).GetField("time", BindingFlags.Instance | BindingFlags.NonPublic);
        f.SetValue(TimeGetter.Instance, (long)f.GetValue(TimeGetter.Instance) + ms);
    }

    // Frames as fast as they run, until the condition holds (at most n).
    static bool Until(Func<bool> done, int n)
    {
        for (int i = 0; i < n && !done(); i++) Engine.Frame();
        return done();
    }

    // A run: the pet in the first slot, the camp's adventure button, the cave's start button.
    static MoShiKuUIXianShi Run()
    {
        MapWithPet();
        UI_MoShiKuYuLan camp = Open<UI_MoShiKuYuLan>("UI_MoShiKuYuLan");
        Send(0, Pet);
        camp.maoXianButton.onClick.Invoke();
        TestGame.Frames(1);
        Assert.Equal("Level_MoShiKu", Scene());
        TestGame.Frames(1);
        var ui = TestGame.Live<MoShiKuUIXianShi>();
        ui.GameStart();
        return ui;
    }

    // The player drags a creature into the pets' attack range (PlayerGongJiFanWei's circle); the pets fight it.
    static void Fight(GameObject target)
    {
        Scenes.Touch(TestGame.Live<PlayerGongJiFanWei>().gameObject, target, true);
        Assert.True(Until(() => target == null, 1800));
    }

    // The reticle held on an object of that tag for the one second that opens its panel.
    static GameObject Hold(string tag)
    {
        GameObject go = GameObject.FindWithTag(tag);
        Scenes.Touch(TestGame.Live<MoShiKu_Player>().gameObject, go, true);
        TestGame.Frames(31);
        return go;
    }

    // Monsters fought one after another until the floor's task is done and its lord stands on the lord's spot.
    static MoShiKuGuaiWu SummonLord(MoShiKuUIXianShi ui)
    {
        while (ui.RenWuShu < ui.RenWuMax) Fight(GameObject.FindWithTag("GuaiWu"));
        TestGame.Frames(1);
        return UnityEngine.Object.FindObjectsOfType<MoShiKuGuaiWu>().Single(g => TestGame.Field<int>(g, "guaiWuXiYouDu") == 2);
    }

    // The encyclopedia's hero pages show a hero's stats once the hero is owned and "？？？" before; the demon pages
    // show the demons of the stages reached, the elite tab none before stage 50; the arrows stop at both ends.
    [Fact]
    public void EncyclopediaShowsOwnedHeroesAndTheDemonsOfStagesReached()
    {
        Map(0, 3);
        TuJian_Hero hero = Open<TuJian_Hero>("TuJianManager");
        TuJian_Demons demons = TestGame.Live<TuJian_Demons>();

        Assert.Equal("？？？", hero.nameText.text);
        hero.ButtonLife();
        Assert.Equal("1/6", hero.dangQianText.text);
        hero.ButtonRight();
        Heros h2 = HeroPool.Instens.SuoYouHero[1];
        Assert.Equal(("2/6", h2.ShengWuName, "等级：3"), (hero.dangQianText.text, hero.nameText.text, hero.levelText.text));

        Boss b1 = BossPool.Instens.SuoYouBoss[0];
        Assert.Equal((b1.ShengWuName, "血量：" + PlayerDataModel.HumanReadableByteCount(b1.HpMax_JB[0])), (demons.nameText.text, demons.HPText.text));
        demons.XuanZeNanDu(1);
        Assert.Equal("？？？", demons.nameText.text);
        demons.ButtonRight();
        Assert.Equal(("2/61", "？？？"), (demons.dangQianText.text, demons.nameText.text));
        for (int i = 0; i < 70; i++) demons.ButtonRight();
        Assert.Equal("61/61", demons.dangQianText.text);
    }

    // The boss catalogue shows a boss's stats, skills, drops and story only on a difficulty it was beaten on;
    // the arrows stop at the first and the last boss.
    [Fact]
    public void BossCatalogueRevealsABossOnTheDifficultyItWasBeatenOn()
    {
        Map();
        Boss b1 = BossPool.Instens.SuoYouBoss[0];
        b1.SetNanDu(1);
        b1.SetZuiSuTongGuan(120);   // stage 1 cleared on elite in two minutes, as the battle records it
        BossTuJianManager tuJian = Open<BossTuJianManager>("BossTuJianManager");
        BossTuJian_ShuXing shuXing = TestGame.Live<BossTuJian_ShuXing>();
        Transform jiNeng = Scenes.Object("BossJiNeng").GetComponent<BossTuJian_JiNeng>().FuJi;
        Transform diaoLuo = Scenes.Object("BossDiaoLuo").GetComponent<BossTuJian_DiaoLuo>().FuJi;

        Assert.Equal(("血量：???", "1/61", false), (shuXing.HPText.text, tuJian.PlayerBianHaoText.text, tuJian.LiftButton.interactable));
        tuJian.SetNanDu(1);
        Assert.Equal("血量：" + PlayerDataModel.HumanReadableByteCount(b1.HpMax_JB[1]), shuXing.HPText.text);
        tuJian.SetCaiDanID(1);
        Assert.Equal(b1.BossJiNeng01.Length, jiNeng.GetComponentsInChildren<BossJiNengTiao>().Length);
        tuJian.SetCaiDanID(2);
        Assert.Equal(b1.DiaoLuo01.Length, diaoLuo.GetComponentsInChildren<BossDiaoLuoTiao>().Length);
        tuJian.SetCaiDanID(3);
        Assert.Equal(b1.MiaoShu, TestGame.Live<BossTuJian_MiaoShu>().JieShaoText.text);

        tuJian.SetPlayerID(1);
        Assert.Equal(("2/61", "???"), (tuJian.PlayerBianHaoText.text, TestGame.Live<BossTuJian_MiaoShu>().JieShaoText.text));
        tuJian.SetCaiDanID(2);
        Assert.Empty(diaoLuo.GetComponentsInChildren<BossDiaoLuoTiao>());
        tuJian.SetPlayerID(100);
        Assert.Equal(("61/61", false, true), (tuJian.PlayerBianHaoText.text, tuJian.RightButton.interactable, tuJian.LiftButton.interactable));
    }

    // A pet sent to the camp's first slot is dispatched from the dispatch panel for a stamina point; an hour
    // later the camp offers the haul, which pays the stones the panel showed.
    [Fact]
    public void CampDispatchesAPetAndCollectsTheStonesAnHourLater()
    {
        MapWithPet();
        UI_MoShiKuYuLan camp = Open<UI_MoShiKuYuLan>("UI_MoShiKuYuLan");
        Send(0, Pet);
        Assert.Equal(Pet, Ku.GetWaKuangChongWu(0).ChongWuID);
        Assert.False(Scenes.Object("XuanZeChongWu").activeSelf);

        camp.paiQianButton.onClick.Invoke();
        Assert.Equal(("-1", "+5"), (camp.paiQianNeedTiLiText.text, camp.paiQianShouYiText.text));
        camp.chuFaButton.onClick.Invoke();
        TestGame.Frames(1);
        Assert.True(Toast("派遣成功～"));
        Assert.Equal(("体力：2 / 3", false), (camp.moGaoTiLiText.text, camp.shouHuoButton.gameObject.activeSelf));
        Assert.StartsWith("派遣中，请等待：", camp.paiQianTimeText.text);

        Later(3600 * 1000);
        TestGame.Frames(1);
        Assert.Equal(("派遣已经完成！", true), (camp.paiQianTimeText.text, camp.shouHuoButton.gameObject.activeSelf));
        camp.shouHuoButton.onClick.Invoke();
        TestGame.Frames(1);
        Assert.Equal(("魔石 + 5", 5L, false), (camp.huoDeZhanliPinText.text, Ku.MoShiShuLiang, Ku.IsPaiQian));
    }

    // Rules: a dispatch takes a stamina point and needs one left; stamina is bought back for 300 gems
    // each (not past the maximum, not without the gems) from a stock of four a day; the day's reset at the camp's
    // opening gives both back.
    [Fact]
    public void StaminaIsSpentByDispatchesAndBoughtBackWithinTheDailyStock()
    {
        MapWithPet();
        UI_MoShiKuYuLan camp = Open<UI_MoShiKuYuLan>("UI_MoShiKuYuLan");
        Send(0, Pet);
        Pdm.AddZuanShi(400);
        camp.gouMaiTiLiButton.onClick.Invoke();
        TestGame.Frames(1);
        GouMaiTiLiUI gouMai = TestGame.Live<GouMaiTiLiUI>();
        gouMai.gouMaiButton.onClick.Invoke();
        Assert.Equal(("体力即将到极限！", 3, 400), (CuoWu(), Ku.TiLi, Pdm.BaoShi));

        for (int i = 0; i < 3; i++)
        {
            camp.chuFaButton.onClick.Invoke();
            camp.queDingQuXiaoButton.onClick.Invoke();
        }
        camp.chuFaButton.onClick.Invoke();
        Assert.Equal(("派遣资源不足！", 0, false), (CuoWu(), Ku.TiLi, Ku.IsPaiQian));

        gouMai.gouMaiButton.onClick.Invoke();
        TestGame.Frames(1);
        Assert.Equal((1, 100, "库存:3"), (Ku.TiLi, Pdm.BaoShi, gouMai.kuCunText.text));
        gouMai.gouMaiButton.onClick.Invoke();
        Assert.Equal(("钻石不足！", 1), (CuoWu(), Ku.TiLi));

        Later(24 * 3600 * 1000L);
        camp.gameObject.SetActive(false);
        camp.gameObject.SetActive(true);
        TestGame.Frames(1);
        Assert.Equal(("体力：3 / 3", "库存:4"), (camp.moGaoTiLiText.text, gouMai.kuCunText.text));
    }

    // Rules: the pick's level-up takes 85 stones and 200 gems a level (plus 20 gems for each level above the
    // first) and is refused without them; a higher pick holds 100 more stones and a dispatch pays 5 stones per pick
    // level and pet.
    [Fact]
    public void PickLevelUpTakesStonesAndGemsAndRaisesTheStoneCapAndTheDispatchPay()
    {
        MapWithPet();
        UI_MoShiKuYuLan camp = Open<UI_MoShiKuYuLan>("UI_MoShiKuYuLan");
        Ku.AddMoShiShuLiang(500);
        camp.shengJiButton.onClick.Invoke();
        Assert.Equal(("资源不足！", 1, 100L), (CuoWu(), Ku.MoGaoLevel, Ku.MoShiShuLiang));

        Pdm.AddZuanShi(200);
        camp.shengJiButton.onClick.Invoke();
        TestGame.Frames(1);
        Assert.True(Toast("魔镐等级提升"));
        Assert.Equal((2, 15L, 0), (Ku.MoGaoLevel, Ku.MoShiShuLiang, Pdm.BaoShi));
        Assert.Equal(("魔石库存：200", "170", "220"), (camp.moShiMaxText.text, camp.needMoShiText.text, camp.needZuanShiText.text));

        Send(0, Pet);
        camp.paiQianButton.onClick.Invoke();
        Assert.Equal("+10", camp.paiQianShouYiText.text);
        camp.chuFaButton.onClick.Invoke();
        Later(3600 * 1000);
        TestGame.Frames(1);
        camp.shouHuoButton.onClick.Invoke();
        Assert.Equal(("魔石 + 10", 25L), (camp.huoDeZhanliPinText.text, Ku.MoShiShuLiang));
        Ku.AddMoShiShuLiang(500);
        Assert.Equal(200L, Ku.MoShiShuLiang);
    }

    // The cave's shop (the merchant's panel in the run) sells for its price in its currency while its stock
    // lasts: golden keys for gems, a pet for monster shards.
    [Fact]
    public void CaveShopSellsForItsPriceWhileTheStockLasts()
    {
        Map();
        TestGame.Load("Level_MoShiKu");
        TestGame.Live<MoShiKuUIXianShi>().OpenBaoXiangTiShiUI(2);
        TestGame.Frames(1);
        MoShiKuShangPinClass key = Scenes.Object("ShangPin2").GetComponent<MoShiKuShangPinClass>();
        MoShiKuShangPinClass pet = Scenes.Object("ShangPin4").GetComponent<MoShiKuShangPinClass>();

        key.gouMaiButton.onClick.Invoke();
        Assert.Equal(("钻石不足！", 0), (CuoWu(), Ku.JinYaoShi));
        Pdm.AddZuanShi(350);
        for (int i = 0; i < 4; i++) key.gouMaiButton.onClick.Invoke();
        Assert.Equal((3, 50, "库存:0", "商品库存不足！"), (Ku.JinYaoShi, Pdm.BaoShi, key.kuCunText.text, CuoWu()));

        pet.gouMaiButton.onClick.Invoke();
        Assert.Equal("魔物碎片不足！", CuoWu());
        Ku.AddMoWuSuiPian(600);
        pet.gouMaiButton.onClick.Invoke();
        Assert.Equal((100L, 1), (Ku.MoWuSuiPianShuLiang, ChongWuPool.Instens.SuoYouChongWu[71].JinJie));
    }

    // The run from the camp: the adventure takes a stamina point, the pets kill the monsters dragged into their
    // range (the pet's skill sets the lord on fire), the task done summons the floor's lord, whose death ends the
    // floor with two golden keys (a win with no pet lost) and the next difficulty; a golden chest held under the
    // reticle opens its panel, where a key opens it; back on the map the keys are gone.
    [Fact]
    public void CaveRunClearsAFloorByItsLordAndOpensAGoldenChest()
    {
        MoShiKuUIXianShi ui = Run();
        Assert.Equal(2, Ku.TiLi);
        MoShiKuGuaiWu lord = SummonLord(ui);
        Assert.True(Toast("领主已经被召唤！"));
        Assert.Equal(3000L, lord.HPMax);

        Scenes.Touch(TestGame.Live<PlayerGongJiFanWei>().gameObject, lord.gameObject, true);
        Assert.True(Until(() => lord.buffClass.IsZhaoHuo, 600));
        Assert.True(Until(() => lord == null, 1800));
        Assert.True(Ku.IsMaoXianChengGong);
        Assert.Equal((2, 2, true), (Ku.JinYaoShi, Ku.MoShiKuNanDu_Best, Scenes.Object("LingZhuLiangLiUI").activeSelf));
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("JiangLiBaoXiang").Length);

        MSK_JLBaoXiang chest = Hold("JiangLiBaoXiang").GetComponent<MSK_JLBaoXiang>();
        Assert.Equal((true, 0f), (Scenes.Object("MSK_JLBaoXiangUI").activeSelf, Time.timeScale));
        long muCai = ShengChanDataModel.GetInstance().MuCaiShuLiang;
        TestGame.Live<MSK_JLBaoXiangUI>().daKaiButton.onClick.Invoke();
        Assert.Equal((true, 1), (chest.IsOpen, Ku.JinYaoShi));
        Assert.Equal(muCai + chest.JiangPin[0], ShengChanDataModel.GetInstance().MuCaiShuLiang);
        TestGame.Live<MSK_JLBaoXiangUI>().CloseUI();

        ui.FanHuiZhuJieMian();
        TestGame.Frames(40);
        Assert.Equal(("Level_GuanKa", 0, 0), (Scene(), Ku.JinYaoShi, Engine.ExceptionCount));
    }

    // Rules: the pets mine the ore under the reticle at the pick's damage (one a hit, whatever theirs), for magic
    // stones and task progress; a pet's skill due in the frame its hit kills the last creature in range waits for the
    // next one.
    [Fact]
    public void PetsMineOreAtThePicksDamage()
    {
        MoShiKuUIXianShi ui = Run();
        MoShiKuKuang ore = GameObject.FindWithTag("KuangShi").GetComponent<MoShiKuKuang>();
        Scenes.Touch(TestGame.Live<MoShiKu_Player>().gameObject, ore.gameObject, true);
        Assert.True(Until(() => TestGame.Field<long>(ore, "HP") < 5, 60));
        Assert.Equal(4L, TestGame.Field<long>(ore, "HP"));
        Assert.True(Until(() => ore == null, 300));
        Assert.Equal((1L, 6), (Ku.MoShiShuLiang, ui.RenWuShu));

        MoShiKuChongWu pet = TestGame.Live<MoShiKuChongWu>();
        GameObject slime = GameObject.FindWithTag("GuaiWu");
        Scenes.Touch(TestGame.Live<PlayerGongJiFanWei>().gameObject, slime, true);
        Assert.True(Until(() => TestGame.Field<long>(slime.GetComponent<MoShiKuGuaiWu>(), "HP") < 100, 60));
        foreach (var (f, v) in new[] { ("s", pet.Speed), ("j", ChongWuPool.Instens.SuoYouChongWu[Pet].JiNengCD) })
            typeof(MoShiKuChongWu).GetField(f, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pet, v - 0.01f);
        TestGame.Frames(2);
        Assert.True(slime == null);
        Assert.Equal(0, Engine.ExceptionCount);
    }

    // Rules: a chest held a second under the reticle opens its panel (the game pauses): open, it drops its loot
    // or lets out a chest monster; a tower's blessing (one of three) strengthens the pets for a minute, once.
    [Fact]
    public void ChestsAndTowersOpenAfterAOneSecondHold()
    {
        MoShiKuUIXianShi ui = Run();
        while (GameObject.FindWithTag("BaoXiang") == null || GameObject.FindWithTag("ZengYiTa") == null) ShengWuPool.Instens.ShengChengShengWu();
        TestGame.Frames(1);

        MoShiKuBaoXiang chest = Hold("BaoXiang").GetComponent<MoShiKuBaoXiang>();
        Assert.Equal((true, 0f, "魔石宝箱"), (ui.baoXiangTiShiUI.gameObject.activeSelf, Time.timeScale, ui.baoXiangTiShiUI.taiTouText.text));
        int monsters = GameObject.FindGameObjectsWithTag("GuaiWu").Length;
        long muCai = ShengChanDataModel.GetInstance().MuCaiShuLiang;
        bool guai = TestGame.Field<bool>(chest, "isBaoXiangGuai");
        ui.baoXiangTiShiUI.openButton.onClick.Invoke();
        TestGame.Frames(1);
        Assert.Equal((false, 1f), (ui.baoXiangTiShiUI.gameObject.activeSelf, Time.timeScale));
        if (guai) Assert.Equal(monsters + 1, GameObject.FindGameObjectsWithTag("GuaiWu").Length);
        else Assert.Equal((muCai + 500, 10L), (ShengChanDataModel.GetInstance().MuCaiShuLiang, Ku.MoShiShuLiang));

        MSK_ZengYiTa ta = Hold("ZengYiTa").GetComponent<MSK_ZengYiTa>();
        MoShiKuChongWu pet = TestGame.Live<MoShiKuChongWu>();
        long damage = pet.Damage;
        float speed = pet.Speed;
        TestGame.Live<MSK_ZengYiTaUI>().openButton.onClick.Invoke();
        Buff buff = new[] { Buff.quanJu_GongJiQiangHua, Buff.quanJu_JiSu, Buff.quanJu_HuDun }[(int)ta.TaLeiXing];
        Assert.True(Ku.GetZengYiXiaoGuoBool(buff));
        if (buff == Buff.quanJu_GongJiQiangHua) Assert.Equal(damage * 2, pet.Damage);
        if (buff == Buff.quanJu_JiSu) Assert.Equal(speed / 2, pet.Speed);
        Assert.False(ta.taCollider.enabled);
        TestGame.Frames(60 * 30 + 2);
        Assert.False(Ku.GetZengYiXiaoGuoBool(buff));
    }

    // Rules: the next floor brings a new task and, once it is done, its own lord; the camp's difficulty goes up
    // to the best floor reached and down to the first.
    [Fact]
    public void NextFloorSummonsItsOwnLordAndTheDifficultyStaysWithinTheFloorsReached()
    {
        MoShiKuUIXianShi ui = Run();
        MoShiKuGuaiWu lord = SummonLord(ui);
        Fight(lord.gameObject);
        Hold("NextCeng");
        Assert.True(ui.nextCengUIGO.activeSelf);
        ui.CloseUI(ui.nextCengUIGO);
        ui.NextCeng();
        TestGame.Frames(1);
        Assert.Equal((0, false), (ui.RenWuShu, Ku.IsMaoXianChengGong));
        Assert.Equal(3000L, SummonLord(ui).HPMax);

        ui.FanHuiZhuJieMian();
        TestGame.Frames(40);
        UI_MoShiKuYuLan camp = Open<UI_MoShiKuYuLan>("UI_MoShiKuYuLan");
        camp.AddNanDu(1);
        camp.AddNanDu(1);
        Assert.Equal((2, "2/2"), (Ku.MoShiKuNanDu_DangQian, camp.xuanZeCengJiText.text));
        camp.RemoveNanDu(5);
        Assert.Equal("1/2", camp.xuanZeCengJiText.text);
    }
}
