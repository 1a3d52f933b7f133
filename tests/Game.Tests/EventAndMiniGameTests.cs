using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Server;
using Xunit;

// The red-envelope rain and the mini-games (claw machine, hair pulling, tooth pulling), Game Center reports.
public class EventAndMiniGameTests
{
    static PlayerDataModel Pdm => PlayerDataModel.GetInstance();
    static string Scene() => SceneManager.GetActiveScene().name;
    static bool Toast(string s) => UnityEngine.Object.FindObjectsOfType<UI_TiShi>().Any(t => TestGame.Field<Text>(t, "tiShiText").text == s);

    static GameServer eventServer;

    // A new player registered on the server, on the map; a gold member (the test pays the purchase handler itself) at
    // stage 50 when asked, the map loaded again so that its buttons check anew. With an event given, the server is one
    // of the test's own: the shipped data files, but the red-envelope event starting at that time and lasting that long.
    static void OnMap(bool huangJin = true, int level = 50, DateTime? start = null, long chiXu = 0)
    {
        TestGame.Fresh();
        eventServer?.Dispose();
        eventServer = null;
        if (start is DateTime t)
        {
            eventServer = TestGame.OwnServer(dir =>
            {
                string huoDong = Path.Combine(dir, "HuoDong", "QiQiuHuoDong");
                File.WriteAllText(huoDong, File.ReadAllText(huoDong).Replace("\"HuoDongStartTime\":[2026,1,1,0,0,0],\"HuoDongChiXuTime\":157680000000",
                    $"\"HuoDongStartTime\":[{t.Year},{t.Month},{t.Day},{t.Hour},{t.Minute},{t.Second}],\"HuoDongChiXuTime\":{chiXu}"));
            });
        }
        else TestGame.Server();
        ServerJobTests.NewPlayer();
        Pdm.SetLevel(level);
        TestGame.Load("Level_GuanKa");
        if (!huangJin) return;
        XuanZeGuanKa.Instens.zhiFuHuangJinShu();
        TestGame.Load("Level_GuanKa");
    }

