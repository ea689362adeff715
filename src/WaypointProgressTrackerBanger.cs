/*
 * Leads an AI car round the circuit. It holds the circuit's waypoints in order and the target
 * Transform that the car's own target field also points at. Each frame target stands on the current
 * waypoint; once the car is within reachDistance of it, the next waypoint becomes current, wrapping
 * round after the last. speed is the car's current speed from its Rigidbody. While disabled it does
 * nothing, so the car's target stays where it is.
 */
using UnityEngine;

public class WaypointProgressTrackerBanger : MonoBehaviour {

	public Transform[] waypoints;
	public Transform target;
	public float reachDistance = 10f;
	public int progressNum;
	public float speed;

	void Update () {
		speed = GetComponent<Rigidbody>().velocity.magnitude;

		if (Vector3.Distance(transform.position, waypoints[progressNum].position) < reachDistance)
		{
			progressNum = (progressNum + 1) % waypoints.Length;
		}

		target.position = waypoints[progressNum].position;
	}
}
