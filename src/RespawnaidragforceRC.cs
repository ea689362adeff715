/*
 * Turns a slow or stalled car toward the target of the WaypointProgressTrackerBanger on the same
 * object. Whenever the tracker's speed is at or below resetspeed, each frame rotates forward
 * toward that target by deltaTime × 2.25 radians. WaitStay applies one 1.25-rate step after
 * WaitSeconds.
 */
using UnityEngine;
using System.Collections;

public class RespawnaidragforceRC : MonoBehaviour {

		public WaypointProgressTrackerBanger ProgressTrack;
		
		public float speed = 1;
		
		public float resetspeed = 1;
		
		public float waypoint = 1;
		
		public WaypointProgressTrackerBanger speedcar;
		
		public float WaitSeconds;
		 
		
		
		
		void Start () {
		
		
		ProgressTrack = gameObject.GetComponent<WaypointProgressTrackerBanger>();
		
		speedcar = gameObject.GetComponent<WaypointProgressTrackerBanger>();
		
		}
		
		
	 IEnumerator WaitStay(){
		
		
		     yield return new WaitForSeconds(WaitSeconds);
		
		
		      Vector3 targetDir = ProgressTrack.target.position - transform.position;
			
			
			
			// The step size is equal to speed times frame time.
			
			float step = Time.deltaTime * 1.25f;
			
			
			
			Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0F);
			
			Debug.DrawRay(transform.position, newDir, Color.red);
			
			transform.rotation = Quaternion.LookRotation(newDir);
		
		
		}
		
		void Update () {
		
		// Fetched each frame so turning stops once speed rises above resetspeed.
		speed = gameObject.GetComponent<WaypointProgressTrackerBanger>().speed;
		
		
		if (speed <= resetspeed) {
		
		
		      // Includes vertical offset, so the car may tilt toward a higher or lower target.
		      Vector3 targetDir = ProgressTrack.target.position - transform.position;
			
			
			
			// The step size is equal to speed times frame time.
			
			float step = Time.deltaTime * 2.25f;
			
			
			
			// A magnitude delta of 0 keeps forward's length; only the angle changes, by up to 2.25
			// radians per second.
			Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0F);
			
			Debug.DrawRay(transform.position, newDir, Color.red);
			
			// Built around world up, so any roll is removed while the car is steered back.
			transform.rotation = Quaternion.LookRotation(newDir);
			
		}
		
		else{
		
			 
			speed = gameObject.GetComponent<WaypointProgressTrackerBanger>().speed;
		}
		   
		   
		
		}
		
		
		
	
}
