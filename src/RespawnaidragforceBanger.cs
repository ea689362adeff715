/*
 * Turns a slow or stalled car toward its waypoint tracker's current target. Each frame it reads
 * the speed from the WaypointProgressTrackerBanger on the same object. While that speed is at or
 * below resetspeed, it rotates the car's forward toward the target by at most 2.25 radians per
 * second. WaitStay performs a single smaller turn step after waiting WaitSeconds.
 */
using UnityEngine;
using System.Collections;

public class RespawnaidragforceBanger : MonoBehaviour {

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
		
		// Read fresh each frame so the turn stops as soon as the tracker reports a speed above
		// resetspeed.
		speed = gameObject.GetComponent<WaypointProgressTrackerBanger>().speed;
		
		
		if (speed <= resetspeed) {
		
		
		      // The direction includes the height difference, so the car can also pitch toward the
		      // target.
		      Vector3 targetDir = ProgressTrack.target.position - transform.position;
			
			
			
			// The step size is equal to speed times frame time.
			
			float step = Time.deltaTime * 2.25f;
			
			
			
			// The step is an angle in radians; at 60 frames per second it is about 0.0375, roughly
			// 2 degrees per frame. A magnitude delta of 0 keeps forward's unit length.
			Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0F);
			
			Debug.DrawRay(transform.position, newDir, Color.red);
			
			// LookRotation uses world up, so the car's roll is reset while it is turned.
			transform.rotation = Quaternion.LookRotation(newDir);
			
		}
		
		else{
		
			 
			speed = gameObject.GetComponent<WaypointProgressTrackerBanger>().speed;
		}
		   
		   
		
		}
		
		
		
	
}
