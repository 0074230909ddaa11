using Interfaces;
using System.Collections.Generic;
using UnityEngine;

public class Item_Slots : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> Item_List = new List<GameObject>();

    /// <summary>
    /// Setting Capacity below the current Count throws, so the serialized list must hold six items
    /// or fewer at Start.
    /// </summary>
    private void Start()
    {
        //max number of equipment the player is allowed to have
        Item_List.Capacity = 6;
    }

    //add the new item to the list
    public void AddToEquipmentList(GameObject ItemToAdd)
    {
        // The item is added before its Init runs; an object without a Base_Item component throws
        // here.
        Item_List.Add(ItemToAdd);
        
        //initalise the item
        Item_List[Item_List.Count-1].GetComponent<Base_Item>().Init();
    }

    //remove all items from list
    public void EmptyList()
    {
        // Only the references are dropped; the item objects stay in the scene.
        Item_List.Clear();
    }

    public List<GameObject> GetItemSlotList()
    {
        // Returns the live list, so changes made by callers affect the slots.
        return Item_List;
    }
}
