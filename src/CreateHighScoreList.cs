/*
 * Builds the high score table as pairs of TextMeshPro labels, with names under NameTarget and
 * scores under ScoreTaget, one pair for each filled entry of DataManager's HighScoreList. Start
 * registers this object with DataManager, creates the labels, then waits for the end of the frame
 * and hides the high score screen. UpdateScoreList re-reads the list later, reuses existing labels
 * and creates any that are missing.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class CreateHighScoreList : MonoBehaviour
{
    /// <summary>
    /// The label arrays are indexed like HighScoreList, so slot i here shows entry i; a null
    /// element means no label has been made yet.
    /// </summary>
    [SerializeField] private GameObject[] NameList = new GameObject[100];
    [SerializeField] private GameObject NameTarget;
    [SerializeField] private GameObject[] ScoreList = new GameObject[100];
    [SerializeField] private GameObject ScoreTaget;
    
    void Start()
    {
        DataManager.Instance.SetScoreGenerator(this);
        // Reads indices 0 to 99, so HighScoreList must hold at least 100 entries; null entries get
        // no labels.
        for (int i = 0; i < 100; i++)
        {
            if (DataManager.Instance.HighScoreList[i] != null)
            {
                NameList[i] = new GameObject("Name" + i);
                NameList[i].transform.SetParent(NameTarget.transform ,false);

                TextMeshProUGUI nameText = NameList[i].AddComponent<TextMeshProUGUI>();
                nameText.text = DataManager.Instance.HighScoreList[i].Name;
                nameText.alignment = TextAlignmentOptions.Center;
                
                ScoreList[i] = new GameObject(i.ToString());
                ScoreList[i].transform.SetParent(ScoreTaget.transform, false);
                
                TextMeshProUGUI scoreText = ScoreList[i].AddComponent<TextMeshProUGUI>();
                scoreText.text = DataManager.Instance.HighScoreList[i].Score.ToString();
                scoreText.alignment = TextAlignmentOptions.Center;
            } 
        }
        
        StartCoroutine(LateStart());
    }

    public void UpdateScoreList()
    {
        
        for (int i = 0; i < 100; i++)
        {
            if (DataManager.Instance.HighScoreList[i] != null)
            {
                // A missing name label means the pair was never made, so both the name and score
                // objects are created here before their text is set below.
                if (NameList[i] == null)
                {
                    NameList[i] = new GameObject("Name" + i);
                    NameList[i].transform.SetParent(NameTarget.transform ,false);

                    NameList[i].AddComponent<TextMeshProUGUI>();

                    ScoreList[i] = new GameObject(i.ToString());
                    ScoreList[i].transform.SetParent(ScoreTaget.transform, false);

                    ScoreList[i].AddComponent<TextMeshProUGUI>();
                }
                
                TextMeshProUGUI nameT = NameList[i].GetComponent<TextMeshProUGUI>();
                nameT.text = DataManager.Instance.HighScoreList[i].Name;
                nameT.alignment = TextAlignmentOptions.Center;
                
                TextMeshProUGUI scoreT = ScoreList[i].GetComponent<TextMeshProUGUI>();
                scoreT.text = DataManager.Instance.HighScoreList[i].Score.ToString();
                scoreT.alignment = TextAlignmentOptions.Center;
            }
        }
    }
    
    IEnumerator LateStart()
    {
        // The screen is hidden only after this frame ends, so it stays active through the frame in
        // which the labels were built.
        yield return new WaitForEndOfFrame();
        UIManager.Instance.GetHighScoreScreen().SetActive(false);
    }
}
