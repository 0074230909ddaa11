/*
 * A pooled projectile that is launched once by impulse, rotated to rotAngle and deactivated after
 * LifeSpan seconds. It damages and knocks back every enemy it enters without stopping.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// Mostly just movement and damage
/// </summary>
public class Tear : MonoBehaviour
{
    private float Damage;
    private float LifeSpan;
    [SerializeField] private Vector3 Size;
    [SerializeField] private float Speed;
    private Rigidbody2D Rb;
    private float timeAlive;
    private Vector2 force;


    /// <summary>
    /// Spawn in and move!
    /// </summary>
    
    public void Init(float damage, float lifeSpan, Vector2 size, Vector2 spawnPoint, Vector2 direction, float rotAngle)
    {
        Damage = damage;
        LifeSpan = lifeSpan;
        timeAlive = 0;
        // The Rigidbody2D is fetched on every Init, and its velocity is cleared so a reused tear
        // starts still.
        Rb = GetComponent<Rigidbody2D>();
        Rb.velocity = Vector2.zero;
        transform.localScale = Size * size;
        transform.position = spawnPoint;
        // rotAngle is in degrees about the z axis.
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, rotAngle));
        // The force is kept after launch because it is also the knockback passed to enemies.
        force = direction * Speed;

        Rb.AddForce(force, ForceMode2D.Impulse);
    }

    /// <summary>
    /// Lifespans over time
    /// </summary>
    private void Update()
    {
        // With LifeSpan 2, the tear deactivates on the first frame after two seconds have passed.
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
            // The tear is not deactivated here, so one tear can hit several enemies.
            other.gameObject.GetComponent<Enemy>().ApplyDamage(Damage, force);
        }
    }
}
