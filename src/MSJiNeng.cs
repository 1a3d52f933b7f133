/*
 * Holds one magic-stone skill's inspector data (name, type, icon, description parts, base
 * multiplier, base costs) together with its current level. Costs, the multiplier and the
 * description text are all worked out from the level when they are read. JiNengLevelUP checks the
 * player's gems and stones, spends them and saves the new level. ZhuanHuanLevel and ChongZhiLevel
 * set the level directly and save it. Load reads the level back either from the ShuJuDate hero
 * data or from ES2 storage, depending on PlayerData's DateLoadLeiXing flag. Every ES2 save and
 * load uses the same key, built by passing levelkey and MiMa through JiaMi.Encrypt_New.
 */
using UnityEngine;


/// <summary>
/// 这个是魔石技能，和JiNeng分开。
/// </summary>
public class MSJiNeng : MonoBehaviour
{

    /// <summary>
    /// Together with jinJieID, indexes ShuJuDate's hero records in Load; jiNengID is then compared
    /// against the recorded selection.
    /// </summary>
    [SerializeField]
    protected int heroID;
    [SerializeField]
    protected int jinJieID;
    [SerializeField]
    protected int jiNengID;
    /// <summary>
    /// 技能的名字
    /// </summary>
	[SerializeField]
    protected string jiNengName;
    public string JiNengName
    {
        get { return jiNengName; }
    }
    /// <summary>
    /// 技能的哪种技能，比如消除DEBUFF，加速CD，强化伤害...
    /// </summary>
	[SerializeField]
    protected MoShiJiNeng jiNeng;
    public MoShiJiNeng JiNeng
    {
        get { return jiNeng; }
    }
    /// <summary>
    /// 用于显示的图片
    /// </summary>
	[SerializeField]
    protected Sprite jiNengIconSprite;
    public Sprite JiNengIconSprite
    {
        get { return jiNengIconSprite; }
    }
    /// <summary>
    /// 加密存盘字符串
    /// </summary>
    [SerializeField]
    protected string levelkey;
    /// <summary>
    /// Passed with levelkey to JiaMi.Encrypt_New to form the ES2 key; changing it changes the key,
    /// so levels saved earlier would no longer be found.
    /// </summary>
    protected const string MiMa = "KKKHGTYF";
    /// <summary>
    /// 技能的简介
    /// </summary>
    [SerializeField]
    protected string jiNengMiaoShu;
    [SerializeField]
    protected string jiNengMiaoShu_Wei;
    public string JiNengMiaoShu
    {
        get
        {
            // Shows the multiplier the next level would give. For example, with tiShengBeiShu 5 at
            // level 2 the text is "升级后，" + jiNengMiaoShu + "15" + jiNengMiaoShu_Wei.
            return "升级后，" + jiNengMiaoShu + TiShengBeiShu_JiBen * (JiNengLevel + 1)+jiNengMiaoShu_Wei;
        }
    }
    /// <summary>
    /// 强化倍数
    /// 升级时强化倍数为：tiShengBeiShu_JiBen*jiNengLevel
    /// </summary>
	[SerializeField]
    protected int tiShengBeiShu;
    public int TiShengBeiShu_JiBen
    {
        get { return tiShengBeiShu; }
    }
    public int TiShengBeiShu
    {
        get 
        {
            // Level 0 gives 1, meaning no boost; otherwise the multiplier grows linearly. For
            // example, base 5 at level 3 gives 15.
            return JiNengLevel > 0 ? tiShengBeiShu * JiNengLevel : 1;
        }
    }

    /// <summary>
    /// 升级所需魔石，还是魔石啦啦啦
    /// </summary>
    [SerializeField]
    protected long needMoShi;

