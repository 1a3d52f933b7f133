/*
 * Holds one artifact's level, its per-level stat bonuses and its groups of magic-stone skills,
 * along with the selected entry in each group. ShenQiLevelUp spends wood, ore and diamonds to
 * raise the level up to 10 and stores it in ObscuredPrefs. Load reads the level and selections
 * either from ShuJuDate (when DateLoadLeiXing is set) or from local saves. LoadOrChongZhi then
 * keeps the saved level only for each group's selected entry and resets the others. XuanZeJiNeng
 * changes one selection and saves the whole array.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShenQi : MonoBehaviour
{
    [SerializeField] int shenQiId;
    public int ShenQiId { get { return shenQiId; } }
    public string shenQiName;
    [SerializeField] Sprite[] shenQiSprite;
    public Sprite[] ShenQiSprite { get { return shenQiSprite; } }
    [SerializeField] Sprite[] shenQiGuang;
    public Sprite[] ShenQiGuang { get { return shenQiGuang; } }

    public int ShenQiLevel { get { return shenQiLevel; } }
    private ObscuredInt shenQiLevel;

    ObscuredLong shenQiDamageUp;

    public long ShenQiDamageUp//属性
    {
        get
        {
            // The multiplier is level + 1, so level 0 gives 1 and level 10 gives 11.
            shenQiDamageUp = shenQiLevel + 1;
            return shenQiDamageUp;
        }
    }

    [SerializeField] float shenQiDamageCdUp_JB;
    /// <summary>
    /// This and the bonuses below are a per-level base times the current level, so level 0 yields
    /// no bonus.
    /// </summary>
    public float ShenQiDamageCdUp
    {
        get { return shenQiDamageCdUp_JB * shenQiLevel; }
    }

    [SerializeField] float shenQiSpellCdUp_JB;
    public float ShenQiSpellCdUp
    {
        get { return shenQiSpellCdUp_JB * shenQiLevel; }
    }

    [SerializeField] float shenQiBaoJiUp_JB;

    public float ShenQiBaoJiUp
    {
        get { return shenQiLevel > 0 ? shenQiBaoJiUp_JB * shenQiLevel : 0; }
    }

    [SerializeField] float shenQiDuoBiUp_JB;

    public float ShenQiDuoBiUp
    {
        get { return shenQiDuoBiUp_JB * shenQiLevel; }
    }
    [SerializeField] float shenQiSpellDuoBiUp_JB;
    public float ShenQiSpellDuoBiUp
    {
        get { return shenQiSpellDuoBiUp_JB * shenQiLevel; }
    }

    [SerializeField] JiNeng shenQiJiNeng;
    public JiNeng ShenQiJiNeng { get { return shenQiJiNeng; } }

    [SerializeField] int[] jiNengXuanZe;
    /// <summary>
    /// Holds one slot per skill group, each being the selected index in that group's Array; -1
    /// means none is selected.
    /// </summary>
    public int[] JiNengXuanZe { get { return jiNengXuanZe; } } //被选择的技能ID

    [SerializeField] MoShiJiNengArrays[] mSJiNeng;
    public MoShiJiNengArrays[] MSJiNeng { get { return mSJiNeng; } }//属性

    /// <summary>
    /// Returns the selected skill of the first group. JiNengXuanZe[0] must be a valid index, since
    /// -1 would throw.
    /// </summary>
    public MSJiNeng GetMoShiJiNeng()
    {
        MSJiNeng returnResult = new MSJiNeng();
        returnResult = MSJiNeng[0].Array[JiNengXuanZe[0]];
        return returnResult;
    }

    const string MIMA = "HBGNJUKS";
    string jiNengXuanZeKey;
    /// <summary>
    /// a is the group and b the entry in it; the entire selection array is saved, not just the
    /// changed slot.
    /// </summary>
    public void XuanZeJiNeng(int a, int b)
    {
        jiNengXuanZe[a] = b;
        jiNengXuanZeKey = JiaMi.Encrypt_New("ShenQiMSJiNengXuanZe" + ShenQiId, MIMA);
        ES2.Save(jiNengXuanZe, jiNengXuanZeKey);
    }

    /// <summary>
    /// Costs scale with both the next level and the artifact id. For example, id 2 at level 0 needs
    /// 1 × 1500 × 2 = 3000 wood, 2000 ore and 40 diamonds.
    /// </summary>
    public long NeedMuCai { get { return (shenQiLevel + 1) * 1500 * shenQiId; } }

    public long NeedKuangShi { get { return (shenQiLevel + 1) * 1000 * shenQiId; } }

    public int NeedZuanShi { get { return (shenQiLevel + 1) * 20 * shenQiId; } }

    public bool ShenQiLevelUp()
    {
        // All three resources are checked before any is removed, so a failed attempt spends
        // nothing.
        if (shenQiLevel < 10 && ShengChanDataModel.GetInstance().MuCaiShuLiang >= NeedMuCai && ShengChanDataModel.GetInstance().KuangShiShuLiang >= NeedKuangShi
            && PlayerDataModel.GetInstance().BaoShi >= NeedZuanShi)
        {
            ShengChanDataModel.GetInstance().RemoveMuCaiShuLiang(NeedMuCai);
            ShengChanDataModel.GetInstance().RemoveKuangShiShuLiang(NeedKuangShi);
            PlayerDataModel.GetInstance().RemoveZuanShi(NeedZuanShi);
            shenQiLevel += 1;
            ObscuredPrefs.SetInt("ShenQi" + shenQiId.ToString("00") + "Level_Key", shenQiLevel);
            return true;
        }
        else
        {
            return false;
        }
    }
    public void Load()
    {
         // The data path indexes HerosDates with shenQiId - 1, so ids there start at 1.
         shenQiLevel = PlayerData.GetInstance().DateLoadLeiXing ? (int)ShuJuDate.Instance.HerosDate.HerosDates[shenQiId - 1].HeroShenQiLevel : ObscuredPrefs.GetInt("ShenQi" + shenQiId.ToString("00") + "Level_Key", 0);
        for (int i = 0; i < MSJiNeng.Length; i++)
        {
            for (int j = 0; j < MSJiNeng[i].Array.Length; j++)
            {
                MSJiNeng[i].Array[j].Load();
            }
        }
        jiNengXuanZeKey = JiaMi.Encrypt_New("ShenQiMSJiNengXuanZe" + ShenQiId, MIMA);
        if (PlayerData.GetInstance().DateLoadLeiXing )
        {
            for (int i = 0; i < MSJiNeng.Length; i++)
            {
                // Fills one slot per group from the matching MoShiJiNengs entry.
                jiNengXuanZe[i] = ShuJuDate.Instance.HerosDate.HerosDates[shenQiId - 1].MoShiJiNengs[i].MoShiJNXuanZe;
            }
            LoadOrChongZhi();
        }
        else if (ES2.Exists(jiNengXuanZeKey))
        {
            jiNengXuanZe = ES2.LoadArray<int>(jiNengXuanZeKey);
            LoadOrChongZhi();
        }
        else
        {
            for (int i = 0; i < MSJiNeng.Length; i++)
            {
                // With no saved selection every group starts unselected, so LoadOrChongZhi resets
                // every entry.
                jiNengXuanZe[i] = -1;
            }
            LoadOrChongZhi();
        }
    }

    /// <summary>
    /// Runs once the selection is known. The selected entry reloads its saved level and all others
    /// go back to base, so levels stay only on selected entries.
    /// </summary>
    void LoadOrChongZhi()
    {
        for (int i = 0; i < MSJiNeng.Length; i++)
        {
            for (int j = 0; j < MSJiNeng[i].Array.Length; j++)
            {
                if (JiNengXuanZe[i] == j)
                {
                    MSJiNeng[i].Array[j].Load();
                }
                else
                {
                    MSJiNeng[i].Array[j].ChongZhiLevel();
                }
            }
        }
    }
}

[Serializable]
public class MoShiJiNengArrays
{
    /// <summary>
    /// Wraps one group so Unity can serialize an array of arrays; the indexer reads the same Array.
    /// </summary>
    public MSJiNeng[] Array;
    public MSJiNeng this[int index]
    {
        get { return Array[index]; }
    }
}

[Serializable]
public class ZhuangBeiBaoShiID
{
    public ulong dong01;
    public ulong dong02;
    public ulong dong03;
    public ulong dong04;
    public ulong dong05;
}
