using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Interfaces;
/// <summary>
/// This is the shared attack state. The Base_ fields hold the inspector values, and the Current_
/// fields are always rebuilt from them by ApplyUpgrades.
/// </summary>
public class Base_Attack : MonoBehaviour, IEquipment
{
    [SerializeField] private EnumNames.Equipment_Type equipmentType;

    // Image
    [SerializeField] private Sprite EquipmentImage;

    // Projectiles, area spawns, ect
    [SerializeField] protected GameObject Attack_Prefab;

    // Visable effect, change stats, or both?
    [TextArea]
    [SerializeField] private string[] Discription = new string[6];

    // Damage
    [SerializeField] protected float Base_Damage;
    [SerializeField] protected float Current_Damage;

    // Time between attacks
    [SerializeField] protected float Base_FireRate;
    [SerializeField] protected float Current_FireRate;

    // Size
    [SerializeField] protected Vector2 Base_Scale;
    [SerializeField] protected Vector2 Current_Scale;

    // Max level
    [SerializeField] protected const int Max_Level = 6;
    [SerializeField] protected int Current_Level;

    // How long attacks last
    [SerializeField] protected float Base_AttackDuraration;
    [SerializeField] protected float Current_AttackDuraration;

    // Timer
    [SerializeField]
    public float Current_Time_To_Next_Attack;

    // Check if attack is active
    [SerializeField] protected bool isAttackActive;


    protected UpgradePath Path = new UpgradePath();


    public bool canUpgrade = true;


    // Called when first added to the player
    public virtual void Init()
    {
        Current_Time_To_Next_Attack = 0f;
        Current_Damage = Base_Damage;
        Current_FireRate = Base_FireRate;
        Current_AttackDuraration = Base_AttackDuraration;
        // The base scale is taken from the transform at Init, so the inspector value of Base_Scale
        // is overwritten.
        Base_Scale = transform.localScale;
        Current_Scale = Base_Scale;

        // These subscribe to global stat changes so every attack recomputes its stats. They must
        // be removed in OnDestroy, or the destroyed attack stays on the events.
        DataManager.Instance.attackChange += ApplyUpgrades;
        DataManager.Instance.hasteChange += ApplyUpgrades;
        DataManager.Instance.sizeChange += ApplyUpgrades;

        Path.Init();

        // The first Upgrade call moves the level from 0 to 1 and applies the level 1 modifiers.
        Upgrade();

    }

    private void OnDestroy()
    {
        Current_Time_To_Next_Attack = 0f;
        Current_Damage = Base_Damage;
        Current_FireRate = Base_FireRate;
        Current_AttackDuraration = Base_AttackDuraration;
        Base_Scale = transform.localScale;
        Current_Scale = Base_Scale;

        Current_Level = 0;

        DataManager.Instance.attackChange -= ApplyUpgrades;
        DataManager.Instance.hasteChange -= ApplyUpgrades;
        DataManager.Instance.sizeChange -= ApplyUpgrades;

    }

    /// <summary>
    /// This gets called in attackslots Late update, this updates all juicy card
    /// effects and such
    /// </summary>
    public void UpdateAttacks()
    {
        // The fire rate never goes below 0.5 seconds, whatever the upgrades and haste bring the
        // computed rate down to.
        if (Current_FireRate < 0.5f)
            Current_FireRate = 0.5f;

        Current_Time_To_Next_Attack += Time.deltaTime;

        if (Current_Time_To_Next_Attack < Current_FireRate)
            return;

        AttackEffect();
    }

    /// <summary>
    /// What happens each attack
    /// </summary>
    protected virtual void AttackEffect()
    {
        // Subclasses must call this base method, or the timer never resets and the attack fires
        // every frame.
        Current_Time_To_Next_Attack = 0f;
    }

    public Sprite GetImage()
    {
        return EquipmentImage;
    }

    public EnumNames.Equipment_Type GetEquipmentType()
    {
        return equipmentType;
    }

    public string GetDiscription()
    {
        // The index is Current_Level, so the description array needs Max_Level plus one entries to
        // cover level 6; the default size of 6 only goes up to index 5.
        return Discription[Current_Level];
    }

    // Upgrade path for this item, Each sprite has a buff, nerf, both, and IEnumerator?
    public virtual void Upgrade()
    {
        Current_Level++;

        if (Current_Level >= Max_Level)
        {
            canUpgrade = false;
        }
    }

    // Applies specific upgrades from the upgrade path
    protected virtual void ApplyUpgrades()
    {
        // Update Damage
        Current_Damage = Base_Damage + (Path.DamageModifier * Base_Damage) + (Base_Damage * DataManager.Instance.Attack);

        // Update cool down time
        Current_FireRate = Base_FireRate - ((Path.CoolDownModifier * Base_FireRate) + (Base_FireRate * DataManager.Instance.Haste));

        // Update Size of the weapon
        Current_Scale = Base_Scale + (Path.SizeModifier * Base_Scale) + (Base_Scale * DataManager.Instance.Size);
    }

    public void IncreaseLevel()
    {
        // This only bumps the level. Unlike Upgrade, it applies no modifiers and never updates
        // canUpgrade.
        Current_Level += 1;
    }

    public bool CanUpgrade()
    {
        return canUpgrade;
    }
}
