using UnityEngine;
using Interfaces;

/// <summary>
/// PickUp script that heals the player
/// </summary>
public class HealthPickUp : MonoBehaviour
{
    [SerializeField]
    private float LifeSpan = 0.0f;

    [SerializeField]
    private int HealAmount = 0;

    private float timeAlive;

    //do some initalisation on birth
    public void Init(Vector3 pos)
    {
        // Resets the timer so a reactivated object gets its full LifeSpan again.
        transform.position = pos;
        timeAlive = 0;
    }

    private void Update()
    {
        // Scaled time, so the lifespan pauses with Time.timeScale 0; a LifeSpan of 0 deactivates
        // it on the first Update.
        timeAlive += Time.deltaTime;

        //kill the object after a certain amount of time
        if (timeAlive >= LifeSpan)
        {
            gameObject.SetActive(false);
        }
    }

    //heal the player by the pick-up amount plus any bonus
    private void HealPlayer()
    {
        // The bonus is added to the base amount; e.g. 10 plus a bonus of 5 heals 15.
        DataManager.Instance.HealPlayer(HealAmount + DataManager.Instance.HealGainBonus);
    }

    //on trigger
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //find out who triggered me
        if (collision.gameObject.tag == "Player")
        {
            // Only objects tagged Player get here; the heal is sent before the pickup deactivates.
            HealPlayer();
            gameObject.SetActive(false);
        }
    }
}
