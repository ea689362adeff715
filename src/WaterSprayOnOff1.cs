/*
 * Stops emission on the object named spray1 while this trigger touches ground, and restarts it
 * whenever any collider leaves.
 */
using UnityEngine;

public class WaterSprayOnOff1 : MonoBehaviour {

void OnTriggerStay( Collider theCollision  ) {
    if( theCollision.gameObject.tag == "ground" ) {
		GameObject.Find("spray1").GetComponent< ParticleEmitter>().emit = false;
	} 
}
void OnTriggerExit (Collider other) {
	GameObject.Find("spray1").GetComponent< ParticleEmitter>().emit = true;
}
}
