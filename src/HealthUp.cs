using UnityEngine;

/// <summary>
/// increases the players health and max health
/// </summary>
public class HealthUp : StatBoostBase
{
    [SerializeField]
    private int Modifier = 0;

    /// <summary>
    /// Raises max health and then heals by the same amount.
    /// </summary>
    public override void OnPick()
    {
        DataManager.Instance.UpdateHealth(Modifier);
    }
}
