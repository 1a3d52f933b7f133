using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Account, title screen, save backup, nickname, notices, settings, cheat scene.
public class AccountAndTitleTests
{
    static string Scene() => SceneManager.GetActiveScene().name;
    static string CuoWu() => TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text;
    static bool Toast(string s) => UnityEngine.Object.FindObjectsOfType<UI_TiShi>().Any(t => TestGame.Field<Text>(t, "tiShiText").text == s);
    static string NewZhangHao() => "acc" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";

    // A name typed on the nickname screen (SheZhiNiCheng or the map's SheZhiNiCheng_01) and its button, once the
    // screen's Update has enabled it.
    static void Name(MonoBehaviour screen, string name)
    {
        TestGame.Field<InputField>(screen, "inputField").text = name;
        TestGame.Frames(1);
        Button button = TestGame.Field<Button>(screen, "button");
        Assert.True(button.interactable);
        button.onClick.Invoke();
        TestGame.Frames(1);
    }

    // A new player: registered, named on the nickname screen, on the title screen.
    static string ToTitle()
    {
        TestGame.Server();
        TestGame.Load("Level");
        string zhangHao = NewZhangHao();
        ServerJobTests.Send(TestGame.Live<ZhuCeUI>(), zhangHao, "secret123");
        GameObject sheZhi = Scenes.Object("SheZhiNiCheng");
        Assert.True(TestGame.Until(() => sheZhi.activeInHierarchy));
        Name(sheZhi.GetComponent<SheZhiNiCheng>(), "Xiaoming");
        Assert.Equal("Level_00", Scene());
        return zhangHao;
    }

    // The app opened again: logged in to the account, whose save has a name, straight on to the title.
    static void ToTitleAgain(string zhangHao)
    {
        TestGame.Restart();
        TestGame.Server();
        TestGame.Load("Level");
        ServerJobTests.Send(TestGame.Live<DengLuUI>(), zhangHao, "secret123");
        Assert.True(TestGame.Until(() => Scene() == "Level_00"));
    }

    // Frames at the engine's pace while the server answers.
    static void Wait(int frames) => TestGame.Until(() => false, frames);

    // From the title through the loading scene to the map.
    static void ToMap()
    {
        TestGame.Live<ZhuJieMian>().StartGame();
        TestGame.Frames(2);
        Assert.Equal("Level_GuanKa", Scene());
    }

    // The register screen refuses before asking the server: no captcha, the agreement unticked, an account that is no
    // e-mail or holds a space, a confirmation that differs, a password of 5 or 16 characters or with a special character;
    // the server refuses a wrong captcha; a refreshed captcha then registers and goes on to the nickname screen.
    [Fact]
    public void RegisterRulesAndCaptcha()
    {
        TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        ZhuCeUI ui = TestGame.Live<ZhuCeUI>();
        Assert.True(TestGame.Until(() => ui.YanZhengMaText.text.Length == 4));
        string zhangHao = NewZhangHao();
        void Refused(string z, string m, string q, string y, bool xieYi, string tiShi)
        {
            ui.ZhangHaoIF.text = z;
            ui.MiMaIF.text = m;
            ui.QueRenMiMaIF.text = q;
            ui.YanZhengMaIF.text = y;
            ui.YongHuXieYi.isOn = xieYi;
            ui.MyButton.onClick.Invoke();
            Assert.Equal(tiShi, CuoWu());
            Assert.True(ui.MyButton.interactable);
        }
        string y = ui.YanZhengMaText.text;
        Refused(zhangHao, "secret123", "secret123", "", true, "请输入验证码！");
        Refused(zhangHao, "secret123", "secret123", y, false, "请阅读并同意《用户协议》，才可以继续游戏");
        Refused(zhangHao, "secret123", "", y, true, "请输入账户和密码");
        Refused("a b" + zhangHao, "secret123", "secret123", y, true, "账号或者密码中有空格");
        Refused("player.com", "secret123", "secret123", y, true, "请设置您的邮箱为账号，方便密码找回！");
        Refused("player@example.net", "secret123", "secret123", y, true, "请设置您的邮箱为账号，方便密码找回！");
        Refused(zhangHao, "secret123", "secret124", y, true, "密码于确认密码不一致！");
        Refused(zhangHao, "12345", "12345", y, true, "您的密码不规范，请设置6～15位密码");
        Refused(zhangHao, "1234567890123456", "1234567890123456", y, true, "您的密码不规范，请设置6～15位密码");
        Refused(zhangHao, "secret#12", "secret#12", y, true, "密码中不可包含特殊字符！");

        // A captcha that the server never gave out.
        ui.YongHuXieYi.isOn = true;
        ui.MiMaIF.text = ui.QueRenMiMaIF.text = "secret123";
        ui.YanZhengMaIF.text = "abcd";
        ui.MyButton.onClick.Invoke();
        Assert.False(ui.MyButton.interactable);
        Assert.True(TestGame.Until(() => ui.MyButton.interactable));
        Assert.Equal("验证码不正确，请刷新验证码！", CuoWu());
        Assert.False(Scenes.Object("SheZhiNiCheng").activeInHierarchy);

        ui.ShuaXinButton.onClick.Invoke();
        Assert.Equal("获取中...", ui.YanZhengMaText.text);
        Assert.True(TestGame.Until(() => ui.YanZhengMaText.text.Length == 4));
        ui.YanZhengMaIF.text = ui.YanZhengMaText.text;
        ui.MyButton.onClick.Invoke();
        Assert.True(TestGame.Until(() => Scenes.Object("SheZhiNiCheng").activeInHierarchy));
        Assert.Equal(zhangHao, ShuJuDate.Instance.PlayerZhangHao);
    }

