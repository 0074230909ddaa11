/*
 * Holds a character's stats and keeps them in step with shared DataManager values. Start
 * initialises the stats and subscribes to the health, speed and heal events, and OnDestroy removes
 * those same handlers so the singleton stops calling into a destroyed object.
 */
using EnumNames;
using UnityEngine;

public class Character : MonoBehaviour, Interfaces.ICharacter
{
    [SerializeField]
    private CharacterStats Stats = new CharacterStats();

    private void Start()
    {
        Stats.Init();
        DataManager.Instance.healthChange += HealthUpdate;
        DataManager.Instance.speedChange += SpeedUpdate;
        DataManager.Instance.heal += HealPlayer;
    }

    private void OnDestroy()
    {
        DataManager.Instance.healthChange -= HealthUpdate;
        DataManager.Instance.speedChange -= SpeedUpdate;
        DataManager.Instance.heal -= HealPlayer;
    }

    public CharacterStats GetStats() => Stats;
    public void SpeedUpdate()
    {
        Stats.Current_Speed = Stats.Base_Speed * Stats.Current_Speed_Mod;

    }
    public void HealthUpdate()
    {
        // Max health is base plus the shared bonus, so base 100 with MaxHealth 20 gives 120.
        Stats.Current_Max_Health = Stats.Base_Health + DataManager.Instance.MaxHealth;

    }
    public void HealPlayer()
    {

        Stats.Current_Health += DataManager.Instance.HealAmount;
        // Healing is capped at the current maximum, so 90 plus 30 with a max of 100 ends at 100.
        if (Stats.Current_Health > Stats.Current_Max_Health)
        {
            Stats.Current_Health = Stats.Current_Max_Health;
        }
    }
}
