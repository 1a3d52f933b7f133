using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The map's shops, tasks and rewards (skins, stages, sign-in, achievements, chests, ads, diamonds, the life tree,
// gift codes, the supporters' reward, the mystery shop).
public class MapShopAndRewardTests
{
    static PlayerDataModel Pdm => PlayerDataModel.GetInstance();
    static string Scene() => SceneManager.GetActiveScene().name;
    static string CuoWu() => TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text;
    static bool Toast(string s) => UnityEngine.Object.FindObjectsOfType<UI_TiShi>().Any(t => TestGame.Field<Text>(t, "tiShiText").text == s);
    static T On<T>(string name) where T : Component => Scenes.Object(name).GetComponent<T>();
    static string Text(object script, string field) => TestGame.Field<Text>(script, field).text;

    // A new player: registered on the boot scene (its save loaded, the time known); set is the state the test starts from.
    static void NewPlayer(Action set = null)
    {
        TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        DengLuUI ui = TestGame.Live<ZhuCeUI>();
        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1 && ui.YanZhengMaText.text.Length == 4));
        ui.ZhangHaoIF.text = "map" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";
        ui.MiMaIF.text = ((ZhuCeUI)ui).QueRenMiMaIF.text = "secret123";
        ui.YanZhengMaIF.text = ui.YanZhengMaText.text;
        ui.MyButton.onClick.Invoke();
        Assert.True(TestGame.Until(() => Scenes.Object("SheZhiNiCheng").activeInHierarchy));
        set?.Invoke();
    }

    // The player on the map, as after the loading scene.
    static void Map(Action set = null)
    {
        NewPlayer(set);
        TestGame.Load("Level_GuanKa");
        TestGame.Frames(1);
    }

    // A map panel opened by its button.
    static GameObject Open(string panel)
    {
        GameObject g = Scenes.Object(panel);
        XuanZeGuanKa.Instens.OpenCloseUI(g);
        TestGame.Frames(1);
        return g;
    }

    // The server's clock as the game keeps it, moved on (a day passes while the game runs).
    static void Later(long ms)
    {
        FieldInfo f = typeof(TimeGetter).GetField("time", BindingFlags.Instance | BindingFlags.NonPublic);
        f.SetValue(TimeGetter.Instance, (long)f.GetValue(TimeGetter.Instance) + ms);
    }

    // In battle, a hero's costume is bought with diamonds and then worn by that hero.
    [Fact]
    public void CostumeBoughtAndWornInBattle()
    {
        PiFu piFu = null;
        NewPlayer(() =>
        {
            HeroPool.Instens.SuoYouHero[0].HeroLevelUp();
            piFu = ZhuangBeiPool.Instens.GetHeroPiFuList(0)[1];
            Pdm.SetLevel(piFu.JieSuoLevel + 1);
            Pdm.AddZuanShi(piFu.NeedZuanShi);
            Pdm.LoadLevel_Int = 1;
            Pdm.SaveLoadLevel();
        });
        TestGame.Load("Level_Loading");
        TestGame.Frames(2);
        Scenes.Object("FuZhuangManager").SetActive(true);
        TestGame.Frames(1);
        FuZhuangAnNiu anNiu = On<FuZhuangAnNiu>("FuZhuang_1_1");
        anNiu.OnClick();
        anNiu.GouMai();
        Assert.Equal(0, Pdm.BaoShi);
        Assert.Equal(1, piFu.Level);

        anNiu.zhuangBeiButton.onClick.Invoke();
        Assert.Equal(1, HeroPool.Instens.SuoYouHero[0].PiFuXUanZe);
        Assert.Equal(0, HeroPool.Instens.SuoYouHero[1].PiFuXUanZe);
    }

    // The stage's button opens its panel; elite is refused before the first playthrough; the battle of that stage
    // is entered through the loading scene.
    [Fact]
    public void StagePickedAndEnteredThroughTheLoadingScene()
    {
        Map();
        Assert.False(TestGame.Field<Button>(On<XuanGuanAnNiu>("XuanGuan02"), "anNiuButton").interactable);
        TestGame.Field<Button>(On<XuanGuanAnNiu>("XuanGuan01"), "anNiuButton").onClick.Invoke();
        Assert.Equal("第1关", Text(XuanZeGuanKa.Instens, "zhangJieText"));

        XuanZeGuanKa.Instens.NanDu(1);
        Assert.Equal("通关一周目后解锁精英难度！", CuoWu());
        Assert.Equal(0, Pdm.LevelNanDu);

        XuanZeGuanKa.Instens.Loading();
        TestGame.Frames(2);
        Assert.Equal("Level_01", Scene());
        Assert.Equal(1, Pdm.LoadLevel_Int);
    }
    // After the first playthrough (stage 50 unlocked) stage 50 waits for the demon king's (49) elite; elite needs
    // the previous stage's elite, stage 50's elite needs stage 61; the arrows stop at the first and the unlocked stage.
    [Fact]
    public void StagesAndEliteOpenInTurn()
    {
        Map(() => Pdm.SetLevel(50));
        XuanZeGuanKa map = XuanZeGuanKa.Instens;
        void EliteWon(int stage) { Boss b = BossPool.Instens.SuoYouBoss[stage - 1]; b.SetNanDu(1); b.SetTongGuanNanDu(); }

        TestGame.Field<Button>(On<JieSuoDiTuAnNiu>("MoWangDian"), "myButton").onClick.Invoke();
        Assert.Equal("魔王殿", Text(map, "zhangJieText"));
        map.AddGuanKa(1);
        Assert.Equal(49, Pdm.LoadLevel_Int);
        map.NanDu(1);
        Assert.Equal("请先通关上一关的精英难度！", CuoWu());
        Assert.Equal(0, Pdm.LevelNanDu);
        EliteWon(48);
        map.NanDu(1);
        Assert.Equal(1, Pdm.LevelNanDu);

        EliteWon(49);
        map.AddGuanKa(1);
        Assert.Equal(50, Pdm.LoadLevel_Int);
        map.NanDu(1);
        Assert.Equal("请先通关第61关！", CuoWu());
        Assert.Equal(0, Pdm.LevelNanDu);
        map.AddGuanKa(1);
        Assert.Equal(50, Pdm.LoadLevel_Int);
        for (int i = 0; i < 60; i++) map.AddGuanKa(-1);
        Assert.Equal(1, Pdm.LoadLevel_Int);
    }

    // The notice of what stage 11 unlocks shows once; back on the map at the same stage it stays closed.
    [Fact]
    public void UnlockNoticeShowsOnce()
    {
        Map(() => Pdm.SetLevel(11));
        JieSuoXinNeiRong jieSuo = TestGame.Live<JieSuoXinNeiRong>();
        Assert.True(jieSuo.UI_JieSuoNeiRongGO.activeSelf);
        Assert.True(jieSuo.neiRong[0].activeSelf);
        jieSuo.CloseUI();

        TestGame.Load("Level_GuanKa");
        TestGame.Frames(1);
        Assert.False(TestGame.Live<JieSuoXinNeiRong>().UI_JieSuoNeiRongGO.activeSelf);
    }
    const long Day = 86400000;

    // The day's task sends the player to its stage; once ten bosses are killed it pays its diamonds, and the next
    // day's task waits for the daily reset (16:00 UTC), then opens.
    [Fact]
    public void SignInTaskSendsToItsStageThenPaysItsDiamonds()
    {
        Map();
        GameObject panel = Open("UI_JiangLi");
        QianDaoRenWu day1 = On<QianDaoRenWu>("QianDao1"), day2 = On<QianDaoRenWu>("QianDao2");
        Assert.Equal("去完成", Text(day1, "lingQuButtonText"));
        day1.LingQuJiangLi();
        Assert.False(panel.activeSelf);
        Assert.Equal(day1.guanKaID, Pdm.LoadLevel_Int);
        XuanZeGuanKa.Instens.CloseGuanKa();

        for (int i = 0; i < 10; i++) Pdm.AddQianDaoJinDu();
        int baoShi = Pdm.BaoShi;
        Open("UI_JiangLi");
        Assert.Equal("领取", Text(day1, "lingQuButtonText"));
        day1.LingQuJiangLi();
        TestGame.Frames(1);
        Assert.Equal(baoShi + day1.RenWuJiangLi, Pdm.BaoShi);
        Assert.True(TestGame.Field<GameObject>(day1, "yiLingQuGO").activeSelf);
        Assert.True(TestGame.Field<GameObject>(day2, "dengDaiShiJianGO").activeSelf);
        Assert.Equal(1, Pdm.QianDaoDengDai);

        Later(TimeGetter.Instance.QiuYu());
        TestGame.Frames(1);
        Assert.Equal("去完成", Text(day2, "lingQuButtonText"));
        Assert.Equal(0, Pdm.QianDaoDengDai);
    }

    // Day 7 pays diamonds, keys and an element stone and raises the sign-in level, which doubles day 1's reward.
    [Fact]
    public void DaySevenRaisesTheSignInLevel()
    {
        Map(() => { for (int i = 0; i < 6; i++) Pdm.AddQianDaoTianShu(); });
        Later(TimeGetter.Instance.QiuYu());
        for (int i = 0; i < 10; i++) Pdm.AddQianDaoJinDu();
        int baoShi = Pdm.BaoShi, yaoShi = Pdm.DaoZeiYaoShi;
        Open("UI_JiangLi");
        QianDaoRenWu day7 = On<QianDaoRenWu>("QianDao7");
        Assert.Equal("领取", Text(day7, "lingQuButtonText"));
        int jiangLi = day7.RenWuJiangLi, yaoShiJiangLi = day7.YaoShiJiangLi, day1 = On<QianDaoRenWu>("QianDao1").RenWuJiangLi;

        day7.LingQuJiangLi();
        Assert.Equal(baoShi + jiangLi, Pdm.BaoShi);
        Assert.Equal(yaoShi + yaoShiJiangLi, Pdm.DaoZeiYaoShi);
        Assert.Equal(yaoShiJiangLi, Enum.GetValues(typeof(ShuXing)).Cast<ShuXing>().Sum(x => Pdm.JinHuaShi(x)));
        Assert.Equal(2, Pdm.QianDaoLevel);
        Assert.Equal(0, Pdm.QianDaoTianShu);
        TestGame.Frames(1);
        Assert.Equal("+" + 2 * day1, Text(On<QianDaoRenWu>("QianDao1"), "jiangLiText"));
    }

    // In battle (stage 2), day 1's task offers the teleport to its stage (stage 1), which loads that battle through
    // the loading scene.
    [Fact]
    public void SignInTaskTeleportsFromTheBattle()
    {
        NewPlayer(() => { Pdm.SetLevel(2); Pdm.LoadLevel_Int = 2; Pdm.SaveLoadLevel(); });
        TestGame.Load("Level_Loading");
        TestGame.Frames(2);
        Assert.Equal("Level_01", Scene());
        Scenes.Object("QianDaoJieMian").SetActive(true);
        TestGame.Frames(1);
        QianDaoRenWu day1 = On<QianDaoRenWu>("QianDao1");
        Assert.Equal("去完成", Text(day1, "lingQuButtonText"));
        day1.LingQuJiangLi();
        QianDaoJieMian jieMian = Scenes.Object("QianDaoJieMian").GetComponent<QianDaoJieMian>();
        Assert.True(jieMian.TiaoZhuanUI.activeSelf);

        jieMian.TiaoZhuanButton.onClick.Invoke();
        TestGame.Frames(2);
        Assert.Equal("Level_01", Scene());
        Assert.Equal(day1.guanKaID, Pdm.LoadLevel_Int);
    }

    // A day left out breaks the streak: the tasks start again from day 1.
    [Fact]
    public void MissedDayStartsTheSignInAgain()
    {
        Map(() => { Pdm.AddQianDaoTianShu(); Pdm.AddQianDaoTianShu(); });
        Later(TimeGetter.Instance.QiuYu() + Day);
        Open("UI_JiangLi");
        TestGame.Frames(1);
        Assert.Equal(0, Pdm.QianDaoTianShu);
        Assert.Equal("去完成", Text(On<QianDaoRenWu>("QianDao1"), "lingQuButtonText"));
        Assert.True(TestGame.Field<GameObject>(On<QianDaoRenWu>("QianDao4"), "shiBaiGO").activeSelf);
    }
    // The character panel's skin tab: the icon of skin n of the character shown (-1: the player).
    static PiFuIcon SkinIcon(int n) => PlayerUI_PiFu.Instance.FuJi.GetComponentsInChildren<PiFuIcon>().Single(i => i.PiFu.PiFuId == n);

    // The player's skin is bought with diamonds once its stage is passed and then worn; a skin of a later stage
    // cannot be bought yet, and a hero's skin is refused when the diamonds are short (prices and stages: the pool's).
    [Fact]
    public void SkinBoughtWithDiamondsThenWorn()
    {
        PiFu p1 = null, p2 = null, h1 = null;
        Map(() =>
        {
            p1 = ZhuangBeiPool.Instens.PlayerPiFu[1];
            p2 = ZhuangBeiPool.Instens.PlayerPiFu[2];
            h1 = ZhuangBeiPool.Instens.GetHeroPiFuList(0)[1];
            Pdm.SetLevel(p1.JieSuoLevel + 1);
            Pdm.AddZuanShi(p1.NeedZuanShi + h1.NeedZuanShi - 1);
        });
        Assert.True(p2.JieSuoLevel > p1.JieSuoLevel + 1);
        Open("PlayerUIManager");
        PlayerUIManager.Instance.SetCaiDanID(3);
        TestGame.Frames(1);
        PlayerUI_PiFu tab = PlayerUI_PiFu.Instance;

        SkinIcon(2).GetComponent<Button>().onClick.Invoke();
        Assert.False(tab.BuyButton.interactable);
        Assert.EndsWith("(需通关第" + p2.JieSuoLevel + "关才可购买)", tab.PiFuNameText.text);

        SkinIcon(1).GetComponent<Button>().onClick.Invoke();
        tab.BuyButton.onClick.Invoke();
        Assert.Equal(h1.NeedZuanShi - 1, Pdm.BaoShi);
        Assert.Equal(1, p1.Level);
        Assert.True(Toast("皮肤购买成功,英雄属性增强～"));
        tab.ZhuangBeiButton.onClick.Invoke();
        Assert.Equal(1, PlayerData.GetInstance().PiFuXuanZe);
        Assert.False(tab.ZhuangBeiButton.interactable);
        Assert.Equal("已装备", tab.ZhuangBeiButton.transform.GetChild(0).GetComponent<Text>().text);

        PlayerUIManager.Instance.SetPlayerID(0);
        TestGame.Frames(1);
        SkinIcon(1).GetComponent<Button>().onClick.Invoke();
        tab.BuyButton.onClick.Invoke();
        Assert.Equal("钻石不足！", CuoWu());
        Assert.Equal(h1.NeedZuanShi - 1, Pdm.BaoShi);
        Assert.Equal(0, h1.Level);
    }
    // The app opened again and the same account logged in (the save stored by the game's save timer first).
    static void LogInAgain()
    {
        string zhangHao = ShuJuDate.Instance.PlayerZhangHao;
        ShuJuDate.Instance.SaveGame();
        TestGame.Restart();
        TestGame.Server();
        TestGame.Load("Level");
        DengLuUI ui = TestGame.Live<DengLuUI>();
        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1 && ui.YanZhengMaText.text.Length == 4));
        ui.ZhangHaoIF.text = zhangHao;
        ui.MiMaIF.text = "secret123";
        ui.YanZhengMaIF.text = ui.YanZhengMaText.text;
        ui.MyButton.onClick.Invoke();
        Assert.True(TestGame.Until(() => Scenes.Object("SheZhiNiCheng").activeInHierarchy));
        TestGame.Load("Level_GuanKa");
        TestGame.Frames(1);
    }

    // A panel closed and opened again (its OnEnable runs anew).
    static void Reopen(string panel)
    {
        Scenes.Object(panel).SetActive(false);
        Open(panel);
    }

    // The stage achievement's three tiers are claimed in turn, each paying its diamonds; then it shows done and pays
    // no more, also after a restart.
    [Fact]
    public void AchievementTiersClaimedInTurnUntilDone()
    {
        Map(() => Pdm.SetLevel(62));
        Open("ChengJiu");
        ChengJiu cj = On<ChengJiu>("ChengJiu04");
        int baoShi = Pdm.BaoShi, jiangLi = (int)ChengJiuPool.Instance.SuoYouChengJiu.ChengJius[4].ChengJiuJiangLi.Sum(x => x);
        cj.OnClick();
        cj.OnClick();
        cj.OnClick();
        Assert.Equal(baoShi + jiangLi, Pdm.BaoShi);
        Assert.Equal("已达成", cj.transform.Find("Button/Text").GetComponent<Text>().text);
        cj.OnClick();
        Assert.Equal(baoShi + jiangLi, Pdm.BaoShi);

        LogInAgain();
        Open("ChengJiu");
        cj = On<ChengJiu>("ChengJiu04");
        cj.OnClick();
        Assert.Equal(baoShi + jiangLi, Pdm.BaoShi);
        Assert.Equal(4u, ChengJiuPool.Instance.GetChengJiuLevel(4));
    }

    // A chest opened with keys costs its keys and pays diamonds by its kind (wooden 1, golden 50, plain 1-50);
    // short of keys it is refused; the daily reset closes them again; three chests show, six with the life tree.
    [Fact]
    public void ChestOpenedWithKeysUntilTheDailyReset()
    {
        Map();
        BaoXiangXuanZe[] chests = Enumerable.Range(0, 9).Select(i => On<BaoXiangXuanZe>("BaoXiang" + i)).ToArray();
        int need = chests[0].NeedYaoShi;
        Pdm.AddYaoShi(2 * need - 1);
        BaoZangManager m = Open("BaoZangManager").GetComponent<BaoZangManager>();
        Button kaiQi = TestGame.Field<Button>(m, "kaiQiButton");
        Assert.Equal(3, chests.Count(c => c.gameObject.activeSelf));
        uint kind = Pdm.DaoZeiBaoXiangLeiXingInt[0];
        int baoShi = Pdm.BaoShi;

        chests[0].OnClick();
        kaiQi.onClick.Invoke();
        Assert.Equal(need - 1, Pdm.DaoZeiYaoShi);
        Assert.True(chests[0].IsOpen);
        Assert.Equal(1, Pdm.KaiXiangCiShu);
        int zuanShi = Pdm.BaoShi - baoShi;
        Assert.InRange(zuanShi, kind == 2 ? 50 : 1, kind == 1 ? 1 : 50);

        chests[1].OnClick();
        kaiQi.onClick.Invoke();
        Assert.Equal("盗贼钥匙数量不足！！", CuoWu());
        Assert.Equal(need - 1, Pdm.DaoZeiYaoShi);
        Assert.False(chests[1].IsOpen);

        Later(TimeGetter.Instance.QiuYu());
        Reopen("BaoZangManager");
        Assert.False(chests[0].IsOpen);
        Assert.True(TestGame.Field<Button>(chests[0], "myButton").interactable);

        XuanZeGuanKa.Instens.zhiFuShiJieShu();
        Reopen("BaoZangManager");
        Assert.Equal(6, chests.Count(c => c.gameObject.activeSelf));
    }

    // The ad for keys pays 10 keys up to the keys' cap (50); a life-tree member gets the reward with no ad shown, and
    // the tree raises the cap.
    [Fact]
    public void KeysFromAnAdUpToTheCap()
    {
        Map(() => Pdm.AddYaoShi(45));
        Open("FreeZuanShi");
        FreeZuanShi keys = On<FreeZuanShi>("FreeYaoShi");
        keys.GuanKanGuangGao();
        Assert.Equal(50, Pdm.DaoZeiYaoShi);
        Assert.True(Toast("获得盗贼钥匙+ 10枚"));
        Assert.Equal(0f, Time.timeScale);
        TestGame.Frames(2);
        Assert.Equal(1, Pdm.KanGuangGaoCiShu);

        XuanZeGuanKa.Instens.zhiFuShiJieShu();
        Later(300000);
        TestGame.Frames(1);
        keys.GuanKanGuangGao();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2, Pdm.KanGuangGaoCiShu);
        Assert.Equal(60, Pdm.DaoZeiYaoShi);
    }

    // A diamond pack that would pass the diamond cap can't be bought: its button is off while smaller packs stay on.
    [Fact]
    public void DiamondPacksPastTheCapAreOff()
    {
        Map(() => Pdm.AddZuanShi(Pdm.BaoShi_Max - 1000));
        ZuanShiShop shop = Open("ZuanShiShop").GetComponent<ZuanShiShop>();
        TestGame.Frames(1);
        Assert.True(TestGame.Field<Button>(shop, "zhiFuButton01").interactable);
        Assert.True(TestGame.Field<Button>(shop, "zhiFuButton02").interactable);
        Assert.False(TestGame.Field<Button>(shop, "zhiFuButton03").interactable);
        Assert.False(TestGame.Field<Button>(shop, "zhiFuButton05").interactable);

        Pdm.RemoveZuanShi(1000);
        TestGame.Frames(1);
        Assert.True(TestGame.Field<Button>(shop, "zhiFuButton03").interactable);
        Assert.False(TestGame.Field<Button>(shop, "zhiFuButton06").interactable);
    }

    // The life tree (set as a paid purchase sets it, by the store's handler) bears fruit once a day: 50 diamonds, then
    // no fruit until the daily reset.
    [Fact]
    public void LifeTreeFruitOnceADay()
    {
        Map();
        XuanZeGuanKa.Instens.zhiFuShiJieShu();
        int errors = Engine.ExceptionCount;
        Open("ShengMingZhiShuUI");
        Assert.Equal(errors, Engine.ExceptionCount);   // the tree's look is set before its own Start
        Button guoShi = TestGame.Field<Button>(On<ShengMingZhiShu>("Shu"), "guoShiButton");
        Assert.True(guoShi.gameObject.activeSelf);
        Assert.Equal("资源生产间隔减少50%", TestGame.Field<Text[]>(On<ShengMingZhiShuUI>("ShengMingZhiShuUI"), "zengYiXiaoGuoTexts")[0].text);
        int baoShi = Pdm.BaoShi;
        guoShi.onClick.Invoke();
        Assert.Equal(baoShi + 50, Pdm.BaoShi);
        Text shuLiang = TestGame.Field<Text>(On<ShengMingZhiShu>("Shu"), "jiangLiShuLiangText");
        Assert.True(shuLiang.gameObject.activeInHierarchy);   // the fruit popup is seen at once
        Assert.Equal("+50", shuLiang.text);
        Assert.False(guoShi.gameObject.activeSelf);

        TestGame.Load("Level_GuanKa");
        Open("ShengMingZhiShuUI");
        guoShi = TestGame.Field<Button>(On<ShengMingZhiShu>("Shu"), "guoShiButton");
        Assert.False(guoShi.gameObject.activeSelf);
        Later(TimeGetter.Instance.QiuYu() + 1);
        TestGame.Load("Level_GuanKa");
        Open("ShengMingZhiShuUI");
        Assert.True(TestGame.Field<Button>(On<ShengMingZhiShu>("Shu"), "guoShiButton").gameObject.activeSelf);
    }

    // The tree's options: the auto-replay delay steps within 1-10 s and is kept after a restart; the extra-reward
    // switch shows for tree members only and flips.
    [Fact]
    public void LifeTreeOptions()
    {
        Map();
        Open("ShengMingZhiShuUI").GetComponent<ShengMingZhiShuUI>().OpenSheZhi();
        TestGame.Frames(1);
        SheZhiZiDongTime time = On<SheZhiZiDongTime>("ZiDongTime");
        for (int i = 0; i < 6; i++) time.SetTime(1);
        Assert.Equal("10秒", time.text.text);
        for (int i = 0; i < 12; i++) time.SetTime(-1);
        Assert.Equal("1秒", time.text.text);
        Assert.False(Scenes.Object("ZiDongGuangGao").activeSelf);

        XuanZeGuanKa.Instens.zhiFuShiJieShu();
        LogInAgain();
        Open("ShengMingZhiShuUI").GetComponent<ShengMingZhiShuUI>().OpenSheZhi();
        TestGame.Frames(1);
        Assert.Equal(1f, ShengMingShuDate.GetIntance().ZiDongTime);
        SheZhi_ZiDongGuangGao jiangLi = On<SheZhi_ZiDongGuangGao>("ZiDongGuangGao");
        Assert.True(jiangLi.gameObject.activeSelf);
        jiangLi.OnClick();
        Assert.Equal("自动打开额外奖励:开", jiangLi.anNiuText.text);
        Assert.True(ShengMingShuDate.GetIntance().IsZiDongJiangLi);
    }

    // A long code is refused while the server's switch keeps long codes off; an empty field asks for a code; the code
    // of a gift pack past its date is refused and pays nothing.
    [Fact]
    public void GiftCodesRefused()
    {
        Map();
        DuiHuanLiBao duiHuan = Open("DuiHuanLiBao").GetComponent<DuiHuanLiBao>();
        TestGame.Frames(5);
        InputField input = TestGame.Field<InputField>(duiHuan, "inputField");
        int baoShi = Pdm.BaoShi;
        input.text = new string('0', 32);
        duiHuan.LingQuLiBao();
        Assert.Equal("礼包码错误！", CuoWu());
        input.text = "";
        duiHuan.LingQuLiBao();
        Assert.Equal("请输入礼包码！", CuoWu());

        // A pack of the pool, as the scene would hold one, whose date has passed.
        var liBao = new GameObject("LiBao_GuoQi").AddComponent<LiBaoClass>();
        foreach (var (f, v) in new (string, object)[] { ("liBaoDuiHuanMa", "GQ2020"), ("liBaoShuLiang", 100), ("guoQiTime", new[] { 2020, 1, 1 }) })
            typeof(LiBaoClass).GetField(f, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(liBao, v);
        TestGame.Field<System.Collections.Generic.List<LiBaoClass>>(LiBaoPool.Instens, "suoYouLiBao").Add(liBao);
        input.text = "GQ2020";
        duiHuan.LingQuLiBao();
        Assert.Equal("兑换码已过期！！", CuoWu());
        Assert.Equal(baoShi, Pdm.BaoShi);
    }

    // Five taps on the diamond shop's header open the supporters' panel; the server's list holds nothing for this
    // player, so its button stays a refresh and a tap grants nothing.
    [Fact]
    public void SupportersRewardHoldsNoneForThePlayer()
    {
        Map();
        Button taiTou = TestGame.Field<Button>(Open("ZuanShiShop").GetComponent<ZuanShiShop>(), "taiTouButton");
        GameObject panel = Scenes.Object("ZhiChiManager");
        for (int i = 0; i < 4; i++) taiTou.onClick.Invoke();
        Assert.False(panel.activeSelf);
        taiTou.onClick.Invoke();
        Assert.True(panel.activeSelf);

        ZhiChiManager zhiChi = panel.GetComponent<ZhiChiManager>();
        Assert.True(TestGame.Until(() => zhiChi.lingQuButton.interactable));
        Assert.Equal("刷新", zhiChi.buttonText.text);
        int baoShi = Pdm.BaoShi;
        zhiChi.lingQuButton.onClick.Invoke();
        Assert.True(TestGame.Until(() => zhiChi.lingQuButton.interactable));
        Assert.Equal("刷新", zhiChi.buttonText.text);
        Assert.Equal(baoShi, Pdm.BaoShi);
        Assert.True(zhiChi.zhiFuUI.activeSelf);
    }

    // A good of the mystery shop as the scene holds it: its price, what one buys, the day's stock.
    static (SMShopShangPin, int, int, int) Good(string name)
    {
        SMShopShangPin g = On<SMShopShangPin>(name);
        return (g, TestGame.Field<int>(g, "shangPinJiaGe"), TestGame.Field<int>(g, "shuLiang"), TestGame.Field<int>(g, "kuCunMax"));
    }

    // The mystery shop is on the map past stage 49 only; a good bought costs its price, pays and takes one from the
    // day's stock; sold out it is refused; wood past the yard's stock asks first, then pays on the confirm.
    [Fact]
    public void MysteryShopSellsFromTheDaysStock()
    {
        Map(() => Pdm.SetLevel(49));
        Assert.False(TestGame.Field<GameObject>(TestGame.Live<ShenMiShopDian>(), "shenMiShopGO").activeSelf);
        Pdm.SetLevel(50);
        TestGame.Load("Level_GuanKa");
        TestGame.Frames(1);
        Assert.True(TestGame.Field<GameObject>(TestGame.Live<ShenMiShopDian>(), "shenMiShopGO").activeSelf);

        Open("SMShopManager");
        TestGame.Frames(1);
        var (feng, jiaGe, shuLiang, kuCun) = Good("ShangPin03");
        var (muCai, muCaiJiaGe, _, _) = Good("ShangPin00");
        Pdm.AddZuanShi(jiaGe * (kuCun + 1) + muCaiJiaGe);
        int rest = jiaGe + muCaiJiaGe;
        Button gouMai = TestGame.Field<Button>(feng, "gouMaiButton");
        for (int i = 0; i < kuCun; i++) gouMai.onClick.Invoke();
        Assert.Equal(rest, Pdm.BaoShi);
        Assert.Equal(shuLiang * kuCun, Pdm.JinHuaShi(ShuXing.Feng));
        Assert.Equal("缺货", Text(feng, "kuCunText"));
        gouMai.onClick.Invoke();
        Assert.Equal("这个商品已经卖完！", CuoWu());
        Assert.Equal(rest, Pdm.BaoShi);

        ShengChanDataModel.GetInstance().AddMuCaiShuLiang(ShengChanDataModel.GetInstance().FaMuChangKuCun_Max - 1);
        long wood = ShengChanDataModel.GetInstance().MuCaiShuLiang;
        TestGame.Field<Button>(muCai, "gouMaiButton").onClick.Invoke();
        Assert.True(TestGame.Field<GameObject>(muCai, "tiShiUI").activeSelf);
        Assert.Equal(rest, Pdm.BaoShi);
        muCai.GouMaiMuCai();
        Assert.Equal(jiaGe, Pdm.BaoShi);
        Assert.True(ShengChanDataModel.GetInstance().MuCaiShuLiang > wood);
    }

    // At the daily reset the shop restocks: the good sold out today is for sale again when the shop is opened after
    // it; five goods and the day's pick show, the same on every opening that day.
    [Fact]
    public void MysteryShopRestocksAtTheDailyReset()
    {
        Map(() => Pdm.SetLevel(50));
        Open("SMShopManager");
        TestGame.Frames(1);
        var (feng, jiaGe, shuLiang, kuCun) = Good("ShangPin03");
        Pdm.AddZuanShi(jiaGe * (kuCun + 1));
        Button gouMai = TestGame.Field<Button>(feng, "gouMaiButton");
        for (int i = 0; i < kuCun; i++) gouMai.onClick.Invoke();
        Assert.Equal("缺货", Text(feng, "kuCunText"));

        Later(TimeGetter.Instance.QiuYu());
        Reopen("SMShopManager");
        Assert.Equal("库存:" + kuCun, Text(feng, "kuCunText"));
        string[] shown = Enumerable.Range(0, 13).Select(i => "ShangPin" + i.ToString("00")).Where(n => Scenes.Object(n).activeSelf).ToArray();
        Assert.Equal(6, shown.Length);
        gouMai.onClick.Invoke();
        Assert.Equal(0, Pdm.BaoShi);
        Assert.Equal(shuLiang * (kuCun + 1), Pdm.JinHuaShi(ShuXing.Feng));
        Reopen("SMShopManager");
        Assert.Equal(shown, Enumerable.Range(0, 13).Select(i => "ShangPin" + i.ToString("00")).Where(n => Scenes.Object(n).activeSelf));
    }
}
