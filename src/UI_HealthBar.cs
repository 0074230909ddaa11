/*
 * Shows the player's health as a slider fraction and as "current / max" text, refreshed by
 * DataManager's healthUIUpdate event, by direct calls from Player, and once 0.1 seconds after
 * Start.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UI_HealthBar : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI HealthDisplay;
    [SerializeField] private Slider Sliderbar;
    // Start is called before the first frame update
    void Start()
    {
        UIManager.Instance.SetHealthBar(gameObject);
        DataManager.Instance.healthUIUpdate += OnHealthChange;
        StartCoroutine(LateStart());
    }

    private void OnDestroy()
    {
        DataManager.Instance.healthUIUpdate -= OnHealthChange;
    }

    public void OnHealthChange()
    {
        int CurrentHealth = LevelManager.Instance.GetPlayer().GetCharacter().GetStats().Current_Health;
        int MaxHealth = LevelManager.Instance.GetPlayer().GetCharacter().GetStats().Current_Max_Health;

        // A zero max leaves the slider as it is rather than dividing by zero; otherwise 30 of 120
        // gives 0.25.
        if (MaxHealth != 0)
        {
            Sliderbar.value = (float)CurrentHealth / MaxHealth;
        }
        
        HealthDisplay.text = CurrentHealth + " / " + MaxHealth;
    }
    
    IEnumerator LateStart()
    {
        yield return new WaitForSeconds(0.1f);
        OnHealthChange();
    }
}
