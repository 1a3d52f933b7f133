/*
 * A pet built by merging others. Its damage and HP bases are saved totals that grow each time
 * HeCheng absorbs the pets in needChongWu, rather than fixed inspector values. Load runs the base
 * Load, replaces damegeUp and hPUp from ShuJuDate or from ES2 keys encrypted with miMa, and lists
 * the pet for merging when isHeChengBool is set. HeCheng adds a fraction of the ingredients'
 * current DamageUp and HPUp to those bases, raises jinJie, wipes each ingredient with DeleteSave
 * and schedules a game save.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public class ChongWuClass_GaoJi : ChongWuClass
{
    [SerializeField]
    private ChongWuClass[] needChongWu; //合成的对象
    [SerializeField]
    private int heChengNeedZuanShi;//合成需要的钻石
    [SerializeField]
    private int heChengNeedJinHuaShi;//合成需要的进化石
    private string damegeUpKey_New;  //保存数据的Key
    private string hpUpKey_New; //保存数据的Key
    private const string miMa = "YHNTGBFV";
    protected long dUp;//伤害提升
    protected long hUp;//生命提升

    public ChongWuClass[] NeedChongWu { get { return needChongWu; } }
    public int HeChengNeedZuanShi { get { return heChengNeedZuanShi; } }
    public int HeChengNeedJinHuaShi { get { return heChengNeedJinHuaShi; } }

    /// <summary>
    /// jinJie only switches these on or off. Example: damegeUp 100, level 3, jinJie 4, jinHua 1
    /// gives 100*3*1*2 = 600, while jinJie 0 gives 0.
    /// </summary>
    public override long DamageUp { get { return damegeUp * level * (jinJie <= 0 ? 0 : 1) * (jinHua + 1); } }//伤害提升
    public override long HPUp { get { return hPUp * level * (jinJie <= 0 ? 0 : 1) * (jinHua + 1); } }//生命提升

    public override void Load()
    {
        // The base Load runs first so that jinJie, level and pool registration exist before the
        // saved bases overwrite the inspector values. These keys omit PlayerKey and default to 0.
        base.Load();
        //新修改数据
        if (PlayerData.GetInstance().DateLoadLeiXing)
        {
            damegeUp = (long)ShuJuDate.Instance.ChongWuDate.SuoYouChongWuDate[chongWuID].ChongWuYongJiu_Damage;//伤害提升
            hPUp = (long)ShuJuDate.Instance.ChongWuDate.SuoYouChongWuDate[chongWuID].ChongWuYongJiu_HP;//生命提升
        }
        else
        {
            damegeUpKey_New = JiaMi.Encrypt_New(chongWuname[0] + "_DamegeUpKey", miMa);//伤害提升KEY

            if (ES2.Exists(damegeUpKey_New))
            {
                damegeUp = ES2.Load<long>(damegeUpKey_New);
            }
            else
            {
                damegeUp = 0;
            }

            hpUpKey_New = JiaMi.Encrypt_New(chongWuname[0] + "_HpUpKey", miMa);//生命提升

            if (ES2.Exists(hpUpKey_New))
            {
                hPUp = ES2.Load<long>(hpUpKey_New);
            }
            else
            {
                hPUp = 0;
            }
        }
        if (isHeChengBool)
        {
            ChongWuPool.Instens.AddHeChengChongWu(this);
        }
    }

    public void HeCheng(float b)//融合
    {
        //存储数据
        damegeUpKey_New = JiaMi.Encrypt_New(chongWuname[0] + "_DamegeUpKey", miMa);//伤害提升KEY
        hpUpKey_New = JiaMi.Encrypt_New(chongWuname[0] + "_HpUpKey", miMa);//生命提升

        // The sums must be taken before XiaoChuChongWu, because DeleteSave sets each ingredient's
        // jinJie to 0 and its DamageUp then falls to 0. Example: ingredients at 200 and 300 with b
        // 0.15 add 75; the cast truncates any fraction.
        damegeUp += (long)(YongJiuDamane() * b);
        ES2.Save(damegeUp, damegeUpKey_New);

        hPUp += (long)(YongJiuHP() * b);
        ES2.Save(hPUp, hpUpKey_New);

        //进阶提升
        JinJieUp();
        //删除所需要的宠物
        XiaoChuChongWu();
        PlayerDataModel.GetInstance().GetZhanDouLi();
        ShuJuDate.Instance.YanShiSaveGame();
    }

    /// <summary>
    /// dUp and hUp are reset on each call, so they only hold the latest sum.
    /// </summary>
    private long YongJiuDamane()// 伤害
    {       
        dUp = 0;
        for (int a = 0; a < needChongWu.Length; a++)
        {
            dUp += needChongWu[a].DamageUp;
        }
        return dUp;
    }

    private long YongJiuHP()// 生命
    {

        hUp = 0;
        for (int a = 0; a < needChongWu.Length; a++)
        {
            hUp += needChongWu[a].HPUp;
        }

        return hUp;
    }

    private void XiaoChuChongWu()//消除相应数量的宠物
    {
        for (int a = 0; a < needChongWu.Length; a++)
        {
            needChongWu[a].DeleteSave();
        }
    }

    /// <summary>
    /// Runs the base reset, then zeroes the merged bases and saves them, so a re-merged pet starts
    /// from nothing.
    /// </summary>
    public void FangSheng()//合成的宠物放生
    {
        DeleteSave();
        if (IsZhanDou)
        {
            ChongWuPool.Instens.RemoveZhanDouChongWu(this);
        }
        damegeUp = 0;
        hPUp = 0;

        damegeUpKey_New = JiaMi.Encrypt_New(chongWuname[0] + "_DamegeUpKey", miMa);//伤害提升KEY
        hpUpKey_New = JiaMi.Encrypt_New(chongWuname[0] + "_HpUpKey", miMa);//生命提升

        //存储伤害提升和生命提升
        ES2.Save(damegeUp, damegeUpKey_New);
        ES2.Save(hPUp, hpUpKey_New);
        PlayerDataModel.GetInstance().GetZhanDouLi();
        ShuJuDate.Instance.YanShiSaveGame();

    }

    /// <summary>
    /// Unlike the base version, this also consumes every pet in needChongWu and adds 0.15 of their
    /// combined stats.
    /// </summary>
    public override void OpenThisChongWu()//后门操作  直接拥有一级
    {
        if (jinJie == 0)
        {
            HeCheng(0.15f);
        }
    }

}
