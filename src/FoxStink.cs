using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Foxstink follows the player around and deals damage on a cooldown
/// </summary>
public class FoxStink : MonoBehaviour
{
    [SerializeField] private float Damage;
    private Vector2 Size;
    [SerializeField] private float Cooldown;

    private bool canDamage;
    // Enemies already hit in the open damage window
    private readonly List<Collider2D> hit = new List<Collider2D>();


    /// <summary>
    /// sets base stats
    /// </summary>
    public void Init(float damage, Vector2 size, Vector2 spawnPoint, float coolDown)
    {
        Damage = damage;

        Cooldown = coolDown;

        // The current localScale is saved as the base size. If Init is called twice, the scale
        // compounds.
        Size = transform.localScale;
        transform.localScale = Size * size;
        transform.position = spawnPoint;

        // Each Init call starts another coroutine chain, and each chain toggles the same canDamage
        // flag.
        StartCoroutine(DamageCooldown());
    }

    /// <summary>
    /// Updates position
    /// </summary>
    private void Update()
    {
        transform.position = LevelManager.Instance.GetPlayer().transform.position;
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // Enemies can only be damaged during the 0.2 second window at the start of each cooldown
        // cycle. Each enemy inside the trigger takes one hit in that window.
        if (collision.gameObject.tag == "Enemy" && canDamage && !hit.Contains(collision))
        {
            hit.Add(collision);
            Vector3 pointA = Vector3.zero;
            pointA.x = collision.transform.position.x - transform.position.x;
            pointA.y = collision.transform.position.y - transform.position.y;
            pointA.Normalize();

            collision.gameObject.GetComponent<Enemy>().ApplyDamage(Damage, pointA * .5f);
        }
    }

    // Cool down for weikly damage
    private IEnumerator DamageCooldown()
    {
        hit.Clear();
        canDamage = true;
        yield return new WaitForSeconds(.2f);
        // One cycle lasts 0.2 plus Cooldown seconds. For example, a Cooldown of 1 gives a damage
        // window every 1.2 seconds.
        canDamage = false;
        yield return new WaitForSeconds(Cooldown);
        StartCoroutine(DamageCooldown());
    }

    public void UpdateStats(float damage, Vector2 size, float coolDown)
    {
        Damage = damage;
        Cooldown = coolDown;
        // The new size is applied to the base saved in Init, so repeated updates replace the scale
        // rather than stack on it.
        transform.localScale = Size * size;
    }
}
