using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button that restarts the level through the LevelManager.
/// </summary>
public class RestartGame : MonoBehaviour
{
    private Button restartButton;

    // Start is called before the first frame update
    void Start()
    {
        restartButton = GetComponent<Button>();
        restartButton.onClick.AddListener(OnClickRestart);
    }

    void OnClickRestart()
    {
        LevelManager.Instance.RestartLevel();
    }
}
