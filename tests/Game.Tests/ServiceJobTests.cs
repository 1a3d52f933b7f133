using System;
using System.IO;
using Server;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ServiceJobTests
{
    static PlayerDataModel Pdm => PlayerDataModel.GetInstance();

    // The map with the free-diamonds panel open, for a player who has just registered.
    static FreeZuanShi OpenFreeZuanShi()
    {
        ServerJobTests.NewPlayer();
        TestGame.Load("Level_GuanKa");
        GameObject panel = Scenes.Object("FreeZuanShi");
        XuanZeGuanKa.Instens.OpenCloseUI(panel);
        TestGame.Frames(1);
        return panel.GetComponent<FreeZuanShi>();
    }

    static string ButtonText(FreeZuanShi free) => TestGame.Field<Text>(free, "buttonText").text;

    // A server of this test's own, its data files as shipped but one.
    static GameServer ServerWith(string file, string text) => TestGame.OwnServer(dir => File.WriteAllText(Path.Combine(dir, file), text));

    // An ad watched for free diamonds pays 10 once; a second claim during the cool-down pays nothing.
    [Fact]
    public void FreeDiamondsPayOnceThenWaitForTheCoolDown()
    {
        TestGame.Fresh();
        TestGame.Server();
        FreeZuanShi free = OpenFreeZuanShi();
        int baoShi = Pdm.BaoShi;

        free.GuanKanGuangGao();
        Assert.Equal(baoShi + 10, Pdm.BaoShi);
        TestGame.Frames(2);
        Assert.Equal(1, Pdm.KanGuangGaoCiShu);
        Assert.Equal(1f, Time.timeScale);

        free.GuanKanGuangGao();
        Assert.Equal(baoShi + 10, Pdm.BaoShi);
        Assert.Equal("广告还没有准备好", ServerJobTests.Hint());
        Assert.StartsWith("稍等", ButtonText(free));
    }

    // The cool-down is kept in the save: after a restart the claim still waits.
    [Fact]
    public void FreeDiamondsCoolDownOutlivesARestart()
    {
        TestGame.Fresh();
        TestGame.Server();
        FreeZuanShi free = OpenFreeZuanShi();
        free.GuanKanGuangGao();
        string zhangHao = ShuJuDate.Instance.PlayerZhangHao;
        ShuJuDate.Instance.SaveGame();
        int baoShi = Pdm.BaoShi;

        TestGame.Restart();
        TestGame.Server();
        TestGame.Load("Level");
        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        ServerJobTests.Send(TestGame.Live<DengLuUI>(), zhangHao, "secret123");
        Assert.True(TestGame.Until(() => TestGame.Live<SheZhiNiCheng>() != null));
        TestGame.Load("Level_GuanKa");
        GameObject panel = Scenes.Object("FreeZuanShi");
        XuanZeGuanKa.Instens.OpenCloseUI(panel);
        TestGame.Frames(1);
        panel.GetComponent<FreeZuanShi>().GuanKanGuangGao();

        Assert.Equal(baoShi, Pdm.BaoShi);
        Assert.StartsWith("稍等", ButtonText(panel.GetComponent<FreeZuanShi>()));
    }

    // Once the day's views are used (every ad of the game counts one), no claim pays.
    [Fact]
    public void NoFreeDiamondsPastTheDaysViews()
    {
        TestGame.Fresh();
        TestGame.Server();
        FreeZuanShi free = OpenFreeZuanShi();
        ShuJuDate.Instance.SaveGame();
        int views = 0;
        while (GuangGaoCiShu.GetIntance().AddCiShu()) views++;
        Assert.Equal(GuangGaoCiShu.GetIntance().GetGuangGaoShangXian(), views);
        TestGame.Frames(1);
        int baoShi = Pdm.BaoShi;

        free.GuanKanGuangGao();

        Assert.Equal(baoShi, Pdm.BaoShi);
        Assert.Equal("广告用完", ButtonText(free));
    }

    // The store answers a purchase unpaid; the failure handler grants nothing.
    [Fact]
    public void UnpaidPurchaseGrantsNothing()
    {
        TestGame.Fresh();
        TestGame.Server();
        ServerJobTests.NewPlayer();
        TestGame.Load("Level_GuanKa");
        int baoShi = Pdm.BaoShi;
        var button = new GameObject("ZuanShi120").AddComponent<IAPButton>();
        button.productId = "ZuanShi120";
        button.onPurchaseFailed.AddListener(XuanZeGuanKa.Instens.OnPurchaseFailed);

        button.PurchaseProduct();

        Assert.Equal(baoShi, Pdm.BaoShi);
        Assert.False(ShengMingShuDate.GetIntance().IsJiHuo);
        Assert.False(ShengMingShuDate.GetIntance().IsHuangJin);
        Assert.Equal("购买失败！", ServerJobTests.Hint());
    }

    // The handler of a paid purchase, called by the test, grants 120 diamonds times the promotion's multiplier.
    [Fact]
    public void PaidPurchaseHandlerGrantsDiamondsTimesThePromotion()
    {
        TestGame.Fresh();
        long end = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 86400000;
        using GameServer server = ServerWith("HuoDong/NeiGouHuoDongXinXi",
            "{\"HuoDongLeiXing\":\"1\",\"HuoDongJieShuTime\":" + end + ",\"HuoDongName\":\"双倍\",\"HuoDongBeiShu\":2,\"HuoDongJieShao\":\"钻石双倍\"}");
        ServerJobTests.NewPlayer();
        Assert.True(TestGame.Until(() => NeiGouManager.Instance.NeiGouHuoDong != null));
        TestGame.Load("Level_GuanKa");
        GameObject shop = Scenes.Object("ZuanShiShop");
        XuanZeGuanKa.Instens.OpenCloseUI(shop);
        TestGame.Frames(1);
        int baoShi = Pdm.BaoShi;

        shop.GetComponent<ZuanShiShop>().zhiFuChengGong01();

        Assert.Equal(baoShi + 240, Pdm.BaoShi);
    }

    // InAppManager loads the StoreKit store's products and finds them available.
    [Fact]
    public void InAppManagerLoadsTheStoresProducts()
    {
        TestGame.Fresh();
        var log = new StringWriter();
        Engine.Log = log;
        try
        {
            var go = new GameObject("InAppManager");
            go.SetActive(false);
            var inApp = go.AddComponent<InAppManager>();
            inApp.gameManagerGO = new GameObject("GameManager");
            inApp.buttonGO_01 = new GameObject("NeiGou01");
            inApp.buttonGO_02 = new GameObject("NeiGou02");
            go.SetActive(true);
            TestGame.Frames(1);
        }
        finally { Engine.Log = Console.Error; }

        Assert.Contains("Init Succeeded Available products count: 8", log.ToString());
        Assert.Equal(0, Engine.ExceptionCount);
    }

    // A hero's level-up in battle reports the hero's progress (its level as a share of 30) to Game Center.
    [Fact]
    public void HeroLevelUpReportsItsProgressToGameCenter()
    {
        TestGame.Fresh();
        TestGame.Load("Level");
        ShuJuDate.Instance.SetZhangHao("player@example.com", "secret123");
        TestGame.Live<ChuangJianPlayer>().DengLuChengGong();
        Pdm.LoadLevel_Int = 1;
        TestGame.Load("Level_01");
        TestGame.Frames(2);
        UP_Heros up = Scenes.Object("UP_Heros01").GetComponent<UP_Heros>();
        Pdm.AddZuanShi(1000);
        up.OnClick();
        Pdm.AddJingYan(1000000);

        up.OnClick();

        Assert.Equal(2 / 30f * 100, TestGame.Live<GameCenterExample>().ChengJiu[5], 3);
    }
}
