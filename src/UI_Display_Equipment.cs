/*
 * Shows equipment icons: Start registers this object with UIManager, and each Set call copies the
 * sprite from the given object's Base_Attack or Base_Item into the next free slot image.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Display_Equipment : MonoBehaviour
{
    // List of slots for the attack box 
    [SerializeField] private List<GameObject> AttackEquipmentsSlot = new List<GameObject>();
    [SerializeField] private List<GameObject> DefenceEquipmentsSlot = new List<GameObject>();

    // Attack box
    [SerializeField] private GameObject StartingWeapon;

    /// <summary>
    /// These counters start at 0 and only grow, so slots fill in list order and are never reused.
    /// </summary>
    private int NextAttackSlot;
    private int NextDefenceSlot;
    
    // Start is called before the first frame update
    void Start()
    {
        UIManager.Instance.SetEquipmentDisplay(gameObject);

    }

    public void SetStartingWeapon(GameObject startingWeapon)
    {
        StartingWeapon.GetComponent<Image>().sprite = startingWeapon.GetComponent<Base_Attack>().GetImage();
    }

    public void SetAttackSlotDisplay(GameObject attObject)
    {
        AttackEquipmentsSlot[NextAttackSlot].GetComponent<Image>().sprite = attObject.GetComponent<Base_Attack>().GetImage();
        NextAttackSlot = NextAttackSlot + 1;
    }
    
    public void SetDefenceSlotDisplay(GameObject defObject)
    {
        DefenceEquipmentsSlot[NextDefenceSlot].GetComponent<Image>().sprite = defObject.GetComponent<Base_Item>().GetImage();
        NextDefenceSlot = NextDefenceSlot + 1;
    }

}