    // Time passes: the game's clock (the server's time, kept by TimeGetter) that much later, until its next fetch.
    static void Later(long ms)
    {
        typeof(TimeGetter).GetField("time", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(TimeGetter.Instance, TimeGetter.Instance.Time + ms);
        typeof(TimeGetter).GetField("t", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(TimeGetter.Instance, 0f);
    }

    // Frames (not waiting on the server) until the condition holds, at most n.
    static bool Frames(Func<bool> done, int n)
    {
        for (int i = 0; i < n && !done(); i++) Engine.Frame();
        return done();
    }

    // The engine's trigger callback: the script is told that other's collider entered its trigger.
    static void Trigger(MonoBehaviour script, GameObject other) =>
        script.GetType().GetMethod("OnTriggerEnter2D", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(script, new object[] { other.GetComponent<Collider2D>() });

    // The map sets the red-envelope rain up from the server's event (running since 2026-01-01, one envelope an
    // hour): the text and art come down, the first envelope falls at once and the next is an hour away; the envelope
    // opened pays a reward that the event's statistics panel counts.
    [Fact]
    public void RedEnvelopeFallsAndItsRewardIsCounted()
    {
        OnMap(huangJin: false, level: 1);
        HongBaoYuManager manager = TestGame.Live<HongBaoYuManager>();
        HongBaoYuView view = TestGame.Live<HongBaoYuView>();
        Assert.True(TestGame.Until(() => Toast("注意！红包雨 出现啦～")));
        Assert.InRange(manager.NextTime - TimeGetter.Instance.Time, 3500000, 3600000);
        Assert.True(TestGame.Until(() => view.huoDongNeiRongText.text.Contains("红包雨活动进行中")));
        Assert.True(view.tiShiIconGO.activeSelf);
        Assert.EndsWith("后结束", view.tiShiText.text);
        int zuanShi = Pdm.BaoShi, ouQi = Pdm.OuQiShuLiang, feiQi = Pdm.FeiQiShuLiang;

        view.OpenHongBao();

        Assert.True(view.hongBaoUI.activeSelf);
        Assert.Equal(1, manager.GetGeShu);
        int paid = Pdm.BaoShi - zuanShi + Pdm.OuQiShuLiang - ouQi + Pdm.FeiQiShuLiang - feiQi;
        Assert.True(paid > 0);
        Assert.Equal(manager.GetZuanShi + manager.GetOuQi + manager.GetFeiQi, paid);
        GameObject tongJi = Scenes.Object("HongBaoTongJiUI");
        XuanZeGuanKa.Instens.OpenCloseUI(tongJi);
        Assert.Contains("一共抢到1个红包雨", tongJi.GetComponent<HongBaoTongJiUI>().geShuText.text);
    }

    // Three hours after the event's end the super envelope falls, and falls again each hour until it is opened:
    // for a gold member at stage 50 it pays the event's 100 diamonds twice over and the event pet; then no more falls.
    [Fact]
    public void SuperEnvelopeAfterTheEventPaysDiamondsAndTheEventPetOnce()
    {
        OnMap(start: DateTime.Now.AddHours(-28), chiXu: 86400000);
        HongBaoYuManager manager = TestGame.Live<HongBaoYuManager>();
        HongBaoYuView view = TestGame.Live<HongBaoYuView>();
        Assert.True(TestGame.Until(() => TestGame.Field<bool>(view, "isHuoDong")));
        Assert.True(manager.IsChaoJiHongBao);
        Assert.False(manager.IsKaiShi);
        Later(3600000);
        TestGame.Frames(1);
        Assert.True(Toast("注意！红包雨 出现啦～"));
        Assert.Equal(new Vector3(3, 3, 1), view.hongBaoDongHua.GetComponent<RectTransform>().localScale);
        int zuanShi = Pdm.BaoShi;
        ChongWuClass pet = ChongWuPool.Instens.SuoYouChongWu[0];

        view.OpenHongBao();

        Assert.Equal(zuanShi + 200, Pdm.BaoShi);
        Assert.Equal("+100x2", view.hongBaoShuText.text);
        Assert.Contains(pet, ChongWuPool.Instens.YiZhuaChongWu[pet.ShuXing]);
        Assert.Equal(1, manager.GetChongWu);
        Assert.True(manager.IsLingQuChaoJiHongBao);
        long next = manager.NextTime;
        Later(7200000);
        TestGame.Frames(1);
        Assert.Equal(next, manager.NextTime);
    }

    // A player without the pet system (stage 49 or below) gets the 5 fallback diamonds in the event pet's place.
    [Fact]
    public void SuperEnvelopeWithoutThePetSystemPaysDiamondsInstead()
    {
        OnMap(huangJin: false, level: 49, start: DateTime.Now.AddHours(-28), chiXu: 86400000);
        HongBaoYuView view = TestGame.Live<HongBaoYuView>();
        Assert.True(TestGame.Until(() => Toast("注意！红包雨 出现啦～")));
        int zuanShi = Pdm.BaoShi, zhuaChong = ChongWuPool.Instens.ZhuaChongZongShu;

        view.OpenHongBao();

        Assert.Equal(zuanShi + 105, Pdm.BaoShi);
        Assert.Equal("+100 +5", view.hongBaoShuText.text);
        Assert.Equal(zhuaChong, ChongWuPool.Instens.ZhuaChongZongShu);
        Assert.True(view.daiTiText.gameObject.activeSelf);
    }

    // Anti-cheat: more envelopes opened than the event can drop (its length over the interval, plus 3) sends the
    // player to the cheat scene.
    [Fact]
    public void MoreEnvelopesThanTheEventDropsLoadTheCheatScene()
    {
        OnMap(huangJin: false, level: 1, start: DateTime.Now.AddHours(-1), chiXu: 7200000);
        HongBaoYuView view = TestGame.Live<HongBaoYuView>();
        Assert.True(TestGame.Until(() => TestGame.Field<bool>(view, "isHuoDong")));
        for (int i = 0; i < 5; i++) view.OpenHongBao();
        TestGame.Frames(1);
        Assert.Equal("Level_GuanKa", Scene());

        view.OpenHongBao();
        TestGame.Frames(1);

        Assert.Equal("Level_ZuoBi", Scene());
    }

    // A gold member at stage 50 enters the claw machine (free coins on entry), buys a coin with gems, starts a
    // round, drops the claw, wins the doll that reaches the exit, and leaves; the map's button is then gone for the day.
    [Fact]
    public void ClawMachineRoundWinsTheDollThatReachesTheExit()
    {
        OnMap();
        var anNiu = TestGame.Live<WaWaJiAnNiu>();
        Assert.True(TestGame.Field<Button>(anNiu, "waWaJiButton").gameObject.activeSelf);
        Pdm.AddZuanShi(100);
        anNiu.JinRuWaWaJi();
        TestGame.Frames(2);
        Assert.Equal("Level_WaWaJi", Scene());
        Assert.Equal(4, Pdm.WaWaBiShuLiang);
        int exceptions = Engine.ExceptionCount;

        WaWaJiManager ji = WaWaJiManager.Instens;
        int baoShi = Pdm.BaoShi;
        ji.ShopWaWaBi01(10);
        Assert.Equal(5, Pdm.WaWaBiShuLiang);
        Assert.Equal(baoShi - 10, Pdm.BaoShi);

        ji.OnClick();
        Assert.Equal(4, Pdm.WaWaBiShuLiang);
        TestGame.Frames(30);
        ji.OnClick();
        Button button = TestGame.Field<Button>(ji, "button");
        TestGame.Frames(2);
        Assert.False(button.interactable);
        Assert.True(Frames(() => TestGame.Field<bool>(ji, "isZhuaZhu"), 300));

        baoShi = Pdm.BaoShi;
        GameObject waWa = Scenes.Object("WaWa0");
        Trigger(TestGame.Live<WaWaJi_ChuKou>(), waWa);
        Assert.Equal(baoShi + 15, Pdm.BaoShi);
        Assert.Equal(1, Pdm.ZhuaWaWaGeShu);
        Assert.True(Toast("恭喜获得：钻石+15"));
        TestGame.Frames(50);
        Assert.True(waWa == null);
        Assert.Equal(exceptions, Engine.ExceptionCount);

        ji.TuiChu();
        TestGame.Frames(2);
        Assert.Equal("Level_GuanKa", Scene());
        Assert.False(TestGame.Field<Button>(TestGame.Live<WaWaJiAnNiu>(), "waWaJiButton").gameObject.activeSelf);
    }

    // Coins: a purchase is refused when the gems are short or when it would pass the 99-coin cap (landing on it is
    // fine); no round starts while the machine restocks after its last doll is won; the dolls come back 3 seconds later.
    [Fact]
    public void ClawMachineCoinsAndRestock()
    {
        OnMap();
        TestGame.Live<WaWaJiAnNiu>().JinRuWaWaJi();
        TestGame.Frames(2);
        WaWaJiManager ji = WaWaJiManager.Instens;
        Pdm.RemoveZuanShi(Pdm.BaoShi);
        Pdm.AddZuanShi(99);
        ji.ShopWaWaBi02(100);
        Assert.Equal("钻石不足！", ServerJobTests.Hint());
        Assert.Equal(4, Pdm.WaWaBiShuLiang);

        Pdm.AddZuanShi(2000);
        for (int i = 0; i < 9; i++) ji.ShopWaWaBi02(100);
        Assert.Equal(94, Pdm.WaWaBiShuLiang);
        int zuanShi = Pdm.BaoShi;
        ji.ShopWaWaBi02(100);
        Assert.Equal("娃娃币即将到达上限，不能购买！", ServerJobTests.Hint());
        Assert.Equal(94, Pdm.WaWaBiShuLiang);
        Assert.Equal(zuanShi, Pdm.BaoShi);
        for (int i = 0; i < 5; i++) ji.ShopWaWaBi01(10);
        Assert.Equal(99, Pdm.WaWaBiShuLiang);

        foreach (string waWa in new[] { "WaWa0", "WaWa1", "WaWa2" }) Trigger(TestGame.Live<WaWaJi_ChuKou>(), Scenes.Object(waWa));
        TestGame.Frames(50);
        ji.OnClick();
        Assert.Equal("正在补货中，请稍等", ServerJobTests.Hint());
        Assert.Equal(99, Pdm.WaWaBiShuLiang);
        TestGame.Frames(90);
        Assert.Equal(3, TestGame.Live<WaWaPool>().transform.childCount);
        Assert.Equal("WaWa", TestGame.Live<WaWaPool>().transform.GetChild(0).gameObject.tag);
        Assert.True(TestGame.Live<WaWaPool>().transform.GetChild(0).GetComponent<WaWaJi_WaWa>() != null);
        ji.OnClick();
        Assert.Equal(98, Pdm.WaWaBiShuLiang);
    }

    // A gold member enters the hair pulling from the map and starts; a hair held until it gives way pays its
    // diamonds at once; at the end of the minute the result screen counts the pulls, the hairs and the diamonds, and
    // its button goes back to the map, where the entry is gone for the day.
    [Fact]
    public void HairPulledOutPaysDiamondsAndTheResultScreenCountsThem()
    {
        OnMap(level: 1);
        DiTu_BaMao diTu = TestGame.Live<DiTu_BaMao>();
        Assert.True(TestGame.Field<Button>(diTu, "baMaoButton").gameObject.activeSelf);
        diTu.JinRuBaMao();
        TestGame.Frames(2);
        Assert.Equal("Level_BaMao", Scene());
        int exceptions = Engine.ExceptionCount, zuanShi = Pdm.BaoShi;
        TouManager.Instens.GameStart();
        var touFa = Scenes.Object("TouFa0").GetComponent<OnButtonPressed>();

        touFa.OnPointerDown(new PointerEventData());
        Assert.True(Frames(() => TouManager.Instens.BaChengGongCiShu == 1, 200));
        touFa.OnPointerUp(new PointerEventData());

        int jiangLi = TouManager.Instens.HuoDeZuanShi;
        Assert.True(jiangLi == 10 || jiangLi == 20);
        Assert.Equal(zuanShi + jiangLi, Pdm.BaoShi);
        Assert.Equal(1, Pdm.BaMaoChengGongShu);
        GameObject jieSuan = Scenes.Object("BaMaoJieSuanUI");
        Assert.True(Frames(() => jieSuan.activeSelf, 60 * 30 + 90));
        TestGame.Frames(1);
        Assert.Equal(TouManager.Instens.BaDuanCiShu.ToString(), TestGame.Field<Text>(jieSuan.GetComponent<BaMaoJieSuanUI>(), "baMaoCiShuText").text);
        Assert.Equal("1", TestGame.Field<Text>(jieSuan.GetComponent<BaMaoJieSuanUI>(), "baMaoChengGongText").text);
        Assert.Equal(jiangLi.ToString(), TestGame.Field<Text>(jieSuan.GetComponent<BaMaoJieSuanUI>(), "huoDeZuanShiText").text);
        Assert.Equal(exceptions, Engine.ExceptionCount);

        TestGame.Field<Button>(jieSuan.GetComponent<BaMaoJieSuanUI>(), "fanHuiButton").onClick.Invoke();
        TestGame.Frames(2);
        Assert.Equal("Level_GuanKa", Scene());
        Assert.False(TestGame.Field<Button>(TestGame.Live<DiTu_BaMao>(), "baMaoButton").gameObject.activeSelf);
    }

    // A hair pressed before the start does not move; one let go within a second (before it gives way) springs
    // back whole.
    [Fact]
    public void HairOnlyGivesWayToAHoldDuringTheRound()
    {
        OnMap(level: 1);
        TestGame.Live<DiTu_BaMao>().JinRuBaMao();
        TestGame.Frames(2);
        var touFa = Scenes.Object("TouFa0").GetComponent<OnButtonPressed>();

        touFa.OnPointerDown(new PointerEventData());
        TestGame.Frames(200);
        Assert.Equal(0, TouManager.Instens.BaDuanCiShu);
        touFa.OnPointerUp(new PointerEventData());

        TouManager.Instens.GameStart();
        touFa.OnPointerDown(new PointerEventData());
        TestGame.Frames(25);
        touFa.OnPointerUp(new PointerEventData());
        TestGame.Frames(200);
        Assert.Equal(0, TouManager.Instens.BaDuanCiShu);
        Assert.Equal(0, TouManager.Instens.HuoDeZuanShi);
        Assert.True(Scenes.Object("TouFa0").activeSelf);
    }

    static BaYaManager BaYa => TestGame.Live<BaYaManager>();

    // The good teeth of the tooth-pulling level (all but the bad one, which the level draws at its start).
    static YaChi[] GoodTeeth() => Enumerable.Range(0, 12).Where(i => i != TestGame.Field<int>(BaYa, "suiJiYaChiID"))
        .Select(i => Scenes.Object("YaChi" + i.ToString("00")).GetComponent<YaChi>()).ToArray();

    // A tooth tapped (its button) and its pull played out.
    static void Tap(YaChi yaChi)
    {
        yaChi.GetComponent<Button>().onClick.Invoke();
        TestGame.Frames(20);
    }

    // A gold member at stage 50 enters the welfare level from the map, pulls three good teeth and cashes out
    // (confirmed): 3 diamonds and 3 teeth; then back to the map, where the entry is gone for the day.
    [Fact]
    public void ThreeTeethPulledAndCashedOutPayThreeDiamonds()
    {
        OnMap();
        FuLiGuanKaAnNiu anNiu = TestGame.Live<FuLiGuanKaAnNiu>();
        Assert.True(anNiu.FuLiGuanAnNiuButton.gameObject.activeSelf);
        anNiu.JinRuGuanKaButton.onClick.Invoke();
        TestGame.Frames(2);
        Assert.Equal("Level_BaYa", Scene());
        int exceptions = Engine.ExceptionCount, zuanShi = Pdm.BaoShi;

        foreach (YaChi yaChi in GoodTeeth().Take(3)) Tap(yaChi);
        Assert.Equal("3/11", BaYa.yaChiText.text);
        Assert.Equal("3", BaYa.dangQianText.text);
        Assert.Equal("4", BaYa.nestText.text);
        BaYa.QueDingJieSuanTiShi();
        Assert.True(BaYa.queRenUI.gameObject.activeSelf);
        TestGame.Frames(1);
        BaYa.queRenUI.yesButton.onClick.Invoke();

        Assert.True(BaYa.jieSuanUIGO.activeSelf);
        Assert.Equal(zuanShi + 3, Pdm.BaoShi);
        Assert.Equal(3, Pdm.YaConst);
        Assert.Equal(1, Pdm.BaYaZongShu);
        Assert.Equal(exceptions, Engine.ExceptionCount);
        BaYa.FanHuiGuanKaJieMian();
        TestGame.Frames(2);
        Assert.Equal("Level_GuanKa", Scene());
        Assert.False(TestGame.Live<FuLiGuanKaAnNiu>().FuLiGuanAnNiuButton.gameObject.activeSelf);
    }

    // Prizes: the bad tooth first pays no diamonds but one bad-luck charm, and the level takes no more taps; all
    // eleven good teeth pay what the level showed for the eleventh (512 diamonds) and count a perfect run; leaving through the confirmation pays nothing.
    [Fact]
    public void TeethPrizesForTheBadToothAllElevenAndLeaving()
    {
        OnMap();
        TestGame.Load("Level_BaYa");
        int zuanShi = Pdm.BaoShi, feiQi = Pdm.FeiQiShuLiang;
        YaChi huaiYa = Scenes.Object("YaChi" + TestGame.Field<int>(BaYa, "suiJiYaChiID").ToString("00")).GetComponent<YaChi>();
        Tap(huaiYa);
        Tap(GoodTeeth()[0]);
        TestGame.Frames(30);
        Assert.True(BaYa.jieSuanUIGO.activeSelf);
        Assert.Equal("0/11", BaYa.yaChiText.text);
        Assert.Equal(zuanShi, Pdm.BaoShi);
        Assert.Equal(feiQi + 1, Pdm.FeiQiShuLiang);

        TestGame.Load("Level_BaYa");
        foreach (YaChi yaChi in GoodTeeth().Take(10)) Tap(yaChi);
        Assert.Equal("512", BaYa.nestText.text);
        Tap(GoodTeeth()[10]);
        Assert.True(BaYa.jieSuanUIGO.activeSelf);
        Assert.True(BaYa.wanMeiTiShiGO.activeSelf);
        Assert.Equal(zuanShi + 512, Pdm.BaoShi);
        Assert.Equal(1, Pdm.WanMeiBaYaConst);

        TestGame.Load("Level_BaYa");
        foreach (YaChi yaChi in GoodTeeth().Take(5)) Tap(yaChi);
        BaYa.QueDingFanHuiTiShi();
        TestGame.Frames(1);
        BaYa.queRenUI.yesButton.onClick.Invoke();
        TestGame.Frames(2);
        Assert.Equal("Level_GuanKa", Scene());
        Assert.Equal(zuanShi + 512, Pdm.BaoShi);
        Assert.Equal(11, Pdm.YaConst);
        Assert.Equal(2, Pdm.BaYaZongShu);
    }

    // The map's entries of the three mini-games (claw machine, hair pulling, tooth pulling), shown or not.
    static bool[] Entries() => new[] {
        TestGame.Field<Button>(TestGame.Live<WaWaJiAnNiu>(), "waWaJiButton").gameObject.activeSelf,
        TestGame.Field<Button>(TestGame.Live<DiTu_BaMao>(), "baMaoButton").gameObject.activeSelf,
        TestGame.Live<FuLiGuanKaAnNiu>().FuLiGuanAnNiuButton.gameObject.activeSelf };

    // The map shows the mini-games to gold members only: the hair pulling at any stage, the claw machine and
    // the tooth pulling from stage 50 on; each once a day: gone once entered, back after the daily reset.
    [Fact]
    public void MiniGameEntriesNeedTheGoldTreeAndStage50AndComeBackEachDay()
    {
        OnMap(huangJin: false);
        Assert.Equal(new[] { false, false, false }, Entries());
        XuanZeGuanKa.Instens.zhiFuHuangJinShu();
        Pdm.SetLevel(49);
        TestGame.Load("Level_GuanKa");
        Assert.Equal(new[] { false, true, false }, Entries());
        Pdm.SetLevel(50);
        TestGame.Load("Level_GuanKa");
        Assert.Equal(new[] { true, true, true }, Entries());

        TestGame.Live<WaWaJiAnNiu>().JinRuWaWaJi();
        TestGame.Load("Level_GuanKa");
        TestGame.Live<DiTu_BaMao>().JinRuBaMao();
        TestGame.Load("Level_GuanKa");
        TestGame.Live<FuLiGuanKaAnNiu>().JinRuFuLiGuanKa();
        TestGame.Load("Level_GuanKa");
        Assert.Equal(new[] { false, false, false }, Entries());

        Later(TimeGetter.Instance.QiuYu() + 1000);
        TestGame.Load("Level_GuanKa");
        Assert.Equal(new[] { true, true, true }, Entries());
    }

    // The mini-games from the host's typed lines, for a gold member at stage 50 (the test pays the purchase handler itself;
    // no typed line reaches it): coins bought and a claw round started and dropped, three good teeth pulled and cashed
    // out, a hair held until it comes out.
    [Fact]
    public void TheMiniGamesPlayFromTypedLines()
    {
        OnMap();
        Pdm.AddZuanShi(100);
        var output = new StringWriter();
        void Lines(string lines) => Program.Run(new StringReader(lines + "\nscreen\nquit"), output, true);

        Lines("click WaWaJiAnNiu.OpenWaWaJiJieMian\nclick WaWaJiAnNiu.JinRuWaWaJi\nframes 2\nclick WaWaJiManager.ShopWaWaBi01 10\n" +
            "click WaWaJiManager.button\nframes 30\nclick WaWaJiManager.button\nframes 2");
        Assert.Contains("获得4枚免费娃娃币！", output.ToString());
        Assert.Contains("购买成功，娃娃币+1", output.ToString());
        Assert.Contains("WaWaJiManager.buttonText: 抓", output.ToString());
        Assert.Equal(4, Pdm.WaWaBiShuLiang);

        Lines("click WaWaJiManager.TuiChu\nframes 2\nclick FuLiGuanKaAnNiu.OpenFuLiGuanYuLan\nclick FuLiGuanKaAnNiu.JinRuGuanKaButton\nframes 2");
        Lines(string.Concat(GoodTeeth().Take(3).Select(y => "click BaYaManager.XuanZeYaChi " + y.name + "\nframes 20\n")) +
            "click BaYaManager.QueDingJieSuanTiShi\nframes 1\nclick QueRenUI.yesButton");
        Assert.Contains("BaYaManager.yaChiText: 3/11", output.ToString());
        Assert.Contains("BaYaManager.huoDeZuanShiShuText: 3", output.ToString());

        Lines("click BaYaManager.FanHuiGuanKaJieMian\nframes 2\nclick DiTu_BaMao.OpenBaMaoJieMian\nclick DiTu_BaMao.JinRuBaMao\nframes 2\n" +
            "click TouManager.GameStart\nclick OnButtonPressed.OnPointerDown\nframes 200\nclick OnButtonPressed.OnPointerUp");
        Assert.Equal(1, TouManager.Instens.BaChengGongCiShu);
        Assert.Contains("huoDeZuanShiDongHua/Text: +" + TouManager.Instens.HuoDeZuanShi, output.ToString());
    }
}
