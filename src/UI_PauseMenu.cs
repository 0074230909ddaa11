/*
 * Drives the pause menu. It shows the player's attack, haste, speed and size bonuses as
 * percentages and routes its buttons to the controls and credits panels, to resuming, to loading
 * level 0 or to quitting. Start subscribes the four text setters to DataManager's change events
 * and OnDestroy removes them, so the texts refresh whenever a stat changes. LateStart fills all
 * four once after a short delay.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UI_PauseMenu : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI AttackText;
    [SerializeField] TextMeshProUGUI HasteText;
    [SerializeField] TextMeshProUGUI SpeedText;
    [SerializeField] TextMeshProUGUI SizeText;
    [SerializeField] Button Controls;
    [SerializeField] Button Credits;
    [SerializeField] Button Back;
    [SerializeField] Button Menu;
    [SerializeField] Button Quit;
    [SerializeField] GameObject ControlsPanel;
    [SerializeField] GameObject CreditsPanel;

    private void Start()
    {
        // Each handler is removed again in OnDestroy; left subscribed, DataManager would keep
        // calling into this destroyed menu's texts.
        DataManager.Instance.attackChange += SetAttackText;
        DataManager.Instance.speedChange += SetSpeedText;
        DataManager.Instance.hasteChange += SetHasteText;
        DataManager.Instance.sizeChange += SetSizeText;

        Controls.onClick.AddListener(OnControlClick);
        Credits.onClick.AddListener(OnCreditsClick);
        Back.onClick.AddListener(OnBackClick);
        Menu.onClick.AddListener(OnMenuClick);
        Quit.onClick.AddListener(OnQuitClick);
        UIManager.Instance.SetPauseMenu(this.gameObject);
        // Filled once the new run's stats are reset, after the level has loaded
        Invoke("LateStart", .1f);
    }

    private void OnDestroy()
    {
        DataManager.Instance.attackChange -= SetAttackText;
        DataManager.Instance.speedChange -= SetSpeedText;
        DataManager.Instance.hasteChange -= SetHasteText;
        DataManager.Instance.sizeChange -= SetSizeText;
    }

    /// <summary>
    /// Shows the bonus as a percent. Attack, Haste and Size are added fractions: Attack 0.25 is
    /// shown as " + 25%".
    /// </summary>
    public void SetAttackText()
    {
        float rawPer = DataManager.Instance.Attack * 100;
        AttackText.text = " + " + Mathf.RoundToInt(rawPer).ToString() + "%";
    }

    public void SetHasteText()
    {
        float rawPer = DataManager.Instance.Haste * 100;
        HasteText.text = " + " + Mathf.RoundToInt(rawPer).ToString() + "%";
    }
    public void SetSpeedText()
    {
        // Speed is a multiplier, 1 with no bonus
        float rawPer = (DataManager.Instance.Speed - 1) * 100;
        // Subtracting 1 turns the multiplier into a bonus: Speed 1.15 gives 15, shown as " + 15%".
        SpeedText.text = " + " + Mathf.RoundToInt(rawPer).ToString() + "%";
    }

    public void SetSizeText()
    {
        // Only the x component of Size is shown, read as an added fraction like Attack: x 0.5
        // gives " + 50%".
        float rawPer = DataManager.Instance.Size.x * 100;
        SizeText.text = " + " + Mathf.RoundToInt(rawPer).ToString() + "%";
    }

    void LateStart()
    {
        SetAttackText();
        SetHasteText();
        SetSizeText();
        SetSpeedText();
    }

    // The panels' BackButtons lead back here
    void OnControlClick()
    {
        // Hiding the pause menu leaves only the opened panel visible.
        ControlsPanel.SetActive(true);
        gameObject.SetActive(false);
    }

    void OnCreditsClick()
    {
        CreditsPanel.SetActive(true);
        gameObject.SetActive(false);
    }

    void OnBackClick()
    {
        UIManager.Instance.OnGameResume();
    }

    void OnMenuClick()
    {
        // Runs the same resume step as the Back button before loading level 0.
        UIManager.Instance.OnGameResume();
        LevelManager.Instance.LoadLevel(0);
    }

    void OnQuitClick()
    {
        // Application.Quit has no effect in the Unity editor; it closes only a built player.
        Application.Quit();
    }


}