    /// <summary>
    /// 升级所需宝石
    /// </summary>
    [SerializeField]
    protected int needZuanShi;
    public long NeedMoShi
    {
        get
        {
            // The cost of the next level grows linearly. For example, needMoShi 100 costs 100 at
            // level 0 and 500 at level 4.
            return needMoShi * (JiNengLevel+1);
        }
    }
    public int NeedZuanShi
    {
        get { return needZuanShi * (JiNengLevel + 1); }
    }
    /// <summary>
    /// 技能等级
    /// </summary>
    protected int jiNengLevel;
    public int JiNengLevel
    {
        get { return jiNengLevel; }
    }

    /// <summary>
    /// 技能的等级上限
    /// </summary>

    protected const int jiNengLevelMax = 10;
    public int JiNengLevelMax
    {
        get { return jiNengLevelMax; }
    }

    /// <summary>
    /// 升级函数。升级时，
    /// 1、先判断是否升级，消耗魔石和钻石
    /// 2、升级时，添加自己的升级函数，包括切换到其他技能
    /// </summary>
    /// <returns></returns>
    public int JiNengLevelUP()
    {

        // Returns 1 after a successful upgrade, 0 at the level cap and -1 when resources are
        // short. Resources are checked before the cap, so a maxed skill with too few resources
        // reports -1, not 0.
        string lk = JiaMi.Encrypt_New(levelkey, MiMa);
        if (PlayerDataModel.GetInstance().BaoShi >= NeedZuanShi && MoShiKuManager.Instens.MoShiShuLiang >= NeedMoShi)
        {

            if (jiNengLevel < jiNengLevelMax)
            {
                // Both costs are read again after the check, but the level has not changed yet, so
                // the amount removed equals the amount that was checked.
                PlayerDataModel.GetInstance().RemoveZuanShi(NeedZuanShi);
                MoShiKuManager.Instens.RemoveMoShiShuLiang(NeedMoShi);
                jiNengLevel++;
                // Saving under the same derived key is what lets Load's ES2 branch restore this
                // level.
                ES2.Save<int>(jiNengLevel, lk);
                return 1;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return -1;
        }

    }


    /// <summary>
    /// 这里是充值技能等级，加载之前完成。
    /// </summary>
    public void ZhuanHuanLevel(int l)
    {
        // Only values at or above jiNengLevelMax are clamped, to the max; the result is then saved
        // under the ES2 key.
        string lk = JiaMi.Encrypt_New(levelkey, MiMa);
        jiNengLevel = l;
        if (jiNengLevel >= jiNengLevelMax)
        {
            jiNengLevel = jiNengLevelMax;
        }
        ES2.Save<int>(jiNengLevel, lk);
    }
    /// <summary>
    /// 这里是重置技能等级，重置之前完成。
    /// </summary>
    public void ChongZhiLevel()
    {
        // Resets the level to 0 and saves it, so a later Load from ES2 also gives 0.
        string lk = JiaMi.Encrypt_New(levelkey, MiMa);
        jiNengLevel = 0;
        ES2.Save<int>(jiNengLevel, lk);
    }

    /// <summary>
    /// 加载数据
    /// </summary>
    public void Load()
    {
        string lk = JiaMi.Encrypt_New(levelkey, MiMa);
        // When the flag is set, the level comes from the hero data, but only if that hero's
        // recorded selection for jinJieID equals jiNengID; otherwise it is 0. When the flag is not
        // set, the ES2 key is used, and a missing key also gives 0.
        if (PlayerData.GetInstance().DateLoadLeiXing)
        {
            if (ShuJuDate.Instance.HerosDate.HerosDates[heroID].MoShiJiNengs[jinJieID].MoShiJNXuanZe == jiNengID)
            {
                jiNengLevel = (int)ShuJuDate.Instance.HerosDate.HerosDates[heroID].MoShiJiNengs[jinJieID].MoShiJiNengLevel;
            }
            else
            {
                jiNengLevel = 0;
            }
        }
        else
        {
            if (ES2.Exists(lk))
            {
                jiNengLevel = ES2.Load<int>(lk);
            }
            else
            {
                jiNengLevel = 0;
            }
        }
    }


}
