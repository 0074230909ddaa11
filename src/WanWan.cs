/*
 * A pooled letter projectile is launched once by impulse and deactivated after LifeSpan. While
 * alive, its Letter object shuttles back and forth between two waypoints. Child colliders read its
 * damage and force through GetDamage and GetForce.
 */
using UnityEngine;

/// <summary>
/// All scripts attached should follow directions
/// </summary>
public class WanWan : MonoBehaviour
{
    private float Damage;
    private float LifeSpan;
    [SerializeField] private Vector3 Size;
    [SerializeField] private float Speed;
    [SerializeField] private GameObject Letter;

    [SerializeField] private Transform Waypoint1;
    [SerializeField] private Transform Waypoint2;
    [SerializeField] private float SpeedBetweenWPs;
    /// <summary>
    /// This distance decides when a waypoint counts as reached and the letter turns around.
    /// </summary>
    private float closeEnough = .1f;

    private Rigidbody2D Rb;
    private float timeAlive;
    private Vector2 force;
    /// <summary>
    /// This flag is not reset in Init, so a reused object resumes toward whichever waypoint it was
    /// heading for last.
    /// </summary>
    private bool goingTowardWP2;

    /// <summary>
    /// normal init, but some letters are not going to use waypoints
    /// </summary>
    public void Init(float damage, float lifeSpan, Vector2 size, Vector2 spawnPoint, Vector2 direction, float rotAngle)
    {
        Damage = damage;
        LifeSpan = lifeSpan;
        timeAlive = 0;
        Rb = GetComponent<Rigidbody2D>();
        Rb.velocity = Vector2.zero;
        transform.localScale = Size * size;
        transform.position = spawnPoint;

        force = direction * Speed;
        // The letter is snapped back to the root before the launch, so each flight starts its
        // shuttle from the spawn point.
        Letter.transform.position = transform.position;
        Rb.AddForce(force, ForceMode2D.Impulse);
    }

    private void Update()
    {
        if (timeAlive <= LifeSpan)
        {
            timeAlive += Time.deltaTime;

            if (goingTowardWP2)
            {
                // MoveTowards never overshoots. At SpeedBetweenWPs 2 the letter moves at most
                // about 0.033 units in a 1/60 s frame.
                Letter.transform.position = Vector3.MoveTowards(Letter.transform.position, Waypoint2.position, SpeedBetweenWPs * Time.deltaTime);

                // Within 0.1 units the direction flips, which makes the letter ping-pong between
                // the waypoints.
                if(Vector3.Distance(Letter.transform.position, Waypoint2.transform.position) <= closeEnough)
                {
                    goingTowardWP2 = false;
                }
            }
            else
            {
                Letter.transform.position = Vector3.MoveTowards(Letter.transform.position, Waypoint1.position, SpeedBetweenWPs * Time.deltaTime);

                if (Vector3.Distance(Letter.transform.position, Waypoint1.transform.position) <= closeEnough)
                {
                    goingTowardWP2 = true;
                }
            }
        }
        else
        {
            // The root is deactivated, so the letter and the hit detection on its child objects
            // are switched off with it.
            gameObject.SetActive(false);
        }
    }

    public float GetDamage()
    {
        return Damage;
    }

    public Vector2 GetForce()
    {
        // The launch force is handed to child hit detection and used as knockback.
        return force;
    }
}
