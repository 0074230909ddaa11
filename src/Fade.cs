using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Used for animating the fade-in and out of the black screen
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class Fade : MonoBehaviour
{
    [SerializeField]
    private FadeStage stage;

    [SerializeField]
    private float WaitTime;

    protected CanvasGroup m_CanvasGroup;

    //set defaults and run the coroutine for the first fadeOut operation
    void Start()
    {
        // Begins fully opaque, then fades out after one real-time second.
        m_CanvasGroup = GetComponent<CanvasGroup>();
        m_CanvasGroup.alpha = 1;
        StartCoroutine(FadeOutTimer());
    }

    private void ObtainVariables()
    {
        // Fetches the group lazily so SetFadeAlpha works even before Start has run.
        if (m_CanvasGroup == null)
        {
            m_CanvasGroup = GetComponent<CanvasGroup>();
        }
    }

    //set fade stage
    [ContextMenu("Fade In")]
    public void StartFadeIn()
    {
        // Clicks on the UI beneath are blocked while fading; Update releases them once the fade
        // stops.
        stage = FadeStage.GoingToBlack;
        m_CanvasGroup.interactable = true;
        m_CanvasGroup.blocksRaycasts = true;
    }

    //set fade stage
    [ContextMenu("Fade Out")]
    public void StartFadeOut()
    {
        stage = FadeStage.GoingToTransparent;
        m_CanvasGroup.interactable = true;
        m_CanvasGroup.blocksRaycasts = true;
    }

    public void StartWait()
    {
        // Stage becomes Waiting at once, then the fade out starts after WaitTime real-time
        // seconds.
        StartCoroutine(WaitTimer());
    }

    /// <summary>
    /// Waiting and Stopped leave alpha untouched.
    /// </summary>
    void Update()
    {

        //this is what animates the alpha
        switch (stage)
        {
            //behind the fadeIn
            case FadeStage.GoingToBlack:
                // Unscaled time keeps the fade moving while Time.timeScale is 0; a full fade takes
                // about one second.
                if (m_CanvasGroup.alpha <= 1)
                {
                    m_CanvasGroup.alpha += Time.unscaledDeltaTime;
                    if (m_CanvasGroup.alpha >= 1)
                    {
                        stage = FadeStage.Stopped;
                        m_CanvasGroup.interactable = false;
                        m_CanvasGroup.blocksRaycasts = false;
                    }
                }
                break;
            //behind the fadeOut
            case FadeStage.GoingToTransparent:
                if (m_CanvasGroup.alpha >= 0)
                {
                    m_CanvasGroup.alpha -= Time.unscaledDeltaTime;
                    if (m_CanvasGroup.alpha <= 0)
                    {
                        stage = FadeStage.Stopped;
                        m_CanvasGroup.interactable = false;
                        m_CanvasGroup.blocksRaycasts = false;
                    }
                }
                break;
        }
    }

    //wait, then run a fade out operation
    IEnumerator WaitTimer()
    {
        stage = FadeStage.Waiting;

        // Real-time wait, so a paused game still counts down.
        yield return new WaitForSecondsRealtime(WaitTime);

        StartFadeOut();
    }

    //wait then run the fade out operation
    IEnumerator FadeOutTimer()
    {
        yield return new WaitForSecondsRealtime(1);

        StartFadeOut();
    }

    //set the alpha on the fade
    public void SetFadeAlpha(float a)
    {
        // Can be called before Start because the group is fetched on demand.
        ObtainVariables();
        m_CanvasGroup.alpha = Mathf.Clamp01(a);
        m_CanvasGroup.alpha = a;

    }

    //get current fade stage
    public FadeStage GetStage()
    {
        return stage;
    }
}
