using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one pool of instances per prefab, so projectiles, enemies and eggs are reused once they
/// deactivate themselves.
/// </summary>
public static class PoolManager
{
    private static Dictionary<GameObject, List<GameObject>> Pools = new Dictionary<GameObject, List<GameObject>>();

    /// <summary>
    /// Returns an active instance of the prefab, reusing a deactivated one when there is one.
    /// </summary>
    public static GameObject Get(GameObject prefab)
    {
        if (!Pools.TryGetValue(prefab, out List<GameObject> pool))
        {
            pool = new List<GameObject>();
            Pools[prefab] = pool;
        }

        foreach (GameObject pooled in pool)
        {
            // Destroyed instances compare equal to null and are skipped.
            if (pooled != null && !pooled.activeSelf)
            {
                pooled.SetActive(true);
                return pooled;
            }
        }

        GameObject created = Object.Instantiate(prefab);
        pool.Add(created);
        return created;
    }

    /// <summary>
    /// Forgets every pool, since their objects go with the old scene.
    /// </summary>
    public static void EmptyPoolsOnLevelChange()
    {
        Pools.Clear();
    }
}
