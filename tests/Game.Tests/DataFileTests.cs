using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The data files under src/Resources, read by the jobs that need them.
public class DataFileTests
{
    // The achievements panel of the map: entry 0 counts taps (ChengJiu/ChengJiuJson: 1000 taps for 10 diamonds).
    [Fact]
    public void AnAchievementPaysItsDiamondsOnceItsTargetIsReached()
    {
        TestGame.Fresh();
        TestGame.Load("Level");
        ChengJiuPool.Instance.LoadChengJiuPool();   // as ShuJuDate.LoadOldDate does after login
        TestGame.Load("Level_GuanKa");
        GameObject panel = Scenes.Object("ChengJiu");
        panel.SetActive(true);
        var chengJiu = TestGame.Live<ChengJiu>();
        var player = PlayerDataModel.GetInstance();
        int zuanShi = player.BaoShi;

        for (int i = 0; i < 999; i++) player.AddTopCiShu();
        panel.SetActive(false);
        panel.SetActive(true);   // the panel reads the progress when it opens
        chengJiu.OnClick();
        Assert.Equal(zuanShi, player.BaoShi);

        player.AddTopCiShu();
        panel.SetActive(false);
        panel.SetActive(true);
        chengJiu.OnClick();
        Assert.Equal(zuanShi + 10, player.BaoShi);

        chengJiu.OnClick();      // the next tier asks for 10000
        Assert.Equal(zuanShi + 10, player.BaoShi);
    }

    // A floor of the magic cave: its monsters take their name and HP from MoShiKu/MoShiKuGuaiDate (entry 0: 史莱姆,
    // HP 100 / 300 / 1000 by rarity; on floor 1 HPMax is HP * (rarity + 1)).
    [Fact]
    public void AMagicCaveFloorSpawnsMonstersWithTheDataOfItsFile()
    {
        TestGame.Fresh();
        TestGame.Load("Level");
        TestGame.Load("Level_MoShiKu");
        TestGame.Frames(2);

        var guaiWu = TestGame.Field<GameObject[]>(ShengWuPool.Instens, "shuaGuaiWuDian")
            .SelectMany(d => d.GetComponentsInChildren<MoShiKuGuaiWu>(true)).ToList();
        Assert.NotEmpty(guaiWu);
        foreach (var g in guaiWu)
        {
            Assert.Equal("史莱姆", g.ShengWuName);
            Assert.Contains(g.HPMax, new long[] { 100, 600 });
        }
    }

    // The nickname panel of a new player: a name holding a listed word (MinGanCi/MinGanCiGuoLu) is refused and the
    // player stays; a clean one is taken and the title screen comes next.
    [Fact]
    public void SheZhiNiChengRefusesANameWithAListedWordAndTakesACleanOne()
    {
        TestGame.Fresh();
        TestGame.Load("Level");
        Scenes.Object("SheZhiNiCheng").SetActive(true);
        TestGame.Frames(1);
        var sheZhi = TestGame.Live<SheZhiNiCheng>();
        var input = TestGame.Field<UnityEngine.UI.InputField>(sheZhi, "inputField");
        var button = TestGame.Field<UnityEngine.UI.Button>(sheZhi, "button");

        input.text = "官方小明";
        button.onClick.Invoke();
        TestGame.Frames(1);
        Assert.Equal("", (string)PlayerData.GetInstance().PlayerName ?? "");
        Assert.Equal("Level", SceneManager.GetActiveScene().name);

        input.text = "小明";
        button.onClick.Invoke();
        TestGame.Frames(1);
        Assert.Equal("小明", (string)PlayerData.GetInstance().PlayerName);
        Assert.Equal("Level_00", SceneManager.GetActiveScene().name);
    }
}