    // On the nickname screen the outline follows the gender picked; the button is off while the name is empty; a
    // name with a space (spaces only too) or a '/' is refused by SetPlayerName and the screen stays; a good name goes on
    // to the title with the name and the gender set.
    [Fact]
    public void NicknameAndGenderGoOnToTheTitle()
    {
        TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        ServerJobTests.Send(TestGame.Live<ZhuCeUI>(), NewZhangHao(), "secret123");
        GameObject go = Scenes.Object("SheZhiNiCheng");
        Assert.True(TestGame.Until(() => go.activeInHierarchy));
        TestGame.Frames(1);
        SheZhiNiCheng sheZhi = go.GetComponent<SheZhiNiCheng>();
        GameObject[] xuanKuang = TestGame.Field<GameObject[]>(sheZhi, "xuanKuang");
        Assert.Equal(new[] { false, false, true }, xuanKuang.Select(k => k.activeSelf));
        sheZhi.SetXingBie(Xingbie.Famale);
        Assert.Equal(new[] { false, true, false }, xuanKuang.Select(k => k.activeSelf));
        TestGame.Frames(1);
        Assert.False(TestGame.Field<Button>(sheZhi, "button").interactable);

        foreach (string name in new[] { "Xiao ming", "   ", "Xiao/ming" })
        {
            Name(sheZhi, name);
            Assert.Equal("昵称中包含非法字符，请重新输入！", CuoWu());
            Assert.Equal("Level", Scene());
        }
        Name(sheZhi, "Xiaoming");
        Assert.Equal("Level_00", Scene());
        Assert.Equal("Xiaoming", (string)PlayerData.GetInstance().PlayerName);
        Assert.Equal(Xingbie.Famale, (int)PlayerData.GetInstance().PlayerXingBie);
    }

    // The skip button shows and the agreement gets ticked 6 s into the title; skipping hides the button and plays
    // the skip; Start with the agreement unticked stays with the hint, ticked goes on through Level_Loading to the map.
    [Fact]
    public void TitleSkipAgreementAndStart()
    {
        TestGame.Fresh();
        ToTitle();
        ZhuJieMian title = TestGame.Live<ZhuJieMian>();
        GameObject tiaoGuo = TestGame.Field<GameObject>(title, "tiaoGuoButtonGO");
        title.YongHuXieYi.isOn = false;
        TestGame.Frames((int)(5.5f / Engine.FrameTime));
        Assert.False(tiaoGuo.activeSelf);
        title.StartGame();
        TestGame.Frames(1);
        Assert.Equal("请阅读并同意《用户协议》，才可以继续游戏", CuoWu());
        Assert.Equal("Level_00", Scene());

        TestGame.Frames((int)(1f / Engine.FrameTime));
        Assert.True(tiaoGuo.activeSelf);
        Assert.True(title.YongHuXieYi.isOn);
        title.TiaoGuoJuQing();
        Assert.False(tiaoGuo.activeSelf);
        Assert.Equal(true, TestGame.Field<GameObject>(title, "CanvasGO").GetComponent<Animator>().parameters["DongHua_TiaoGuo"]);

        title.StartGame();
        TestGame.Frames(1);
        Assert.Equal("Level_Loading", Scene());
        TestGame.Frames(1);
        Assert.Equal("Level_GuanKa", Scene());
    }

