/*
 * Fades a dust effect each physics step by setting its material colour's alpha from the human
 * car's CarControllerVelrotia values: sideways slide drives corner dust, and forward speed drives
 * straight dust.
 */
using UnityEngine;

public class dustscript : MonoBehaviour {
public float fade;
public GameObject humancar;
private CarControllerVelrotia CarControllerVelrotia;

public bool straightdirt;
public bool cornerdirt;

public WheelCollider wheelCollider;

public float slideSpeed;
public WheelHit correspondingGroundHit;


void FixedUpdate () {

		if (cornerdirt) {
			fade = humancar.GetComponent< CarControllerVelrotia >().slideSpeed * 3;
			var cornercolour = GetComponent<Renderer>().material.color;
			
			cornercolour.a = fade;
			
			GetComponent<Renderer>().material.SetColor("_Color", cornercolour);
			
			wheelCollider.GetGroundHit(out correspondingGroundHit);
			
			slideSpeed = Mathf.Abs(correspondingGroundHit.sidewaysSlip);
		}

		if (straightdirt) {
			// Speed is divided by 25, so a speed of 12.5 gives alpha 0.5 and a speed of 25 gives
			// full opacity.
			fade = humancar.GetComponent< CarControllerVelrotia >().speed/25;
			var straightcolour = GetComponent<Renderer>().material.color;

			straightcolour.a = fade;

			GetComponent<Renderer>().material.SetColor("_Color", straightcolour);
			}
}
}
