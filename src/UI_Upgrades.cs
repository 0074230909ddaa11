/*
 * Offers up to three random upgrades for the player's equipment and applies the chosen one.
 * PopulatePanel gathers every attack and item whose canUpgrade is set into equipmentList.
 * GenerateRandomOptions then draws distinct indices, fills each option panel and wires its button.
 * A choice upgrades the entry at its stored index, clears the list, listeners and panels through
 * ResetVars, starts the next wave and hides the UI. The stored indices point into equipmentList,
 * so the list must not change between drawing and clicking.
 */
using System.Collections.Generic;
using UnityEngine;
using Interfaces;
using UnityEngine.UI;
using TMPro;

public class UI_Upgrades : MonoBehaviour
{
    [SerializeField] Sprite EmptyOption;
    /// <summary>
    /// Panels without a candidate show EmptyOption and this text, both from Start and after each
    /// reset.
    /// </summary>
    string EmptyText = "No Upgrade Available";

    [SerializeField] OptionPanel Option1;
    //interface
    IEquipment Pick1;

    [SerializeField] OptionPanel Option2;
    //interface
    IEquipment Pick2;

    [SerializeField] OptionPanel Option3;
    //interface
    IEquipment Pick3;

    /// <summary>
    /// Emptied only by ResetVars, which runs after a choice; PopulatePanel adds to it without
    /// clearing.
    /// </summary>
    List<IEquipment> equipmentList = new List<IEquipment>();
    int RandomNum1;
    int RandomNum2;
    int RandomNum3;

    AttackSlots attSlots;
    Item_Slots itemSlots;

    // Start is called before the first frame update
    void Start()
    {
        UIManager.Instance.SetUpgradesUI(this.gameObject);
        Option1.GetImage().sprite = EmptyOption;
        Option1.GetDiscriptionBox().text = EmptyText;
        Option2.GetImage().sprite = EmptyOption;
        Option2.GetDiscriptionBox().text = EmptyText;
        Option3.GetImage().sprite = EmptyOption;
        Option3.GetDiscriptionBox().text = EmptyText;
       
        UIManager.Instance.GetUpgradesUI().SetActive(false);
    }

    public void PopulatePanel()
    {
        attSlots = LevelManager.Instance.GetPlayer().GetPlayerAttackSlots();
        itemSlots = LevelManager.Instance.GetPlayer().GetPlayerItemSlots();

        // Reads Base_Attack from each attack slot object; only those with canUpgrade set become
        // candidates.
        foreach (GameObject go in attSlots.GetAttackSlotList())
        {
            Base_Attack attack = go.GetComponent<Base_Attack>();

            if(attack.canUpgrade)
            {
                equipmentList.Add(attack);
            }
        }

        foreach (GameObject go in itemSlots.GetItemSlotList())
        {
            Base_Item item = go.GetComponent<Base_Item>();

            if (item.canUpgrade)
            {
                equipmentList.Add(item);
            }
        }

        GenerateRandomOptions();
    }

    void ButtonChoice1()
    {
        // index 0 <= rand num <= count -1
        equipmentList[RandomNum1].Upgrade();
        // ResetVars runs before the wave starts, so the old listeners, indices and list are gone
        // before the panel is next populated.
        ResetVars();
        WaveManager.Instance.StartWave();
        UIManager.Instance.GetUpgradesUI().SetActive(false);
    }

    void ButtonChoice2()
    {
        if(equipmentList[RandomNum2] != null)
        {
            equipmentList[RandomNum2].Upgrade();
            ResetVars();
            WaveManager.Instance.StartWave();
            UIManager.Instance.GetUpgradesUI().SetActive(false);
        }
    }

    void ButtonChoice3()
    {
        if (equipmentList[RandomNum2] != null)
        {
            equipmentList[RandomNum3].Upgrade();
            ResetVars();
            WaveManager.Instance.StartWave();
            UIManager.Instance.GetUpgradesUI().SetActive(false);
        }
    }

    void ResetVars()
    {
        // Listeners go first; otherwise the next GenerateRandomOptions would stack new handlers on
        // top of the old ones.
        ResetButtonListeners();
        Pick1 = null;
        Pick2 = null;
        Pick3 = null;

        // Zeroed indices match the emptied list; GenerateRandomOptions is the only place that sets
        // them again.
        RandomNum1 = 0;
        RandomNum2 = 0;
        RandomNum3 = 0;
        equipmentList.Clear();

        Option1.GetImage().sprite = EmptyOption;
        Option1.GetDiscriptionBox().text = EmptyText;
        Option2.GetImage().sprite = EmptyOption;
        Option2.GetDiscriptionBox().text = EmptyText;
        Option3.GetImage().sprite = EmptyOption;
        Option3.GetDiscriptionBox().text = EmptyText;
    }

    void ResetButtonListeners()
    {
        Option1.GetButton().onClick.RemoveAllListeners();
        Option2.GetButton().onClick.RemoveAllListeners();
        Option3.GetButton().onClick.RemoveAllListeners();
    }

    void GenerateRandomOptions()
    {
        // With no candidates nothing is wired, so the panels keep the empty placeholder and no
        // button acts.
        if (equipmentList.Count == 0) {
            print("Upgrade list is Empty, we shoudl not be able to open upgrades if it is empty");
            return;
        }

        // Random.Range with int arguments excludes the maximum, so the index runs from 0 to Count
        // - 1.
        RandomNum1 = Random.Range(0, equipmentList.Count);
        Pick1 = equipmentList[RandomNum1];

        Option1.GetImage().sprite = Pick1.GetImage();
        Option1.GetDiscriptionBox().text = Pick1.GetDiscription();
        Option1.GetButton().onClick.AddListener(ButtonChoice1);
        
        if (equipmentList.Count > 1)
        {
            RandomNum2 = Random.Range(0, equipmentList.Count);
            // Redraws until the index is distinct; this ends because Count > 1 guarantees another
            // index. With Count 3 and RandomNum1 = 1, RandomNum2 keeps drawing from 0..2 until it
            // gets 0 or 2.
            while (RandomNum2 == RandomNum1)
            {//if rand equals one of the previous, reset it till rand isn't the same at one
                RandomNum2 = Random.Range(0, equipmentList.Count);
            }
            Pick2 = equipmentList[RandomNum2];

            Option2.GetImage().sprite = Pick2.GetImage();
            Option2.GetDiscriptionBox().text = Pick2.GetDiscription();
            Option2.GetButton().onClick.AddListener(ButtonChoice2);
            if (equipmentList.Count > 2)
            {
                RandomNum3 = Random.Range(0, equipmentList.Count);
                // Same redraw, now avoiding both earlier indices; Count > 2 leaves at least one
                // index free.
                while (RandomNum3 == RandomNum1 || RandomNum3 == RandomNum2)
                {//if rand equals one of the previous, reset it till rand isn't the same at one
                    RandomNum3 = Random.Range(0, equipmentList.Count);
                }
                Pick3 = equipmentList[RandomNum3];

                Option3.GetImage().sprite = Pick3.GetImage();
                Option3.GetDiscriptionBox().text = Pick3.GetDiscription();
                Option3.GetButton().onClick.AddListener(ButtonChoice3);
            }
        }
    }

}
