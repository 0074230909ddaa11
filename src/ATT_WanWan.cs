/*
 * Spawns one W-A-N letter group per attack at a rotating compass angle around the player.
 * AttackEffect keeps the base timer reset and, at the clamped fire rate, shortens the wait before
 * spawning. SpawnProjectile places the three pooled letters at one point out along the current
 * angle, sends the middle letter along that angle and the outer two 45 degrees to either side,
 * then steps the angle by AngleChange. Upgrade sets per-level modifiers before the base class
 * raises the level.
 */
using UnityEngine;

public class ATT_WanWan : Base_Attack
{

    [SerializeField]
    private float AngleChange;

    /// <summary>
    /// Current heading in degrees. It starts at 0, is stepped by AngleChange after every spawn and
    /// wraps back to 0 once it reaches 360.
    /// </summary>
    private float angle;

    [SerializeField]
    private float SpawnDistFromPlayer = 1.5f;

    [SerializeField] private GameObject Letter_A; 
    [SerializeField] private GameObject Letter_N;

    protected override void AttackEffect ()
    {
        base.AttackEffect();

        // This is an exact float comparison, so it only matches when the clamp in UpdateAttacks
        // has set the rate to 0.5. The timer then starts a quarter second in, so the next attack
        // comes after 0.25 seconds, below the clamp.
        if(Current_FireRate == .5f)
        {
            Current_Time_To_Next_Attack = .25f;
        }

        SpawnProjectile();
    }

    /// <summary>
    /// Spawns a wan wan in the direction its going
    /// </summary>
    private void SpawnProjectile()
    {
        // The player is looked up on every attack, so the group spawns wherever the player is at
        // that moment.
        Vector2 PlayerPos = LevelManager.Instance.GetPlayer().transform.position;

        // Convert angle to radians
        float angleRadians = angle * Mathf.Deg2Rad;

        // Letter A, the glowy ball at the start
        // Calculate x and y components of the spawn direciton
        float aX = Mathf.Cos(angleRadians);
        float aY = Mathf.Sin(angleRadians);

        Vector2 ADirection = new Vector2(aX, aY);

        // For W and N, need to calculate the difference from A

        // W is -45 degrees
        float wX = Mathf.Cos((angle - 45) * Mathf.Deg2Rad);
        float wY = Mathf.Sin((angle - 45) * Mathf.Deg2Rad);

        // N is 45 degrees
        float nX = Mathf.Cos((angle + 45) * Mathf.Deg2Rad);
        float nY = Mathf.Sin((angle + 45) * Mathf.Deg2Rad);

        Vector2 WDirection = new Vector2(wX, wY);
        Vector2 NDirection = new Vector2(nX, nY);

        // All three letters share this spawn point; they separate only because their directions
        // differ.
        Vector2 spawnoffset = ADirection * SpawnDistFromPlayer;

        // Set the spawn position
        Vector2 spawnPosition = PlayerPos + spawnoffset;

        // The switch compares the float angle exactly, so letters only spawn when it is 0, 90, 180
        // or 270. With AngleChange 90 the cycle is 0, 90, 180, 270, then 360 resets to 0. With
        // AngleChange 45, the 45, 135, 225 and 315 steps match no case and those attacks spawn
        // nothing.
        switch (angle)
        {
            // Starting letter A
            case 0:

                // W
                PoolManager.Get(Attack_Prefab).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                NDirection,
                angle
                );

                // A
                PoolManager.Get(Letter_A).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                ADirection,
                angle
                );

                // N
                PoolManager.Get(Letter_N).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                WDirection,
                angle
                );
                break;
            case 90:

                // W
                PoolManager.Get(Attack_Prefab).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                NDirection,
                angle
                );

                // A
                PoolManager.Get(Letter_A).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                ADirection,
                angle
                );

                // N
                PoolManager.Get(Letter_N).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                WDirection,
                angle
                );
                break;
            // From 180 onward the side directions swap, so the first prefab still ends on the
            // upper or left side. At 180 it goes to 135 degrees (up-left), and at 270 it goes to
            // 225 degrees (down-left).
            case 180:

                // W
                PoolManager.Get(Attack_Prefab).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                WDirection,
                angle
                );

                // A
                PoolManager.Get(Letter_A).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                ADirection,
                angle
                );

                // N
                PoolManager.Get(Letter_N).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                NDirection,
                angle
                );
                break;
            case 270:

                // W
                PoolManager.Get(Attack_Prefab).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                WDirection,
                angle
                );

                // A
                PoolManager.Get(Letter_A).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                ADirection,
                angle
                );

                // N
                PoolManager.Get(Letter_N).GetComponent<WanWan>().Init
                (
                Current_Damage,
                Current_AttackDuraration,
                Current_Scale,
                spawnPosition,
                NDirection,
                angle
                );
                break;
        }

        // The angle only advances after spawning, so the first attack always fires at the starting
        // angle of 0.
        angle += AngleChange;

        // Any overshoot is dropped rather than carried. With AngleChange 100 the angle runs 0,
        // 100, 200, 300, then 400 resets to 0.
        if (angle >= 360f)
        {
            angle = 0f;
        }
    }
    public override void Upgrade()
    {
        // base.Upgrade increments Current_Level after this switch, so case n sets the step from
        // level n to n+1. The Upgrade called from Init runs at level 0, matches no case and only
        // raises the level to 1.
        switch (Current_Level)
        {
            case 1:
                // ApplyUpgrades rebuilds the current stats from the base values, the path
                // modifiers and the DataManager stats.
                Path.SetModifiers(.25f, new Vector2(.0f, .0f), .1f);
                ApplyUpgrades();
                break;
            case 2:
                Path.SetModifiers(.1f, new Vector2(.25f, .25f), .1f);
                ApplyUpgrades();
                break;
            case 3:
                Path.SetModifiers(.1f, new Vector2(.3f, .3f), .25f);
                ApplyUpgrades();
                break;
            case 4:
                Path.SetModifiers(.3f, new Vector2(0f, 0f), .1f);
                ApplyUpgrades();
                break;
            // This is the step that reaches level 6, where the base Upgrade clears canUpgrade.
            case 5:
                Path.SetModifiers(.5f, new Vector2(.3f, .3f), .5f);
                ApplyUpgrades();
                break;
            // This is only reached if Upgrade is called again at level 6, and it just increments
            // the level.
            case 6:
                break;
        }
        base.Upgrade();
    }

}
