/*
 * Runs a smaller menu with two panels, main and options, switched by mainmenubt and optionsbt. It
 * also has loaders that store a wf value before changing scene, link buttons, and level buttons
 * that store 0 to 4 under "level". The three named-track loaders store wf 0, while rebel10 resets
 * the series values and picks a random scene.
 */
using UnityEngine;

public class MainMenuRebel : MonoBehaviour {

	public GameObject mainmenu;
	public GameObject options;
	public GameObject back1;

	// Use this for initialization
	void Start () 
	{

		mainmenu.SetActive (true);
		options.SetActive (false);

	}
	
	// Update is called once per frame
	void Update ()
	{


	}

	public void mainmenubt () 
	{

		mainmenu.SetActive (true);
		options.SetActive (false);

	}

	public void optionsbt () 
	{

		mainmenu.SetActive (false);
		options.SetActive (true);
		
	}

	public void loadskegness () 
	{
		
		// Stores wf 0 here, where rebel10 stores 5.
		PlayerPrefs.SetInt ("wf", 0);
		Application.LoadLevel ("RebelTarmacNew");
		
	}

	public void loadnorthampton () 
	{
		
		PlayerPrefs.SetInt ("wf", 0);
		Application.LoadLevel ("RebelNorthampton");
		
	}

	public void loadbuxton () 
	{
		
		PlayerPrefs.SetInt ("wf", 0);
		Application.LoadLevel ("RebelBuxton");
		
	}

	public void rebel10 () 
	{
		
		PlayerPrefs.SetInt ("complete", 0);
		PlayerPrefs.SetInt ("wf", 5);
		PlayerPrefs.SetFloat ("positionKey", 0f);
		PlayerPrefs.SetInt ("rebelraces", 0);
		// The int form of Random.Range excludes its upper bound, so the build index is 30, 31 or
		// 32.
		Application.LoadLevel (Random.Range(30, 33));
		
	}

	public void loadfacebook () 
	{
		
		Application.OpenURL ("https://www.facebook.com/groups/000000000000000/");
		
	}
	
	public void loadtwitter () 
	{
		
		Application.OpenURL ("https://twitter.com/Fennetec2016/");
		
	}
	
	public void loadstore () 
	{
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.fennetecproductions.bangersunlimited2");
		
	}

	public void level0()
	{
		
		// These are the same level setters as in MainMenuController; they store a value and load
		// nothing.
		PlayerPrefs.SetInt("level", 0);
		
	}
	
	public void level1()
	{
		
		PlayerPrefs.SetInt("level", 1);
		
	}
	
	public void level2()
	{
		
		PlayerPrefs.SetInt("level", 2);
		
	}
	
	public void level3()
	{
		
		PlayerPrefs.SetInt("level", 3);
		
	}
	
	public void level4()
	{
		
		PlayerPrefs.SetInt("level", 4);
		
	}

}
