/*
 * Chooses the rendering camera. It shows the spectator view for the first three seconds, then the
 * saved choice among four cameras, which Camera() cycles and PlayerPrefs stores. Once the car is
 * wrecked, it shows the spectator or dad camera and blinks a wrecked message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;            // Required for using List<T>

public class swapCameras : MonoBehaviour {


public Camera Camera1;
public Camera Camera2;
public Camera Camera3;
public Camera Camera4;
public Camera spectatorcamera;
public Camera dad;
	public GameObject driver;
	public GameObject playercar;
	public bool swapped;
	public bool raceinprogress;
public bool bangers;
public GameObject wreckedmessage;
public GameObject buttons;
public float Cameranumber;

public bool message;
public bool letdadwin;

public bool pc;
public GameObject HUD;
public bool rebeltest;


	void Start () {
	HUD  = GameObject.Find ("Demo_UI");
	Application.targetFrameRate=30;
	// Setting swapped makes the first Update with no race in progress apply the saved camera,
	// which defaults to 2.
	swapped = true;
	Cameranumber = PlayerPrefs.GetFloat("camera", 2);
}
IEnumerator wreck()
{
	// Clearing message first means Update starts this coroutine only once each time message is set
	// true.
	message = false;
	buttons.SetActive (false);
		wreckedmessage.SetActive (true);
		yield return new WaitForSeconds(1);
		
		wreckedmessage.SetActive (false);
		yield return new WaitForSeconds(1);
		
		wreckedmessage.SetActive (true);
		yield return new WaitForSeconds(1);
		
		wreckedmessage.SetActive (false);
		yield return new WaitForSeconds(1);
		
		wreckedmessage.SetActive (true);
		yield return new WaitForSeconds(1);
		
		// Over five seconds the message shows three times, one second on and one second off.
		wreckedmessage.SetActive (false);
}
	
	void Update () {

		//spectator
		
		if (Time.timeSinceLevelLoad < 3){
			spectatorcamera.enabled = true;
			buttons.SetActive (false);
				}

		if (!raceinprogress && Time.timeSinceLevelLoad > 3 && !pc){
			spectatorcamera.enabled = false;
			buttons.SetActive (true);
		}

		// Pressing r sets pc, which stops later frames from re-showing the buttons and disabling
		// the spectator camera.
		if (Input.GetKey ("r")) {
			buttons.SetActive (false);
			HUD.SetActive (false);
			pc=true;
		}
		// In banger and rebel modes, raceinprogress follows the car's wrecked flag, so a wreck
		// stops the camera switching below.
		if (bangers){raceinprogress = playercar.GetComponent< CarControllerTest >().wrecked;}
		if (rebeltest){raceinprogress = playercar.GetComponent< CarControllerTest >().wrecked;}


		if (!raceinprogress) {
						// A camera is applied only when swapped is set, and the choice is saved.
						// Camera 1 hides the driver object, while cameras 2 to 4 show it.
						if (Cameranumber == 1 && swapped) {
								PlayerPrefs.SetFloat ("camera", Cameranumber);
								driver.SetActive (false);
								Camera1.enabled = true;
								Camera2.enabled = false;
								Camera3.enabled = false;
								Camera4.enabled = false;
								swapped = false;
						}
			
						if (Cameranumber == 2 && swapped) {
								PlayerPrefs.SetFloat ("camera", Cameranumber);
								driver.SetActive (true);
								Camera2.enabled = true;
								Camera1.enabled = false;
								Camera3.enabled = false;
								Camera4.enabled = false;
								swapped = false;
						}
			
						if (Cameranumber == 3 && swapped) {
								PlayerPrefs.SetFloat ("camera", Cameranumber);
								driver.SetActive (true);
								Camera3.enabled = true;
								Camera2.enabled = false;
								Camera1.enabled = false;
								Camera4.enabled = false;
								swapped = false;
						}
						if (Cameranumber == 4 && swapped) {
								PlayerPrefs.SetFloat ("camera", Cameranumber);
								driver.SetActive (true);
								Camera4.enabled = true;
								Camera3.enabled = false;
								Camera2.enabled = false;
								Camera1.enabled = false;
								swapped = false;
						}
						// Pressing past camera 4 wraps: the value becomes 1 here, and because
						// swapped is still true, camera 1 is applied on the next frame.
						if (Cameranumber == 5) {
								Cameranumber = 1;
						}
				}
if (raceinprogress && message) {
	if (!letdadwin){
		spectatorcamera.enabled = true;
	StartCoroutine (wreck ());}
			if (letdadwin){
				dad.enabled = true;
				StartCoroutine (wreck ());}
		}	
	
	}
	
	public void Camera ()
	{
		Cameranumber++;
		swapped = true;
	}

}
