using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PluginJobTests
{

    // From the boot scene to the map (stage 0, Level_GuanKa) or the battle (stage 1, Level_01), with a new account or by
    // logging in to the account again.
    static void ToStage(int stage, string zhangHao, bool newAccount)
    {
        TestGame.Server();
        TestGame.Load("Level");
        ServerJobTests.Send(newAccount ? TestGame.Live<ZhuCeUI>() : TestGame.Live<DengLuUI>(), zhangHao, "secret123");
        // The account has no nickname yet, so the login goes on to the nickname screen.
        Assert.True(TestGame.Until(() => TestGame.Live<SheZhiNiCheng>() != null));
        PlayerDataModel.GetInstance().LoadLevel_Int = stage;
        TestGame.Load("Level_Loading");
        TestGame.Frames(2);
        Assert.Equal(stage == 0 ? "Level_GuanKa" : "Level_01", SceneManager.GetActiveScene().name);
    }

    // The settings panel of the battle opened, as its button does.
    static SheZhiMusic OpenSheZhi()
    {
        GameObject panel = Scenes.Object("SheZhiUI");
        panel.SetActive(true);
        TestGame.Frames(1);
        return panel.GetComponent<SheZhiMusic>();
    }

    // The music switched off in the settings is still off after a restart (MusicManager reads ObscuredPrefs).
    [Fact]
    public void MusicSwitchedOffStaysOffAfterARestart()
    {
        TestGame.Fresh();
        ToStage(1, "music@example.com", true);
        Assert.Equal(0, MusicManager.instance.IsJingYin);
        OpenSheZhi().OnClick();
        Assert.Equal(1, MusicManager.instance.IsJingYin);
        Assert.True(MusicManager.instance.musicSource.mute);

        TestGame.Restart();
        ToStage(1, "music@example.com", false);
        Assert.Equal(1, MusicManager.instance.IsJingYin);
        Assert.True(MusicManager.instance.musicSource.mute);
    }

    // The gem screen's one-click breakdown opened for hero 1 (its button), as the player does on the map.
    static YiJianFenJieUI OpenYiJianFenJie()
    {
        GameObject panel = Scenes.Object("BaoShiShuXingManager");
        XuanZeGuanKa.Instens.OpenCloseUI(panel);
        TestGame.Frames(1);
        panel.GetComponent<BaoShiShuXingManager>().yiJianFenJieButton.onClick.Invoke();
        return Scenes.Object("YiJianFenJieUI").GetComponent<YiJianFenJieUI>();
    }

    // The rarities ticked for the one-click gem breakdown are still ticked after a restart (read back through ES2).
    [Fact]
    public void BreakdownRaritiesStayTickedAfterARestart()
    {
        TestGame.Fresh();
        ToStage(0, "gems@example.com", true);
        YiJianFenJieUI ui = OpenYiJianFenJie();
        Assert.DoesNotContain(ui.toggles, t => t.isOn);
        ui.toggles[0].isOn = ui.toggles[2].isOn = true;   // each toggle's change calls SetXiYouDu(its rarity), as the scene wires it

        TestGame.Restart();
        ToStage(0, "gems@example.com", false);
        ui = OpenYiJianFenJie();
        Assert.Equal(new[] { true, false, true, false, false, false }, System.Array.ConvertAll(ui.toggles, t => t.isOn));
        Assert.Equal(new[] { true, false, true, false, false, false }, BaoShiShuXingManager.Instens.xiYouDuXuanZe);
    }

    // Frames, without waiting for the server, until the condition holds (at most n).
    static bool FramesUntil(Func<bool> done, int n)
    {
        for (int i = 0; i < n && !done(); i++) Engine.Frame();
        return done();
    }

    // After a capture round the result counts up from 0% to the success rate (ChongWuManager.JieSuan's
    // DOTween.To) and, when it gets there, IsChengGong shakes the result panel.
    [Fact]
    public void CaptureResultCountsUpToTheSuccessRate()
    {
        TestGame.Fresh();
        ToStage(0, "pets@example.com", true);
        PlayerDataModel.GetInstance().AddSiLiao(10);
        GameObject zhuaChong = Scenes.Object("ZhuaChongUI");
        XuanZeGuanKa.Instens.OpenCloseUI(zhuaChong);
        TestGame.Frames(1);
        zhuaChong.GetComponent<ZhuaChongUI>().QueDingZhua();
        Assert.True(FramesUntil(() => SceneManager.GetActiveScene().name == "Level_ChongWu", 60));

        ChongWuManager manager = TestGame.Live<ChongWuManager>();
        HRController hr = TestGame.Live<HRController>();
        HRSlider slider = TestGame.Field<HRSlider>(hr, "slider");
        HRHotRect zone = TestGame.Field<HRHotRect>(hr, "hotRect");
        manager.Realy();
        // One tap with the pointer well inside the zone, then the round runs out of time.
        Assert.True(FramesUntil(() => Math.Abs(slider.Position - (zone.MinPosition + zone.MaxPosition) / 2) < (zone.MaxPosition - zone.MinPosition) / 4, 600));
        Input.Press(KeyCode.Mouse0);
        TestGame.Frames(1);
        int rate = hr.ChengGongLv();
        Assert.InRange(rate, 1, 99);

        GameObject panel = TestGame.Field<GameObject>(manager, "jieSuanUI");
        Text text = TestGame.Field<Text>(manager, "jieSuanText");
        Animator animator = panel.GetComponent<Animator>();
        // The round runs out of time (30 s), and 1.5 s later JieSuan opens the result panel.
        Assert.True(FramesUntil(() => animator.parameters.ContainsKey("KaiShi"), 35 * 30));
        var shown = new List<int>();
        while (!animator.parameters.ContainsKey("ZhenDong") && shown.Count < 60)
        {
            Engine.Frame();
            shown.Add(int.Parse(text.text.TrimEnd('%')));
        }
        Assert.InRange(shown.Count, 25, 35);
        Assert.True(shown[0] < rate);
        Assert.Equal(shown.OrderBy(v => v), shown);
        Assert.Equal(rate, shown[shown.Count - 1]);
    }
}
