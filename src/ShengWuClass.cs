/*
 * Base MonoBehaviour for creatures that holds the name, sprites, level and base stats set in the
 * inspector, each exposed through a read-only property. Subclasses may override the portrait
 * getter.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShengWuClass : MonoBehaviour
{
    [SerializeField] protected string shengWuName;
    public string ShengWuName { get { return shengWuName; } }//属性
    [SerializeField] protected Sprite[] shengWuSprite;
    public Sprite[] ShengWuSprite { get { return shengWuSprite; } }

    [SerializeField] protected Sprite[] shengWuTouXiang;
    public virtual Sprite[] ShengWuTouXiang { get { return shengWuTouXiang; } }//即便是数组也可以直接使用get

    /// <summary>
    /// Stored as ObscuredInt and read back as a plain int; levelMax is a public constant of 60 that
    /// this class does not itself enforce.
    /// </summary>
    [SerializeField] protected ObscuredInt level;
    public int Level { get { return level; } }
    public const int levelMax = 60;

    #region Stats
    /// <summary>
    /// The _JB base values come from the inspector unchanged; no level scaling is applied in this
    /// class.
    /// </summary>
    [SerializeField] protected long hpMax_JB;
    public long HpMax_JB { get { return hpMax_JB; } }

    [SerializeField] protected long damage_JB;
    public long Damage_JB { get { return damage_JB; } }

    [SerializeField] protected float damageCD_JB;
    public float DamageCD_JB { get { return damageCD_JB; } }

    [SerializeField] protected long spellDamage_JB;
    public long SpeelDamage_JB { get { return spellDamage_JB; } }

    [SerializeField] protected float spellCD_JB;
    public float SpellCD_JB { get { return spellCD_JB; } }

    [SerializeField] protected float duoBi_JB;
    public float DuoBi_JB { get { return duoBi_JB; } }

    [SerializeField] protected float spellDuoBi_JB;
    public float SpellDuoBi_JB { get { return spellDuoBi_JB; } }

    #endregion
}
