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
}
