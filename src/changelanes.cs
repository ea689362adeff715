/*
 * Moves a waypoint onto the green marker after a Player1-tagged collider enters this trigger, or
 * onto the red marker after a Player2-tagged one. The move repeats every frame.
 */
using UnityEngine;

public class changelanes : MonoBehaviour {

public Transform waypoint;
public Transform red;
public Transform green;

public bool touch1;
public bool touch2;

void start () {
	
	}

public void Update () {
	
	  if (touch1 == true) {
	  		waypoint.transform.position =  green.transform.position;
			}
 
	  if (touch2 == true) {
	  		waypoint.transform.position =  red.transform.position;
			}
	}

void OnTriggerEnter (Collider side)
{
	if ((side.GetComponent<Collider>()).tag=="Player1") {
		touch1 = true;
		touch2 = false;
}
	
	if ((side.GetComponent<Collider>()).tag=="Player2") {
		touch2 = true;
		touch1 = false;
}
}
}
