using UnityEngine;

/// <summary>
/// class that raises the player spped stat
/// </summary>
public class SpeedUp : StatBoostBase
{
    //amounut to change the current stat
    [SerializeField]
    private float Modifier = 0;

    /// <summary>
    /// The new total, not Modifier alone, is passed on, and UpdateSpeed replaces Speed with it;
    /// e.g. a mod of 1.0 plus 0.5 gives 1.5.
    /// </summary>
    public override void OnPick()
    {
        //get the playerstats for later use
        EnumNames.CharacterStats playerStats = LevelManager.Instance.GetPlayer().GetCharacter().GetStats();

        //update datamanager
        DataManager.Instance.UpdateSpeed(playerStats.Current_Speed_Mod += Modifier);
    }
}
