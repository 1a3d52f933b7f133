using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ClassesTests
{
    static string Hint() => TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text;

    // After a login ChuangJianPlayer loads the account's save: a new account goes on to the nickname, a named one
    // to the title screen, with what was saved before.
    [Fact]
    public void LoginLoadsTheAccountsSave()
    {
        TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        ServerJobTests.Send(TestGame.Live<ZhuCeUI>(), "saver@example.com", "secret123");
        Assert.True(TestGame.Until(() => TestGame.Live<SheZhiNiCheng>() != null));
        TestGame.Frames(1);
        var niCheng = TestGame.Live<SheZhiNiCheng>();
        TestGame.Field<InputField>(niCheng, "inputField").text = "Xiaoming";
        TestGame.Field<Button>(niCheng, "button").onClick.Invoke();
        Assert.True(TestGame.Until(() => SceneManager.GetActiveScene().name == "Level_00"), Hint());
        PlayerDataModel.GetInstance().AddZuanShi(123);
        ShuJuDate.Instance.SaveGame();

        TestGame.Restart();
        TestGame.Server();
        TestGame.Load("Level");
        Assert.Equal(0, PlayerDataModel.GetInstance().BaoShi);
        ServerJobTests.Send(TestGame.Live<DengLuUI>(), "saver@example.com", "secret123");

        Assert.True(TestGame.Until(() => SceneManager.GetActiveScene().name == "Level_00"));
        Assert.Equal(123, PlayerDataModel.GetInstance().BaoShi);
    }

    // When the last hero falls on an elite stage, the defeat opens GameGUI's game-over screen a second later.
    [Fact]
    public void DefeatOpensTheGameOverScreen()
    {
        TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        ServerJobTests.Send(TestGame.Live<ZhuCeUI>(), "loser@example.com", "secret123");
        Assert.True(TestGame.Until(() => TestGame.Live<SheZhiNiCheng>() != null));
        PlayerDataModel.GetInstance().LoadLevel_Int = 1;
        PlayerDataModel.GetInstance().SetGameNanDu(1);
        PlayerDataModel.GetInstance().SaveLoadLevel();
        PlayerPrefs.SetInt("DuiBai_Key", 1); // past the first battle's tutorial, which pauses the game
        TestGame.Load("Level_Loading");
        TestGame.Frames(2);
        Assert.Equal("Level_01", SceneManager.GetActiveScene().name);

        GameObject gameOver = TestGame.Field<GameObject>(GameGUI.instance, "gameOverGO");
        DemonsManager demons = TestGame.Live<DemonsManager>();
        TestGame.Frames(5);
        Assert.False(gameOver.activeSelf);
        demons.herosList.Clear();
        TestGame.Frames(2);
        Assert.True(PlayerDataModel.GetInstance().IsGameOver);
        Assert.False(gameOver.activeSelf);
        TestGame.Frames((int)(1f / Engine.FrameTime) + 1);
        Assert.True(gameOver.activeSelf);
    }

    // A short code that no gift pack knows is refused with the hint.
    [Fact]
    public void UnknownShortGiftCodeIsRefused()
    {
        TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        TestGame.Load("Level_GuanKa");
        GameObject panel = Scenes.Object("DuiHuanLiBao");
        XuanZeGuanKa.Instens.OpenCloseUI(panel);
        var duiHuan = panel.GetComponent<DuiHuanLiBao>();
        TestGame.Field<InputField>(duiHuan, "inputField").text = "ABC123";
        duiHuan.LingQuLiBao();
        Assert.Equal("礼包码错误！", Hint());
    }
}
