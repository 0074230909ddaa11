using Interfaces;
using UnityEngine;

/// <summary>
/// Class that raises the players damage stat
/// </summary>
public class AttackUp : StatBoostBase
{
    [SerializeField]
    private float Modifier = 0;

    /// <summary>
    /// Adds Modifier to the stored attack; a Modifier of 0 still notifies attack listeners.
    /// </summary>
    public override void OnPick()
    {
        //update datamanager
        DataManager.Instance.UpdateAttack(Modifier);
    }
}
