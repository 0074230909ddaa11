using UnityEngine;

public class ATT_Brick : Base_Attack
{
    [SerializeField]
    private float SpawnDistFromPlayer = 1f;

    protected override void AttackEffect ()
    {
        base.AttackEffect();

        // A random heading, as OP Soup throws its cans
        float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        Vector2 direction = new Vector2(Mathf.Cos(randomAngle), Mathf.Sin(randomAngle));
        Vector2 spawnPosition = (Vector2)LevelManager.Instance.GetPlayer().transform.position + direction * SpawnDistFromPlayer;

        // At max level canUpgrade is false, and the brick shows its final sprite
        PoolManager.Get(Attack_Prefab).GetComponent<Brick>().Init(Current_Damage, Current_AttackDuraration, Current_Scale, spawnPosition, direction, canUpgrade);
    }

    public override void Upgrade()
    {
        switch (Current_Level)
        {
            case 1:
                Path.SetModifiers(.25f, new Vector2(0f, 0f), 0f);
                ApplyUpgrades();
                break;
            case 2:
                Path.SetModifiers(.1f, new Vector2(.1f, .1f), .1f);
                ApplyUpgrades();
                break;
            case 3:
                Path.SetModifiers(.25f, new Vector2(0f, 0f), .1f);
                ApplyUpgrades();
                break;
            case 4:
                Path.SetModifiers(.1f, new Vector2(.2f, .2f), .1f);
                ApplyUpgrades();
                break;
            case 5:
                Path.SetModifiers(.5f, new Vector2(.2f, .2f), .1f);
                ApplyUpgrades();
                break;
            case 6:
                break;
        }
        base.Upgrade();
    }
}
