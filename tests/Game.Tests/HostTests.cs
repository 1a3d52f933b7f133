using System;
using System.IO;
using UnityEngine;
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
}
