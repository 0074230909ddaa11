/*
 * Item that gives the player a dodge. On Init it writes its serialized dodge duration and cooldown
 * into DataManager and turns on dodging for the player registered with LevelManager. Each upgrade
 * then lengthens the duration and shortens the cooldown by a step chosen from Current_Level, read
 * before base.Upgrade runs.
 */
using Interfaces;
using UnityEngine;

public class ShiningGlory : Base_Item
{
    // information such as level will force unique upgrades
    [SerializeField]
    private float dodgeDuration, dodgeCooldown;

    public override void Init()
    {
        //sets the dodge variables to these values
        DataManager.Instance.DodgeDuration = dodgeDuration;
        DataManager.Instance.DodgeCooldown = dodgeCooldown;
        //enable dodge on the player
        LevelManager.Instance.GetPlayer().EnableDodge();
        base.Init();
    }

    public override void Upgrade()
    {
        // Levels outside 1 to 5 change no stats. Levels 1 to 5 add 1.5 to the duration and take 8
        // off the cooldown in total.
        switch (Current_Level)
        {
            case 1:
                {
                    DataManager.Instance.DodgeDuration += 0.25f;
                    DataManager.Instance.DodgeCooldown -= 1.0f;
                }break;
            case 2:
                {
                    DataManager.Instance.DodgeDuration += 0.25f;
                    DataManager.Instance.DodgeCooldown -= 1.0f;
                }
                break;
            case 3:
                {
                    DataManager.Instance.DodgeDuration += 0.25f;
                    DataManager.Instance.DodgeCooldown -= 1.0f;
                }
                break;
            case 4:
                {
                    DataManager.Instance.DodgeDuration += 0.25f;
                    DataManager.Instance.DodgeCooldown -= 2.0f;
                }
                break;
            case 5:
                {
                    DataManager.Instance.DodgeDuration += 0.5f;
                    DataManager.Instance.DodgeCooldown -= 3.0f;
                }
                break;
        }
        base.Upgrade();
    }
}
