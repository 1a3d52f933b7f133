using UnityEngine;
using Xunit;

public class BuildTests
{
    // The nickname check of the boot scene, shown as after a new account's login: MinGanCiGuoLu parses its word list in Awake and PanDuanHeFa refuses a name
    // that holds a listed word.
    [Fact]
    public void NicknameCheckRefusesAListedWord()
    {
        TestGame.Fresh();
        TestGame.Load("Level");
        Scenes.Object("SheZhiNiCheng").SetActive(true);
        var guoLu = Scenes.Object("SheZhiNiCheng").GetComponent<MinGanCiGuoLu>();
        guoLu.inputField.text = "我是管理员";
        Assert.False(guoLu.PanDuanHeFa());
        guoLu.inputField.text = "Xiaoming";
        Assert.True(guoLu.PanDuanHeFa());
    }
}
