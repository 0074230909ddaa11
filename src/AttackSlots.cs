/*
 * Holds the equipped attack objects and drives them. A second after Start it instantiates and
 * initialises the starting attack and hands it to the equipment display. Each LateUpdate ticks
 * every listed attack through UpdateAttacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttackSlots : MonoBehaviour
{
    // List of equipment
    [SerializeField] private List<GameObject> Attack_List = new List<GameObject>();

    [SerializeField] private GameObject StartingAttack;

    private GameObject FirstAttack;

    private void Start()
    {
        // Invoke looks the method up by its string name, so renaming DelayedStart would silently
        // stop the starting attack from spawning.
        Invoke("DelayedStart", 1f);
    }

    void Update()
    {

    }
    private void LateUpdate()
    {
        for (int i = 0; i < Attack_List.Count; i++)
        {
            // This return ends the whole loop, so any attacks after a null entry are not ticked
            // that frame.
            if (Attack_List[i] == null)
                return;  
            
            Attack_List[i].GetComponent<Base_Attack>().UpdateAttacks();
        }
    }

    public void AddToEquipmentList(GameObject attackToAdd)
    {
        Attack_List.Add(attackToAdd);
        // Init is called on the last element, which is the object that was just added.
        Attack_List[Attack_List.Count - 1].GetComponent<Base_Attack>().Init();
    }

    public void EmptyList()
    {
        // Clearing only drops the references; the attack objects themselves are not destroyed
        // here.
        Attack_List.Clear();
    }

    private void DelayedStart()
    {
        Attack_List.Capacity = 7;
        FirstAttack = Instantiate(StartingAttack);
        Attack_List.Add(FirstAttack);
        FirstAttack.GetComponent<Base_Attack>().Init();
        UIManager.Instance.GetEquipmentDisplay().GetComponent<UI_Display_Equipment>().SetStartingWeapon(FirstAttack);
    }


    public List<GameObject> GetAttackSlotList()
    {
        return Attack_List;
    }

}
