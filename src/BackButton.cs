/*
 * Swaps panels on click: the Button on this same object, found at Start, shows BackToThis and then
 * hides ThisGameobject.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackButton : MonoBehaviour
{
    [SerializeField] private GameObject BackToThis;
    [SerializeField] private GameObject ThisGameobject;
    
    private Button Back;
    // Start is called before the first frame update
    void Start()
    {
        Back = GetComponent<Button>();
        Back.onClick.AddListener(OnClickBack);
    }

    void OnClickBack()
    {
        BackToThis.SetActive(true);
        ThisGameobject.SetActive(false);

    }
}
