using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Pets: manage and fight, fuse and release, the egg, catch and pet food.
public class PetTests
{
    static PlayerDataModel Pdm => PlayerDataModel.GetInstance();
    static ChongWuPool Pool => ChongWuPool.Instens;
    static string Scene() => SceneManager.GetActiveScene().name;
    static string CuoWu() => TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text;
    static bool Toast(string s) => UnityEngine.Object.FindObjectsOfType<UI_TiShi>().Any(t => TestGame.Field<Text>(t, "tiShiText").text == s);
    static string Text(object script, string field) => TestGame.Field<Text>(script, field).text;
    static bool Shown(object script, string field) => TestGame.Field<Component>(script, field).gameObject.activeSelf;
    static ChongWuClass Pet(int id) => Pool.SuoYouChongWu[id];

    static string zhangHao;

    // The account screen (register or log in), then the game loads the account's save; the nickname screen is left alone.
    static void Send(DengLuUI ui)
    {
        ServerJobTests.Send(ui, zhangHao, "secret123");
        Assert.True(TestGame.Until(() => Scenes.Object("SheZhiNiCheng").activeInHierarchy && TimeGetter.Instance.Time != -1));
    }

    // A new player (registered: the game logs the new account in, with the server's time) on the map at that stage, past
    // the first battle's dialogue.
    static XuanZeGuanKa Map(int stage = 50)
    {
        TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        zhangHao = "pet" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";
        Send(TestGame.Live<ZhuCeUI>());
        Pdm.SetLevel(stage);
        PlayerPrefs.SetInt("DuiBai_Key", 1);
        TestGame.Load("Level_GuanKa");
        TestGame.Frames(1);
        return XuanZeGuanKa.Instens;
    }

