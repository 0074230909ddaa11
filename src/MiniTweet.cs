/*
 * Orbits a pooled tweet around a waypoint object at radius rotationRad, damaging and knocking back
 * enemies it touches.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class MiniTweet : MonoBehaviour
{
    [SerializeField] private float Speed;
    [SerializeField] private Vector3 Size;
    private float Damage;

    [SerializeField] private float rotationRad = 2f;
    [SerializeField] private float angleSpeed = 2f;

    /// <summary>
    /// The angle is in radians, even though the reset check below converts 360 degrees.
    /// </summary>
    private float posX, posY, angle = 0f;

    private GameObject targetPoint;

    public void Init(float damage, Vector2 size, WayPointSpawner waypoints, Vector3 startPos)
    {
        Damage = damage;

        transform.localScale = Size * size;
        transform.position = startPos;

        // Only the waypoint spawner's transform is kept; its position is read every frame, so the
        // orbit moves with it.
        targetPoint = waypoints.gameObject;
    }

    /// <summary>
    /// Rotates around the player
    /// /// </summary>
    private void Update()
    {
        // The orbit point is the centre plus (cos angle, sin angle) times the radius.
        posX = targetPoint.transform.position.x + Mathf.Cos(angle) * rotationRad;
        posY = targetPoint.transform.position.y + Mathf.Sin(angle) * rotationRad;

        // This point lies one unit further out along the same radius, and the offset to it sets
        // the facing.
        float rotX = posX + Mathf.Cos(angle);
        float rotY = posY + Mathf.Sin(angle);

        Vector3 currentPos = transform.position;
        Vector3 targetPos = new Vector3(rotX, rotY, 0);
        targetPos.z = currentPos.z;

        Vector3 dis = targetPos - currentPos;

        // Turning the offset by -90 degrees and using it as the up axis in LookRotation aims the
        // sprite sideways to the radius.
        Vector3 dir = Quaternion.Euler(0f, 0f, -90f) * dis;
        Quaternion rot = Quaternion.LookRotation(Vector3.forward, dir);

        // RotateTowards turns at most 10 degrees per frame, so sharp changes in heading are eased.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, rot, 10 /* rotate speed */);
        transform.Translate(Vector3.right * 10, Space.Self);
        transform.position = new Vector2(posX, posY);

        // Subtracting from the angle moves the tweet clockwise. With angleSpeed 2, one turn (2π)
        // takes about 3.14 seconds.
        angle -= Time.deltaTime * angleSpeed;

        // Reset angle after 360
        if (angle <= -360 * Mathf.Deg2Rad)
        {
            // At -2π the angle is snapped back to 0, which is the same point on the circle.
            angle = 0;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            Vector3 pointA = Vector3.zero;
            pointA.x = other.transform.position.x - transform.position.x;
            pointA.y = other.transform.position.y - transform.position.y;
            pointA.Normalize();

            // The knockback direction runs from the tweet to the enemy, normalised and scaled to
            // length 3.
            other.gameObject.GetComponent<Enemy>().ApplyDamage(Damage, pointA * 3f);
        }
    }





}
