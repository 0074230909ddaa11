/*
 * Registers itself with UIManager at Start and hides itself, then later shows DataManager's final
 * score and exposes the name input field that the submit button reads.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class UI_GameOverScreen : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI ScoreText;
    [SerializeField] private TMP_InputField field;
    // Start is called before the first frame update
    void Start()
    {
        UIManager.Instance.SetGameOverScreen(gameObject);
        gameObject.SetActive(false);
        
    }

    public void SetText()
    {
        ScoreText.text = DataManager.Instance.FinalScore.ToString();
    }

    public TMP_InputField GetInput()
    {
        return field;
    }

}
