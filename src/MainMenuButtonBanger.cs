/*
 * On Awake, mutes all audio and hides the advert, canvas and fakegui objects. It then waits one
 * second, restores the volume and loads the scene "MainMenuBangerNEW".
 */
using UnityEngine;
using System.Collections;

public class MainMenuButtonBanger : MonoBehaviour 
{

	public GameObject canvas;

	public GameObject fakegui;

	public GameObject advert;


	void Awake()
	{	

		// AudioListener.volume is global, so every sound stays muted until the coroutine sets it
		// back to 1.
		AudioListener.volume = 0f;

		StartCoroutine(mainmenu());
	}


	void Update () 
	{

	}

	IEnumerator mainmenu ()
	{	
		advert.SetActive(false);

		canvas.SetActive(false);

		fakegui.SetActive(false);

		// WaitForSeconds uses scaled time, so a Time.timeScale of 0 keeps this wait from ending.
		yield return new WaitForSeconds (1F);

		AudioListener.volume = 1f;

		Application.LoadLevel("MainMenuBangerNEW");
	}

}
