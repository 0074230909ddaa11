using Interfaces;
using UnityEngine;

/// <summary>
/// Class that raises the haste stat for the player
/// </summary>
public class HasteUp : StatBoostBase
{
    [SerializeField]
    private float Modifier = 0;

    /// <summary>
    /// UpdateHaste replaces haste with Modifier rather than adding to it.
    /// </summary>
    public override void OnPick()
    {
        //update datamanager
        DataManager.Instance.UpdateHaste(Modifier);
    }
}
