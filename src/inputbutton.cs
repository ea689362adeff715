/*
 * UI button handlers write steering and throttle values into the car's CarControllerBasic, which
 * is found in Start. They show box from a steer call until NoSteer, and restart reloads the
 * current level.
 */
using UnityEngine;

public class inputbutton : MonoBehaviour {
	
public GameObject box;
public GameObject car;
private CarControllerBasic CarControllerBasic;
private CarSteer CarSteer;
	
	// Use this for initialization
	void Start () {
			this.CarControllerBasic = car.GetComponent<CarControllerBasic>();
	}
	
	public void SteerRight() {
			this.CarControllerBasic.steerinput = 1;
			box.SetActive (true);
	}
	public void SteerLeft() {
			box.SetActive (true);
			this.CarControllerBasic.steerinput = -1;
	}
	public void NoSteer() {
			box.SetActive (false);
			this.CarControllerBasic.steerinput = 0;
	}
	public void Acelerate() {
			this.CarControllerBasic.inputgasbrake = 5;
	}
	
	public void noAcelerate() {
			this.CarControllerBasic.inputgasbrake = -2;
	}
	
	public void restart() {
		Application.LoadLevel(Application.loadedLevel);
	}
}
