/*
 * Keeps one persistent UIManager that holds references to the UI objects: equipment choice and
 * display, pause menu, health bar, game over, high score, level-up selection and upgrades. Other
 * code reads them through getters and replaces them through setters. The first instance survives
 * scene loads and any later copy destroys itself. Pausing and resuming set Time.timeScale, the
 * DataManager play state and the pause menu's visibility together.
 */
using UnityEngine;
/// <summary>
/// contains all of the information the ui manager could need
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    [SerializeField]
    private GameObject EquipmentChoice_UI;

    [SerializeField]
    private GameObject EquipmentDisplay;

    [SerializeField]
    private GameObject pauseMenu;

    [SerializeField]
    private GameObject HealthBar;

    [SerializeField]
    private GameObject GameOver;

    [SerializeField]
    private GameObject HighScore;
    
    [SerializeField]
    private GameObject LevelUpSelection;

    [SerializeField]
    private GameObject UpgradesUI;

    private void Awake()
    {
        // The first instance returns early, and any later copy falls through to Destroy, so
        // Instance keeps the first one.
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
            return;
        }

        Destroy(gameObject);
    }

    public GameObject GetGameOverScreen()
    {
        return GameOver;
    }

    public void SetGameOverScreen(GameObject gameOverScreen)
    {
        GameOver = gameOverScreen;
    }

    public GameObject GetHighScoreScreen()
    {
        return HighScore;
    }

    public void SetHighScoreScreen(GameObject highscore)
    {
        HighScore = highscore;
    }
    public GameObject GetEquipmentDisplay()
    {
        return EquipmentDisplay;
    }

    public void SetEquipmentDisplay(GameObject display)
    {
        EquipmentDisplay = display;
    }

    public GameObject GetEquipmentWindow()
    {
        return EquipmentChoice_UI;
    }

    public void SetEquipmentSelection(GameObject equipment)
    {
        EquipmentChoice_UI = equipment;
    }

    public GameObject GetPauseMenu()
    {
        return pauseMenu;
    }

    /// <summary>
    /// The menu passed in must not be null, because SetActive is called on it straight away.
    /// </summary>
    public void SetPauseMenu(GameObject menu)
    {
        pauseMenu = menu;
        //dont initally activate
        pauseMenu.SetActive(false);
    }

    /// <summary>
    /// With timeScale at 0, timers driven by Time.deltaTime, such as the HealthPickUp lifespan,
    /// stop. Fade uses unscaled time, so it keeps animating.
    /// </summary>
    public void OnGamePaused()
    {
        Time.timeScale = 0;
        DataManager.Instance.currentState = DataManager.PlayState.Paused;
        pauseMenu.SetActive(true);
    }

    /// <summary>
    /// This sets timeScale back to 1 rather than to whatever value it had before pausing.
    /// </summary>
    public void OnGameResume()
    {
        Time.timeScale = 1;
        DataManager.Instance.currentState = DataManager.PlayState.Playing;
        pauseMenu.SetActive(false);
    }

    //all of thsese sets resident in the UI manager class for easy access by all classes that need it

    public void SetHealthBar(GameObject bar)
    {
        HealthBar = bar;
    }

    public GameObject GetHealthBar()
    {
        return HealthBar;
    }

    public void SetLevelUpSelection(GameObject levelUp)
    {
        LevelUpSelection = levelUp;
    }

    public GameObject GetLevelUpSelection()
    {
        return LevelUpSelection;
    }

    public void SetUpgradesUI(GameObject upgrades)
    {
        UpgradesUI = upgrades;
    }

    public GameObject GetUpgradesUI()
    {
        return UpgradesUI;
    }
}
