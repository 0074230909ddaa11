/*
 * Passive equipment holds a level, an image, a type and a per-level description. Init performs the
 * first Upgrade, so an equipped item starts at level 1. Subclasses override Upgrade to apply their
 * effect and then call this base version to advance the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Interfaces;
public class Base_Item : MonoBehaviour, IEquipment
{
    [SerializeField] private EnumNames.Equipment_Type equipmentType;

    // Image
    [SerializeField] private Sprite EquipmentImage;

    // Visable effect, change stats, or both?
    [TextArea]
    [SerializeField] private string[] Discription = new string[6];

    // Max level
    [SerializeField] protected const int Max_Level = 6;
    [SerializeField] protected int Current_Level;


    public bool canUpgrade = true;

    public virtual void Init()
    {
        // Starting from the default level of 0, this raises the item to level 1 and runs any
        // subclass effect once.
        Upgrade();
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
        // The description is chosen by the current level, so an item at level 1 shows the second
        // entry.
        return Discription[Current_Level];
    }

    // Upgrade path for this item, Each sprite has a buff, nerf, both, and IEnumerator?
    public virtual void Upgrade()
    {
        Current_Level++;

        // Once the level reaches Max_Level (6), canUpgrade turns false, and CanUpgrade reports
        // that.
        if (Current_Level >= Max_Level)
        {
            canUpgrade = false;
        }
    }
    public void IncreaseLevel()
    {
        // This raises the level without running Upgrade, so subclass effects and the canUpgrade
        // check are skipped.
        Current_Level += 1;
    }

    public bool CanUpgrade()
    {
        return canUpgrade;
    }
}
