/*
 * Lets colliders on a WanWan's children deal damage, using the damage and force of the nearest
 * WanWan found from this object upward.
 */
using UnityEngine;

public class HitDetectionForChildren : MonoBehaviour
{

    private WanWan parentObject_WANWAN;

    // Start is called before the first frame update
    void Start()
    {
        // GetComponentInParent also checks this object first, then its parents.
        parentObject_WANWAN = GetComponentInParent<WanWan>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            collision.gameObject.GetComponent<Enemy>().ApplyDamage(parentObject_WANWAN.GetDamage(), parentObject_WANWAN.GetForce());
        }
    }
}
