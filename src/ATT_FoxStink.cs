using UnityEngine;

public class ATT_FoxStink : Base_Attack
{
    // The one stink cloud; it has no life span and follows the player
    private FoxStink Stink;

    public override void Init()
    {
        base.Init();
        Stink = PoolManager.Get(Attack_Prefab).GetComponent<FoxStink>();
        Stink.Init(Current_Damage, Current_Scale, LevelManager.Instance.GetPlayer().transform.position, Current_FireRate);
    }

    // Keeps the cloud's damage, size and cooldown in step with the attack's
    protected override void ApplyUpgrades()
    {
        base.ApplyUpgrades();
        if (Stink != null)
            Stink.UpdateStats(Current_Damage, Current_Scale, Current_FireRate);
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
                Path.SetModifiers(.1f, new Vector2(.1f, .1f), .1f);
                ApplyUpgrades();
                break;
            case 3:
                Path.SetModifiers(.2f, new Vector2(.1f, .1f), .1f);
                ApplyUpgrades();
                break;
            case 4:
                Path.SetModifiers(.2f, new Vector2(.2f, .2f), .1f);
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