    // The cloud-save screen opened from the title shows the account, the password only on demand, and refuses a
    // restore before any upload and an upload before stage 50; at stage 50 it uploads; a restore then overwrites the
    // local save, which the game no longer saves over: the gems won after the upload are gone after a restart and login.
    [Fact]
    public void BackupFromStage50AndRestoreOverwritesTheLocalSave()
    {
        TestGame.Fresh();
        string zhangHao = ToTitle();
        TestGame.Live<ZhuJieMian>().OpenYunCunDangUI();
        BeiFenUI beiFen = TestGame.Live<BeiFenUI>();
        Assert.NotNull(beiFen);
        Assert.False(ShuJuDate.Instance.IsZiDongSave);
        Assert.True(TestGame.Until(() => ShuJuDate.Instance.ShangChuanCiShu == 0));
        Assert.True(beiFen.XiaZaiButton.interactable);
        Assert.Equal("账号：" + zhangHao, beiFen.ZhangHaoText.text);
        Assert.Equal("密码：******", beiFen.MiMaText.text);
        beiFen.XianShiButton.onClick.Invoke();
        Assert.Equal("密码：secret123", beiFen.MiMaText.text);
        beiFen.XianShiButton.onClick.Invoke();
        Assert.Equal("密码：******", beiFen.MiMaText.text);
        void QueDing(int id)
        {
            beiFen.OpenQueDingUI(id);
            Assert.True(beiFen.QueDingUI.activeSelf);
            beiFen.QueDingButton.onClick.Invoke();
            Assert.False(beiFen.QueDingUI.activeSelf);
        }
        QueDing(1);
        Assert.Equal("您还没有上传过存档！", CuoWu());
        QueDing(0);
        Assert.Equal("通关一周目才可以上传数据！", CuoWu());

        PlayerDataModel.GetInstance().SetLevel(50);
        PlayerDataModel.GetInstance().AddZuanShi(100);
        QueDing(0);
        Assert.True(TestGame.Until(() => ShuJuDate.Instance.ShangChuanCiShu == 1));
        Assert.True(Toast("恭喜，上传成功～"));
        TestGame.Frames(1);
        Assert.EndsWith("(1次)", beiFen.CunDangTimeText.text);

        PlayerDataModel.GetInstance().AddZuanShi(50);
        ShuJuDate.Instance.SaveGame();
        QueDing(1);
        Assert.True(TestGame.Until(() => TiShiManager.Instens.QiangZhiTiShi.activeSelf));
        Assert.Equal("恭喜，数据恢复成功！请手动重启游戏~", TiShiManager.Instens.qiangZhiNeiRongText.text);
        ShuJuDate.Instance.SaveGame();
        beiFen.CloseUI();
        Assert.True(ShuJuDate.Instance.IsZiDongSave);

        TestGame.Restart();
        TestGame.Server();
        TestGame.Load("Level");
        ServerJobTests.Send(TestGame.Live<DengLuUI>(), zhangHao, "secret123");
        Assert.True(TestGame.Until(() => PlayerDataModel.GetInstance().BaoShi != 0));
        Assert.Equal(100, PlayerDataModel.GetInstance().BaoShi);
        Assert.Equal(50, PlayerDataModel.GetInstance().GuanKaLevel);
    }

    // The map shows the name and the level, and the server's checks (name with ID, ban lists, package list, forced
    // update) answer none: no ban or update panel, still on the map. 15 taps on the avatar open the rename; a name with a
    // '/' is refused, a good one is shown with the avatar picked and the panel closes; once renamed, the taps open nothing.
    [Fact]
    public void NicknameShownRenamedAndAvatarPicked()
    {
        TestGame.Fresh();
        ToTitle();
        ToMap();
        XianShiNiCheng xianShi = TestGame.Live<XianShiNiCheng>();
        Assert.Equal("Xiaoming", xianShi.niChengText.text);
        Assert.Equal("1级", xianShi.dengJiText.text);
        Wait(15);
        Assert.Equal("Xiaoming", xianShi.niChengText.text);
        Assert.False(xianShi.FengHaoUI.activeSelf);
        Assert.False(xianShi.QiangZhiGengXinUI.activeSelf);
        Assert.Equal("Level_GuanKa", Scene());

        Button touXiang = xianShi.touXiangImage.GetComponent<Button>();
        GameObject niChengUI = xianShi.niChengUI;
        for (int i = 0; i < 14; i++) touXiang.onClick.Invoke();
        Assert.False(niChengUI.activeSelf);
        touXiang.onClick.Invoke();
        Assert.True(niChengUI.activeSelf);
        TestGame.Frames(1);
        SheZhiNiCheng_01 sheZhi = niChengUI.GetComponent<SheZhiNiCheng_01>();
        Name(sheZhi, "Xiao/hong");
        Assert.Equal("昵称中包含非法字符，请重新输入！", CuoWu());
        Assert.True(niChengUI.activeSelf);
        sheZhi.XuanZeTouXiang(Xingbie.Male);
        Name(sheZhi, "Xiaohong");
        Assert.True(Toast("昵称修改成功！"));
        Assert.False(niChengUI.activeSelf);
        Assert.Equal("Xiaohong", xianShi.niChengText.text);
        Assert.Equal("UI_DiBan_Player_02_00", xianShi.touXiangImage.sprite.name);

        for (int i = 0; i < 15; i++) touXiang.onClick.Invoke();
        Assert.False(niChengUI.activeSelf);
    }

