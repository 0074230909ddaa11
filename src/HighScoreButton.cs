using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the high-score table from the game-over screen.
/// </summary>
public class HighScoreButton : MonoBehaviour
{
    private Button OpenHighScore;
    // Start is called before the first frame update
    void Start()
    {
        OpenHighScore = GetComponent<Button>();
        OpenHighScore.onClick.AddListener(OnClickOpenHighScore);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnClickOpenHighScore()
    {
        UIManager.Instance.GetHighScoreScreen().SetActive(true);
        // FromGameOverScreen is called while the screen is active, then the game-over screen is
        // hidden.
        UIManager.Instance.GetHighScoreScreen().GetComponent<UI_HighScoreScreen>().FromGameOverScreen();
        UIManager.Instance.GetGameOverScreen().SetActive(false);
    }
}
