using UnityEngine;

public class RotateOverTime : MonoBehaviour
{

    [SerializeField] float RotateRate = 1;
    
    // Update is called once per frame
    void Update()
    {
        // Skips rotation while paused, since the step below is per frame and not scaled by time.
        if(Time.timeScale == 0)
        {
            return;
        }
        // Turns RotateRate degrees about z each frame, so speed depends on frame rate.
        this.transform.Rotate(new Vector3(0, 0, RotateRate));
    }
}
