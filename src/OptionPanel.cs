/*
 * Gives typed access to a choice panel's parts: each getter fetches the Image, Button or
 * TextMeshPro text component from its serialized child object on every call.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OptionPanel : MonoBehaviour
{
    [SerializeField] private GameObject ImagePanel;
    [SerializeField] private GameObject ButtonPanel;
    [SerializeField] private GameObject TextDiscriptionBox;

    public Image GetImage()
    {
        return ImagePanel.GetComponent<Image>();
    }

    public Button GetButton()
    {
        return ButtonPanel.GetComponent<Button>();
    }

    public TextMeshProUGUI GetDiscriptionBox()
    {
        return TextDiscriptionBox.GetComponent<TextMeshProUGUI>();
    }
}
