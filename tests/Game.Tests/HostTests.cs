using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HostTests
{
    // The README's example, typed into the host: a new player from registration to a tap on the demon.
    [Fact]
    public void ExampleTakesANewPlayerFromRegistrationToATapOnTheDemon()
    {
        TestGame.Fresh();
        TestGame.Server();
        var output = new StringWriter();
        Program.Start(output);
        Program.Run(new StringReader(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "example.txt"))), output, true);

        string said = output.ToString();
        int at = 0;
        foreach (string scene in new[] { "Level", "Level_00", "Level_Loading", "Level_GuanKa", "Level_Loading", "Level_01" })
        {
            at = said.IndexOf("== scene " + scene + "\n", at, StringComparison.Ordinal);
            Assert.True(at >= 0, "no scene " + scene + " in order:\n" + said);
        }
        Assert.Equal(0, Engine.ExceptionCount);
        DemonsManager demons = TestGame.Live<DemonsManager>();
        Assert.Equal(3, PlayerDataModel.GetInstance().TapCiShu);
        Assert.True(demons.bossHP < demons.bossHP_Max);
    }

    // A player back on the map from the first battle quits (the engine's quit saves the game); started again
    // and logged in, the game comes back to the map, not to the battle.
    [Fact]
    public void AQuitOnTheMapBringsTheMapBackAtTheNextLogin()
    {
        TestGame.Fresh();
        using var server = TestGame.OwnServer();   // the example's account, of this test's own
        string example = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "example.txt")).Replace("\nquit", "\n");
        Program.Start(TextWriter.Null);
        Program.Run(new StringReader(example + @"click GameGUI.OpenCloseUI QianDaoJieMian
frames 2
click QianDaoJieMian.OpenTiaoZhuanUI 0
click QianDaoJieMian.TiaoZhuanButton
frames 30
quit"), TextWriter.Null, false);
        Assert.Equal("Level_GuanKa", SceneManager.GetActiveScene().name);

        TestGame.Restart();
        Program.Start(TextWriter.Null);
        Program.Run(new StringReader(@"frames 30
type DengLuUI.ZhangHaoIF player@example.com
type DengLuUI.MiMaIF secret123
type DengLuUI.YanZhengMaIF $DengLuUI.YanZhengMaText
click DengLuUI.MyButton
frames 30
type ZhuJieMian.YongHuXieYi on
click ZhuJieMian.StartGame
frames 30"), TextWriter.Null, false);
        Assert.Equal("Level_GuanKa", SceneManager.GetActiveScene().name);
    }
}
