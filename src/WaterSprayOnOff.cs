/*
 * Stops emission on the object named spray while this trigger touches a ground-tagged collider,
 * and restarts it on any exit.
 */
using UnityEngine;

public class WaterSprayOnOff : MonoBehaviour {

void OnTriggerStay( Collider theCollision  ) {
    if( theCollision.gameObject.tag == "ground" ) {
		GameObject.Find("spray").GetComponent< ParticleEmitter>().emit = false;
	} 
}
void OnTriggerExit (Collider other) {
	GameObject.Find("spray").GetComponent< ParticleEmitter>().emit = true;
}
}
