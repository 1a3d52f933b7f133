using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Issue 16: pets (J40 manage and fight, J41 fuse and release, J42 the egg, J43 catch and pet food).
public class Jobs16Tests
{
    static PlayerDataModel Pdm => PlayerDataModel.GetInstance();
    static ChongWuPool Pool => ChongWuPool.Instens;
    static string Scene() => SceneManager.GetActiveScene().name;
    static string CuoWu() => TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text;
    static bool Toast(string s) => UnityEngine.Object.FindObjectsOfType<UI_TiShi>().Any(t => TestGame.Field<Text>(t, "tiShiText").text == s);
    static string Text(object script, string field) => TestGame.Field<Text>(script, field).text;
    static bool Shown(object script, string field) => TestGame.Field<Component>(script, field).gameObject.activeSelf;
    static ChongWuClass Pet(int id) => Pool.SuoYouChongWu[id];

    // A player (a save of its own, past the first battle's dialogue) on the map at that stage, with the server's time.
    static XuanZeGuanKa Map(int stage = 50)
    {
        TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        PlayerPrefs.SetInt("DuiBai_Key", 1);
        ShuJuDate.Instance.LoadGame();
        Pdm.SetLevel(stage);
        Pdm.LoadLevel_Int = 0;
        TestGame.Load("Level_GuanKa");
        TestGame.Frames(1);
        return XuanZeGuanKa.Instens;
    }

    // A pet caught (the catch, the egg and the instant catch all end in ZhuBuChengGong).
    static ChongWuClass Catch(int id)
    {
        Pool.ZhuBuChengGong(Pet(id));
        return Pet(id);
    }

    // The resources of one level-up or evolution, and the step itself, until the pet is at its last stage's cap.
    static void MaxOut(ChongWuClass c)
    {
        while (!c.IsBeiHeCheng())
        {
            if (c.Level < c.LevelMax)
            {
                Pdm.AddJingYan(c.NeedEXP);
                ShengChanDataModel.GetInstance().AddMuCaiShuLiang(c.NeedMuCai);
                ShengChanDataModel.GetInstance().AddKuangShiShuLiang(c.NeedKuangShi);
                Assert.True(c.LevelUp());
            }
            else
            {
                Pdm.AddSiLiao(c.NeedSiLiao);
                Pdm.AddZuanShi(c.NeedZuanShi);
                Assert.True(c.JinHuaUp());
            }
        }
    }

    static void SetField(object o, string name, object value)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
            if (t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly) is FieldInfo f)
            {
                f.SetValue(o, value);
                return;
            }
        throw new MissingFieldException(name);
    }

    // The pet book as the map's pet button opens it.
    static ChongWuUI OpenBook()
    {
        XuanZeGuanKa.Instens.OpenChongWuTuJian();
        TestGame.Frames(1);
        return Scenes.Object("ChongWuUI").GetComponent<ChongWuUI>();
    }

    // J40: the pet book opens on the first element's page (no pet carried), which is empty; a tab shows that element's
    // pets and the arrows page through them; a level-up pays experience, wood and ore; at the level cap the evolution
    // (pet food and diamonds) takes over and raises the cap; the pet carried shows on the map, left behind it is gone.
    [Fact]
    public void PetBookLevelsEvolvesAndCarries()
    {
        XuanZeGuanKa map = Map();
        ChongWuClass feng = Catch(0);
        Catch(12);
        ChongWuUI ui = OpenBook();
        Assert.Equal("0/0", Text(ui, "chongWuYeShuText"));
        Assert.Equal("???", Text(ui, "chongWuNameText"));

        ui.XuanZeShuXing((int)ShuXing.Feng);
        Assert.Equal("1/2", Text(ui, "chongWuYeShuText"));
        ui.RightButton();
        Assert.Equal("2/2", Text(ui, "chongWuYeShuText"));
        Assert.False(TestGame.Field<Button>(ui, "rightButton").interactable);
        ui.LiftButton();
        Assert.Equal("1/2", Text(ui, "chongWuYeShuText"));
        Assert.Equal("风狐", Text(ui, "chongWuNameText"));
        Assert.Equal("等级:1/20", Text(ui, "chongWuLevelText"));

        long exp = Pdm.EXP;
        Pdm.AddJingYan(10);
        ShengChanDataModel.GetInstance().AddMuCaiShuLiang(100);
        ShengChanDataModel.GetInstance().AddKuangShiShuLiang(100);
        ui.LevelUp();
        Assert.Equal("等级:2/20", Text(ui, "chongWuLevelText"));
        Assert.Equal(exp, Pdm.EXP);
        Assert.Equal(0, ShengChanDataModel.GetInstance().MuCaiShuLiang);
        Assert.Equal(0, ShengChanDataModel.GetInstance().KuangShiShuLiang);

        while (feng.Level < feng.LevelMax)
        {
            Pdm.AddJingYan(feng.NeedEXP);
            ShengChanDataModel.GetInstance().AddMuCaiShuLiang(feng.NeedMuCai);
            ShengChanDataModel.GetInstance().AddKuangShiShuLiang(feng.NeedKuangShi);
            ui.LevelUp();
        }
        Assert.False(Shown(ui, "shengJiButton"));
        Assert.True(Shown(ui, "jinHuaButton"));
        Pdm.AddSiLiao(5);
        int zuanShi = Pdm.BaoShi;
        Pdm.AddZuanShi(10);
        ui.JinHuaUp();
        Assert.Equal("风狐·进化", Text(ui, "chongWuNameText"));
        Assert.Equal("等级:20/40", Text(ui, "chongWuLevelText"));
        Assert.Equal("进化:1/2", Text(ui, "chongWuJinHuaText"));
        Assert.Equal(0, Pdm.ChongWuSiLiao);
        Assert.Equal(zuanShi, Pdm.BaoShi);
        Assert.True(Shown(ui, "shengJiButton"));

        ui.XieDaiButton();
        Assert.Same(feng, Pool.XieDaiChongWu);
        Assert.True(Shown(ui, "buXieDaiButton"));
        TestGame.Frames(1);
        Assert.True(TestGame.Field<GameObject>(map, "xieDaiChongWuGO").activeSelf);
        Assert.Equal("风", Text(map, "shuXingText"));
        ui.BuXieDaiButton();
        Assert.Null(Pool.XieDaiChongWu);
        TestGame.Frames(1);
        Assert.False(TestGame.Field<GameObject>(map, "xieDaiChongWuGO").activeSelf);
    }
}
