/*
 * Runs an intro from two frame timers: timermb picks which of three screens is active, and timerm
 * cycles seven cameras in 5-second steps. Update applies the screen flags before setting them, so
 * each screen change shows one frame late. With rebel set, screen 2 is never picked and
 * RebelMainMenu loads once timermb reaches 2.9 seconds.
 */
using UnityEngine;

public class Intro : MonoBehaviour {
	public float timerm;
	public float timermb;
	public Camera Camera1;
	public Camera Camera2;
	public Camera Camera3;
	public Camera Camera4;
	public Camera Camera5;
	public Camera Camera6;
	public Camera Camera7;
	public GameObject screen1;
	public GameObject screen2;
	public GameObject screen3;
	public GameObject loading;
	public bool screen1a;
	public bool screen2a;
	public bool screen3a;
	public bool rebel;
	public GameObject messageoff;
	public GameObject musicoff;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// With rebel set, messageoff and musicoff are also hidden on every frame while screen 1 is
		// up.
		if(screen1a == true)
		{
			if(rebel == true)
			{
				messageoff.SetActive(false);
				musicoff.SetActive(false);
			}
			screen1.SetActive(true);
			screen2.SetActive(false);
			screen3.SetActive(false);
		}
		if(timermb >= 2.9f && rebel == true)
		{
			Application.LoadLevel("RebelMainMenu");
		}
		if(screen2a == true)
		{
			screen1.SetActive(false);
			screen2.SetActive(true);
			screen3.SetActive(false);
		}
		if(screen3a == true)
		{
			screen1.SetActive(false);
			screen2.SetActive(false);
			screen3.SetActive(true);
		}
		// Both timers grow by the frame time, but only timerm is ever reset, so timermb keeps
		// rising and screen 3 stays once reached.
		timerm += Time.deltaTime;
		
		timermb += Time.deltaTime;
		if ( timermb >= 0 && timermb < 3)
		{
			screen1a = true;
			screen2a = false;
			screen3a = false;
		}
		// For example, timermb at 3.2 without rebel shows screen 2; from 10 seconds on, screen 3
		// takes over.
		if ( timermb >= 3 && timermb < 10 && rebel == false)
		{
			screen1a = false;
			screen2a = true;
			screen3a = false;
		}
		if ( timermb >= 10)
		{
			screen1a = false;
			screen2a = false;
			screen3a = true;
		}
		if(timerm >= 0 && timerm < 5)
		{
			Camera1.enabled = true;
			Camera2.enabled = false;
			Camera3.enabled = false;
			Camera4.enabled = false;
			Camera5.enabled = false;
			Camera6.enabled = false;
			Camera7.enabled = false;
		}
		if(timerm >=5 && timerm < 10)
		{
			Camera1.enabled = false;
			Camera2.enabled = true;
			Camera3.enabled = false;
			Camera4.enabled = false;
			Camera5.enabled = false;
			Camera6.enabled = false;
			Camera7.enabled = false;
		}
		if(timerm >=10 && timerm < 15)
		{
			Camera1.enabled = false;
			Camera2.enabled = false;
			Camera3.enabled = true;
			Camera4.enabled = false;
			Camera5.enabled = false;
			Camera6.enabled = false;
			Camera7.enabled = false;
		}
		if(timerm >=15 && timerm < 20)
		{
			Camera1.enabled = false;
			Camera2.enabled = false;
			Camera3.enabled = false;
			Camera4.enabled = true;
			Camera5.enabled = false;
			Camera6.enabled = false;
			Camera7.enabled = false;
		}
		if(timerm >=20 && timerm < 25)
		{
			Camera1.enabled = false;
			Camera2.enabled = false;
			Camera3.enabled = false;
			Camera4.enabled = false;
			Camera5.enabled = true;
			Camera6.enabled = false;
			Camera7.enabled = false;
		}
		if(timerm >=25 && timerm < 30)
		{
			Camera1.enabled = false;
			Camera2.enabled = false;
			Camera3.enabled = false;
			Camera4.enabled = false;
			Camera5.enabled = false;
			Camera6.enabled = true;
			Camera7.enabled = false;
		}
		// Camera7 is enabled on the frame timerm reaches 30. The reset to 5 hands the next frame
		// to Camera2, so after the first pass Camera1 is not used again.
		if(timerm >=30 && timerm < 35)
		{
			Camera1.enabled = false;
			Camera2.enabled = false;
			Camera3.enabled = false;
			Camera4.enabled = false;
			Camera5.enabled = false;
			Camera6.enabled = false;
			Camera7.enabled = true;
			timerm = 5;
		}
	}
	
	/// <summary>
	/// Activates the loading object first so it shows while BangersUnlimited2MainMenu loads.
	/// </summary>
	public void LoadMenu()
    {
		loading.SetActive(true);
		Application.LoadLevel ("BangersUnlimited2MainMenu");
	}
    public void LoadLoch()
    {
        Application.LoadLevel("lochgelly");
    }
}
