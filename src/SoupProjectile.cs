/*
 * A pooled soup can flies out on an impulse for a random 0.5 to 3 seconds, damaging enemies it
 * passes through. When that time ends, it takes a SoupPuddle from the pool at its own position and
 * scale, hands it the damage and the LifeSpan, and deactivates.
 */
using Unity.Jobs;
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class SoupProjectile : MonoBehaviour
{
    private float Damage;
    private float LifeSpan;
    [SerializeField] private Vector3 Size;
    [SerializeField] private float Speed;
    private Rigidbody2D Rb;
    private float timeAlive;
    private Vector2 force;
    /// <summary>
    /// This random flight time, not LifeSpan, decides when the can lands.
    /// </summary>
    private float RandomLifeSpan;
    [SerializeField] private GameObject SoupObject;

    /// <summary>
    /// Gives it the coordinates to spawn in
    /// /// </summary>
    public void Init(float damage, float lifeSpan, Vector2 size, Vector2 spawnPoint, Vector2 direction, float faceDir)
    {
        Damage = damage;
        LifeSpan = lifeSpan;
        // Random.Range with floats can return any value from 0.5 to 3, both ends included.
        RandomLifeSpan = Random.Range(.5f, 3f);
        timeAlive = 0;
        Rb = GetComponent<Rigidbody2D>();
        Rb.velocity = Vector2.zero;
        // faceDir is in degrees, so the can is rotated to match its launch angle.
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, faceDir));
        transform.localScale = Size * size;
        transform.position = spawnPoint;

        force = direction * Speed;

        // The impulse is applied once; after that the Rigidbody2D alone carries the can.
        Rb.AddForce(force, ForceMode2D.Impulse);
    }

    /// <summary>
    /// Checks timer
    /// /// </summary>
    private void Update()
    {
        if (timeAlive <= RandomLifeSpan)
        {
            timeAlive += Time.deltaTime;
        }
        else
        {
            // The puddle receives the full LifeSpan as its own duration, and the can's current
            // scale as its size multiplier.
            PoolManager.Get(SoupObject).GetComponent<SoupPuddle>().Init(Damage, LifeSpan, transform.localScale, transform.position);

            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            // The can stays active after a hit, so it can damage several enemies in one flight.
            other.gameObject.GetComponent<Enemy>().ApplyDamage(Damage, force);

        }
    }
}
