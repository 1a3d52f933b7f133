using System;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The battle (Level_01).
public class BattleTests
{
    static PlayerDataModel Pdm => PlayerDataModel.GetInstance();

    // A player with a save of its own (no account), past the tutorial, heroes at the given levels (hero 1 first), in the
    // battle of that stage. The auto-tap is off (no gold tree). time: the server's clock first (ad views,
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
        return TestGame.Live<DemonsManager>();
    }

    // Each tap on the demon takes the tap damage off its HP and pays as much experience; taps one after another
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

    // Past 500 combo hits every hero hits harder (x2 up to 999, x3 from 1000...); the bonus ends with the combo.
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

    // The boss's shield takes a whole tap and breaks; the next tap hurts again. A shield that nothing breaks is gone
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

    // The boss has spare HP bars: a bar tapped empty fills again and one spare is gone; the last bar kills it, and
    // a dead boss takes no taps.
    [Fact]
    public void TheBossDiesWhenItsLastBarIsEmpty()
    {
        DemonsManager demons = Battle(1, 1, false, 1);
        Slow(1);
        int spare = demons.bossHPShu;
        Assert.True(spare > 0);
        Pdm.SetTapDamageBeiShu((int)demons.bossHP_Max);

        demons.OnClick();
        Assert.Equal(demons.bossHP_Max, demons.bossHP);
        Assert.Equal(spare - 1, demons.bossHPShu);
        Assert.False(demons.isDead);
        for (int i = 0; i < spare; i++) demons.OnClick();
        Assert.True(demons.isDead);
        Assert.Equal(0UL, demons.bossHP);
        long exp = Pdm.EXP;
        demons.OnClick();
        Assert.Equal(exp, Pdm.EXP);
        Assert.Equal(spare + 1, Pdm.TapCiShu);
    }

    // Past stage 49 a boss's guard (less the cave's level) divides every hit it takes and multiplies its attacks.
    [Fact]
    public void AGuardedBossTakesPartOfATapAndHitsHarder()
    {
        DemonsManager demons = Battle(51, 0, false, 60);
        int guard = demons.DiYuJiaCheng();
        Assert.Equal(BossPool.Instens.SuoYouBoss[50].DiYuShouHu_JiChu - MoShiKuManager.Instens.DiYuZhiLi, guard);
        Assert.True(guard > 1);
        Pdm.SetTapDamageBeiShu(10 * guard + 1);
        ulong hp = demons.bossHP;

        demons.OnClick();

        Assert.Equal(hp - 10, demons.bossHP);
        Assert.Equal(guard * BossPool.Instens.SuoYouBoss[50].Damage, demons.bossDamage);
    }

    // The heroes strike the boss by themselves; its death clip drops the chest, the chest opens and the cleared
    // screen pays the stage's experience, a first clear its gems and the next stage; the clear time is the new best.
    [Fact]
    public void HeroesKillTheBossAndTheClearedScreenPays()
    {
        DemonsManager demons = Battle(1, 0, false, 40);
        Chances(1, -1, -1);
        GameObject cleared = Scenes.Object("TongGuanJieMian");

        Assert.True(Within(() => cleared.activeSelf, Frames(6)));

        Assert.True(demons.isDead);
        long hit = TestGame.Field<long>(Hero(1), "heroDamage");
        long hits = (demons.bossHpShuMax + 1) * (((long)demons.bossHP_Max + hit - 1) / hit);
        Assert.Equal(hits * hit, Pdm.hero01ShuChu);
        Assert.Equal(hits * hit + 4000, Pdm.EXP);
        Assert.Equal("经验+4K", Scenes.Object("EXP").transform.Find("Name/Name_Text").GetComponent<Text>().text);
        Assert.Equal(1, Pdm.BaoShi);
        Assert.Equal(2, Pdm.GuanKaLevel);
        Assert.Equal(demons.bossTime_Float, BossPool.Instens.SuoYouBoss[0].ZuiSuTongGuan[0]);
        Assert.Equal(0UL, Pdm.BossShengYuHp);
    }

    // A hero crits for three times its damage (no crit: once).
    [Fact]
    public void AHeroCritHitsThreeTimesAsHard()
    {
        DemonsManager demons = Battle(1, 1, false, 10);
        Chances(1, -1, -1);
        long hit = TestGame.Field<long>(Hero(1), "heroDamage");
        ulong hp = demons.bossHP;

        TestGame.Frames(Strike(1));
        Assert.Equal(hp - (ulong)hit, demons.bossHP);
        Chances(1, -1, 1);
        TestGame.Frames(Strike(1));
        Assert.Equal(hp - (ulong)(4 * hit), demons.bossHP);
    }

    // The boss strikes a hero every attack cool-down; a hero that dodges, or whose shield takes the blow, loses nothing.
    [Fact]
    public void TheBossHitsAHeroUnlessItDodgesOrItsShieldBreaks()
    {
        DemonsManager demons = Battle(1, 0, false, 10);
        Slow(1);
        Chances(1, -1, -1);
        HeroManager hero = Hero(1);
        long hp = hero.HeroHP;

        TestGame.Frames(Frames(3));
        Assert.Equal(hp - demons.bossDamage, hero.HeroHP);

        hero.AddShengDun();
        TestGame.Frames(Frames(3));
        Assert.Equal(hp - demons.bossDamage, hero.HeroHP);
        Assert.False(hero.isShengDun);

        Chances(1, 1, -1);
        TestGame.Frames(Frames(3));
        Assert.Equal(hp - demons.bossDamage, hero.HeroHP);
    }

    // The boss casts its skill when its skill bar is full (stage 1: 10 s).
    static void BossCasts(DemonsManager demons, JiNeng skill)
    {
        demons.JN_List.Clear();
        demons.JN_List.Add(skill);
        TestGame.Frames(Frames(demons.bossJN_Time + 0.1f));
    }

    // A frozen hero stops; five taps on it break the ice. A sleeping hero stops until a blow wakes it.
    [Fact]
    public void FrozenHeroesThawAfterFiveTapsAndSleepersWakeWhenHit()
    {
        DemonsManager demons = Battle(1, 0, false, 10);
        Slow(1);
        Chances(1, -1, -1);
        HeroManager hero = Hero(1);

        BossCasts(demons, JiNeng.bingDong_DanTi);
        Assert.True(hero.heroIsBingDong_Bool && hero.heroIsDebuff);
        for (int i = 0; i < 4; i++) hero.OnClick();
        Assert.True(hero.heroIsBingDong_Bool);
        hero.OnClick();
        Assert.False(hero.heroIsBingDong_Bool);

        demons.bossHit_Time = 1000;
        BossCasts(demons, JiNeng.sleep_DanTi);
        Assert.True(hero.heroIsSleep_Bool);
        float bar = TestGame.Field<float>(hero, "i_GJ");
        TestGame.Frames(10);
        Assert.Equal(bar, TestGame.Field<float>(hero, "i_GJ"));
        hero.BossHitHero(1);
        Assert.False(hero.heroIsSleep_Bool);
    }

    // A devoured hero is freed by 20 taps on the demon; the boss's dispel makes it immune to the heroes' debuffs.
    [Fact]
    public void TwentyTapsFreeADevouredHeroAndADispelledBossShrugsOffSilence()
    {
        DemonsManager demons = Battle(1, 0, false, 10, 10);
        Slow(1);
        Slow(2);
        Chances(1, -1, -1);
        Chances(2, -1, -1);
        HeroManager hero = Hero(1);
        demons.herosList.Remove(Hero(2).gameObject);

        BossCasts(demons, JiNeng.tunShi_DanTi);
        Assert.True(hero.heroIsTunShi_Bool);
        for (int i = 0; i < 19; i++) demons.OnClick();
        TestGame.Frames(1);
        Assert.True(hero.heroIsTunShi_Bool);
        demons.OnClick();
        TestGame.Frames(1);
        Assert.False(hero.heroIsTunShi_Bool);

        BossCasts(demons, JiNeng.bossQuSan);
        Assert.True(demons.BossIsQuSan);
        Hero(2).ShiFangJiNeng(2);
        Assert.False(demons.BossIsChenMo);
    }

    // The boss summons a ghost egg; ten taps kill it and it goes back to the pool, to hatch again at the next summon.
    // An egg left alone bursts after its skill time and hurts every hero for 60% of its HP.
    [Fact]
    public void SummonedEggsDieToTapsOrBurstOnTheHeroes()
    {
        DemonsManager demons = Battle(1, 0, false, 10);
        Slow(1);
        Chances(1, -1, -1);

        BossCasts(demons, JiNeng.zhaoHuanGuiDan_All);
        ZHW_GuiDan egg = TestGame.Live<ZHW_GuiDan>();
        Assert.NotNull(egg);
        Button button = TestGame.Field<Button>(egg, "myButton");
        for (int i = 0; i < 10; i++) button.onClick.Invoke();
        TestGame.Frames(Frames(0.5f));
        Assert.False(egg.gameObject.activeSelf);

        demons.JN_List.Clear();
        demons.bossHit_Time = 1000;
        BossZhaoHuanPool.Instens.ZhaoHuan(0, 1);
        Assert.True(egg.gameObject.activeSelf);
        long hp = Hero(1).HeroHP;
        TestGame.Frames(Frames(10));
        Assert.Equal(hp - (long)(TestGame.Field<long>(Hero(1), "heroHPMax") * 0.6f), Hero(1).HeroHP);
        TestGame.Frames(Frames(0.5f));
        Assert.False(egg.gameObject.activeSelf);
    }

    // The boss's defence divides the heroes' hits by 10 for 30 s.
    [Fact]
    public void TheBossDefenceCutsTheHeroesHitsTenfold()
    {
        DemonsManager demons = Battle(1, 1, false, 10);
        Chances(1, -1, -1);
        demons.JN_List.Clear();
        demons.JN_List.Add(JiNeng.bossFangYu);
        long hit = TestGame.Field<long>(Hero(1), "heroDamage");

        Assert.True(Within(() => demons.BossIsFangYu, Frames(demons.bossJN_Time + 0.2f)));
        ulong hp = demons.bossHP;
        TestGame.Frames(Strike(1));

        Assert.Equal(hp - (ulong)(hit / 10), demons.bossHP);
        Assert.Equal(10, demons.FangYuJiaCheng);
    }

    // When the last hero falls on a normal stage below 50, the fight goes on: no defeat.
    [Fact]
    public void LosingEveryHeroOnANormalStageIsNoDefeat()
    {
        DemonsManager demons = Battle(1, 0, false, 1);
        Chances(1, -1, -1);

        Hero(1).ShangHaiBaiFenBi(1);
        Assert.True(Hero(1).heroIsDead_Bool);
        Assert.Empty(demons.herosList);
        TestGame.Frames(Frames(1.5f));

        Assert.False(Pdm.IsGameOver);
        Assert.False(Scenes.Object("GameOver").activeSelf);
    }

    // The power-up buffs (their timer shows while the buff is on): double experience for the buff's time, then
    // single again.
    [Fact]
    public void ADoubleExperienceBuffLastsItsTime()
    {
        DemonsManager demons = Battle(1, 0, false, 1);
        Slow(1);
        UIBuff buff = Scenes.Object("UIBuff").GetComponent<UIBuff>();
        buff.buffID = 4;
        buff.buffCD = 10;

        buff.gameObject.SetActive(true);
        buff.SetBuff();
        demons.OnClick();
        Assert.Equal(2, Pdm.EXP);
        TestGame.Frames(Frames(10));
        Assert.False(buff.gameObject.activeSelf);
        demons.OnClick();
        Assert.Equal(3, Pdm.EXP);
    }

    // The rage bar fills over the skill cool-down and shows the skill button; the player's tap (no artifact level)
    // fires skill 1 at once: hero 1 strikes three times for its damage times its level; the rage starts again.
    [Fact]
    public void AFullRageBarLetsThePlayerFireTheHerosSkill()
    {
        DemonsManager demons = Battle(1, 0, false, 3);
        Slow(1);
        HeroManager hero = Hero(1);
        GameObject button = TestGame.Field<GameObject>(hero, "jiNengButton01_GO");
        Assert.False(button.activeSelf);

        Assert.True(Within(() => button.activeSelf, Frames(HeroPool.Instens.SuoYouHero[0].SpellCD + 0.1f)));
        ulong hp = demons.bossHP;
        TestGame.Frames(Frames(1));
        Assert.Equal(hp, demons.bossHP);

        hero.OpenJiNengXuanZe();
        TestGame.Frames(Frames(0.6f));

        long skill = TestGame.Field<long>(hero, "heroDamage") * 3;
        Assert.Equal(hp - (ulong)(3 * skill), demons.bossHP);
        Assert.Equal(3 * skill, Pdm.hero01ShuChu);
        Assert.False(button.activeSelf);
        Assert.True(hero.HeroNuQiTiao_Float < 0.1f);
        Assert.Equal(HeroPool.Instens.SuoYouHero[0].JiNengName[0], TestGame.Field<Text>(TeXieManager.Instens, "JiNengName_Text").text);
    }

    // A skill picked in the skill settings fires by itself whenever the rage bar is full, and is kept in the save;
    // the settings' pet button switches the pet's own auto-skill.
    [Fact]
    public void APickedSkillFiresByItself()
    {
        DemonsManager demons = Battle(1, 0, false, 3);
        Slow(1);
        GameObject panel = Scenes.Object("JiNengSheZhi");
        GameGUI.instance.OpenCloseUI(panel);
        JiNengXuanZeAnNiu xuanZe = panel.GetComponentInChildren<JiNengXuanZeAnNiu>();
        ulong hp = demons.bossHP;

        xuanZe.SetJiNengXuanZe(1);
        TestGame.Frames(1);
        Assert.True(xuanZe.transform.Find("XuanZe").gameObject.activeSelf);
        xuanZe.CloseJiNengSheZhi();
        Assert.False(panel.activeSelf);
        Assert.Equal(1, ObscuredPrefs.GetInt("Hero01JiNengXuanZe_Key", 0));

        TestGame.Frames(Frames(HeroPool.Instens.SuoYouHero[0].SpellCD + 0.7f));
        Assert.Equal(hp - (ulong)(3 * 3 * TestGame.Field<long>(Hero(1), "heroDamage")), demons.bossHP);

        xuanZe.heroID = 7;
        xuanZe.SetJiNengXuanZe(1);
        Assert.True(ChongWuPool.Instens.IsZiDongShiFang);
        xuanZe.SetJiNengXuanZe(0);
        Assert.False(ChongWuPool.Instens.IsZiDongShiFang);
    }

    // With its artifact at level 1 a hero's skill tap opens the skill choice and holds the game; skill 2 of hero 1
    // (frenzy) halves every living hero's attack time for 10 s.
    [Fact]
    public void WithAnArtifactTheSkillChoicePausesAndFrenzyHalvesTheAttackTime()
    {
        Battle(1, 0, false, 5, 5);
        HeroManager hero = Hero(1);
        Set(ZhuangBeiPool.Instens.ShenQi[0], "shenQiLevel", (ObscuredInt)1);
        hero.GetHeroShuXing();
        float attack = TestGame.Field<float>(Hero(2), "heroDamageCD");

        hero.OpenJiNengXuanZe();
        Assert.True(TestGame.Field<GameObject>(hero, "UI_JiNengXuanZe").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        hero.ShiFangJiNeng(2);
        hero.CloseJiNengXuanZe();
        Assert.Equal(1f, Time.timeScale);

        Assert.Equal(attack / 2, TestGame.Field<float>(Hero(2), "heroDamageCD"), 3);
        TestGame.Frames(Frames(10));
        Assert.Equal(attack, TestGame.Field<float>(Hero(2), "heroDamageCD"), 3);
    }

    // Skill 2 of hero 2 silences the boss: its skill bar stays empty for 10 s, then fills again.
    [Fact]
    public void SilenceHoldsTheBossSkillBarForTenSeconds()
    {
        DemonsManager demons = Battle(1, 1, false, 5, 5);
        Chances(2, -1, -1);
        Set(demons, "bossJiNengDuoBi", -1f);
        TestGame.Frames(Frames(1));

        Hero(2).ShiFangJiNeng(2);
        Assert.True(demons.BossIsChenMo);
        TestGame.Frames(Frames(9.5f));
        Assert.Equal(0f, demons.bossJiNengTiao_Image.fillAmount);
        TestGame.Frames(Frames(1));
        Assert.False(demons.BossIsChenMo);
        Assert.True(demons.bossJiNengTiao_Image.fillAmount > 0);
    }

    // A fallen hero, tapped, opens the revive panel; its button shows an ad (the game holds still while it plays)
    // and the hero stands up with full HP, one of the day's ad views used.
    [Fact]
    public void AnAdRevivesAFallenHero()
    {
        DemonsManager demons = Battle(1, 0, true, 1);
        HeroManager hero = Fallen(1);

        hero.OnClick();
        GameObject panel = Scenes.Object("FuHuo");
        Assert.True(panel.activeSelf);
        panel.GetComponent<Button>().onClick.Invoke();

        Assert.False(hero.heroIsDead_Bool);
        Assert.Equal(TestGame.Field<long>(hero, "heroHPMax"), hero.HeroHP);
        Assert.Contains(hero.gameObject, demons.herosList);
        Assert.Equal(1, GuangGaoCiShu.GetIntance().GetGuangGaoCiShu());
        Assert.Equal(0f, Time.timeScale);
        TestGame.Frames(2);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, Pdm.KanGuangGaoCiShu);
    }

    // The panel's one button revives only the hero tapped last; once the day's views are used, a tap on a fallen
    // hero only says so.
    [Fact]
    public void TheReviveButtonServesTheLastTappedHeroWhileViewsLast()
    {
        Battle(1, 0, true, 1, 1);
        HeroManager first = Fallen(1), second = Fallen(2);
        Button button = Scenes.Object("FuHuo").GetComponent<Button>();

        first.OnClick();
        GameGUI.instance.OpenCloseUI(Scenes.Object("FuHuo"));
        second.OnClick();
        button.onClick.Invoke();
        Assert.True(first.heroIsDead_Bool);
        Assert.False(second.heroIsDead_Bool);
        TestGame.Frames(2);

        while (GuangGaoCiShu.GetIntance().AddCiShu()) { }
        GameGUI.instance.OpenCloseUI(Scenes.Object("FuHuo"));
        first.OnClick();
        Assert.False(Scenes.Object("FuHuo").activeSelf);
        Assert.Equal("广告数量上限！", ErrorHint());
    }

    // A fallen hero nobody revives stands up by itself when its revive timer runs out, with no ad and no view used.
    [Fact]
    public void AFallenHeroStandsUpFreeWhenItsTimerRunsOut()
    {
        Battle(1, 0, true, 1);
        HeroManager hero = Fallen(1);
        float fuHuoTime = TestGame.Field<float>(hero, "fuHuoTime");

        TestGame.Frames(Frames(fuHuoTime - 1));
        Assert.True(hero.heroIsDead_Bool);
        TestGame.Frames(Frames(1));
        Assert.False(hero.heroIsDead_Bool);
        Assert.Equal(0, GuangGaoCiShu.GetIntance().GetGuangGaoCiShu());
    }

    // Without the experience it costs, the tap-power upgrade is refused with a hint and changes nothing; the cost
    // the row shows is the one the upgrade charges, and it doubles with each level.
    [Fact]
    public void ATapUpgradeWithoutTheExperienceIsRefused()
    {
        Battle(1, 0, false, 1);
        Slow(1);
        UP_Tap up = TestGame.Live<UP_Tap>();
        Text cost = up.transform.Find("EXP/EXP_Text").GetComponent<Text>();
        Assert.Equal(Pdm.TapNeedEXP.ToString(), cost.text);
        Pdm.AddJingYan((long)Pdm.TapNeedEXP - 1);

        up.OnClick();

        Assert.Equal("经验不足", ErrorHint());
        Assert.Equal(1, Pdm.TapLevel);
        Assert.Equal((long)Pdm.TapNeedEXP - 1, Pdm.EXP);
        Pdm.AddJingYan(1);
        up.OnClick();
        Assert.Equal(2, Pdm.TapLevel);
        Assert.Equal(Pdm.TapNeedEXP.ToString(), cost.text);
        Assert.Equal(up.ItemCost, (long)Pdm.TapNeedEXP);
    }

    // A locked hero joins the team for its gems (its row turns to levelling); short of gems the row says so.
    [Fact]
    public void GemsUnlockAHeroWhoJoinsTheFight()
    {
        DemonsManager demons = Battle(1, 0, false, 1);
        UP_Heros row = Scenes.Object("UP_Heros02").GetComponent<UP_Heros>();
        int price = HeroPool.Instens.SuoYouHero[1].NeedZuanShi;
        Pdm.AddZuanShi(price - 1);

        row.OnClick();
        Assert.Equal("钻石不足", ErrorHint());
        Assert.False(Hero(2).gameObject.activeSelf);

        Pdm.AddZuanShi(1);
        row.OnClick();
        Assert.Equal(0, Pdm.BaoShi);
        Assert.Equal(1, HeroPool.Instens.SuoYouHero[1].Level);
        Assert.True(Hero(2).gameObject.activeSelf);
        Assert.Contains(Hero(2).gameObject, demons.herosList);
        Assert.True(Hinted("牧师加入队伍"));
        Assert.Equal("升级", row.transform.Find("Button/Text").GetComponent<Text>().text);
    }

    // A hero levels up for experience (the cost doubling with each level), its HP filled to the new maximum, and
    // its row shows the new level's attack and HP; short of experience the row says so.
    [Fact]
    public void ExperienceLevelsUpAHero()
    {
        Battle(1, 0, false, 1);
        Slow(1);
        UP_Heros row = Scenes.Object("UP_Heros01").GetComponent<UP_Heros>();
        Heros hero = HeroPool.Instens.SuoYouHero[0];
        long need = hero.NeedExp;
        Pdm.AddJingYan(need - 1);

        row.OnClick();
        Assert.Equal("经验不足", ErrorHint());
        Assert.Equal(1, hero.Level);

        Pdm.AddJingYan(1);
        row.OnClick();
        Assert.Equal(2, hero.Level);
        Assert.Equal(0, Pdm.EXP);
        Assert.Equal(2 * need, hero.NeedExp);
        Assert.Equal(hero.HpMax, Hero(1).HeroHP);
        Assert.Equal(hero.HpMax, TestGame.Field<long>(Hero(1), "heroHPMax"));
        Assert.Equal(2 * need, long.Parse(row.transform.Find("EXP/EXP_Text").GetComponent<Text>().text));
        Assert.Equal(hero.HeroDamage.ToString(), row.transform.Find("GongJi/GongJi_Text").GetComponent<Text>().text);
        Assert.Equal(hero.HeroHpMax.ToString(), row.transform.Find("HP/HP_Text").GetComponent<Text>().text);
    }

    // A battle of a gold-tree member brings the auto-tap ("金手指"): it strikes the demon with the tap damage 0.3 s in
    // and every 0.2 s after, paying experience; it counts no taps of the player's, and stops when the demon is dead. The
    // battle of a plain tree's member has none.
    [Fact]
    public void TheAutoTapStrikesInTheBattlesOfGoldTreeMembersOnly()
    {
        Battle(1, 0, true, 1);
        ShengMingShuDate.GetIntance().JiHuoHuangJinShu();
        TestGame.Load("Level_01");
        DemonsManager demons = TestGame.Live<DemonsManager>();
        Slow(1);
        Pdm.SetTapDamageBeiShu(2);
        ulong hp = demons.bossHP;

        TestGame.Frames(27);

        Assert.Equal("金手指", TestGame.Field<Text>(TestGame.Live<JiQiTapBuff>(), "timeText").text);
        Assert.Equal(hp - 8, demons.bossHP);
        Assert.Equal(8, Pdm.EXP);
        Assert.Equal(0, Pdm.TapCiShu);
        Pdm.SetTapDamageBeiShu(1000);
        Assert.True(Within(() => demons.isDead, Frames(1)));
        long exp = Pdm.EXP;
        TestGame.Frames(Frames(1));
        Assert.Equal(exp, Pdm.EXP);

        ShengMingShuDate.GetIntance().JiHuoShengMingShu();
        TestGame.Load("Level_01");
        demons = TestGame.Live<DemonsManager>();
        Slow(1);
        hp = demons.bossHP;
        TestGame.Frames(28);
        Assert.False(Scenes.Object("JiQiTapBuff").activeSelf);
        Assert.Equal(hp, demons.bossHP);
    }

    // The cleared screen offers the extra reward while ad views are left; its button shows an ad and pays one more
    // level of an item of the boss's drops, and counts the view.
    [Fact]
    public void TheExtraRewardPaysAnotherDropForAnAdView()
    {
        Cleared(true);
        GameObject button = Scenes.Object("EWaiButton");
        Assert.True(button.activeSelf);
        ZhuangBei drop = BossPool.Instens.SuoYouBoss[0].DiaoLuo00[0];
        int level = drop.Level;

        button.GetComponent<Button>().onClick.Invoke();
        TestGame.Frames(2);

        Assert.False(button.activeSelf);
        Assert.True(Scenes.Object("EWaiJiangLi").activeSelf && Scenes.Object("EWaiZhuangBei0").activeSelf);
        Assert.Equal(level + 1, drop.Level);
        Assert.Equal(1, GuangGaoCiShu.GetIntance().GetGuangGaoCiShu());
        Assert.Equal(1, Pdm.KanGuangGaoCiShu);
        Assert.Equal(1f, Time.timeScale);
    }

    // Without the server's clock there are no ad views, so no extra reward is offered.
    [Fact]
    public void NoExtraRewardWithoutTheClock()
    {
        Cleared(false);

        Assert.False(Scenes.Object("EWaiButton").activeSelf);
        Assert.Equal(0, GuangGaoCiShu.GetIntance().GetGuangGaoShengYu());
    }

    // A life-tree member who turned on the automatic extra reward gets it with the clear, without an ad.
    [Fact]
    public void LifeTreeMembersGetTheExtraRewardByThemselves()
    {
        DemonsManager demons = Battle(1, 0, true, 40);
        ShengMingShuDate.GetIntance().JiHuoShengMingShu();
        Scenes.Object("TongGuanJieMian").SetActive(true);
        TestGame.Frames(1);
        Scenes.Object("ZiDongJiangLi").GetComponent<Button>().onClick.Invoke();
        Assert.Equal("通关后自动开启额外奖励：开", Scenes.Object("ZiDongJiangLi").transform.Find("Text").GetComponent<Text>().text);
        Scenes.Object("TongGuanJieMian").SetActive(false);
        Chances(1, -1, -1);

        Assert.True(Within(() => Scenes.Object("TongGuanJieMian").activeSelf, Frames(6)));

        Assert.False(Scenes.Object("EWaiButton").activeSelf);
        Assert.True(Scenes.Object("EWaiJiangLi").activeSelf);
        Assert.Equal(1, GuangGaoCiShu.GetIntance().GetGuangGaoCiShu());
        TestGame.Frames(2);
        Assert.Equal(1, Pdm.KanGuangGaoCiShu);
    }

    // Automatic replay is on by default: the cleared screen counts 30 s down and fights the stage again.
    [Fact]
    public void TheClearedScreenReplaysTheStageAfterItsCountDown()
    {
        DemonsManager demons = Cleared(false);
        Text label = TestGame.Field<Text>(Scenes.Object("ChongShua").GetComponent<ZiDongShua>(), "buttonText");
        Assert.Equal("再刷本关\n(30)", label.text);

        TestGame.Frames(Frames(30) + 2);

        Assert.Equal("Level_01", SceneManager.GetActiveScene().name);
        Assert.NotSame(demons, TestGame.Live<DemonsManager>());
        Assert.False(TestGame.Live<DemonsManager>().isDead);
        Assert.Equal(1, Pdm.LoadLevel_Int);
    }

    // Turned off, the replay waits for the player's tap on the button; a stage cleared before pays no gems.
    [Fact]
    public void WithAutomaticReplayOffTheReplayWaitsForTheButton()
    {
        Cleared(false);
        Scenes.Object("ZiDongShua").GetComponent<Button>().onClick.Invoke();
        Assert.False(ShengMingShuDate.GetIntance().IsZiDongShua);
        Assert.Equal("通关后自动重刷：关", Scenes.Object("ZiDongShua").transform.Find("Text").GetComponent<Text>().text);
        Scenes.Object("ChongShua").GetComponent<Button>().onClick.Invoke();
        TestGame.Frames(3);
        DemonsManager demons = TestGame.Live<DemonsManager>();
        Assert.False(demons.isDead);
        Chances(1, -1, -1);

        Assert.True(Within(() => Scenes.Object("TongGuanJieMian").activeSelf, Frames(6)));
        TestGame.Frames(Frames(31));

        Assert.Same(demons, TestGame.Live<DemonsManager>());
        Assert.Equal("再刷本关", TestGame.Field<Text>(Scenes.Object("ChongShua").GetComponent<ZiDongShua>(), "buttonText").text);
        Assert.Equal(1, Pdm.BaoShi);
        Assert.Equal(2, Pdm.GuanKaLevel);
    }

    // A stage-1 boss killed by hero 1 (level 40) and the cleared screen open.
    static DemonsManager Cleared(bool time)
    {
        DemonsManager demons = Battle(1, 0, time, 40);
        Chances(1, -1, -1);
        Assert.True(Within(() => Scenes.Object("TongGuanJieMian").activeSelf, Frames(6)));
        TestGame.Frames(1);
        return demons;
    }

    // Back in the battle after ten minutes in the background, the offline button offers experience: minutes x
    // stage x (difficulty + 1) x power; the wood and ore the workers made meanwhile are granted and shown.
    [Fact]
    public void ReturningAfterTenMinutesPaysOfflineExperienceAndShowsTheWoodAndOre()
    {
        Battle(1, 0, true, 1);
        ShengChanDataModel m = ShengChanDataModel.GetInstance();
        Assert.True(Within(() => m.IsLoadOver, Frames(1.1f)));
        Assert.True(m.JiaYuanLevelUp() && m.FaMuChangLevelUp() && m.KuangShiChangLevelUp());
        m.AddRenKou_FaMuChang(1);
        m.AddRenKou_KuangShi(1);
        long muCai = m.MuCaiShuLiang;
        GameObject button = TestGame.Field<GameObject>(GameManager.instance, "liXianLiQuGO");

        Away(10);

        Assert.True(button.activeSelf);
        Assert.True(LiXianZiYuanUIManager.Instens.liXianUIGO.activeSelf);
        Assert.True(m.MuCaiShuLiang > muCai);
        Assert.Equal(PlayerDataModel.HumanReadableByteCount(m.MuCaiShuLiang - muCai), LiXianZiYuanUIManager.Instens.muCaiText.text);
        long exp = Pdm.EXP, pay = 10 * (long)Pdm.ZhanDouLi;
        GameManager.instance.HuoQuLiXianZiYuan();
        Assert.Equal(exp + pay, Pdm.EXP);
        Assert.False(button.activeSelf);
        Assert.True(Hinted("获得离线经验+" + PlayerDataModel.HumanReadableByteCount(pay)));
    }

    // Five minutes away or less offer nothing; more than a day pays one day; a life-tree member's return also
    // strikes the demon for a hundredth of that; a return to a dead demon offers nothing.
    [Fact]
    public void OfflineExperienceNeedsMoreThanFiveMinutesAndStopsAtADay()
    {
        DemonsManager demons = Battle(1, 1, true, 1);
        Slow(1);
        GameObject button = TestGame.Field<GameObject>(GameManager.instance, "liXianLiQuGO");
        Away(5);
        Assert.False(button.activeSelf);

        ShengMingShuDate.GetIntance().JiHuoShengMingShu();
        Away(3 * 24 * 60);
        Assert.True(button.activeSelf);
        long exp = Pdm.EXP, pay = 24 * 60 * 2 * (long)Pdm.ZhanDouLi;
        ulong hp = demons.bossHP;
        GameManager.instance.HuoQuLiXianZiYuan();
        TestGame.Frames(Frames(0.1f));

        Assert.Equal(exp + pay, Pdm.EXP);
        Assert.Equal(hp - (ulong)(pay / 100), demons.bossHP);

        Pdm.SetTapDamageBeiShu((int)demons.bossHP_Max);
        while (!demons.isDead) demons.OnClick();
        Away(10);
        Assert.Equal((false, 0UL), (button.activeSelf, demons.bossHP));
    }

    // The app in the background for that many minutes and a half: the times the game stored when it went there lie that
    // far back when it returns (the half minute: the frames of a test run ahead of the server's real clock, which the
    // game asks again on its return).
    static void Away(int minutes)
    {
        Engine.Pause(true);
        long ms = minutes * 60000L + 30000;
        PlayerPrefs.SetString("LiXianJiangLi_Time_Key", (long.Parse(PlayerPrefs.GetString("LiXianJiangLi_Time_Key")) - ms).ToString());
        Set(ShengChanDataModel.GetInstance(), "ziYuanLiXianTime", ShengChanDataModel.GetInstance().ZiYuanLiXianTime - ms);
        Engine.Pause(false);
        TestGame.Frames(Frames(0.3f));
    }

    // A new player's first battle: the dialogue holds the game while it runs and the next button leads it on; each
    // lesson opens when its goal is met (experience from taps, a hurt hero, a full rage bar, level 3); hero 1 joins on
    // the way, and at the end the tutorial is marked done and leaves the scene.
    [Fact]
    public void TheFirstBattleTutorialLeadsThroughToTheEnd()
    {
        TestGame.Fresh();
        TestGame.Load("Level");
        ShuJuDate.Instance.LoadGame();
        Pdm.LoadLevel_Int = 1;
        TestGame.Load("Level_01");
        DemonsManager demons = TestGame.Live<DemonsManager>();
        Take_01 take = TestGame.Live<Take_01>();
        Text line = Scenes.Object("DuiBai").transform.Find("NeiRong/Kuang_DuiBai/DuiBai_Text").GetComponent<Text>();
        Text hint = TestGame.Field<GameObject>(take, "wenBenTiShiGO").transform.Find("Text_TiShi").GetComponent<Text>();
        Button next = Scenes.Object("Button_Next").GetComponent<Button>();
        void Next(int n)
        {
            for (int i = 0; i < n; i++)
            {
                next.onClick.Invoke();
                TestGame.Frames(10);
            }
        }

        TestGame.Frames(Frames(1));
        Assert.Equal(0f, Time.timeScale);
        Assert.StartsWith("哇哈哈哈", line.text);
        Next(6);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("点击怪物，进行攻击！", hint.text);

        while (Pdm.EXP < 15) demons.OnClick();
        TestGame.Frames(1);
        Assert.Equal(0f, Time.timeScale);
        Next(2);
        Assert.Equal("点击角色按钮，并提升主角的等级，使其变得更强！", hint.text);
        Assert.False(Hero(1).gameObject.activeSelf);

        while (Pdm.EXP < 40) demons.OnClick();
        TestGame.Frames(1);
        Next(3);
        Assert.Equal(1, HeroPool.Instens.SuoYouHero[0].Level);
        Assert.True(Hero(1).gameObject.activeSelf);
        Chances(1, -1, -1);

        Assert.True(Within(() => Time.timeScale == 0, Frames(5)));
        Next(1);
        Assert.Equal("点击英雄头像，给她加血。", hint.text);
        Hero(1).OnClick();
        Assert.True(Within(() => Time.timeScale == 0, Frames(HeroPool.Instens.SuoYouHero[0].SpellCD + 1)));
        Next(1);
        Assert.StartsWith("点击屏幕左上边的蓝色技能图标", hint.text);

        Pdm.AddJingYan(300);
        UP_Heros row = Scenes.Object("UP_Heros01").GetComponent<UP_Heros>();
        row.OnClick();
        row.OnClick();
        Assert.True(Within(() => Time.timeScale == 0, Frames(1.1f)));
        Next(2);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("DuiBai_Key", 0));
        Assert.True(take == null);
    }

    // The help pages turn forward and back between the first and the last page.
    [Fact]
    public void TheHelpPagesTurnBetweenTheFirstAndTheLast()
    {
        Battle(1, 0, false, 1);
        GameObject panel = Scenes.Object("XinShouZhiNan");
        GameGUI.instance.OpenCloseUI(panel);
        TestGame.Frames(1);
        XinShouZhiNan help = panel.GetComponent<XinShouZhiNan>();
        Assert.Equal("1/3", help.yeMianText.text);

        for (int i = 0; i < 3; i++) help.AddYeMian();
        Assert.Equal("3/3", help.yeMianText.text);
        Assert.Equal(help.neiRongString[2], help.neiRongText.text);
        for (int i = 0; i < 4; i++) help.JianYeMian();
        Assert.Equal("1/3", help.yeMianText.text);
        Assert.Equal(help.neiRongString[0], help.neiRongText.text);
    }

    // 30 s into the fight an emergency task sets a damage target for 20 s; reaching it pays the reward it drew
    // (experience, gems or thief keys) and counts a task done.
    [Fact]
    public void AnEmergencyTaskMetInTimePaysItsReward()
    {
        DemonsManager demons = Battle(1, 0, false, 1);
        Slow(1);
        RenWuManager renWu = TestGame.Live<RenWuManager>();
        TestGame.Frames(Frames(29));
        Assert.False(TestGame.Field<bool>(renWu, "isStart"));
        Assert.True(Within(() => TestGame.Field<bool>(renWu, "isStart"), Frames(1.1f)));
        Assert.Equal((float)Pdm.ZhanDouLi * 20 * TestGame.Field<int>(renWu, "nanDu"), renWu.muBiao_RenWu);
        int kind = TestGame.Field<int>(renWu, "jiangLiLeiXing");
        long exp = Pdm.EXP;

        Pdm.SetTapDamageBeiShu(100);
        demons.OnClick();
        TestGame.Frames(1);

        Assert.False(TestGame.Field<bool>(renWu, "isStart"));
        Assert.Equal(1, Pdm.JinJiRenWuCiShu);
        Assert.Equal(exp + 100 + (kind == 0 ? TestGame.Field<long>(renWu, "jiangLi_EXP") : 0), Pdm.EXP);
        Assert.Equal(kind == 1 ? TestGame.Field<int>(renWu, "jiangLi_ZuanShi") : 0, Pdm.BaoShi);
        Assert.Equal(kind == 2 ? TestGame.Field<int>(renWu, "jiangLi_YaoShi") : 0, Pdm.DaoZeiYaoShi);
    }

    // A target not met in 20 s fails the task: no reward, no task counted.
    [Fact]
    public void AnEmergencyTaskMissedPaysNothing()
    {
        Battle(1, 0, false, 1);
        Slow(1);
        RenWuManager renWu = TestGame.Live<RenWuManager>();
        Assert.True(Within(() => TestGame.Field<bool>(renWu, "isStart"), Frames(31)));

        TestGame.Frames(Frames(20));

        Assert.False(TestGame.Field<bool>(renWu, "isStart"));
        Assert.Equal(0, Pdm.JinJiRenWuCiShu);
        Assert.Equal(0, Pdm.EXP);
        Assert.Equal(0, Pdm.BaoShi);
        Assert.Equal(0, Pdm.DaoZeiYaoShi);
    }

    // Every 1000 taps the tap task pays a gem once; the next claim waits for the next 1000.
    [Fact]
    public void EveryThousandTapsPayOneGem()
    {
        Battle(1, 0, false, 1);
        Set(Pdm, "tapCiShu", 1999L);
        RenWu_ChangGui task = TestGame.Live<RenWu_ChangGui>();
        Text button = task.transform.Find("Button/Text").GetComponent<Text>();
        TestGame.Frames(1);
        Assert.Equal("领取", button.text);

        task.OnClick();
        Assert.Equal(1, Pdm.BaoShi);
        Assert.True(Hinted("获得宝石+1颗"));
        TestGame.Frames(1);
        Assert.Equal("未达成", button.text);
        task.OnClick();
        Assert.Equal(1, Pdm.BaoShi);
        Assert.Equal("999/1000", task.transform.Find("JinDu/JinDuText").GetComponent<Text>().text);
    }

    // The character panel: the player's own page first, then a hero's: its stats, its skills (its own two and its
    // artifact's), its intro; the menu button of the page shown is lit.
    [Fact]
    public void TheCharacterPanelShowsAHerosStatsSkillsAndIntro()
    {
        Battle(1, 0, false, 3);
        GameObject panel = Scenes.Object("PlayerUIManager");
        GameGUI.instance.OpenCloseUI(panel);
        TestGame.Frames(1);
        PlayerUIManager ui = panel.GetComponent<PlayerUIManager>();
        PlayerUI_ShuXing shuXing = Scenes.Object("ShuXing").GetComponent<PlayerUI_ShuXing>();
        Assert.Equal("麒麟臂：1", shuXing.DamageText.text);

        ui.SetPlayerID(0);
        Heros hero = HeroPool.Instens.SuoYouHero[0];
        Assert.Equal(hero.ShengWuName, ui.PlayerNameText.text);
        Assert.Equal("等级：3", shuXing.LevelText.text);
        Assert.Equal("攻击：" + hero.Damage, shuXing.DamageText.text);
        Assert.Equal("血量：" + hero.HpMax, shuXing.HPText.text);
        Assert.Equal("攻速：" + hero.DamageCD.ToString("0.00") + "秒", shuXing.CD_PText.text);

        ui.SetCaiDanID(1);
        Assert.False(Scenes.Object("ShuXing").activeSelf);
        JiNengTiao[] rows = Scenes.Object("JiNeng").GetComponent<PlayerUI_JiNeng>().FuJi.GetComponentsInChildren<JiNengTiao>();
        var moShi = ZhuangBeiPool.Instens.ShenQi[0].MSJiNeng.SelectMany(a => a.Array);
        Assert.Equal(hero.JiNengName.Concat(moShi.Select(j => GetJiNengXinXi.Instens().GetMoShiJiNengXinXi(j.JiNeng)[0])),
            rows.Select(r => r.JiNengNameText.text));
        Assert.True(ui.CaiDanButtons[1].GaoLiangGO.activeSelf);
        Assert.False(ui.CaiDanButtons[0].GaoLiangGO.activeSelf);

        ui.SetCaiDanID(2);
        Assert.Equal(hero.MiaoShu, Scenes.Object("JieShao").GetComponent<PlayerUI_JieShao>().JieShaoText.text);
        ui.SetPlayerID(1);
        Assert.Equal(Color.black, ui.PlayerLiHuiImage.color);
    }

    // The panel's level page unlocks a locked hero for its gems (short of gems it says so); in the battle the
    // hero joins the fight at once.
    [Fact]
    public void ThePanelsLevelPageUnlocksAHeroIntoTheFight()
    {
        DemonsManager demons = Battle(1, 0, false, 1);
        GameObject panel = Scenes.Object("PlayerUIManager");
        GameGUI.instance.OpenCloseUI(panel);
        TestGame.Frames(1);
        PlayerUIManager ui = panel.GetComponent<PlayerUIManager>();
        ui.SetPlayerID(1);
        ui.SetCaiDanID(4);
        TestGame.Frames(1);
        PlayerUI_ShengJi shengJi = Scenes.Object("ShengJi").GetComponent<PlayerUI_ShengJi>();
        Assert.Equal("解锁", Scenes.Object("ShengJiButton").transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(HeroPool.Instens.SuoYouHero[1].NeedZuanShi.ToString(), shengJi.NeedZiYuanText.text);

        shengJi.ShengJiButton.onClick.Invoke();
        Assert.Equal("资源不足！", ErrorHint());
        Pdm.AddZuanShi(HeroPool.Instens.SuoYouHero[1].NeedZuanShi);
        shengJi.ShengJiButton.onClick.Invoke();

        Assert.Equal(1, HeroPool.Instens.SuoYouHero[1].Level);
        Assert.True(Hero(2).gameObject.activeSelf);
        Assert.Contains(Hero(2).gameObject, demons.herosList);
        Assert.Equal("升级", Scenes.Object("ShengJiButton").transform.GetChild(0).GetComponent<Text>().text);
    }

    // The damage share lists each source's total and its part of the whole, the biggest first; with no damage yet,
    // every part is 0.
    [Fact]
    public void TheDamageShareListsEachSourcesPart()
    {
        DemonsManager demons = Battle(1, 1, false, 10);
        GameObject panel = Scenes.Object("ShuChuLieBiao");
        GameGUI.instance.OpenCloseUI(panel);
        ShuChuLieBiao share = panel.GetComponent<ShuChuLieBiao>();
        Assert.Equal("0.00%", share.tapJinDuText.text);
        GameGUI.instance.OpenCloseUI(panel);
        Chances(1, -1, -1);
        long hit = TestGame.Field<long>(Hero(1), "heroDamage");
        Pdm.SetTapDamageBeiShu((int)hit);
        demons.OnClick();
        Assert.True(Within(() => Pdm.hero01ShuChu == 3 * hit, 3 * Strike(1)));

        GameGUI.instance.OpenCloseUI(panel);

        Assert.Equal("点击：" + hit, share.tapText.text);
        Assert.Equal("25.00%", share.tapJinDuText.text);
        Assert.Equal("75.00%", share.hero01JinDuText.text);
        Assert.Equal(1, share.hero01ShuChuGO.transform.GetSiblingIndex());
        Assert.Equal(2, share.tapShuChuGO.transform.GetSiblingIndex());
    }

    // The power rank icon goes by the number of digits of the power: up to 2 the first, 3 the second, and so on.
    [Fact]
    public void ThePowerRankIconGoesByThePowersDigits()
    {
        Battle(1, 0, false, 60, 60, 60);
        ZDLicon icon = TestGame.Live<ZDLicon>();
        int digits = Pdm.ZhanDouLi.ToString().Length;

        Assert.True(digits >= 3);
        Assert.Same(TestGame.Field<Sprite[]>(icon, "icon")[Math.Min(digits - 2, 9)], TestGame.Field<Image>(icon, "image").sprite);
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

    // A hero struck down (the ghost egg's blow for all its HP).
    static HeroManager Fallen(int heroId)
    {
        Chances(heroId, -1, -1);
        Hero(heroId).ShangHaiBaiFenBi(1);
        Assert.True(Hero(heroId).heroIsDead_Bool);
        return Hero(heroId);
    }

    // A hero whose attacks take 1000 s: it stands in the team but strikes nobody during a test.
    static void Slow(int heroId)
    {
        Set(HeroPool.Instens.SuoYouHero[heroId - 1], "damageCD_JB", 1000f);
        Hero(heroId).GetHeroShuXing();
    }

    // Frames until the condition holds, at most n (no web reply awaited, so no waiting between them).
    static bool Within(Func<bool> done, int n)
    {
        for (int i = 0; i < n && !done(); i++) Engine.Frame();
        return done();
    }

    // Frames until the hero has struck once more (its attack time).
    static int Strike(int heroId) => Frames(TestGame.Field<float>(Hero(heroId), "heroDamageCD"));

    static string ErrorHint() => TestGame.Field<Text>(TiShiManager.Instens, "tiShiText").text;

    static bool Hinted(string text) => UnityEngine.Object.FindObjectsOfType<UI_TiShi>().Any(t => TestGame.Field<Text>(t, "tiShiText").text == text);

    static int Frames(float seconds) => (int)Math.Ceiling(seconds / Engine.FrameTime) + 1;
}
