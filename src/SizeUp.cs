/*
 * Pick-up that adds its Modifier vector to the weapon hit box size.
 */
using UnityEngine;

public class SizeUp : StatBoostBase
{
    [SerializeField]
    private Vector2 Modifier;

    public override void OnPick()
    {
        DataManager.Instance.UpdateSize(Modifier);
    }
}
