using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Basic soup puddle that persits for a few seconds
/// Does small damage with a damage cool down
/// </summary>
public class SoupPuddle : MonoBehaviour
{
    private float Damage;
    private float LifeSpan;
    [SerializeField] private Vector3 Size;

    /// <summary>
    /// One cycle lasts 0.2 plus 0.5 seconds, so a damage window opens every 0.7 seconds.
    /// </summary>
    private float Cooldown = .5f;
    private bool canDamage;
    // Enemies already hit in the open damage window
    private readonly List<Collider2D> hit = new List<Collider2D>();
    private float timeAlive;

    /// <summary>
    /// Not much to do here, spawns the puddle and hits stuff
    /// </summary>
    public void Init(float damage, float lifeSpan, Vector2 size, Vector2 spawnPoint)
    {
        Damage = damage;
        LifeSpan = lifeSpan;
        timeAlive = 0;
        transform.localScale = Size * size;
        transform.position = spawnPoint;

        // A pooled puddle that is reused starts another coroutine. The coroutines of a deactivated
        // object stop, so only the new one runs.
        StartCoroutine(DamageCooldown());
    }

    /// <summary>
    /// Checks if puddle should still exist
    /// </summary>
    private void Update()
    {
        if (timeAlive <= LifeSpan)
        {
            timeAlive += Time.deltaTime;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Enemy" && canDamage && !hit.Contains(other))
        {
            hit.Add(other);
            Vector3 pointA = Vector3.zero;
            pointA.x = other.transform.position.x - transform.position.x;
            pointA.y = other.transform.position.y - transform.position.y;
            pointA.Normalize();

            other.gameObject.GetComponent<Enemy>().ApplyDamage(Damage, pointA * .5f);
        }
    }

    // Cool down for weikly damage
    private IEnumerator DamageCooldown()
    {
        hit.Clear();
        canDamage = true;
        yield return new WaitForSeconds(.2f);
        canDamage = false;
        yield return new WaitForSeconds(Cooldown);
        StartCoroutine(DamageCooldown());
    }
}
