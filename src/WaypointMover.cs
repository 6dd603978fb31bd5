using UnityEngine;

/// <summary>
/// Walks its object from waypoint to waypoint at speed, round and round, while it is enabled.
/// DamageManager disables it once the character is hit.
/// </summary>
public class WaypointMover : MonoBehaviour
{
    public Vector3[] waypoints;
    public float speed = 1.0f;
    int current;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, waypoints[current], speed * Time.deltaTime);
        if (transform.position == waypoints[current])
        {
            current = (current + 1) % waypoints.Length;
        }
    }
}