    // The title's version check: without a network it says the request failed; with the server's file (this
    // version) it says up to date and the update button is off.
    [Fact]
    public void VersionCheck()
    {
        TestGame.Fresh();
        TestGame.Load("Level_00");
        BanBenNeiRong banBen = TestGame.Live<BanBenNeiRong>();
        Assert.True(TestGame.Until(() => banBen.neiRongText.text.Contains("网络请求失败")));

        TestGame.Server();
        TestGame.Load("Level_00");
        banBen = TestGame.Live<BanBenNeiRong>();
        Assert.True(TestGame.Until(() => banBen.neiRongText.text.Contains("最新版本：1.0.0")));
        Assert.False(banBen.gengXinButton.interactable);
        Assert.Equal("当前是最新版本", banBen.gengXinButton.transform.Find("Text").GetComponent<Text>().text);
        Assert.Equal("游戏版本", banBen.anNiuText.text);
    }

    // The map shows the server's notice with its "new" badge until it is opened; once opened it stays read: after
    // a restart the same notice shows without the badge.
    [Fact]
    public void NoticeBadgeUntilOpened()
    {
        TestGame.Fresh();
        string zhangHao = ToTitle();
        ToMap();
        YouXiGongGao gongGao = TestGame.Live<YouXiGongGao>();
        Assert.True(TestGame.Until(() => gongGao.GongGaoNeiRong.text.StartsWith("欢迎来到游戏！")));
        Assert.True(gongGao.GongGaoButton.gameObject.activeSelf);
        Assert.True(gongGao.New.activeSelf);
        Assert.Same(gongGao.GongGaoSprites[1], gongGao.GongGaoButton.GetComponent<Image>().sprite);
        gongGao.GongGaoButton.onClick.Invoke();
        Assert.True(gongGao.GongGaoUI.activeSelf);
        Assert.False(gongGao.New.activeSelf);
        Assert.Same(gongGao.GongGaoSprites[0], gongGao.GongGaoButton.GetComponent<Image>().sprite);
        XuanZeGuanKa.Instens.Save();

        ToTitleAgain(zhangHao);
        ToMap();
        gongGao = TestGame.Live<YouXiGongGao>();
        Assert.True(TestGame.Until(() => gongGao.GongGaoNeiRong.text.StartsWith("欢迎来到游戏！")));
        Assert.True(gongGao.GongGaoButton.gameObject.activeSelf);
        Assert.False(gongGao.New.activeSelf);
    }

    // The map's settings: the music button mutes the map's music and pet sounds, the effects button turns the
    // effects off, and both stay so after a restart (the title's music muted too); the notch button hides itself on a
    // 16:9 screen.
    [Fact]
    public void MapSettingsStayAfterARestart()
    {
        TestGame.Fresh();
        ToTitle();
        ToMap();
        GameObject panel = Scenes.Object("SheZhiUI");
        XuanZeGuanKa.Instens.OpenCloseUI(panel);
        TestGame.Frames(1);
        Assert.True(panel.activeSelf);
        SheZhiYinYue_GuanKa yinYue = panel.GetComponentsInChildren<SheZhiYinYue_GuanKa>(true)[0];
        SheZhiTeXiao teXiao = panel.GetComponentsInChildren<SheZhiTeXiao>(true)[0];
        Assert.False(panel.GetComponentsInChildren<SheZhi_QiLiuHai>(true)[0].gameObject.activeSelf);
        Assert.Equal("声音:开", yinYue.anNiuText.text);
        Assert.Equal("特效:开", teXiao.anNiuText.text);

        yinYue.OnClick();
        teXiao.OnClick();
        Assert.Equal("声音:关", yinYue.anNiuText.text);
        Assert.Equal("特效:关", teXiao.anNiuText.text);
        Assert.True(TestGame.Field<AudioSource>(XuanZeGuanKa.Instens, "BGM").mute);
        Assert.True(TestGame.Field<AudioSource>(XuanZeGuanKa.Instens, "chongWuYinXiao").mute);
        Assert.Equal(1, PlayerDataModel.GetInstance().IsTeXiao);

        TestGame.Restart();
        TestGame.Load("Level_00");
        Assert.True(TestGame.Field<AudioSource>(TestGame.Live<ZhuJieMian>(), "BGM").mute);
        Assert.Equal(1, PlayerDataModel.GetInstance().IsTeXiao);
    }

