/*
 * On click, pairs the typed name with DataManager's final score, switches from the game over
 * screen to the high score screen, inserts the score, writes slot 0 to disk, and sets the high
 * score screen to offer Restart instead of Back.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class SubmitScoreButton : MonoBehaviour
{
    private Button submit;
    [SerializeField] private UI_GameOverScreen gameOverScreen;
    void Start()
    {
        submit = GetComponent<Button>();
        submit.onClick.AddListener(OnClickSubmit);
    }

    private void OnClickSubmit()
    {
        HighScore highScore = new HighScore(gameOverScreen.GetInput().text, DataManager.Instance.FinalScore);
 
        UIManager.Instance.GetHighScoreScreen().SetActive(true);
        UIManager.Instance.GetGameOverScreen().SetActive(false);
        DataManager.Instance.UpdateHighScore(highScore);

        SaveSystem.SavePlayerData(0);

        UIManager.Instance.GetHighScoreScreen().GetComponent<UI_HighScoreScreen>().FromSubmitButton();
    }


}
