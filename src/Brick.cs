/*
 * A pooled projectile launched once by impulse. It disappears when its lifespan runs out or on its
 * first enemy hit, and it swaps to FinalSprite when created at max level.
 */
using UnityEngine;

public class Brick : MonoBehaviour
{
    private float Damage;
    private float LifeSpan;
    [SerializeField] private Vector3 Size;
    [SerializeField] private float Speed;
    private Rigidbody2D Rb;
    private float timeAlive;
    private Vector2 force;
    [SerializeField] private Sprite FinalSprite;

    public void Init(float damage, float lifeSpan, Vector2 size, Vector2 spawnPoint, Vector2 direction, bool canUpgrade)
    {
        Damage = damage;
        LifeSpan = lifeSpan;
        timeAlive = 0;
        // The velocity is zeroed before the impulse so a reused object does not keep motion from
        // its last flight.
        Rb = GetComponent<Rigidbody2D>();
        Rb.velocity = Vector2.zero;
        // The serialized Size is the prefab's base scale, and the size argument multiplies it per
        // axis.
        transform.localScale = Size * size;
        transform.position = spawnPoint;
        force = direction * Speed;

        if (!canUpgrade)
        {
            GetComponent<SpriteRenderer>().sprite = FinalSprite;
        }
        Rb.AddForce(force, ForceMode2D.Impulse);
    }

    private void Update()
    {
        // The check uses <=, so the brick survives until the first frame after timeAlive passes
        // LifeSpan.
        if (timeAlive <= LifeSpan)
        {
            timeAlive += Time.deltaTime;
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
           // The launch force doubles as knockback, and the brick deactivates so it hits only one
           // enemy.
           other.gameObject.GetComponent<Enemy>().ApplyDamage(Damage, force);
            gameObject.SetActive(false);
        }
    }
}
