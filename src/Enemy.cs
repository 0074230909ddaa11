using UnityEngine;

/// <summary>
/// Chases the player, takes damage from the attacks, and on death counts for the score and the
/// wave and may drop an egg.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class Enemy : MonoBehaviour
{
    [SerializeField] private float MaxHealth = 10;
    [SerializeField] private int ContactDamage = 1;
    [SerializeField] private float Speed = 1;
    [SerializeField] private float ScoreValue = 10;

    // Chance in percent that an egg drops, before DataManager.EggSpawnBonus
    [SerializeField] private int EggDropChance = 10;
    [SerializeField] private GameObject EggPrefab;

    private float Health;

    // A pooled enemy starts at full health each time it is taken again
    private void OnEnable()
    {
        Health = MaxHealth;
    }

    private void Update()
    {
        Player player = LevelManager.Instance.GetPlayer();
        if (player == null)
            return;

        transform.position = Vector3.MoveTowards(transform.position, player.transform.position, Speed * Time.deltaTime);
    }

    public int GetDamage()
    {
        return ContactDamage;
    }

    public void ApplyDamage(float damage, Vector2 force)
    {
        Health -= damage;
        DataManager.Instance.DamageInflicted += damage;
        GetComponent<Rigidbody2D>().AddForce(force, ForceMode2D.Impulse);

        if (Health <= 0)
            Die();
    }

    private void Die()
    {
        // Back to the pool
        gameObject.SetActive(false);

        DataManager.Instance.Score += ScoreValue;
        DataManager.Instance.scoreChange?.Invoke();

        WaveManager.Instance.EnemiesLeft--;
        WaveManager.Instance.EnemyDeathCount++;

        if (Random.Range(0, 100) < EggDropChance + DataManager.Instance.EggSpawnBonus)
            PoolManager.Get(EggPrefab).GetComponent<HealthPickUp>().Init(transform.position);
    }
}
