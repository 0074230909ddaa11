using TMPro;
using UnityEngine;

/// <summary>
/// Shows the final score in this object's text box.
/// </summary>
public class GetHighscoreValue : MonoBehaviour
{
    private TextMeshProUGUI textBox;

    // Start is called before the first frame update
    void Start()
    {
        textBox = GetComponent<TextMeshProUGUI>();
    }

    public void SetText()
    {
        textBox.text = DataManager.Instance.FinalScore.ToString();
    }
}
