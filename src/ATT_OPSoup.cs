using UnityEngine;

public class ATT_OPSoup : Base_Attack
{

    [SerializeField]
    private float SpawnDistFromPlayer = 1.5f;

    protected override void AttackEffect ()
    {
        base.AttackEffect();
        SpawnProjectile();
    }

    /// <summary>
    /// Spawns OP Soup cans that shoot around
    /// </summary>
    private void SpawnProjectile()
    {
        Vector2 PlayerPos = LevelManager.Instance.GetPlayer().transform.position;

        // Generate a random angle between 0 and 360 degress
        float randomAngle = Random.Range(0f, 360f);

        // Convert angle to radians
        float angleRadians = randomAngle * Mathf.Deg2Rad;

        // Calculate x and y components of the spawn direciton
        float x = Mathf.Cos(angleRadians);
        float y = Mathf.Sin(angleRadians);

        // Create a vector2 for spawn direction and distance
        Vector2 spawnDirection = new Vector2(x, y);
        // SpawnDistFromPlayer is in world units; at the default 1.5 and an angle of 90 degrees the
        // can starts 1.5 units straight above the player.
        Vector2 spawnoffset = spawnDirection * SpawnDistFromPlayer;

        // Set the spawn position
        Vector2 spawnPosition = PlayerPos + spawnoffset;

        // Each can gets its own random heading, and the same angle in degrees sets its facing, so
        // the sprite points the way it is launched.
        PoolManager.Get(Attack_Prefab).GetComponent<SoupProjectile>().Init
            (
            Current_Damage,
            Current_AttackDuraration,
            Current_Scale,
            spawnPosition,
            spawnDirection,
            randomAngle
            );
    }

    public override void Upgrade()
    {
        // Current_Level is read before base.Upgrade increments it, so the first call from Init
        // applies the case 1 modifiers and then moves the level to 1.
        switch (Current_Level)
        {
            case 1:
                Path.SetModifiers(.25f, new Vector2(.1f, .1f), 0f);
                ApplyUpgrades();
                break;
            case 2:
                Path.SetModifiers(.1f, new Vector2(.1f, .1f), .1f);
                ApplyUpgrades();
                break;
            case 3:
                Path.SetModifiers(.1f, new Vector2(.2f, .2f), .1f);
                ApplyUpgrades();
                break;
            case 4:
                Path.SetModifiers(.2f, new Vector2(0f, 0f), .1f);
                ApplyUpgrades();
                break;
            case 5:
                Path.SetModifiers(.25f, new Vector2(.15f, .15f), .1f);
                ApplyUpgrades();
                break;
            case 6:
                // Level 6 adds no modifiers; it only lets base.Upgrade mark the attack as maxed.
                break;
        }
        base.Upgrade();
    }
}
