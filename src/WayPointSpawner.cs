/*
 * Keeps a spawner object centred on the player and holds its waypoint objects and settings;
 * Waypoint only stores an index and angle given through its setters. Init records the count and
 * distance and snaps to the player, and Update then follows the player each frame while one
 * exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class Waypoint : MonoBehaviour
{
    [SerializeField] int IndexNum;
    [SerializeField] float angle;


    public void SetIndex(int index)
    {
        IndexNum = index;
    }

    public void SetAngle(float a)
    {
        angle = a;
    }
}

public class WayPointSpawner : MonoBehaviour
{
    public GameObject Waypoint;

    [SerializeField] List<GameObject> WayPointContainer = new List<GameObject>();
    int NumWaypoints;
    float DistanceFromParent;
    
    public void Init(int numOfWaypoints = 2, float distFromParent = 1)
    {
        NumWaypoints = numOfWaypoints;
        DistanceFromParent = distFromParent;
        // Snapping here puts the spawner on the player before the first Update.
        transform.position = LevelManager.Instance.GetPlayer().transform.position;
    }

    private void Update()
    {
        if (LevelManager.Instance.GetPlayer())
        {
            transform.position = LevelManager.Instance.GetPlayer().transform.position;
        }
    }

    public List<GameObject> GetWaypointList()
    {
        return WayPointContainer;
    }

    public int GetTotalWaypoints()
    {
        // Returns the count given to Init, not the size of WayPointContainer.
        return NumWaypoints;
    }
}
