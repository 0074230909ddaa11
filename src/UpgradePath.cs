using UnityEngine;

/// <summary>
/// class for changing the upgrade path of an item, e.g max damage, smaller area of effect etc
/// </summary>
public class UpgradePath
{
    //these priperties are applied to the items weapon
    public float DamageModifier;
    public Vector2 SizeModifier;
    public float CoolDownModifier;

    /// <summary>
    /// Zeroes every modifier; SetModifiers only adds, so this is how a fresh path starts.
    /// </summary>
    public void Init()
    {
        SizeModifier = Vector2.zero;
        DamageModifier = 0;
        CoolDownModifier = 0;
    }

    public void SetModifiers(float dmg, Vector2 size,float cool)
    {
        // Adds to the totals; e.g. two calls with dmg 5 and 3 leave DamageModifier at 8.
        DamageModifier += dmg;
        SizeModifier += size;
        CoolDownModifier += cool;
    }
}
