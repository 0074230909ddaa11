using UnityEngine;

public class ATT_MeatDaki : Base_Attack
{
    [SerializeField]
    private float StartRotation;

    // The daki that last registered; below max level only one spins at a time
    private GameObject DakiOnField;

    protected override void AttackEffect ()
    {
        base.AttackEffect();

        // At max level dakis do not register and stack; a pooled daki may still be the registered one
        if (Current_Level != Max_Level && DakiOnField != null && DakiOnField.activeSelf)
            return;

        PoolManager.Get(Attack_Prefab).GetComponent<Daki>().Init(Current_Damage, Current_AttackDuraration, Current_Scale, StartRotation, this);
    }

    public int GetLevel()
    {
        return Current_Level;
    }

    public int GetMaxLevel()
    {
        return Max_Level;
    }

    public void SetDakiOnField(GameObject daki)
    {
        DakiOnField = daki;
    }

    public override void Upgrade()
    {
        switch (Current_Level)
        {
            case 1:
                Path.SetModifiers(.2f, new Vector2(0f, 0f), 0f);
                ApplyUpgrades();
                break;
            case 2:
                Path.SetModifiers(.1f, new Vector2(.15f, .15f), .1f);
                ApplyUpgrades();
                break;
            case 3:
                Path.SetModifiers(.2f, new Vector2(.1f, .1f), .1f);
                ApplyUpgrades();
                break;
            case 4:
                Path.SetModifiers(.2f, new Vector2(.15f, .15f), .1f);
                ApplyUpgrades();
                break;
            case 5:
                Path.SetModifiers(.3f, new Vector2(.2f, .2f), .1f);
                ApplyUpgrades();
                break;
            case 6:
                break;
        }
        base.Upgrade();
    }
}
