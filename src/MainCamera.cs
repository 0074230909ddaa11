using UnityEngine;

/// <summary>
/// The main camera; it follows the player it is given, keeping its own depth.
/// </summary>
public class MainCamera : MonoBehaviour
{
    private Player FollowedPlayer;

    public void SetPlayer(Player player)
    {
        FollowedPlayer = player;
    }

    private void LateUpdate()
    {
        if (FollowedPlayer == null)
            return;

        Vector3 target = FollowedPlayer.transform.position;
        transform.position = new Vector3(target.x, target.y, transform.position.z);
    }
}
