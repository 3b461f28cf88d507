using System.Collections.Generic;
using UnityEngine;

public class MovingPlatform : WizardBehaviour
{
    public List<Vector3> waypoints = new List<Vector3>();

    public int currentWaypointIndex;
    public float timeBetweenTargets = 1.0f;

    private float time;

    void Update()
    {
        // Lerp clamps t at 1, so the platform lands exactly on the target and the equality check
        // below succeeds. With 3 waypoints it loops 0, 1, 2, 0, taking timeBetweenTargets seconds
        // per leg.
        time += Time.deltaTime;

        // Keep moving towards the next target (waypoint).
        transform.position = Vector3.Lerp(waypoints[currentWaypointIndex], waypoints[(int)Mathf.Repeat(currentWaypointIndex + 1, waypoints.Count)], time / timeBetweenTargets);

        if (transform.position == waypoints[(int)Mathf.Repeat(currentWaypointIndex + 1, waypoints.Count)])
        {
            currentWaypointIndex++;

            // Set our waypoint index to our minimum or maximum value, depending on if we are wrapping around.
            currentWaypointIndex = (int)Mathf.Repeat(currentWaypointIndex, waypoints.Count);

            // Time past the end of a leg is discarded rather than carried into the next.
            time = 0.0f;
        }
    }


	/// <summary>
	/// Move our wizard along with us if he gets on our platform.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Parenting makes the player ride along. Exit returns the player to the scene root.
            other.transform.parent = transform;
        }
    }
    
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            other.transform.parent = null;
        }
    }
    
    void OnDrawGizmos()
    {
        // Draw a line between all of our waypoints.
        Gizmos.color = Color.red;
        
        for (int i = 0; i < waypoints.Count; i++)
        {
            Gizmos.DrawWireSphere(waypoints[i], 0.5f);
            Gizmos.DrawLine(waypoints[i], waypoints[(int)Mathf.Repeat(i + 1, waypoints.Count)]);
            Gizmos.DrawWireSphere(waypoints[i], 0.5f);
        }
    }
}
