using UnityEngine.Serialization;


/// <summary>
/// Create player data and keeps track of high scores
/// 
/// </summary>
[System.Serializable]
public class PlayerData 
{
    // used for score board
    public string[] Name = new string[100];
    /// <summary>
    /// Fixed at 100 entries, matching the 100-entry high-score list read below.
    /// </summary>
    public float[] Score = new float[100];

    /// <summary>
    /// used for high scores and also unlockable stuff and possibly quest tracking
    /// </summary>
    public PlayerData(DataManager data)
    {
        // With no DataManager the arrays stay empty; loading passes null and then overwrites from
        // JSON.
        if (data == null)
        {
            return;
        }

        for (int i = 0; i < Name.Length; i++)
        {
            // Copying stops at the first null entry, so the list is expected to be filled from the
            // front.
            if (data.HighScoreList[i] == null)
            {
                return;
            }
            else
            {
                Name[i] = data.HighScoreList[i].Name;
                Score[i] = data.HighScoreList[i].Score;
            }
        }
    }
}
