using System;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Issue 13: the battle (Level_01), jobs J6-J17.
public class Jobs13Tests
{
    static PlayerDataModel Pdm => PlayerDataModel.GetInstance();

    // A player with a save of its own (no account), past the tutorial, heroes at the given levels (hero 1 first), in the
    // battle of that stage. The auto-tap is off unless a test turns it on. time: the server's clock first (ad views,
    // offline rewards, the revive and the extra reward need it).
    static DemonsManager Battle(int level = 1, int nanDu = 0, bool time = false, params int[] heroLevels)
    {
        TestGame.Fresh();
        if (time) TestGame.Server();
        TestGame.Load("Level");
        if (time) Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        for (int i = 0; i < heroLevels.Length; i++) ObscuredPrefs.SetInt("Hero" + (i + 1).ToString("00") + "Level_Key", heroLevels[i]);
        PlayerPrefs.SetInt("DuiBai_Key", 1);
        ShuJuDate.Instance.LoadGame();
        Pdm.LoadLevel_Int = level;
        Pdm.SetGameNanDu(nanDu);
        TestGame.Load("Level_01");
        TestGame.Frames(1);
        Scenes.Object("JiQiTapBuff").SetActive(false);
        return TestGame.Live<DemonsManager>();
    }

    // J6: each tap on the demon takes the tap damage off its HP and pays as much experience; taps one after another
    // count up the combo (the combo clip starts again on every hit), which breaks a second after the last tap.
    [Fact]
    public void TapsDamageTheDemonAndCountTheCombo()
    {
        DemonsManager demons = Battle(1, 0, false, 1);
        Slow(1);
        Pdm.SetTapDamageBeiShu(3);
        ulong hp = demons.bossHP;

        for (int i = 0; i < 4; i++)
        {
            demons.OnClick();
            TestGame.Frames(2);
        }

        Assert.Equal(hp - 12, demons.bossHP);
        Assert.Equal(12, Pdm.EXP);
        Assert.Equal(4, Pdm.TapCiShu);
        Assert.Equal(12, Pdm.tapShuChu);
        Assert.Equal(4, Pdm.LianJiShu);
        TestGame.Frames(Frames(1));
        Assert.Equal(0, Pdm.LianJiShu);
        Assert.Equal(4, Pdm.LianJiShu_Best);
    }

    // J6: past 500 combo hits every hero hits harder (x2 up to 999, x3 from 1000...); the bonus ends with the combo.
    [Fact]
    public void AComboPast500HitsRaisesTheHeroesDamageUntilItBreaks()
    {
        Battle(1, 0, false, 10);
        LianJiManager lianJi = TestGame.Live<LianJiManager>();
        long damage = TestGame.Field<long>(Hero(1), "heroDamage");

        for (int i = 0; i < 500; i++) lianJi.LianJiKaiShi();
        Assert.Equal(damage, TestGame.Field<long>(Hero(1), "heroDamage"));
        lianJi.LianJiKaiShi();
        Assert.Equal(2 * damage, TestGame.Field<long>(Hero(1), "heroDamage"));

        lianJi.LianJieOver();
        Assert.Equal(damage, TestGame.Field<long>(Hero(1), "heroDamage"));
    }

    // J6: the boss's shield takes a whole tap and breaks; the next tap hurts again. A shield that nothing breaks is gone
    // after its time.
    [Fact]
    public void TheBossShieldSwallowsOneTap()
    {
        DemonsManager demons = Battle(1, 0, false, 1);
        Slow(1);
        ulong hp = demons.bossHP;

        demons.AddShengDun();
        demons.OnClick();
        Assert.Equal(hp, demons.bossHP);
        Assert.Equal(0, Pdm.EXP);
        demons.OnClick();
        Assert.Equal(hp - 1, demons.bossHP);

        demons.AddShengDun();
        TestGame.Frames(Frames(10));
        demons.OnClick();
        Assert.Equal(hp - 2, demons.bossHP);
    }

    // J6/J7: the boss has spare HP bars: a bar tapped empty fills again and one spare is gone; the last bar kills it, and
    // a dead boss takes no taps.
    [Fact]
    public void TheBossDiesWhenItsLastBarIsEmpty()
    {
        DemonsManager demons = Battle(1, 1, false, 1);
        Slow(1);
        Assert.Equal(2, demons.bossHPShu);
        Pdm.SetTapDamageBeiShu(5000);

        demons.OnClick();
        Assert.Equal(demons.bossHP_Max, demons.bossHP);
        Assert.Equal(1, demons.bossHPShu);
        Assert.False(demons.isDead);
        demons.OnClick();
        demons.OnClick();
        Assert.True(demons.isDead);
        Assert.Equal(0UL, demons.bossHP);
        long exp = Pdm.EXP;
        demons.OnClick();
        Assert.Equal(exp, Pdm.EXP);
        Assert.Equal(3, Pdm.TapCiShu);
    }

    // J6: past stage 49 a boss's guard (less the cave's level) divides every hit it takes and multiplies its attacks.
    [Fact]
    public void AGuardedBossTakesAHalfTapAndHitsTwiceAsHard()
    {
        DemonsManager demons = Battle(51, 0, false, 60);
        Assert.Equal(2, demons.DiYuJiaCheng());
        Pdm.SetTapDamageBeiShu(10);
        ulong hp = demons.bossHP;

        demons.OnClick();

        Assert.Equal(hp - 5, demons.bossHP);
        Assert.Equal(2 * BossPool.Instens.SuoYouBoss[50].Damage, demons.bossDamage);
    }

    static HeroManager Hero(int id) => Scenes.Object("Hero0" + id).GetComponent<HeroManager>();

    // A serialized value of a pool's content or a scene object, as the scene or a save would give it.
    static void Set(object o, string name, object v)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
            if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f)
            {
                f.SetValue(o, v);
                return;
            }
        throw new MissingFieldException(o.GetType().Name, name);
    }

    // Hero stats that leave chance out: dodge and crit never (-1) or always (1).
    static void Chances(int heroId, float duoBi, float baoJi)
    {
        Heros h = HeroPool.Instens.SuoYouHero[heroId - 1];
        Set(h, "duoBi_JB", duoBi);
        Set(h, "spellDuoBi_JB", duoBi);
        Set(h, "heroBaoJi_JB", (ObscuredFloat)baoJi);
        Hero(heroId).GetHeroShuXing();
    }

    // A hero whose attacks take 1000 s: it stands in the team but strikes nobody during a test.
    static void Slow(int heroId)
    {
        Set(HeroPool.Instens.SuoYouHero[heroId - 1], "damageCD_JB", 1000f);
        Hero(heroId).GetHeroShuXing();
    }

    static string ErrorHint() => TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text;

    static bool Hinted(string text) => UnityEngine.Object.FindObjectsOfType<UI_TiShi>().Any(t => TestGame.Field<Text>(t, "tiShiText").text == text);

    static int Frames(float seconds) => (int)Math.Ceiling(seconds / Engine.FrameTime) + 1;
}
