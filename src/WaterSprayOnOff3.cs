/*
 * Stops emission on the object named spray3 while this trigger touches ground, and restarts it
 * whenever any collider leaves.
 */
using UnityEngine;

public class WaterSprayOnOff3 : MonoBehaviour {

void OnTriggerStay( Collider theCollision  ) {
    if( theCollision.gameObject.tag == "ground" ) {
		GameObject.Find("spray3").GetComponent< ParticleEmitter>().emit = false;
	} 
}
void OnTriggerExit (Collider other) {
	GameObject.Find("spray3").GetComponent< ParticleEmitter>().emit = true;
}
}
