/*
 * Tracks wave progression as a singleton that outlives scene loads; later instances destroy
 * themselves. StartWave raises the wave, grows its enemy count and resumes time. Update ends an
 * active wave once nothing is left to spawn and EnemiesLeft is zero, which pauses time and shows
 * the level-up panel.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class WaveManager : MonoBehaviour
{
    public static WaveManager Instance;
    public int CurrentWave = 1;
    public bool isWaveActive = false;
    public int MaxIndexOfSpawnableEnemies = 0;
    public int TotalWaveEnemyCount;
    public int CurrentSpawnableEnemyCount;
    public int EnemiesLeft;
    public int EnemyDeathCount;
    
    private void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        TotalWaveEnemyCount = 2;
        EnemyDeathCount = 0;
        CurrentSpawnableEnemyCount = TotalWaveEnemyCount;
        EnemiesLeft = 0;
    }

    // Ends the wave once all of its enemies have spawned and died
    void Update()
    {
        if (isWaveActive && CurrentSpawnableEnemyCount == 0 && IsWaveDone())
        {
            // Clearing the flag first stops StopWave from firing again on later frames while the
            // paused panel is open.
            isWaveActive = false;
            StopWave();
        }
    }

    public void StartWave()
    {
        // hide UI stuff
        UIManager.Instance.GetEquipmentWindow().SetActive(false);
        
        CurrentWave++;
        // The count grows by half and truncates: 2 becomes 3, then 4, 6 and 9.
        TotalWaveEnemyCount = (int)(TotalWaveEnemyCount * 1.5f);
        CurrentSpawnableEnemyCount = TotalWaveEnemyCount;

        // Only reaching wave 3 widens the spawnable enemy range, by one.
        if (CurrentWave == 3)
        {
            MaxIndexOfSpawnableEnemies++;
        }
        
        Time.timeScale = 1;
    }

    public void StopWave()
    {
        EnemyDeathCount = 0;
        Time.timeScale = 0;
        
        UIManager.Instance.GetLevelUpSelection().SetActive(true);
        UIManager.Instance.GetLevelUpSelection().GetComponent<UI_LevelUpSelection>().OnPanelOpenCheckForUpgrades();
    }
    
    
    
    private bool IsWaveDone()
    {
        if (EnemiesLeft == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Restores the values set in Start along with wave 1 and a spawn range of 0; isWaveActive is
    /// left unchanged.
    /// </summary>
    public void OnLevelReset()
    {
        CurrentWave = 1;
        TotalWaveEnemyCount = 2;
        EnemyDeathCount = 0;
        CurrentSpawnableEnemyCount = TotalWaveEnemyCount;
        EnemiesLeft = 0;
        MaxIndexOfSpawnableEnemies = 0;
    }
}
