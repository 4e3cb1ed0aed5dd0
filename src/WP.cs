/*
 * Draws editor gizmo lines from this waypoint to each non-null entry in next_wps. The magenta
 * lines are raised 0.2 units above both points so they stay visible over the ground.
 */
using System.Collections.Generic;
using UnityEngine;

public class WP : MonoBehaviour
{
    public List<Transform> next_wps;
    public GameObject wpPrefab;
    public Transform prev_wps;

    private void OnDrawGizmos()
    {
        foreach (Transform next_wp in next_wps)
        {
            if (next_wp != null)
            {
                Gizmos.color = Color.magenta;
                Gizmos.DrawLine(new Vector3(transform.position.x, transform.position.y + .2f, transform.position.z), new Vector3(next_wp.position.x, next_wp.position.y + .2f, next_wp.position.z));
            }
        }
    }
}
