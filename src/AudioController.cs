/*
 * The car's engine sound: each frame it sets the pitch of the car's AudioSource from the car's speed
 * in km/h, as CarControllerBasic does for the player's car.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

	public float carspeed;

	void Update () {
		carspeed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
		GetComponent<AudioSource>().pitch = carspeed / 30;
	}
}
