/*
 * A pooled sweep that stays centred on the player and turns TotalRotation degrees clockwise over
 * its lifespan, hurting every enemy it touches. Below the source attack's max level, Init reports
 * it to the source through SetDakiOnField.
 */
using UnityEngine;

public class Daki : MonoBehaviour
{
    private float Damage;
    private float LifeSpan;
    [SerializeField] private Vector3 Size;
    [SerializeField] private float TotalRotation;
    private float timeAlive;
    private Vector2 force;

    private ATT_MeatDaki source;

    public void Init(float damage, float lifeSpan, Vector2 size, float StartRot, ATT_MeatDaki attack)
    {
        source = attack;
        Damage = damage;
        LifeSpan = lifeSpan;
        timeAlive = 0;

        // StartRot sets the starting heading in degrees about the z axis.
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, StartRot));
        transform.localScale = Size * size;
        transform.position = LevelManager.Instance.GetPlayer().transform.position;

        // At max level the daki is not registered with the source attack.
        if(source.GetLevel() != source.GetMaxLevel())
            source.SetDakiOnField(gameObject);
    }

    private void Update()
    {
        if (timeAlive <= LifeSpan)
        {
            timeAlive += Time.deltaTime;
          
            // The degrees turned this frame are rate times frame time. With TotalRotation 360 and
            // LifeSpan 2 that is 180 degrees per second, so about 3 degrees in a 1/60 s frame.
            float newAngle = TotalRotation / LifeSpan * Time.deltaTime;
          
            transform.position = LevelManager.Instance.GetPlayer().transform.position;
            // The negative z rotation makes the sweep turn clockwise.
            transform.Rotate(new Vector3(0, 0, -newAngle));
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            // The knockback is the unnormalised offset from the centre to the enemy, so enemies
            // further out are pushed harder.
            force = other.transform.position - transform.position;
            other.gameObject.GetComponent<Enemy>().ApplyDamage(Damage, force);
        }
    }

}
