using UnityEngine;

public class ATT_Tear : Base_Attack
{
    [SerializeField]
    private float SpawnDistFromPlayer = .5f;

    protected override void AttackEffect ()
    {
        base.AttackEffect();

        // A random heading; the tear faces the way it flies
        float randomAngle = Random.Range(0f, 360f);
        Vector2 direction = new Vector2(Mathf.Cos(randomAngle * Mathf.Deg2Rad), Mathf.Sin(randomAngle * Mathf.Deg2Rad));
        Vector2 spawnPosition = (Vector2)LevelManager.Instance.GetPlayer().transform.position + direction * SpawnDistFromPlayer;

        PoolManager.Get(Attack_Prefab).GetComponent<Tear>().Init(Current_Damage, Current_AttackDuraration, Current_Scale, spawnPosition, direction, randomAngle);
    }

    public override void Upgrade()
    {
        switch (Current_Level)
        {
            case 1:
                Path.SetModifiers(.1f, new Vector2(0f, 0f), .1f);
                ApplyUpgrades();
                break;
            case 2:
                Path.SetModifiers(.1f, new Vector2(.1f, .1f), .1f);
                ApplyUpgrades();
                break;
            case 3:
                Path.SetModifiers(.2f, new Vector2(0f, 0f), .1f);
                ApplyUpgrades();
                break;
            case 4:
                Path.SetModifiers(.2f, new Vector2(.1f, .1f), .1f);
                ApplyUpgrades();
                break;
            case 5:
                Path.SetModifiers(.3f, new Vector2(.2f, .2f), .2f);
                ApplyUpgrades();
                break;
            case 6:
                break;
        }
        base.Upgrade();
    }
}
