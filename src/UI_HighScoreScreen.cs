/*
 * Registers itself with UIManager and switches its buttons by how it was opened: from the game
 * over screen it refreshes the scores and offers Back, and after a submit it offers Restart.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_HighScoreScreen : MonoBehaviour
{
    [SerializeField] private GameObject BackButton;
    [SerializeField] private GameObject RestartButton;
    // Start is called before the first frame update
    void Start()
    {
        UIManager.Instance.SetHighScoreScreen(gameObject);

    }

    public void FromGameOverScreen()
    {        
        DataManager.Instance.UpdateHighScore();
        BackButton.SetActive(true);
        RestartButton.SetActive(false);
    }
    
    public void FromSubmitButton()
    {
        BackButton.SetActive(false);
        RestartButton.SetActive(true);
    }
}
