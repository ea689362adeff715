/*
 * Drives a single-scene menu by switching panel GameObjects on and off: each public method, meant
 * for a button, shows one panel and hides the rest, or else stores a choice in PlayerPrefs or
 * loads a scene. Update runs every frame to step through the instruction pages, blink a prompt
 * until the instructions have been read, and hide the whole canvas for half a second after most
 * panel switches. The instruction pages rely on InstructionNext and Update taking turns: the
 * button raises instructionnumber and sets swapped, and the next frame shows the matching page
 * once. Many scene loads write "wf" first, so its last value is what is saved when the new scene
 * starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {

	//Enter the corresponding GameObjects to each screen
	public GameObject canvas;
	public GameObject instructions;
	public GameObject survival;
	/// <summary>
	/// instructions1 to instructions4 are the pages that Update shows one at a time; back1 and
	/// next1 are switched along with them, and back1 is shown only on the last step.
	/// </summary>
	public GameObject instructions1;
	public GameObject instructions2;
	public GameObject instructions3;
	public GameObject instructions4;
	public GameObject back1;
	public GameObject next1;
	public GameObject mainmenubuttons;
	public GameObject options;
	public GameObject career;
	public GameObject worldfinalmenu;
	public GameObject letdadwinmenu;
	/// <summary>
	/// Hidden while the instructions or letdadwin panel is open, and shown again only by back.
	/// </summary>
	public GameObject car;
	/// <summary>
	/// Blinks while the stored instructions flag is below 2; see Update.
	/// </summary>
	public GameObject flashobj;
	public GameObject gamecompletemenu;
	public GameObject extras;
	/// <summary>
	/// Hidden on every frame once the stored instructions flag is above 1.
	/// </summary>
	public GameObject instructionstext;

	/// <summary>
	/// Seconds since the scene started or since the last panel switch that reset it; the canvas
	/// stays hidden while this is under 0.5.
	/// </summary>
	public float time;
	/// <summary>
	/// Blink timer that runs from 0 to just past 1.5 before it resets.
	/// </summary>
	public float flash;
	/// <summary>
	/// Current instruction step, 1 to 5, and 6 wraps back to 1. It is a float compared with exact
	/// whole numbers, which works because it only ever gains 1 or is set to 1.
	/// </summary>
	public float instructionnumber;
	/// <summary>
	/// Set by InstructionNext and cleared by Update once it has shown the page for the new step, so
	/// steps 2 to 5 are applied once per press.
	/// </summary>
	public bool swapped;
	/// <summary>
	/// Copy of the stored "instructions" flag, refreshed every frame; it is 0 until the last step
	/// writes 2.
	/// </summary>
	public float instructionsread;

	public bool onoff = true;

	// Use this for initialization
	void Start () 
	{

		//When the app opens up the main menu comes up.
		instructionnumber = 1f;
		// Step 1 makes the first Update show page 1 with next1 visible and back1 hidden.
		mainmenubuttons.SetActive (true);
		career.SetActive (false);
		worldfinalmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);

	}

	void Update()
	{
		// Read at the start of every frame, so the write made by the final step later in this
		// method takes effect on the following frame.
		instructionsread = PlayerPrefs.GetInt ("instructions", 0);
	
		//A timer for the main menu so the app loads the actual main menu after.
		time += Time.deltaTime;

		// A flag above 1 means the pages were read to the end.
		if (instructionsread > 1f) {
			instructionstext.SetActive(false);
		}

		// Blink cycle: flash climbs only while the flag is under 2, flashobj shows once flash
		// passes 1, and flash resets after 1.5, so the object is hidden for about a second and
		// then shown for half a second. At 60 frames per second, flash passes 1 after about 61
		// frames and 1.5 after about 91, and that last frame still shows the object before the
		// reset. Once the flag reaches 2, flash stops moving, so flashobj keeps the state its last
		// value gives.
		if (instructionsread < 2f) {
			flash += Time.deltaTime;
		}

		if (flash > 1f) {
			flashobj.SetActive(true);
		} else {
			flashobj.SetActive (false);
		}

		if (flash > 1.5f) {
			flash = 0f;
		}

		
		//To be used when player click next for an instruction screen.
	if (instructionnumber == 1f) {
			// Step 1 does not check swapped, so it is applied again on every frame while the step
			// is 1, and it clears any leftover swapped. It is the only step that turns next1 on.
			back1.SetActive (false);
			next1.SetActive (true);
			instructions1.SetActive (true);
			instructions2.SetActive (false);
			instructions3.SetActive (false);
			instructions4.SetActive (false);
			swapped = false;
		}
		// Steps 2 to 4 run only on the frame after a press; each shows its own page and leaves
		// next1 as step 1 set it.
		if (instructionnumber == 2f && swapped) {
			back1.SetActive (false);
			instructions1.SetActive (false);
			instructions2.SetActive (true);
			instructions3.SetActive (false);
			instructions4.SetActive (false);
			swapped = false;
		}
		if (instructionnumber == 3f && swapped) {
			back1.SetActive (false);
			instructions1.SetActive (false);
			instructions2.SetActive (false);
			instructions3.SetActive (true);
			instructions4.SetActive (false);
			swapped = false;
		}
		if (instructionnumber == 4f && swapped) {
			back1.SetActive (false);
			instructions1.SetActive (false);
			instructions2.SetActive (false);
			instructions3.SetActive (false);
			instructions4.SetActive (true);
			swapped = false;
		}
		// Step 5 hides every page and next1, shows back1 and stores 2 under "instructions". On the
		// next frame that stored value hides instructionstext and stops the blink.
		if (instructionnumber == 5f && swapped) {
			back1.SetActive (true);
			next1.SetActive (false);
			instructions1.SetActive (false);
			instructions2.SetActive (false);
			instructions3.SetActive (false);
			instructions4.SetActive (false);
			swapped = false;
			PlayerPrefs.SetInt("instructions", 2);
		}
		// A press past step 5 wraps back to step 1, and the step-1 block then runs on the
		// following frame.
		if (instructionnumber == 6f) {
			instructionnumber = 1f;
			swapped = false;
		}

		// Each method that sets time to 0 gets a half-second window with the canvas hidden,
		// counted by the Time.deltaTime sum above.
		if (time < 0.5f) {
			canvas.SetActive (false);
		} else {
			canvas.SetActive (true);		
		}
				
	}

	public void Worldfinalmenu () 
	{
		
		// Resetting time restarts the half-second canvas hide in Update; Career, Survival,
		// Settings, Instructions, letdadwin and back reset it the same way.
		time = 0f;
		survival.SetActive (false);
		options.SetActive (false);
		mainmenubuttons.SetActive (false);
		letdadwinmenu.SetActive (false);
		worldfinalmenu.SetActive (true);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);
		
	}

	public void Career () 
	{
		
		time = 0f;
		//These are here so the onclick gets called again for the video.
		onoff = false;
		onoff = true;
		// wf 0 is also stored by Survival and letdadwin, so the plain track loaders that follow
		// keep 0 unless a wf loader writes 1.
		PlayerPrefs.SetInt ("wf", 0);
		survival.SetActive (false);
		career.SetActive (true);
		letdadwinmenu.SetActive (false);
		mainmenubuttons.SetActive (false);
		worldfinalmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);
		
	}

	public void Survival () 
	{
		
		time = 0f;
		//These are here so the onclick gets called again for the video.
		onoff = false;
		onoff = true;
		PlayerPrefs.SetInt ("wf", 0);
		survival.SetActive (true);
		career.SetActive (false);
		letdadwinmenu.SetActive (false);
		mainmenubuttons.SetActive (false);
		worldfinalmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);
		
	}

	public void Settings () 
	{

		time = 0f;
		career.SetActive (false);
		survival.SetActive (false);
		mainmenubuttons.SetActive (false);
		letdadwinmenu.SetActive (false);
		worldfinalmenu.SetActive (false);
		options.SetActive (true);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);

	}

	/// <summary>
	/// Opens the instructions without changing instructionnumber, so the pages pick up at the
	/// current step; only back resets it to 1.
	/// </summary>
	public void Instructions () 
	{
		
		time = 0f;
		survival.SetActive (false);
		back1.SetActive (false);
		career.SetActive (false);
		letdadwinmenu.SetActive (false);
		mainmenubuttons.SetActive (false);
		worldfinalmenu.SetActive (false);
		instructions.SetActive (true);
		car.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);
		
	}

	public void letdadwin () 
	{

		time = 0f;
		PlayerPrefs.SetInt ("wf", 0);
		survival.SetActive (false);
		back1.SetActive (false);
		career.SetActive (false);
		letdadwinmenu.SetActive (true);
		mainmenubuttons.SetActive (false);
		worldfinalmenu.SetActive (false);
		instructions.SetActive (false);
		car.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);

	}

	/// <summary>
	/// The only method that shows car again and sets the instruction step back to 1.
	/// </summary>
	public void back () 
	{

		time = 0f;
		instructionnumber = 1f;
		survival.SetActive (false);
		career.SetActive (false);
		mainmenubuttons.SetActive (true);
		worldfinalmenu.SetActive (false);
		instructions.SetActive (false);
		letdadwinmenu.SetActive (false);
		car.SetActive (true);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);

	}

	public void mainmenu()
	{

		// Unlike back, this leaves time, instructionnumber, car and instructions alone, so no
		// half-second canvas hide follows; gamecompletemenuscreen and extrasmenu behave the same
		// way.
		mainmenubuttons.SetActive (true);
		survival.SetActive (false);
		career.SetActive (false);
		worldfinalmenu.SetActive (false);
		letdadwinmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);

	}

	public void gamecompletemenuscreen()
	{
		
		mainmenubuttons.SetActive (false);
		survival.SetActive (false);
		career.SetActive (false);
		worldfinalmenu.SetActive (false);
		letdadwinmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (true);
		extras.SetActive (false);
		
	}

	public void extrasmenu()
	{
		
		mainmenubuttons.SetActive (false);
		survival.SetActive (false);
		career.SetActive (false);
		worldfinalmenu.SetActive (false);
		letdadwinmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (true);
		
	}

	public void loadbellevueldw () 
	{

		// Each loader replaces the current scene by name, and the name must be in the build
		// settings. The loaders without a wf suffix leave the stored wf as it was.
		Application.LoadLevel ("LetDadWinBV");

	}

	public void loadhed8ldw () 
	{
		
		Application.LoadLevel ("LetDadWinHE8");
		
	}

	public void loadlochgellyldw () 
	{
		
		Application.LoadLevel ("LetDadWinLO");
		
	}

	public void loadlynndlw () 
	{
		
		Application.LoadLevel ("LetDadWinKL");
		
	}

	public void loadipswichldw () 
	{
		
		Application.LoadLevel ("LetDadWinIP");
		
	}

	public void loadsurvivalKL () 
	{
		
		Application.LoadLevel ("SurviveKL");
		
	}

	public void loadsurvivalBV () 
	{
		
		Application.LoadLevel ("SurviveBV");
		
	}

	public void loadsurvivalST () 
	{
		
		Application.LoadLevel ("SurviveST");
		
	}

	public void loadgamecomplete () 
	{
		
		Application.LoadLevel ("gamecomplete");
		
	}

	public void loadbellevue () 
	{
		
		// Loads the same scene as loadmanchesterwf but does not write wf.
		Application.LoadLevel ("manchester");

	}

	public void loadsheffield () 
	{
		
		Application.LoadLevel ("sheffield");

	}

	public void loadbuxton () 
	{

		Application.LoadLevel ("buxton");

	}

	public void loadbuxton8 () 
	{

		Application.LoadLevel ("buxton8");

	}

	public void loadhednesford () 
	{

		Application.LoadLevel ("hednesford");

	}

	public void loadhednesford8 () 
	{

		Application.LoadLevel ("hednesford8");

	}

	public void loadstoke () 
	{

		Application.LoadLevel ("stoke");

	}

	public void loadwimbo () 
	{

		Application.LoadLevel ("wimbledon");

	}

	public void loadwimbo8 () 
	{

		Application.LoadLevel ("wimbledon8");

	}

	public void loadlochgelly () 
	{

		Application.LoadLevel ("lochgelly");

	}

	public void loadipswich () 
	{

		Application.LoadLevel ("ipswich");

	}

	public void loadlynn () 
	{

		Application.LoadLevel ("lynn");

	}

	public void loadringwood () 
	{

		Application.LoadLevel ("ringwood");

	}

	public void loadmildenhall () 
	{

		Application.LoadLevel ("mildenhall");

	}

	public void loadskeg () 
	{

		Application.LoadLevel ("skegness");

	}

	public void loadbenchmark () 
	{

		Application.LoadLevel ("benchmark");

	}

	public void loadtest1 () 
	{
		
		Application.LoadLevel ("test1");
		
	}

	public void loadlynn8wf () 
	{

		// The wf loaders store 1 before loading, which pairs them with the plain loaders of the
		// same scenes.
		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("lynn8");

	}

	public void loadsheffieldwf () 
	{

		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("sheffield");

	}

	public void loadmanchesterwf () 
	{

		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("manchester");

	}

	public void loadbuxtonwf () 
	{
		
		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("buxton");
		
	}

	public void loadbuxton8wf () 
	{
		
		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("buxton8");
		
	}

	public void loadhednesfordwf () 
	{
		
		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("hednesford");
		
	}

	public void loadhednesford8wf () 
	{
		
		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("hednesford8");
		
	}

	public void loadstokewf () 
	{
		
		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("stoke");
		
	}

	public void loadwimbledonwf () 
	{

		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("wimbledon");

	}

	public void loadwimbledon8wf () 
	{

		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("wimbledon8");

	}

	public void loadlochgellywf () 
	{
		
		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("lochgelly");
		
	}

	public void loadipswichwf () 
	{

		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("ipswich");

	}

	public void loadlynnwf () 
	{

		PlayerPrefs.SetInt("wf", 1);
		Application.LoadLevel ("lynn");

	}
	
	public void load3inarow () 
	{
		
		// Stores wf 3 and resets streakKey to 0, then loads by build index. The int form of
		// Random.Range excludes its upper bound, so the index is 26, 27 or 28.
		PlayerPrefs.SetInt ("wf", 3);
		PlayerPrefs.SetInt ("streakKey", 0);
		Application.LoadLevel (Random.Range(26, 29));
		
	}

	public void rebel10 () 
	{
		
		// Resets complete, positionKey and rebelraces and stores wf 5 before loading by name;
		// MainMenuRebel.rebel10 does the same resets but picks a random build index.
		PlayerPrefs.SetInt ("complete", 0);
		PlayerPrefs.SetInt ("wf", 5);
		PlayerPrefs.SetFloat ("positionKey", 0f);
		PlayerPrefs.SetInt ("rebelraces", 0);
		Application.LoadLevel ("RebelTarmacNew");

	}

	public void loadfacebook () 
	{

		// The link buttons only open an external address and change no menu state.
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

	public void InstructionNext()
	{
		// Only raises the step and flags it; Update applies the page on the next frame. If this
		// runs twice before that frame, the step in between is never shown.
		instructionnumber += 1;
		swapped = true;
	}

	public void level0()
	{
		
		// The level methods store 0 to 4 under "level"; they load nothing and change no panel.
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
