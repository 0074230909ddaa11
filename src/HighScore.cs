/*
 * Holds a player's name paired with a float score value.
 */
using UnityEngine;

public class HighScore 
{
    public string Name;
    public float Score;

    public HighScore(string name, float score)
    {
        this.Name = name;
        this.Score = score;
    }
}
