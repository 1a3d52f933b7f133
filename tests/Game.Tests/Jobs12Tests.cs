using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Issue 12: account, title screen, save backup, nickname, notices, settings, cheat scene.
public class Jobs12Tests
{
    static string Scene() => SceneManager.GetActiveScene().name;
    static string CuoWu() => TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text;
    static bool Toast(string s) => UnityEngine.Object.FindObjectsOfType<UI_TiShi>().Any(t => TestGame.Field<Text>(t, "tiShiText").text == s);
    static string NewZhangHao() => "j12" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";

    // The account screen's button (ZhuCeUI registers, DengLuUI logs in) with the captcha that the screen shows.
    static void Send(DengLuUI ui, string zhangHao, string miMa)
    {
        Assert.True(TestGame.Until(() => ui.YanZhengMaText.text.Length == 4));
        ui.ZhangHaoIF.text = zhangHao;
        ui.MiMaIF.text = miMa;
        if (ui is ZhuCeUI zhuCe) zhuCe.QueRenMiMaIF.text = miMa;
        ui.YanZhengMaIF.text = ui.YanZhengMaText.text;
        ui.MyButton.onClick.Invoke();
    }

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
        Send(TestGame.Live<ZhuCeUI>(), zhangHao, "secret123");
        GameObject sheZhi = Scenes.Object("SheZhiNiCheng");
        Assert.True(TestGame.Until(() => sheZhi.activeInHierarchy));
        Name(sheZhi.GetComponent<SheZhiNiCheng>(), "Xiaoming");
        Assert.Equal("Level_00", Scene());
        return zhangHao;
    }

    // From the title through the loading scene to the map.
    static void ToMap()
    {
        TestGame.Live<ZhuJieMian>().StartGame();
        TestGame.Frames(2);
        Assert.Equal("Level_GuanKa", Scene());
    }

    // J1: the register screen refuses before asking the server: no captcha, the agreement unticked, an account that is no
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

    // J2: on the nickname screen the outline follows the gender picked; the button is off while the name is empty; a
    // name with a space (spaces only too) or a '/' is refused by SetPlayerName and the screen stays; a good name goes on
    // to the title with the name and the gender set.
    [Fact]
    public void NicknameAndGenderGoOnToTheTitle()
    {
        TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        Send(TestGame.Live<ZhuCeUI>(), NewZhangHao(), "secret123");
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

    // J3: the skip button shows and the agreement gets ticked 6 s into the title; skipping hides the button and plays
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

    // J4: the cloud-save screen opened from the title refuses a restore before any upload and an upload before stage 50;
    // at stage 50 it uploads; a restore then overwrites the local save, which the game no longer saves over: the gems
    // won after the upload are gone after a restart and login.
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
        Send(TestGame.Live<DengLuUI>(), zhangHao, "secret123");
        Assert.True(TestGame.Until(() => PlayerDataModel.GetInstance().BaoShi != 0));
        Assert.Equal(100, PlayerDataModel.GetInstance().BaoShi);
        Assert.Equal(50, PlayerDataModel.GetInstance().GuanKaLevel);
    }
}
