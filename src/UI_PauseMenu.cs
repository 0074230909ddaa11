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

    /// <summary>
    /// Subscribes to stat change events so the texts refresh on each change; OnDestroy removes the
    /// same handlers.
    /// </summary>
    private void Start()
    {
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
    }

    private void OnDestroy()
    {
        DataManager.Instance.attackChange -= SetAttackText;
        DataManager.Instance.speedChange -= SetSpeedText;
        DataManager.Instance.hasteChange -= SetHasteText;
        DataManager.Instance.sizeChange -= SetSizeText;
    }

    /// <summary>
    /// Shows the bonus as a percent above one. Example: Attack 1.25 gives 125 minus 99.9 is 25.1,
    /// shown as " + 25%". The 0.1 offset keeps 1.0 from showing as a negative zero-ish value: it
    /// gives 0.1, shown as 0.
    /// </summary>
    public void SetAttackText()
    {
        float rawPer = Mathf.Abs(DataManager.Instance.Attack * 100) - 99.9f;
        string n = " + " + ((int)rawPer).ToString() + "%";
        AttackText.text = n;
    }

    public void SetHasteText()
    {
        // Haste takes the absolute value of the difference, so a multiplier below one, such as 0.8
        // giving 19.9, still shows " + 19%".
        float rawPer = Mathf.Abs(Mathf.Abs(DataManager.Instance.Haste * 100) - 99.9f);
        string n = " + " + ((int)rawPer).ToString() + "%";
        HasteText.text = n;
    }
    public void SetSpeedText()
    {
        float rawPer = Mathf.Abs(DataManager.Instance.Speed * 100) - 99.9f;
        string n = " + " + ((int)rawPer).ToString() + "%";
        SpeedText.text = n;
    }

    public void SetSizeText()
    {
        // Only the x component of Size is shown.
        float rawPer = Mathf.Abs(DataManager.Instance.Size.x * 100) - 99.9f;
        string n = " + " + ((int)rawPer).ToString() + "%";
        SizeText.text = n;
    }

    void LateStart()
    {
        SetAttackText();
        SetHasteText();
        SetSizeText();
        SetSpeedText();
    }

    void OnControlClick()
    {

    }

    void OnCreditsClick()
    {

    }

    void OnBackClick()
    {
        UIManager.Instance.OnGameResume();
    }

    void OnMenuClick()
    {

    }

    void OnQuitClick()
    {
        Application.Quit();
    }


}
