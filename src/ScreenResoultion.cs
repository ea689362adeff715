/*
 * Sets the main camera's field of view from the aspect ratio computed at start: above 1.7 (16:9 is
 * about 1.78) gives 47, otherwise 60 (4:3 is about 1.33).
 */
using UnityEngine;

public class ScreenResoultion : MonoBehaviour {

public float width;
public float height;
public float ratio;
public bool widescreen;
public bool standard;

	// Use this for initialization
	void Start () {

width =	Screen.currentResolution.width;
		height = Screen.currentResolution.height;
		ratio = width / height;
	}
	
	// Update is called once per frame
	void Update () {
	if (ratio >1.7) {
		widescreen=true;

						}
		else{

			standard=true;

		}
					

	if(widescreen)
	{
			Camera.main.fieldOfView= 47f;

	}


	if(standard)
	{
			Camera.main.fieldOfView= 60f;


	}
	}
}
