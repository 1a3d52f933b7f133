using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// The home and production data (ShengChanDataModel) driven by ShengChanDataController.
public class ShengChanTests
{
    // The player on the map, with production loaded as ShuJuDate.LoadOldDate does after login: LoadShengChanDate,
    // and production from LoadOver one second later. The server gives the time.
    static ShengChanDataModel OnTheMap(bool fresh = true)
    {
        if (fresh) TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        ShengChanDataController.Instance.LoadShengChanDate();
        Assert.True(TestGame.Until(() => ShengChanDataModel.GetInstance().IsLoadOver && TimeGetter.Instance.Time > 0));
        TestGame.Load("Level_GuanKa");
        return ShengChanDataModel.GetInstance();
    }

    // A lumber yard with two workers and a mine with one (the first level of each building is free).
    static void Workers(ShengChanDataModel m)
    {
        Assert.True(m.JiaYuanLevelUp());
        Assert.True(m.FaMuChangLevelUp());
        Assert.True(m.KuangShiChangLevelUp());
        m.AddRenKou_FaMuChang(2);
        m.AddRenKou_KuangShi(1);
    }

    // The game closed and started again after ms: the close time that the game stored lies ms back. The map grants
    // what was made in between when it starts (XuanZeGuanKa.Start -> HouTaiLiXianZiYuan).
    static ShengChanDataModel Away(long ms)
    {
        Engine.Quit();
        ObscuredPrefs.SetLong("ZiYuanLiXianTime_Key", ObscuredPrefs.GetLong("ZiYuanLiXianTime_Key", 0) - ms);
        TestGame.Restart();
        return OnTheMap(false);
    }

    [Fact]
    public void UpdateAddsWoodAndOreByTheWorkersUpToTheStockLimit()
    {
        var m = OnTheMap();
        Workers(m);
        Assert.True(TestGame.Until(() => m.MuCaiShuLiang > 0, 200));
        long wood = m.MuCaiShuLiang, ore = m.KuangShiShuLiang;

        TestGame.Frames(160);   // one cycle of 5 s: 10 a worker at level 1
        Assert.Equal(wood + 20, m.MuCaiShuLiang);
        Assert.Equal(ore + 10, m.KuangShiShuLiang);

        m.AddMuCaiShuLiang(m.FaMuChangKuCun_Max - 5 - m.MuCaiShuLiang);
        TestGame.Frames(160);
        Assert.Equal(m.FaMuChangKuCun_Max, m.MuCaiShuLiang);
    }

    // A building's level-up through the home panel (ZiYuanUI) pays its wood and ore, and is refused while short.
    [Fact]
    public void ZiYuanUILevelUpPaysItsCostAndIsRefusedWhenTheStockIsShort()
    {
        var m = OnTheMap();
        Scenes.Object("ZiYuanUI").SetActive(true);
        var ui = TestGame.Live<ZiYuanUI>();

        ui.LevelUP();   // building the home costs nothing
        Assert.Equal(1, m.JiaYuanLevel);
        Assert.Equal(4000, m.JiaYuanNeedMuCai);
        Assert.Equal(4000, m.JiaYuanNeedKuangShi);

        m.AddMuCaiShuLiang(5000);
        m.AddKuangShiShuLiang(3999);
        ui.LevelUP();
        Assert.Equal(1, m.JiaYuanLevel);
        Assert.Equal(5000, m.MuCaiShuLiang);

        m.AddKuangShiShuLiang(1);
        ui.LevelUP();
        Assert.Equal(2, m.JiaYuanLevel);
        Assert.Equal(1000, m.MuCaiShuLiang);
        Assert.Equal(0, m.KuangShiShuLiang);
        Assert.Equal(8, m.RenKou_JiaYuan);
    }

    [Fact]
    public void WoodAndOreMadeWhileAwayAreGrantedOnReturn()
    {
        var m = OnTheMap();
        Assert.Empty(TestGame.Field<UnityEngine.UI.Text>(LiXianZiYuanUIManager.Instens, "liXianTimeText").text);   // a new player was never away
        Workers(m);
        long wood = m.MuCaiShuLiang, ore = m.KuangShiShuLiang;

        m = Away(120000);   // 24 cycles
        Assert.InRange(m.MuCaiShuLiang - wood, 24 * 20, 25 * 20);
        Assert.InRange(m.KuangShiShuLiang - ore, 24 * 10, 25 * 10);
        GameObject panel = TestGame.Field<GameObject>(LiXianZiYuanUIManager.Instens, "liXianUIGO");
        Assert.True(panel.activeSelf);
        LiXianZiYuanUIManager.Instens.CloseUI(panel);
        Assert.False(LiXianZiYuanUIManager.Instens.liXianTimeText.gameObject.activeInHierarchy);   // the panel holds its texts

        wood = m.MuCaiShuLiang;
        TestGame.Load("Level_GuanKa");   // the map asks again on its start: nothing more to grant
        Assert.InRange(m.MuCaiShuLiang - wood, 0, 20);
    }

    [Fact]
    public void WhatTheStockCannotHoldWaitsInTheOfflineStoreUntilRestocked()
    {
        var m = OnTheMap();
        Workers(m);
        long max = m.FaMuChangKuCun_Max;
        m.AddMuCaiShuLiang(max - 1000 - m.MuCaiShuLiang);

        m = Away(86400000);
        Assert.Equal(max, m.MuCaiShuLiang);
        Assert.Equal(m.MuCaiShuLiang_LiXian_Max, m.MuCaiShuLiang_LiXian);

        m.RemoveMuCaiShuLiang(30000);
        Scenes.Object("JiaYuanManager").SetActive(true);
        TestGame.Frames(1);
        TestGame.Field<UnityEngine.UI.Button>(TestGame.Live<JiaYuanManager>(), "buHuoButton").onClick.Invoke();
        Assert.Equal(max, m.MuCaiShuLiang);
        Assert.Equal(m.MuCaiShuLiang_LiXian_Max - 30000, m.MuCaiShuLiang_LiXian);
    }

    [Fact]
    public void ARestartKeepsBuildingsWorkersAndStock()
    {
        var m = OnTheMap();
        Workers(m);
        m.AddMuCaiShuLiang(1234);
        long wood = m.MuCaiShuLiang;
        Engine.Quit();

        TestGame.Restart();
        TestGame.Load("Level");
        ShengChanDataController.Instance.LoadShengChanDate();
        m = ShengChanDataModel.GetInstance();
        Assert.Equal(1, m.FaMuChangLevel);
        Assert.Equal(2, m.RenKou_FaMuChang);
        Assert.Equal(1, m.RenKou_KuangShiChang);
        Assert.Equal(1, m.RenKou_JiaYuan);
        Assert.Equal(wood, m.MuCaiShuLiang);
    }
}