    // The game closed (it saves on quit) and opened again: logged in to the account, on the map.
    static void Reopen()
    {
        Engine.Quit();
        TestGame.Restart();
        TestGame.Server();
        TestGame.Load("Level");
        Send(TestGame.Live<DengLuUI>());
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

    // The pet book opens on the first element's page (no pet carried), which is empty; a tab shows that element's
    // pets and the arrows page through them; a level-up pays experience, wood and ore; at the level cap the evolution
    // (pet food and diamonds) takes over and raises the cap; the pet carried shows on the map, left behind it is gone.
    [Fact]
    public void PetBookLevelsEvolvesAndCarries()
    {
        XuanZeGuanKa map = Map();
        ChongWuClass di = Catch(0);
        Catch(12);
        ChongWuUI ui = OpenBook();
        Assert.Equal("0/0", Text(ui, "chongWuYeShuText"));
        Assert.Equal("???", Text(ui, "chongWuNameText"));

        ui.XuanZeShuXing((int)ShuXing.Di);
        Assert.Equal("1/2", Text(ui, "chongWuYeShuText"));
        ui.RightButton();
        Assert.Equal("2/2", Text(ui, "chongWuYeShuText"));
        Assert.False(TestGame.Field<Button>(ui, "rightButton").interactable);
        ui.LiftButton();
        Assert.Equal("1/2", Text(ui, "chongWuYeShuText"));
        Assert.Equal(di.ChongWuName[0], Text(ui, "chongWuNameText"));
        Assert.Equal("等级:1/20", Text(ui, "chongWuLevelText"));

        long exp = Pdm.EXP;
        Pdm.AddJingYan(di.NeedEXP);
        ShengChanDataModel.GetInstance().AddMuCaiShuLiang(di.NeedMuCai);
        ShengChanDataModel.GetInstance().AddKuangShiShuLiang(di.NeedKuangShi);
        ui.LevelUp();
        Assert.Equal("等级:2/20", Text(ui, "chongWuLevelText"));
        Assert.Equal(exp, Pdm.EXP);
        Assert.Equal(0, ShengChanDataModel.GetInstance().MuCaiShuLiang);
        Assert.Equal(0, ShengChanDataModel.GetInstance().KuangShiShuLiang);

        while (di.Level < di.LevelMax)
        {
            Pdm.AddJingYan(di.NeedEXP);
            ShengChanDataModel.GetInstance().AddMuCaiShuLiang(di.NeedMuCai);
            ShengChanDataModel.GetInstance().AddKuangShiShuLiang(di.NeedKuangShi);
            ui.LevelUp();
        }
        Assert.False(Shown(ui, "shengJiButton"));
        Assert.True(Shown(ui, "jinHuaButton"));
        Pdm.AddSiLiao(di.NeedSiLiao);
        int zuanShi = Pdm.BaoShi;
        Pdm.AddZuanShi(di.NeedZuanShi);
        ui.JinHuaUp();
        Assert.Equal(di.ChongWuName[1], Text(ui, "chongWuNameText"));
        Assert.Equal("等级:20/40", Text(ui, "chongWuLevelText"));
        Assert.Equal("进化:1/2", Text(ui, "chongWuJinHuaText"));
        Assert.Equal(0, Pdm.ChongWuSiLiao);
        Assert.Equal(zuanShi, Pdm.BaoShi);
        Assert.True(Shown(ui, "shengJiButton"));

        ui.XieDaiButton();
        Assert.Same(di, Pool.XieDaiChongWu);
        Assert.True(Shown(ui, "buXieDaiButton"));
        TestGame.Frames(1);
        Assert.True(TestGame.Field<GameObject>(map, "xieDaiChongWuGO").activeSelf);
        Assert.Equal("地", Text(map, "shuXingText"));
        ui.BuXieDaiButton();
        Assert.Null(Pool.XieDaiChongWu);
        TestGame.Frames(1);
        Assert.False(TestGame.Field<GameObject>(map, "xieDaiChongWuGO").activeSelf);
    }

    static int Frames(float seconds) => (int)Math.Round(seconds / Engine.FrameTime);

    // The pet carried into battle (stage 20) shows on its bar and hits the boss every HitCD seconds for its damage; its skill
    // bar fills in JiNengCD seconds and, without the auto-skill, waits for the pet's button: the speed skill halves the
    // time between hits for 5 seconds. Left behind in the battle's pet book, its bar goes.
    [Fact]
    public void CarriedPetFightsTheBoss()
    {
        Map();
        ChongWuClass guang = Catch(4);
        Assert.Equal(JiNeng.jiSu, guang.XieDaiJiNeng);
        ChongWuUI ui = OpenBook();
        ui.XuanZeShuXing((int)ShuXing.Guang);
        ui.XieDaiButton();
        Pdm.LoadLevel_Int = 20;
        TestGame.Load("Level_01");
        TestGame.Frames(1);
        int errors = Engine.ExceptionCount;
        GameObject bar = Scenes.Object("ChongWuGongJi");
        Assert.True(bar.activeSelf);
        ChongWuGongJi gongJi = bar.GetComponent<ChongWuGongJi>();
        Assert.Equal("等级:1", Text(gongJi, "chongWuLevelText"));
        long hit = Pdm.HeroHitBoss(guang.Damage);
        Assert.Equal(guang.Damage, hit);
        long shuChu = Pdm.chongWu01ShuChu;

        TestGame.Frames(Frames(guang.HitCD - 0.1f));
        Assert.Equal(shuChu, Pdm.chongWu01ShuChu);
        TestGame.Frames(Frames(0.2f));
        Assert.Equal(shuChu + hit, Pdm.chongWu01ShuChu);

        GameObject icon = TestGame.Field<GameObject>(gongJi, "chongWuJiNengIcon");
        Assert.False(icon.activeSelf);
        TestGame.Frames(Frames(guang.JiNengCD - guang.HitCD + 0.2f));
        Assert.True(icon.activeSelf);
        gongJi.ShiFangJiNeng();
        Assert.False(icon.activeSelf);
        Assert.True(gongJi.buffJiSuIcon.activeSelf);
        Assert.Equal(guang.HitCD / 2, gongJi.HitSpeed);
        shuChu = Pdm.chongWu01ShuChu;
        TestGame.Frames(Frames(4.5f));
        Assert.InRange(Pdm.chongWu01ShuChu - shuChu, 4 * hit, 5 * hit);
        TestGame.Frames(Frames(0.6f));
        Assert.False(gongJi.buffJiSuIcon.activeSelf);
        Assert.Equal(guang.HitCD, gongJi.HitSpeed);

        GameObject book = Scenes.Object("ChongWuUI");
        GameManager.instance.GetComponent<GameGUI>().OpenCloseUI(book);
        book.GetComponent<ChongWuUI>().XuanZeShuXing((int)ShuXing.Guang);
        book.GetComponent<ChongWuUI>().BuXieDaiButton();
        Assert.False(bar.activeSelf);
        Assert.Equal(errors, Engine.ExceptionCount);
    }

    // The fusion screen opened from the map, on the first fusion pet's icon (the earth pet fused from pets 0 and 1).
    static HeChengManager OpenFusion()
    {
        GameObject panel = Scenes.Object("HeChengManager");
        XuanZeGuanKa.Instens.OpenCloseUI(panel);
        TestGame.Frames(1);
        TestGame.Field<Button>(Scenes.Object("GaoJi0").GetComponent<GaoJiChongWuIcon>(), "myButton").onClick.Invoke();
        return panel.GetComponent<HeChengManager>();
    }

    // Two pets at their last stage's cap fuse, after the prompt (their ranks are below 10), into the fusion pet for its
    // diamonds and element stones: it keeps 10-15 % of their hero-attack bonus; they go back to unowned, out of the battle
    // pets too (the magic cave's choice); the success screen shows the rate. Releasing the fusion pet refunds its costs
    // times its rank.
    [Fact]
    public void TwoMaxedPetsFuseAndTheFusionIsReleased()
    {
        Map();
        foreach (ChongWuClass c in Pool.HeChengChongWu[0].NeedChongWu) Pool.ZhuBuChengGong(c);
        Reopen();
        int errors = Engine.ExceptionCount;
        ChongWuClass_GaoJi gaoJi = Pool.HeChengChongWu[0];
        ChongWuClass a = AtCap(gaoJi.NeedChongWu[0]), b = AtCap(gaoJi.NeedChongWu[1]);
        Assert.Contains(a, Pool.ZhanDouChongWu);
        long jiCheng = a.DamageUp + b.DamageUp;
        int zuanShi = gaoJi.HeChengNeedZuanShi, shi = gaoJi.HeChengNeedJinHuaShi;
        Pdm.AddZuanShi(zuanShi - Pdm.BaoShi);
        Pdm.AddJinHuaShi(gaoJi.ShuXing, shi);
        HeChengManager he = OpenFusion();
        Assert.Equal("满级", Text(Scenes.Object("NeedChongWu0").GetComponent<ChongWuIcon>(), "chongWuLevelText"));
        Assert.False(Shown(he, "fangShengButton"));

        TestGame.Field<Button>(he, "heChengButton").onClick.Invoke();
        Assert.True(TestGame.Field<GameObject>(he, "heChengTiShiGO").activeSelf);
        he.QueRenHeCheng();
        Assert.Equal(0, Pdm.BaoShi);
        Assert.Equal(0, Pdm.JinHuaShi(gaoJi.ShuXing));
        Assert.Equal(1, gaoJi.JinJie);
        Assert.Equal(new[] { 0, 0 }, new[] { a.JinJie, b.JinJie });
        Assert.Equal(new[] { 1, 1 }, new[] { a.Level, b.Level });
        Assert.Equal(new ChongWuClass[] { gaoJi }, Pool.YiZhuaChongWu.Values.SelectMany(l => l));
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
        Assert.Equal(zuanShi, Pdm.BaoShi);
        Assert.Equal(shi, Pdm.JinHuaShi(gaoJi.ShuXing));
        Assert.Equal(0, gaoJi.JinJie);
        Assert.Equal(0, gaoJi.DamageUpJiChu);
        Assert.Empty(Pool.YiZhuaChongWu.Values.SelectMany(l => l));
        Assert.True(Toast("放生成功，返回" + zuanShi + "钻石，" + shi + gaoJi.ShuXing_String + "之石"));
        Assert.Equal(errors, Engine.ExceptionCount);
    }

    // Rules: the fusion is refused, paying nothing, while a material is below its last stage's cap, while a material
    // is carried, or with too few diamonds or stones; materials all at rank 10 fuse at once, without the prompt; a fusion
    // pet out on a magic-cave adventure cannot be released.
    [Fact]
    public void FusionRefusalsAndReleaseOnAdventure()
    {
        Map();
        ChongWuClass_GaoJi gaoJi = Pool.HeChengChongWu[0];
        ChongWuClass a = gaoJi.NeedChongWu[0], b = gaoJi.NeedChongWu[1];
        Pool.ZhuBuChengGong(a);
        Pool.ZhuBuChengGong(b);
        int zuanShi = gaoJi.HeChengNeedZuanShi, shi = gaoJi.HeChengNeedJinHuaShi;
        Pdm.AddZuanShi(zuanShi - Pdm.BaoShi);
        Pdm.AddJinHuaShi(gaoJi.ShuXing, shi);
        HeChengManager he = OpenFusion();
        Button heCheng = TestGame.Field<Button>(he, "heChengButton");
        void Refused(string tiShi)
        {
            heCheng.onClick.Invoke();
            Assert.Equal(tiShi, CuoWu());
            Assert.False(TestGame.Field<GameObject>(he, "heChengTiShiGO").activeSelf);
            Assert.Equal(0, gaoJi.JinJie);
            Assert.Equal(zuanShi, Pdm.BaoShi);
            Assert.Equal(shi, Pdm.JinHuaShi(gaoJi.ShuXing));
        }
        AtCap(a);
        Refused("需要的宠物进化和等级未满！！");
        AtCap(b);
        b.XieDaiChongWu();
        Refused("请取消携带被合成的宠物！");
        b.BuXieDai();
        Pdm.RemoveZuanShi(1);
        heCheng.onClick.Invoke();
        Assert.Equal("钻石或进化石不足！！", CuoWu());
        Pdm.AddZuanShi(1);
        Pdm.RemoveJinHuaShi(gaoJi.ShuXing, 1);
        heCheng.onClick.Invoke();
        Assert.Equal("钻石或进化石不足！！", CuoWu());
        Pdm.AddJinHuaShi(gaoJi.ShuXing, 1);
        Assert.Equal(0, gaoJi.JinJie);

        for (int i = 1; i < 10; i++)
        {
            Pool.ZhuBuChengGong(a);
            Pool.ZhuBuChengGong(b);
        }
        heCheng.onClick.Invoke();
        Assert.False(TestGame.Field<GameObject>(he, "heChengTiShiGO").activeSelf);
        Assert.Equal(1, gaoJi.JinJie);
        Assert.Equal(0, a.JinJie);
        Assert.Equal(0, Pdm.BaoShi);

        gaoJi.SetMaoXian(0, true);
        he.FangShengTiShi();
        Assert.Equal("您的这个宠物正在魔石窟中冒险，不能放生！", CuoWu());
        Assert.False(TestGame.Field<GameObject>(he, "fangShengTiShiGO").activeSelf);
    }

    // The egg screen (stage 50, the server's time): too few diamonds are refused; cracking the egg costs 60 diamonds
    // and gives one of the catchable pets; the button hides, and the egg stays open when the screen opens again that day.
    [Fact]
    public void CrackTheDailyEgg()
    {
        XuanZeGuanKa map = Map();
        int errors = Engine.ExceptionCount;
        GameObject panel = Scenes.Object("ChongWuDanManager");
        map.OpenCloseUI(panel);
        TestGame.Frames(1);
        ChongWuDanManager danManager = panel.GetComponent<ChongWuDanManager>();
        Button zaDan = TestGame.Field<Button>(danManager, "zaDanButton");
        Assert.True(zaDan.gameObject.activeSelf);
        Assert.True(TestGame.Field<Button>(danManager, "dianJiButton").interactable);
        Pdm.AddZuanShi(59 - Pdm.BaoShi);
        zaDan.onClick.Invoke();
        Assert.Equal("钻石不足！！", CuoWu());
        Assert.Equal(0, Pool.YiYouShuLiang);

        Pdm.AddZuanShi(1);
        zaDan.onClick.Invoke();
        Assert.Equal(0, Pdm.BaoShi);
        ChongWuClass got = Pool.YiZhuaChongWu.Values.SelectMany(l => l).Single();
        Assert.True(got.IsKeZhuaBool);
        Assert.Equal(1, got.JinJie);
        Assert.True(Toast("恭喜获得" + got.CWName));
        Assert.False(zaDan.gameObject.activeSelf);
        Assert.True(Pool.DanIsOpens[0]);

        map.OpenCloseUI(panel);
        map.OpenCloseUI(panel);
        TestGame.Frames(1);
        Assert.True(Scenes.Object("Dan0").GetComponent<Dan>().IsOpen);
        Assert.False(zaDan.gameObject.activeSelf);
        Assert.Equal(errors, Engine.ExceptionCount);
    }

    // The stage-50 unlock: below it the map shows no catches left, no pet count and no pet food, pet food is not sold, the
    // egg screen's button is off and the egg refused; from stage 50 the next map shows the bush, the 5 catches of the day,
    // the pets owned and the pet food.
    [Fact]
    public void PetsUnlockAtStage50()
    {
        XuanZeGuanKa map = Map(49);
        Pdm.AddZuanShi(500 - Pdm.BaoShi);
        Catch(0);
        TestGame.Frames(1);
        Assert.False(TestGame.Field<GameObject>(map, "keZhuaChongWuGO").activeSelf);
        Assert.False(TestGame.Field<GameObject>(map, "chongWuShuGO").activeSelf);
        Assert.False(TestGame.Field<GameObject>(map, "siLiaoGO").activeSelf);
        map.buySiLiao01(10);
        Assert.Equal("解锁宠物巢穴后才能购买！", CuoWu());
        TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text = "";
        map.buySiLiao02(90);
        Assert.Equal("解锁宠物巢穴后才能购买！", CuoWu());
        GameObject panel = Scenes.Object("ChongWuDanManager");
        map.OpenCloseUI(panel);
        TestGame.Frames(1);
        ChongWuDanManager danManager = panel.GetComponent<ChongWuDanManager>();
        Assert.False(TestGame.Field<Button>(danManager, "dianJiButton").interactable);
        TestGame.Field<Button>(danManager, "zaDanButton").onClick.Invoke();
        Assert.Equal("未联网或者未解锁宠物系统！", CuoWu());
        Assert.Equal(500, Pdm.BaoShi);
        Assert.Equal(0, Pdm.ChongWuSiLiao);
        Assert.Equal(1, Pool.YiYouShuLiang);
        GameObject caoCong = TestGame.Field<GameObject>(ShuaChongWuDian.Instens, "caoCong");
        Assert.False(caoCong.activeSelf);

        Pdm.SetLevel(50);
        TestGame.Load("Level_GuanKa");
        TestGame.Frames(1);
        map = XuanZeGuanKa.Instens;
        Assert.True(TestGame.Field<GameObject>(ShuaChongWuDian.Instens, "caoCong").activeSelf);
        Assert.Equal("5/5", Text(map, "keZhuaShutext"));
        Assert.Equal("1/" + Pool.SuoYouChongWu.Count, Text(map, "chongWuShuText"));
        Assert.Equal("0/99", Text(map, "siLiaoText"));
    }

    // Pet food for diamonds (from stage 50): one for the price its button gives, ten for the other's; refused with no
    // more diamonds than the price, and when the food would pass its cap (99 without the life tree), paying nothing.
    [Fact]
    public void PetFoodForDiamonds()
    {
        XuanZeGuanKa map = Map();
        Pdm.AddZuanShi(1000 - Pdm.BaoShi);
        map.buySiLiao01(10);
        Assert.True(Toast("购买成功，宠物饲料+1"));
        map.buySiLiao02(90);
        Assert.True(Toast("购买成功，宠物饲料+10"));
        Assert.Equal(11, Pdm.ChongWuSiLiao);
        Assert.Equal(900, Pdm.BaoShi);

        Pdm.AddSiLiao(78);
        map.buySiLiao02(90);
        Assert.Equal(99, Pdm.ChongWuSiLiao);
        map.buySiLiao01(10);
        Assert.Equal("您的宠物饲料将到达上限，请消耗一部分再买吧。", CuoWu());
        Pdm.RemoveSiLiao(1);
        map.buySiLiao02(90);
        Assert.Equal("您的宠物饲料将到达上限，请消耗一部分再买吧。", CuoWu());
        Assert.Equal(810, Pdm.BaoShi);
        map.buySiLiao01(10);
        Assert.Equal(99, Pdm.ChongWuSiLiao);

        Pdm.RemoveZuanShi(Pdm.BaoShi - 5);
        Pdm.RemoveSiLiao(50);
        map.buySiLiao01(10);
        Assert.Equal("钻石不足！", CuoWu());
        Assert.Equal(49, Pdm.ChongWuSiLiao);
        Assert.Equal(5, Pdm.BaoShi);
    }

    // The instant catch: its button shows only with the life tree (a purchase: the test calls the store's handler
    // itself); it asks for 25 pet food and 15 diamonds, refused when short, and catches one of the catchable pets at once,
    // using one of the day's catches (7 with the tree).
    [Fact]
    public void InstantCatchWithTheLifeTree()
    {
        XuanZeGuanKa map = Map();
        GameObject panel = Scenes.Object("ZhuaChongUI");
        map.OpenCloseUI(panel);
        TestGame.Frames(1);
        ZhuaChongUI zhuaChong = panel.GetComponent<ZhuaChongUI>();
        Assert.False(zhuaChong.ziDongZhuaButton.gameObject.activeSelf);
        map.OpenCloseUI(panel);
        map.zhiFuShiJieShu();
        map.OpenCloseUI(panel);
        TestGame.Frames(1);
        Assert.True(zhuaChong.ziDongZhuaButton.gameObject.activeSelf);
        Assert.Equal(7, Pool.ZhuaCiShu);

        Pdm.AddSiLiao(24);
        Pdm.AddZuanShi(15 - Pdm.BaoShi);
        zhuaChong.ZiDongZhuaChong();
        Assert.Equal("饲料不足！！", CuoWu());
        Pdm.AddSiLiao(1);
        Pdm.RemoveZuanShi(1);
        zhuaChong.ZiDongZhuaChong();
        Assert.Equal("钻石不足！！", CuoWu());
        Assert.False(zhuaChong.ziDongUI.activeSelf);
        Pdm.AddZuanShi(1);
        zhuaChong.ZiDongZhuaChong();
        Assert.True(zhuaChong.ziDongUI.activeSelf);
        zhuaChong.QueDingYiJianZhua();
        Assert.False(panel.activeSelf);
        Assert.Equal(0, Pdm.ChongWuSiLiao);
        Assert.Equal(0, Pdm.BaoShi);
        Assert.Equal(6, Pool.ZhuaCiShu);
        ChongWuClass got = Pool.YiZhuaChongWu.Values.SelectMany(l => l).Single();
        Assert.True(Toast("恭喜抓到 " + got.CWName));
    }

    // Frames, without waiting for the server, until the condition holds (at most n).
    static bool FramesUntil(Func<bool> done, int n)
    {
        for (int i = 0; i < n && !done(); i++) Engine.Frame();
        return done();
    }

    // The capture scene after "ready": the bar shows and the pointer runs.
    static HRController Ready(ChongWuManager manager)
    {
        TestGame.Frames(Frames(2.2f));
        Assert.True(TestGame.Field<GameObject>(manager, "xinShouTiShi").activeSelf);
        manager.CloseJiaoXue();
        manager.Realy();
        GameObject zhuaBu = TestGame.Field<GameObject>(manager, "zhuaBuUI");
        Assert.True(FramesUntil(() => zhuaBu.activeSelf, Frames(4f)));
        TestGame.Frames(1);
        return TestGame.Live<HRController>();
    }

    // A tap when the pointer is that near the hot zone's middle (a share of its width): inside, or well outside.
    static void Tap(HRController hr, bool inside)
    {
        HRSlider slider = TestGame.Field<HRSlider>(hr, "slider");
        HRHotRect zone = TestGame.Field<HRHotRect>(hr, "hotRect");
        float Off() => Math.Abs(slider.Position - (zone.MinPosition + zone.MaxPosition) / 2) / (zone.MaxPosition - zone.MinPosition);
        Assert.True(FramesUntil(() => inside ? Off() < 0.08f : Off() > 0.5f + 0.1f / (zone.MaxPosition - zone.MinPosition), Frames(5f)));
        Input.Press(KeyCode.Mouse0);
        TestGame.Frames(2);
    }

    // At stage 50 the bush stands on the map; its catch screen takes 10 pet food and one of the day's catches and goes
    // to Level_ChongWu; a catchable pet shows up, the tutorial closes, and after "ready" the pointer runs along the bar:
    // taps in the hot zone fill the success bar, and a full bar ends the round at once and always catches (the chance is
    // (rate - 50) x 2 %); back on the map the pet is owned.
    [Fact]
    public void CatchAPetInTheCaptureGame()
    {
        XuanZeGuanKa map = Map();
        Assert.True(TestGame.Field<GameObject>(ShuaChongWuDian.Instens, "caoCong").activeSelf);
        Pdm.AddSiLiao(10 - Pdm.ChongWuSiLiao);
        GameObject panel = Scenes.Object("ZhuaChongUI");
        map.OpenCloseUI(panel);
        TestGame.Frames(1);
        ZhuaChongUI zhuaChong = panel.GetComponent<ZhuaChongUI>();
        zhuaChong.ZhuaChong();
        Assert.True(zhuaChong.shouDongUI.activeSelf);
        zhuaChong.QueDingZhua();
        Assert.Equal(0, Pdm.ChongWuSiLiao);
        Assert.Equal(4, Pool.ZhuaCiShu);
        Assert.True(FramesUntil(() => Scene() == "Level_ChongWu", Frames(1f)));
        int errors = Engine.ExceptionCount;

        ChongWuManager manager = TestGame.Live<ChongWuManager>();
        ChongWuClass pet = TestGame.Field<ChongWuClass>(manager, "chongWu");
        Assert.Contains(pet, Pool.KeZhuaChongWu);
        HRController hr = Ready(manager);
        for (int taps = 0; hr.ChengGongLv() < 100; taps++)
        {
            Assert.True(taps < 20);
            int before = hr.ChengGongLv();
            Tap(hr, true);
            Assert.True(hr.ChengGongLv() > before);
        }
        Assert.False(TestGame.Field<GameObject>(manager, "zhuaBuUI").activeSelf);
        Assert.True(FramesUntil(() => pet.JinJie == 1, Frames(5f)));
        Assert.True(Toast("恭喜获得 " + pet.CWName));
        Assert.Equal(errors, Engine.ExceptionCount);
        Assert.True(FramesUntil(() => Scene() == "Level_GuanKa", Frames(5f)));
        Assert.Contains(pet, Pool.YiZhuaChongWu[pet.ShuXing]);
    }

    // Rules: a tap outside the hot zone costs a heart and the third miss ends the round at once (the pet's heart is
    // broken); with the bar at 50 % or less the pet always escapes, and the failure is counted: the player's count, and the
    // capture's own, which adds 20 % to the chance of the next rounds.
    [Fact]
    public void MissesBreakThePetsHeartAndItEscapes()
    {
        Map();
        TestGame.Load("Level_ChongWu");
        ChongWuManager manager = TestGame.Live<ChongWuManager>();
        ChongWuClass pet = TestGame.Field<ChongWuClass>(manager, "chongWu");
        Assert.Equal(0, TestGame.Field<int>(manager, "shiBaiCiShu"));
        HRController hr = Ready(manager);
        for (int xin = 2; xin >= 0; xin--)
        {
            Tap(hr, false);
            Assert.Equal(xin, TestGame.Field<int>(hr, "chongWuXin"));
            Assert.Equal(0, hr.ChengGongLv());
        }
        Assert.False(TestGame.Field<GameObject>(manager, "zhuaBuUI").activeSelf);
        Assert.True(Toast("宠物已经对你伤透了心！！"));
        Assert.True(FramesUntil(() => Toast("很遗憾，宠物逃走了"), Frames(6f)));
        Assert.Equal(1, Pdm.ChongWuShiBai);
        Assert.True(FramesUntil(() => Scene() == "Level_GuanKa", Frames(4f)));
        Assert.Equal(0, pet.JinJie);

        TestGame.Load("Level_ChongWu");
        Assert.Equal(1, TestGame.Field<int>(TestGame.Live<ChongWuManager>(), "shiBaiCiShu"));
    }

    // Rules (ranks): a pet caught again rises one rank, shown as "+rank" from 2, and its hero bonuses grow with the
    // rank; at rank 10 it leaves the catchable pets and more catches change nothing; a rank past 10, which only a tampered
    // save holds, sends the player to the cheat scene on the next catch.
    [Fact]
    public void CatchesRaiseTheRankToTen()
    {
        Map();
        ChongWuClass pet = Catch(0);
        long damage = pet.DamageUp, hp = pet.HPUp;
        Catch(0);
        ChongWuUI ui = OpenBook();
        ui.XuanZeShuXing((int)pet.ShuXing);
        Assert.Equal(pet.ChongWuName[0] + "+2", Text(ui, "chongWuNameText"));
        Assert.Equal(2 * damage, pet.DamageUp);
        Assert.Equal(2 * hp, pet.HPUp);
        for (int i = 2; i < 10; i++) Catch(0);
        Assert.Equal(10, pet.JinJie);
        Assert.DoesNotContain(pet, Pool.KeZhuaChongWu);
        Catch(0);
        Assert.Equal(10, pet.JinJie);
        Assert.Equal(11, Pool.ZhuaChongZongShu);
        Assert.Equal("Level_GuanKa", Scene());

        SetField(pet, "jinJie", 11);
        Catch(0);
        TestGame.Frames(1);
        Assert.Equal("Level_ZuoBi", Scene());
    }

    // Anti-cheat: more than 35 catches left (only a tampered save holds that: a day has 5 to 9) sends the player to the
    // cheat scene when the map opens.
    [Fact]
    public void TamperedCatchCountSendsToTheCheatScene()
    {
        Map();
        SetField(Pool, "zhuaCiShu", -31);
        Assert.Equal(36, Pool.ZhuaCiShu);
        TestGame.Load("Level_GuanKa");
        TestGame.Frames(1);
        Assert.Equal("Level_ZuoBi", Scene());
    }
}
