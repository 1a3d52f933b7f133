using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PluginJobTests
{
    // The account screen of the boot scene: register (ZhuCeUI) or log in (DengLuUI) with the captcha the screen shows.
    static void SendAccount(DengLuUI ui, string zhangHao, string miMa)
    {
        Assert.True(TestGame.Until(() => ui.YanZhengMaText.text.Length == 4));
        ui.ZhangHaoIF.text = zhangHao;
        ui.MiMaIF.text = miMa;
        if (ui is ZhuCeUI zhuCe) zhuCe.QueRenMiMaIF.text = miMa;
        ui.YanZhengMaIF.text = ui.YanZhengMaText.text;
        ui.MyButton.onClick.Invoke();
    }

    // From the boot scene to the battle (Level_01) on stage 1, with a new account or by logging in to the account again.
    static void ToBattle(string zhangHao, bool newAccount)
    {
        TestGame.Server();
        TestGame.Load("Level");
        SendAccount(newAccount ? TestGame.Live<ZhuCeUI>() : TestGame.Live<DengLuUI>(), zhangHao, "secret123");
        // The account has no nickname yet, so the login goes on to the nickname screen.
        Assert.True(TestGame.Until(() => TestGame.Live<SheZhiNiCheng>() != null));
        PlayerDataModel.GetInstance().LoadLevel_Int = 1;
        TestGame.Load("Level_Loading");
        TestGame.Frames(2);
        Assert.Equal("Level_01", SceneManager.GetActiveScene().name);
    }

    // The settings panel of the battle opened, as its button does, with the two button sprites the scene gives.
    static SheZhiMusic OpenSheZhi()
    {
        GameObject panel = Scenes.Object("SheZhiUI");
        SheZhiMusic music = panel.GetComponent<SheZhiMusic>();
        music.anNiuSprite = new[] { new Sprite(), new Sprite() };
        panel.SetActive(true);
        TestGame.Frames(1);
        return music;
    }

    // Issue 4: the music switched off in the settings is still off after a restart (MusicManager reads ObscuredPrefs).
    [Fact]
    public void MusicSwitchedOffStaysOffAfterARestart()
    {
        TestGame.Fresh();
        ToBattle("music@example.com", true);
        Assert.Equal(0, MusicManager.instance.IsJingYin);
        OpenSheZhi().OnClick();
        Assert.Equal(1, MusicManager.instance.IsJingYin);
        Assert.True(MusicManager.instance.musicSource.mute);

        TestGame.Restart();
        ToBattle("music@example.com", false);
        Assert.Equal(1, MusicManager.instance.IsJingYin);
        Assert.True(MusicManager.instance.musicSource.mute);
    }
}
