/*
 * Item whose upgrades set the egg spawn bonus in DataManager.
 */
using UnityEngine;
using Interfaces;

public class EggRaider : Base_Item
{
    [SerializeField]
    private int DropBonus;

    public override void Init()
    {
        base.Init();
    }

    public override void Upgrade()
    {
        // This overwrites rather than adds: a DropBonus of 3 at Current_Level 1 gives 6.
        DataManager.Instance.EggSpawnBonus = DropBonus * (Current_Level + 1);

        base.Upgrade();
    }
}