    // From stage 12 the map asks for a review once: PingLun opens the store page and gives 60 gems 0.3 s later, and
    // the map does not ask again; Escape shows the quit prompt, and quitting through it saves the game once and ends it.
    [Fact]
    public void ReviewOnceForGemsAndQuitSaves()
    {
        TestGame.Fresh();
        string zhangHao = ToTitle();
        PlayerDataModel.GetInstance().SetLevel(12);
        ToMap();
        XuanZeGuanKa map = XuanZeGuanKa.Instens;
        Assert.True(map.pingLunUIGO.activeSelf);
        map.PingLun();
        TestGame.Frames(2);
        Assert.Equal(0, PlayerDataModel.GetInstance().BaoShi);
        TestGame.Frames((int)(0.3f / Engine.FrameTime));
        Assert.Equal(60, PlayerDataModel.GetInstance().BaoShi);
        Assert.True(Toast("感谢评论，获得+60颗钻石"));
        TestGame.Load("Level_GuanKa");
        Assert.False(XuanZeGuanKa.Instens.pingLunUIGO.activeSelf);

        Input.Press(KeyCode.Escape);
        TestGame.Frames(1);
        Assert.True(XuanZeGuanKa.Instens.TuiChuTiShiGO.activeSelf);
        var log = new StringWriter();
        Engine.Log = log;
        try { Program.Run(new StringReader("click XuanZeGuanKa.TuiChuYouXi\nclick XuanZeGuanKa.TuiChuYouXi"), TextWriter.Null, false); }
        finally { Engine.Log = Console.Error; }
        Assert.Single(log.ToString().Split('\n'), l => l.Contains("保存成功"));   // the game ended at its quit: the line after it is not run

        ToTitleAgain(zhangHao);
        Assert.Equal(60, PlayerDataModel.GetInstance().BaoShi);
        Assert.Equal(12, PlayerDataModel.GetInstance().GuanKaLevel);
    }

    // The cheat scene: ZuoBi.Start replaces the account's cloud save with "ZuoBiQiangDang" and wipes the prefs, the
    // pets' saves and the ES2 folder, and the game saves nothing after; after a restart the login screen has no account
    // and the account starts anew.
    [Fact]
    public void CheatSceneWipesEveryStore()
    {
        string dir = TestGame.Fresh();
        string zhangHao = ToTitle();
        PlayerDataModel.GetInstance().AddZuanShi(100);
        ShuJuDate.Instance.SaveGame();
        Assert.True(Directory.Exists(Path.Combine(dir, "ES2")));
        Assert.True(PlayerPrefs.HasKey("DateLoadLeiXingKey"));

        TestGame.Load("Level_ZuoBi");
        Assert.False(Directory.Exists(Path.Combine(dir, "ES2")));
        Assert.False(PlayerPrefs.HasKey("DateLoadLeiXingKey"));
        using (var http = new HttpClient())
        {
            string XiaZai() => http.PostAsync(TestGame.Server() + "/xiaZai.asp", new FormUrlEncodedContent(new Dictionary<string, string> {
                ["playerID"] = zhangHao, ["playerMiMa"] = "secret123" })).Result.Content.ReadAsStringAsync().Result;
            Assert.True(TestGame.Until(() => XiaZai() == "ZuoBiQiangDang", 30));
        }
        ShuJuDate.Instance.SaveGame();
        Assert.False(Directory.Exists(Path.Combine(dir, "ES2")));

        TestGame.Restart();
        TestGame.Server();
        TestGame.Load("Level");
        Assert.Equal("", TestGame.Live<DengLuUI>().ZhangHaoIF.text);
        ServerJobTests.Send(TestGame.Live<DengLuUI>(), zhangHao, "secret123");
        Assert.True(TestGame.Until(() => Scenes.Object("SheZhiNiCheng").activeInHierarchy));
        Assert.Equal(0, PlayerDataModel.GetInstance().BaoShi);
    }
}
