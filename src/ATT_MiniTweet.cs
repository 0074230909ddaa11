using UnityEngine;

public class ATT_MiniTweet : Base_Attack
{
    [SerializeField]
    private GameObject WayPointSpawnerPrefab;

    private WayPointSpawner Spawner;

    // The one mini tweet; it has no life span and circles the spawner, which follows the player
    private MiniTweet Tweet;

    public override void Init()
    {
        base.Init();
        Spawner = PoolManager.Get(WayPointSpawnerPrefab).GetComponent<WayPointSpawner>();
        Spawner.Init();
        Tweet = PoolManager.Get(Attack_Prefab).GetComponent<MiniTweet>();
        Tweet.Init(Current_Damage, Current_Scale, Spawner, Spawner.transform.position);
    }

    // The tweet's damage and size follow the attack's
    protected override void ApplyUpgrades()
    {
        base.ApplyUpgrades();
        if (Tweet != null)
            Tweet.Init(Current_Damage, Current_Scale, Spawner, Tweet.transform.position);
    }

    public override void Upgrade()
    {
        switch (Current_Level)
        {
            case 1:
                Path.SetModifiers(.2f, new Vector2(.1f, .1f), 0f);
                ApplyUpgrades();
                break;
            case 2:
                Path.SetModifiers(.2f, new Vector2(.1f, .1f), 0f);
                ApplyUpgrades();
                break;
            case 3:
                Path.SetModifiers(.2f, new Vector2(.2f, .2f), 0f);
                ApplyUpgrades();
                break;
            case 4:
                Path.SetModifiers(.3f, new Vector2(.1f, .1f), 0f);
                ApplyUpgrades();
                break;
            case 5:
                Path.SetModifiers(.5f, new Vector2(.2f, .2f), 0f);
                ApplyUpgrades();
                break;
            case 6:
                break;
        }
        base.Upgrade();
    }
}
