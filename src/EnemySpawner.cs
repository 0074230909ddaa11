using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns the wave's enemies around the player, out of its immediate reach, until the wave has
/// spawned them all.
/// </summary>
public class EnemySpawner : MonoBehaviour
{
    // Index 0 spawns from the first wave, higher ones as WaveManager unlocks them
    [SerializeField] private List<GameObject> EnemyPrefabs = new List<GameObject>();
    [SerializeField] private float SpawnDistance = 7f;
    [SerializeField] private float SpawnInterval = .5f;

    private float timer;

    void Update()
    {
        WaveManager waves = WaveManager.Instance;
        Player player = LevelManager.Instance.GetPlayer();
        timer += Time.deltaTime;

        if (player == null || waves.CurrentSpawnableEnemyCount <= 0 || timer < SpawnInterval)
            return;

        timer = 0;
        float angle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        Vector2 offset = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * SpawnDistance;
        int type = Random.Range(0, Mathf.Min(waves.MaxIndexOfSpawnableEnemies, EnemyPrefabs.Count - 1) + 1);

        GameObject enemy = PoolManager.Get(EnemyPrefabs[type]);
        enemy.transform.position = (Vector2)player.transform.position + offset;

        waves.CurrentSpawnableEnemyCount--;
        waves.EnemiesLeft++;
        waves.isWaveActive = true;
    }
}
