/*
 * Stops emission on the object named spray2 while this trigger touches ground, and restarts it
 * whenever any collider leaves.
 */
using UnityEngine;

public class WaterSprayOnOff2 : MonoBehaviour {

void OnTriggerStay( Collider theCollision  ) {
    if( theCollision.gameObject.tag == "ground" ) {
		GameObject.Find("spray2").GetComponent< ParticleEmitter>().emit = false;
	} 
}
void OnTriggerExit (Collider other) {
	GameObject.Find("spray2").GetComponent< ParticleEmitter>().emit = true;
}
}
