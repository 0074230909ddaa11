/*
 * On each upgrade, including the first one run by Init, adds HpGainBonus to the shared DataManager
 * HealGainBonus before the level rises.
 */
using UnityEngine;

public class BetterEgg : Base_Item
{

    [SerializeField] private int HpGainBonus;


    public override void Init()
    {
        base.Init();

    }

    public override void Upgrade()
    {
        DataManager.Instance.HealGainBonus += HpGainBonus;
        base.Upgrade();
    }
}
