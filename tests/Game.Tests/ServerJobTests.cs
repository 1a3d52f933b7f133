using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServerJobTests
{
    internal static string Hint() => TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text;

    // The boot scene's account screen: register (ZhuCeUI) or log in (DengLuUI) with the captcha that the screen shows.
    internal static void Send(DengLuUI ui, string zhangHao, string miMa)
    {
        Assert.True(TestGame.Until(() => ui.YanZhengMaText.text.Length == 4));
        ui.ZhangHaoIF.text = zhangHao;
        ui.MiMaIF.text = miMa;
        if (ui is ZhuCeUI zhuCe) zhuCe.QueRenMiMaIF.text = miMa;
        ui.YanZhengMaIF.text = ui.YanZhengMaText.text;
        ui.MyButton.onClick.Invoke();
    }

    // A new player of the boot scene, registered and in (the nickname screen opens), once the time is known.
    internal static string NewPlayer()
    {
        string zhangHao = "p" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
        TestGame.Load("Level");
        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        Send(TestGame.Live<ZhuCeUI>(), zhangHao, "secret123");
        Assert.True(TestGame.Until(() => TestGame.Live<SheZhiNiCheng>() != null));
        return zhangHao;
    }

    // Infra clock: TimeGetter gets the time from the server and keeps it in milliseconds.
    [Fact]
    public void TimeGetterGetsTheServersTime()
    {
        TestGame.Fresh();
        TestGame.Server();
        new GameObject("TimeGetter").AddComponent<TimeGetter>();

        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        Assert.InRange(TimeGetter.Instance.Time, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 5000, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 5000);
    }

    // With no server both time servers fail: the time stays -1, which blocks the timed features.
    [Fact]
    public void WithoutTheServerTheTimeStaysUnknown()
    {
        TestGame.Fresh();
        new GameObject("TimeGetter").AddComponent<TimeGetter>();

        TestGame.Until(() => TimeGetter.Instance.Time != -1, 30);
        Assert.Equal(-1, TimeGetter.Instance.Time);
        Assert.Equal(0, Engine.ExceptionCount);
    }

    // A new account registered, then, after a restart, a wrong password refused and the right one let in.
    [Fact]
    public void RegisteredAccountLogsInWithItsPasswordOnly()
    {
        TestGame.Fresh();
        TestGame.Server();
        string zhangHao = NewPlayer();
        Assert.Equal(zhangHao, ShuJuDate.Instance.PlayerZhangHao);

        TestGame.Restart();
        TestGame.Server();
        TestGame.Load("Level");
        DengLuUI dengLu = TestGame.Live<DengLuUI>();
        Send(dengLu, zhangHao, "wrong123");
        Assert.True(TestGame.Until(() => Hint() == "账号或者密码不正确！"));
        Assert.Null(TestGame.Live<SheZhiNiCheng>());

        // Each captcha serves one request: the player asks for a new one.
        string used = dengLu.YanZhengMaText.text;
        dengLu.ShuaXinButton.onClick.Invoke();
        Assert.True(TestGame.Until(() => dengLu.YanZhengMaText.text.Length == 4 && dengLu.YanZhengMaText.text != used));
        Send(dengLu, zhangHao, "secret123");
        Assert.True(TestGame.Until(() => TestGame.Live<SheZhiNiCheng>() != null));
        Assert.Equal(zhangHao, ShuJuDate.Instance.PlayerZhangHao);
    }

    // An account that exists already is not registered again.
    [Fact]
    public void AnExistingAccountIsNotRegisteredAgain()
    {
        TestGame.Fresh();
        TestGame.Server();
        string zhangHao = NewPlayer();

        TestGame.Restart();
        TestGame.Server();
        TestGame.Load("Level");
        Send(TestGame.Live<ZhuCeUI>(), zhangHao, "other123");
        Assert.True(TestGame.Until(() => Hint() == "该账号已存在！"));
        Assert.Null(TestGame.Live<SheZhiNiCheng>());
    }

    // The save backed up; a second upload too soon is refused and stores nothing: a restore gives the first one.
    [Fact]
    public void UploadTooSoonIsRefusedAndStoresNothing()
    {
        TestGame.Fresh();
        TestGame.Server();
        NewPlayer();
        PlayerDataModel.GetInstance().SetLevel(50);
        PlayerDataModel.GetInstance().AddZuanShi(100);
        ShuJuDate.Instance.ShangChuanCunDang();
        Assert.True(TestGame.Until(() => ShuJuDate.Instance.ShangChuanCiShu == 1));

        PlayerDataModel.GetInstance().AddZuanShi(50);
        ShuJuDate.Instance.ShangChuanCunDang();
        Assert.True(TestGame.Until(() => Hint() == "下次备份时间还未到，稍后再操作吧！"));
        ShuJuDate.Instance.SetDateXinXi();
        TestGame.Frames(10);
        Assert.Equal(1, ShuJuDate.Instance.ShangChuanCiShu);

        ShuJuDate.Instance.XiaZaiCunDang();
        Assert.True(TestGame.Until(() => ShuJuDate.Instance.XiaZaiCiShu == 1));
        Assert.Equal(100u, ShuJuDate.Instance.TongJiDate.ZuanShi);
    }

    // Before the backup info comes in, the download is left to the server; with nothing stored the save stays.
    [Fact]
    public void DownloadWithNoBackupLeavesTheSave()
    {
        TestGame.Fresh();
        TestGame.Server();
        NewPlayer();
        PlayerDataModel.GetInstance().AddZuanShi(70);
        ShuJuDate.Instance.SaveGame();

        ShuJuDate.Instance.XiaZaiCunDang();
        Assert.True(TestGame.Until(() => Hint() == "该账号不存在！"));
        Assert.Equal(70, PlayerDataModel.GetInstance().BaoShi);
        Assert.Equal(0, Engine.ExceptionCount);
    }
}
