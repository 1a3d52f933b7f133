using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayerDataModelTests
{
    // The boot scene after the server accepted the login: ChuangJianPlayer loads the account's save record.
    static PlayerDataModel DengLu()
    {
        ShuJuDate.Instance.SetZhangHao("player@example.com", "secret123");
        TestGame.Live<ChuangJianPlayer>().DengLuChengGong();
        return PlayerDataModel.GetInstance();
    }

    // Experience from tapping the demon pays for one tap-power upgrade, charged once, and the tap hits harder.
    [Fact]
    public void TapExperiencePaysOnceForATapUpgrade()
    {
        TestGame.Fresh();
        TestGame.Load("Level");
        PlayerDataModel pdm = DengLu();
        pdm.LoadLevel_Int = 1;
        TestGame.Load("Level_01");
        TestGame.Frames(2);
        DemonsManager demons = TestGame.Live<DemonsManager>();
        long damage = pdm.TapDamage;
        for (int i = 0; i < 1000 && (ulong)pdm.EXP < pdm.TapNeedEXP; i++)
        {
            demons.OnClick();
        }
        long exp = pdm.EXP;
        ulong need = pdm.TapNeedEXP;
        Assert.True(exp > 0 && (ulong)exp >= need);

        TestGame.Live<UP_Tap>().OnClick();

        Assert.Equal(2, pdm.TapLevel);
        Assert.Equal(exp - (long)need, pdm.EXP);
        Assert.True(pdm.TapDamage > damage);
        Assert.Equal(0, Engine.ExceptionCount);
    }

    static void SetField(object o, string name, object v)
    {
        typeof(LiBaoClass).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(o, v);
    }

    // A gift pack whose diamonds would pass the cap is refused (no diamonds, the pack stays unclaimed); under the cap it pays.
    [Fact]
    public void GiftPackRefusedPastTheDiamondCap()
    {
        TestGame.Fresh();
        TestGame.Server();
        TestGame.Load("Level");
        // A diamond pack of the test's own, held by the pool as the scene would hold its packs.
        LiBaoClass liBao = new GameObject("LiBao_Test").AddComponent<LiBaoClass>();
        SetField(liBao, "liBaoDuiHuanMa", "TEST01");
        SetField(liBao, "liBaoShuLiang", 100);
        SetField(liBao, "guoQiTime", new[] { 2099, 12, 31 });
        TestGame.Field<List<LiBaoClass>>(LiBaoPool.Instens, "suoYouLiBao").Add(liBao);
        PlayerDataModel pdm = DengLu();
        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        pdm.AddZuanShi(pdm.BaoShi_Max - 50);
        int baoShi = pdm.BaoShi;

        LiBaoPool.Instens.DuiHuanLiBao("TEST01");

        Assert.Equal(baoShi, pdm.BaoShi);
        Assert.Equal(0, TestGame.Field<int>(liBao, "liBaoLingQu"));
        pdm.RemoveZuanShi(100);
        LiBaoPool.Instens.DuiHuanLiBao("TEST01");
        Assert.Equal(baoShi, pdm.BaoShi);
        Assert.Equal(1, TestGame.Field<int>(liBao, "liBaoLingQu"));
    }

    // The model's values go into ShuJuDate's save record (the delayed save after a change) and come back after a restart.
    [Fact]
    public void ValuesComeBackFromTheSaveRecordAfterARestart()
    {
        TestGame.Fresh();
        TestGame.Load("Level");
        PlayerDataModel pdm = DengLu();
        pdm.AddZuanShi(120);
        pdm.AddJingYan(500);
        pdm.TapLevelUp();
        pdm.AddTopCiShu();
        pdm.AddLevel();
        pdm.LoadLevel_Int = 2;
        pdm.SaveLoadLevel();
        pdm.SetGameNanDu(1);
        pdm.AddJinHuaShi(ShuXing.Huo, 7);
        pdm.OpenDaoZeiBaoXiang(3);
        pdm.AddQiQiuShangPinKuCun(4);
        pdm.SetQianDaoDengDai(1);
        pdm.SetShengYuHp(12345, 2, 3.5f);
        TestGame.Frames(200);
        // The local keys gone too: only the save record (ES2) can bring the values back.
        PlayerPrefs.DeleteAll();

        TestGame.Restart();
        TestGame.Load("Level");
        pdm = DengLu();

        Assert.Equal(120, pdm.BaoShi);
        Assert.Equal(490, pdm.EXP);
        Assert.Equal(2, pdm.TapLevel);
        Assert.Equal(1, pdm.TapCiShu);
        Assert.Equal(2, pdm.GuanKaLevel);
        Assert.Equal(2, pdm.LoadLevel_Int);
        Assert.Equal(1, pdm.LevelNanDu);
        Assert.Equal(7, pdm.JinHuaShi(ShuXing.Huo));
        Assert.True(pdm.DaoZeiBaoXiangIsOpen[3]);
        Assert.Equal(1, pdm.QiQiuShangPinKuCun[4]);
        Assert.Equal(1, pdm.QianDaoDengDai);
        Assert.Equal(12345UL, pdm.BossShengYuHp);
        Assert.Equal(2, pdm.BossXueTiaoShu);
        Assert.Equal(3.5f, pdm.TuiGuanTime);
    }
}
