using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Issue 14: the map's shops, tasks and rewards (skins, stages, sign-in, achievements, chests, ads, diamonds, the life tree,
// gift codes, the supporters' reward, the mystery shop).
public class Jobs14Tests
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
        ui.ZhangHaoIF.text = "j14" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";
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

    // J19: the stage's button opens its panel; elite is refused before the first playthrough; the battle of that stage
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
    // J19: after the first playthrough (stage 50 unlocked) stage 50 waits for the demon king's (49) elite; elite needs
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

    // J19: the notice of what stage 11 unlocks shows once; back on the map at the same stage it stays closed.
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

    // J20: the day's task sends the player to its stage; once ten bosses are killed it pays its diamonds, and the next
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
        Assert.Equal(1, Pdm.LoadLevel_Int);
        XuanZeGuanKa.Instens.CloseGuanKa();

        for (int i = 0; i < 10; i++) Pdm.AddQianDaoJinDu();
        int baoShi = Pdm.BaoShi;
        Open("UI_JiangLi");
        Assert.Equal("领取", Text(day1, "lingQuButtonText"));
        day1.LingQuJiangLi();
        TestGame.Frames(1);
        Assert.Equal(baoShi + 10, Pdm.BaoShi);
        Assert.True(TestGame.Field<GameObject>(day1, "yiLingQuGO").activeSelf);
        Assert.True(TestGame.Field<GameObject>(day2, "dengDaiShiJianGO").activeSelf);
        Assert.Equal(1, Pdm.QianDaoDengDai);

        Later(TimeGetter.Instance.QiuYu());
        TestGame.Frames(1);
        Assert.Equal("去完成", Text(day2, "lingQuButtonText"));
        Assert.Equal(0, Pdm.QianDaoDengDai);
    }

    // J20: day 7 pays diamonds, keys and an element stone and raises the sign-in level, which doubles day 1's reward.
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

        day7.LingQuJiangLi();
        Assert.Equal(baoShi + 100, Pdm.BaoShi);
        Assert.Equal(yaoShi + 10, Pdm.DaoZeiYaoShi);
        Assert.Equal(10, Enum.GetValues(typeof(ShuXing)).Cast<ShuXing>().Sum(x => Pdm.JinHuaShi(x)));
        Assert.Equal(2, Pdm.QianDaoLevel);
        Assert.Equal(0, Pdm.QianDaoTianShu);
        TestGame.Frames(1);
        Assert.Equal("+20", Text(On<QianDaoRenWu>("QianDao1"), "jiangLiText"));
    }

    // J20: a day left out breaks the streak: the tasks start again from day 1.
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

    // J18: the player's skin is bought with diamonds once its stage is passed and then worn; a skin of a later stage
    // cannot be bought yet, and a hero's skin is refused when the diamonds are short.
    [Fact]
    public void SkinBoughtWithDiamondsThenWorn()
    {
        Map(() => { Pdm.SetLevel(21); Pdm.AddZuanShi(700); });
        Open("PlayerUIManager");
        PlayerUIManager.Instance.SetCaiDanID(3);
        TestGame.Frames(1);
        PlayerUI_PiFu tab = PlayerUI_PiFu.Instance;

        SkinIcon(2).GetComponent<Button>().onClick.Invoke();
        Assert.False(tab.BuyButton.interactable);
        Assert.EndsWith("(需通关第40关才可购买)", tab.PiFuNameText.text);

        SkinIcon(1).GetComponent<Button>().onClick.Invoke();
        tab.BuyButton.onClick.Invoke();
        Assert.Equal(200, Pdm.BaoShi);
        Assert.Equal(1, SkinIcon(1).PiFu.Level);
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
        Assert.Equal(200, Pdm.BaoShi);
        Assert.Equal(0, SkinIcon(1).PiFu.Level);
    }
}
