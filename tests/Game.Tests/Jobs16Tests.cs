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

    // The game closed (it saves on quit) and opened again on the map.
    static void Reopen()
    {
        Engine.Quit();
        TestGame.Restart();
        TestGame.Server();
        TestGame.Load("Level");
        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        ShuJuDate.Instance.LoadGame();
        TestGame.Load("Level_GuanKa");
        TestGame.Frames(1);
    }

    // A pet caught (the catch, the egg and the instant catch all end in ZhuBuChengGong).
    static ChongWuClass Catch(int id)
    {
        Pool.ZhuBuChengGong(Pet(id));
        return Pet(id);
    }

    // A pet at its last stage's level cap, as a save holds it after all its level-ups and evolutions.
    static ChongWuClass AtCap(ChongWuClass c)
    {
        SetField(c, "jinHua", c.ChongWuName.Length - 1);
        SetField(c, "level", c.LevelMax);
        Assert.True(c.IsBeiHeCheng());
        return c;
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

    static int Frames(float seconds) => (int)Math.Round(seconds / Engine.FrameTime);

    // J40: the pet carried into battle shows on its bar and hits the boss every HitCD seconds, half as hard against a boss
    // of the element that beats its own (the first boss's wind beats earth); its skill bar fills in JiNengCD seconds and,
    // without the auto-skill, waits for the pet's button: the speed skill halves the time between hits for 5 seconds. Left
    // behind in the battle's pet book, its bar goes.
    [Fact]
    public void CarriedPetFightsTheBoss()
    {
        Map();
        ChongWuClass di = Catch(3);
        ChongWuUI ui = OpenBook();
        ui.XuanZeShuXing((int)ShuXing.Di);
        ui.XieDaiButton();
        Pdm.LoadLevel_Int = 1;
        TestGame.Load("Level_01");
        TestGame.Frames(1);
        int errors = Engine.ExceptionCount;
        GameObject bar = Scenes.Object("ChongWuGongJi");
        Assert.True(bar.activeSelf);
        ChongWuGongJi gongJi = bar.GetComponent<ChongWuGongJi>();
        Assert.Equal("等级:1", Text(gongJi, "chongWuLevelText"));
        Assert.Equal(5, di.Damage);
        long shuChu = Pdm.chongWu01ShuChu;

        TestGame.Frames(Frames(1.9f));
        Assert.Equal(shuChu, Pdm.chongWu01ShuChu);
        TestGame.Frames(Frames(0.2f));
        Assert.Equal(shuChu + 2, Pdm.chongWu01ShuChu);

        GameObject icon = TestGame.Field<GameObject>(gongJi, "chongWuJiNengIcon");
        Assert.False(icon.activeSelf);
        TestGame.Frames(Frames(8f));
        Assert.True(icon.activeSelf);
        Assert.Equal(shuChu + 10, Pdm.chongWu01ShuChu);
        gongJi.ShiFangJiNeng();
        Assert.False(icon.activeSelf);
        Assert.True(gongJi.buffJiSuIcon.activeSelf);
        TestGame.Frames(Frames(4.5f));
        Assert.Equal(shuChu + 18, Pdm.chongWu01ShuChu);
        TestGame.Frames(Frames(0.6f));
        Assert.False(gongJi.buffJiSuIcon.activeSelf);
        Assert.Equal(2, gongJi.HitSpeed);

        GameObject book = Scenes.Object("ChongWuUI");
        GameManager.instance.GetComponent<GameGUI>().OpenCloseUI(book);
        book.GetComponent<ChongWuUI>().XuanZeShuXing((int)ShuXing.Di);
        book.GetComponent<ChongWuUI>().BuXieDaiButton();
        Assert.False(bar.activeSelf);
        Assert.Equal(errors, Engine.ExceptionCount);
    }

    // The fusion screen opened from the map, on the first fusion pet (its icon: the wind fusion pet, from pets 0 and 6).
    static HeChengManager OpenFusion()
    {
        GameObject panel = Scenes.Object("HeChengManager");
        XuanZeGuanKa.Instens.OpenCloseUI(panel);
        TestGame.Frames(1);
        TestGame.Field<Button>(Scenes.Object("GaoJi0").GetComponent<GaoJiChongWuIcon>(), "myButton").onClick.Invoke();
        return panel.GetComponent<HeChengManager>();
    }

    // J41: two wind pets at their last stage's cap fuse, after the prompt (their ranks are below 10), into the wind fusion
    // pet for 100 diamonds and 10 wind stones: it keeps 10-15 % of their hero-attack bonus; they go back to unowned, out of
    // the battle pets too (the magic cave's choice); the success screen shows the rate. Releasing the fusion pet refunds its costs times its rank.
    [Fact]
    public void TwoMaxedPetsFuseAndTheFusionIsReleased()
    {
        Map();
        Catch(0);
        Catch(6);
        Reopen();
        int errors = Engine.ExceptionCount;
        ChongWuClass a = AtCap(Pet(0)), b = AtCap(Pet(6));
        Assert.Contains(a, Pool.ZhanDouChongWu);
        long jiCheng = a.DamageUp + b.DamageUp;
        Pdm.AddZuanShi(100 - Pdm.BaoShi);
        Pdm.AddJinHuaShi(ShuXing.Feng, 10);
        ChongWuClass_GaoJi gaoJi = (ChongWuClass_GaoJi)Pet(83);
        Assert.Same(gaoJi, Pool.HeChengChongWu[0]);
        HeChengManager he = OpenFusion();
        Assert.Equal("满级", Text(Scenes.Object("NeedChongWu0").GetComponent<ChongWuIcon>(), "chongWuLevelText"));
        Assert.False(Shown(he, "fangShengButton"));

        TestGame.Field<Button>(he, "heChengButton").onClick.Invoke();
        Assert.True(TestGame.Field<GameObject>(he, "heChengTiShiGO").activeSelf);
        he.QueRenHeCheng();
        Assert.Equal(0, Pdm.BaoShi);
        Assert.Equal(0, Pdm.JinHuaShi(ShuXing.Feng));
        Assert.Equal(1, gaoJi.JinJie);
        Assert.Equal(new[] { 0, 0 }, new[] { a.JinJie, b.JinJie });
        Assert.Equal(new[] { 1, 1 }, new[] { a.Level, b.Level });
        Assert.Equal(new ChongWuClass[] { gaoJi }, Pool.YiZhuaChongWu[ShuXing.Feng]);
        Assert.DoesNotContain(a, Pool.ZhanDouChongWu);
        Assert.DoesNotContain(b, Pool.ZhanDouChongWu);
        Text jiChengText = TestGame.Field<Text>(Scenes.Object("HeChengChengGong").GetComponent<HeChengChengGongUI>(), "jiChengText");
        Assert.True(jiChengText.gameObject.activeInHierarchy);
        float lv = TestGame.Field<float>(he, "jiChengLv");
        Assert.InRange(lv, 0.1f, 0.15f);
        Assert.Equal("继承率:" + (lv * 100).ToString("0.00") + "%", jiChengText.text);
        Assert.Equal((long)(jiCheng * lv), gaoJi.DamageUpJiChu);

        TestGame.Field<Button>(Scenes.Object("GaoJi0").GetComponent<GaoJiChongWuIcon>(), "myButton").onClick.Invoke();
        Assert.True(Shown(he, "fangShengButton"));
        he.FangShengTiShi();
        he.FangSheng();
        Assert.Equal(100, Pdm.BaoShi);
        Assert.Equal(10, Pdm.JinHuaShi(ShuXing.Feng));
        Assert.Equal(0, gaoJi.JinJie);
        Assert.Equal(0, gaoJi.DamageUpJiChu);
        Assert.Empty(Pool.YiZhuaChongWu[ShuXing.Feng]);
        Assert.True(Toast("放生成功，返回100钻石，10风之石"));
        Assert.Equal(errors, Engine.ExceptionCount);
    }
}
