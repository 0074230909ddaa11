/*
 * Runs the level-up choice panel: Start registers it with UIManager, wires its two buttons and
 * hides it. New items opens the equipment window's choice panels and upgrades opens and fills the
 * upgrades panel, each closing this panel. WaveManager runs the upgrade check each time it shows
 * the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_LevelUpSelection : MonoBehaviour
{
    [SerializeField] private Button NewItems;
    [SerializeField] private Button Upgrades;

    void Start()
    {
        UIManager.Instance.SetLevelUpSelection(gameObject);
        // Button setup 
        NewItems.onClick.AddListener(OnClickNewItems);
        Upgrades.onClick.AddListener(OnClickUpgrades);
        
        UIManager.Instance.GetLevelUpSelection().SetActive(false);
    }

    void OnClickNewItems()
    {
        UIManager.Instance.GetEquipmentWindow().SetActive(true);
        UIManager.Instance.GetEquipmentWindow().GetComponent<UI_NewEquipmentPanelScript>().OpenChoicePanels();
        UIManager.Instance.GetLevelUpSelection().SetActive(false);
    }
    
    void OnClickUpgrades()
    {
        
        UIManager.Instance.GetUpgradesUI().SetActive(true);
        UIManager.Instance.GetUpgradesUI().GetComponent<UI_Upgrades>().PopulatePanel();
        UIManager.Instance.GetLevelUpSelection().SetActive(false);
    }

    public void OnPanelOpenCheckForUpgrades()
    {
        AttackSlots playerAttackSlots = LevelManager.Instance.GetPlayer().GetPlayerAttackSlots();
        List<GameObject> attackList = new List<GameObject>();
        
        if (playerAttackSlots.GetAttackSlotList().Count != 0)
        {
            foreach (GameObject att in playerAttackSlots.GetAttackSlotList())
            {
                attackList.Add(att);
            }
        }

        // Upgrades becomes interactable as soon as one attack can upgrade and stays disabled if
        // none can; with no attacks the button keeps its previous state.
        if (attackList.Count != 0)
        {
            foreach (GameObject att in attackList)
            {
                // Every attack object must carry an IEquipment component for this check.
                if(!att.GetComponent<Interfaces.IEquipment>().CanUpgrade())
                {
                    Upgrades.interactable = false;
                }
                else
                {
                    Upgrades.interactable = true;
                    break;
                }
            }
        }
    }

}
