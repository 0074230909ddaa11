using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button that quits the application.
/// </summary>
public class QuitGame : MonoBehaviour
{
    private Button QuitButton;
    // Start is called before the first frame update
    void Start()
    {
        QuitButton = GetComponent<Button>();
        QuitButton.onClick.AddListener(OnClickQuit);
    }

    void OnClickQuit()
    {
        Application.Quit();
    }
}
