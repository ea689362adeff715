/*
 * Runs one race's career progression. Start reads saved counters and the per-track grade from
 * PlayerPrefs, then uses the grade to pick the player's grid slot and a value for releasecars; for
 * grades 5 and 6 it also places the fifteen AI cars. Update polls the player's lap and whether the
 * player leads, shows the grade's start message once distance reaches zero, and starts finishRace
 * when the lap count reaches totallaps. finishRace records wins, raises and saves the track grade,
 * and hands off to loadNextLevel, which shows a message and then reloads the scene or returns to
 * the main menu. The flags given, showonce, rw, added and added1 are shared between Update and
 * these coroutines so that each step runs once per scene load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CircuitIdProgressionNew : MonoBehaviour
{
	public Text endofracetext;
	public int circuitid;
	/// <summary>
	/// Career stage for the current track, 0 to 6. It indexes startRaceText and winnerRaceText, so
	/// any value outside that range throws when a message is shown.
	/// </summary>
	public int grade;
	private LapCounter LapCounter;
	private releasecars releasecars;
	private positionsVelroTia positions1;
	public float playerlap;
	public GameObject player;
	public GameObject positionsobj;
	public GameObject pause;
	public GameObject british;
	public GameObject world;
	
	public Transform playercar;
	public Transform whitepos;
	public Transform yellowpos;
	public Transform bluepos;
	public Transform redpos;
	public Transform superstarpos;
	public float distance;
	public float totallaps;
	public float releasecar;
	public bool given;
	public bool leader;
	
	public int ManchesterBangerA;
	public int BritishA;
	public int WorldA;
	public int levelB;
	public float damagenumber;
	
	public Transform car1;
	public Transform car2;
	public Transform car3;
	public Transform car4;
	public Transform car5;
	public Transform car6;
	public Transform car7;
	public Transform car8;
	public Transform car9;
	public Transform car10;
	public Transform car11;
	public Transform car12;
	public Transform car13;
	public Transform car14;
	public Transform car15;
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public Transform pos5;
	public Transform pos6;
	public Transform pos7;
	public Transform pos8;
	public Transform pos9;
	public Transform pos10;
	public Transform pos11;
	public Transform pos12;
	public Transform pos13;
	public Transform pos14;
	public Transform pos15;
	public Transform britishpos;
	
	private string ManchesterBangerKey = "ManchesterBanger";
	private string tdwKey = "tdw";
	private string BritishKey = "British";
	private string WorldKey = "World";
	private string levelKey = "level";

	public int racesstarted;
	public int raceswon;
	public int racesstartedwf;
	public int raceswonwf;
	public bool bangers;
	public bool rebels;
	public bool f1s;
	public bool nz;
	/// <summary>
	/// Cleared by startRace or by damageoff, so Update starts the start message only once.
	/// </summary>
	public bool showonce = true;
	
	public AudioSource winAudio;
	
	/// <summary>
	/// Guards the win counters in finishRace and is set false after the first counted win, for both
	/// the "rw" and "rwwf" counts.
	/// </summary>
	public bool rw = true;
	public bool rwwf = true;
	/// <summary>
	/// Win percentage built from the saved counters and compared with 49 in finishRace.
	/// </summary>
	public float RWP;
	/// <summary>
	/// True from Start. AddTdw clears it before its first yield, which blocks finishRace from
	/// starting a second one in the same scene.
	/// </summary>
	public bool added;
	public int topdogwins;
	
	public GameObject rocky;
	
	/// <summary>
	/// Set at the start of RacesStarted or RacesStartedwf, so Start never schedules the
	/// started-race count twice.
	/// </summary>
	public bool added1;
	
	public int streakcount;

	/// <summary>
	/// Holds the int PlayerPrefs value "wf". The code branches on 0, 1 and 3, and any other value
	/// skips all of those branches.
	/// </summary>
	public float wf;
	public bool letdadwin;
	/// <summary>
	/// Lets the wf 3 streak step in finishRace run only once per scene.
	/// </summary>
	public bool streak = true;

	/// <summary>
	/// Maps circuit ids to the PlayerPrefs keys that store each track's grade, so ids 13 to 20, 323
	/// and 999 must stay here even though they are not in numeric order.
	/// </summary>
	private Dictionary<int, string> trackList = new Dictionary<int, string>();
	/// <summary>
	/// Indexed by grade, so entries 0 to 6 line up with the seven grades.
	/// </summary>
	private string[] startRaceText = new string[] {
		"You're Starting Off White. Win The Race To Progress.",
		"You're Now Yellow. Win The Race To Move Up.",
		"You're Starting Off Blue. You Are Doing Great!",
		"You're Starting Off Red. Nearly A Superstar.",
		"Good Luck From Superstar",
		"Championship Time!",
		"World Championship!"
	};

	/// <summary>
	/// Entry n is shown for a win at grade n, so its text names the grade the player moves up to.
	/// </summary>
	private string[] winnerRaceText = new string[] {
		"Congratulations You're Up To Yellow.",
		"Congratulations You're Up To Blue.",
		"Congratulations You're Up To Red.",
		"Congratulations You're Up To Superstar.",
		"Congratulations You Won!",
		"Champion!",
		"World Champion!!"
	};


	void Start()
	{
		// Forces the top grade, though when wf is 0 the saved per-track grade read later replaces
		// it.
		if (circuitid == 999)
		{
			grade = 6;
		}

		wf = PlayerPrefs.GetInt ("wf", 0);

		// Mode 3 fixes the circuit to 323 so that the trackList lookup below finds a key.
		if (wf == 3) {

			circuitid = 323;
			grade = 6;

		}
		
		added = true;
		
		streakcount = PlayerPrefs.GetInt ("streakKey", 0);
		
		topdogwins = PlayerPrefs.GetInt (tdwKey, 0);
		raceswon = PlayerPrefs.GetInt ("rw", 0);
		racesstarted = PlayerPrefs.GetInt ("rs", 0);
		raceswonwf = PlayerPrefs.GetInt ("rwwf", 0);
		racesstartedwf = PlayerPrefs.GetInt ("rswf", 0);
		// Only modes 0 and 1 count a race as started, and neither does when letdadwin is set.
		if (added1 == false && wf == 0f && letdadwin == false) {
			StartCoroutine (RacesStarted ());
		}
		if (added1 == false && wf == 1f && letdadwin == false) {
			StartCoroutine (RacesStartedwf ());
		}
		
		trackList.Add(1, "ManchesterBanger");
		trackList.Add(2, "SheffieldBanger");
		trackList.Add(3, "BuxtonBanger");
		trackList.Add(4, "Buxton8Banger");
		trackList.Add(5, "Hednesford8Banger");
		trackList.Add(6, "HednesfordBanger");
		trackList.Add(7, "WimbledonBanger");
		trackList.Add(8, "Wimbledon8Banger");
		trackList.Add(9, "LochgellyBanger");
		trackList.Add(10, "IpswichBanger");
		trackList.Add(11, "StokeBanger");
		trackList.Add(12, "LynnBanger");
		trackList.Add(18, "RingBanger");
		trackList.Add(19, "MildBanger");
		trackList.Add(20, "SkegBanger");
		trackList.Add(13, "ManchesterBangerldw");
		trackList.Add(14, "Hednesford8Bangerldw");
		trackList.Add(15, "IpswichBangerldw");
		trackList.Add(16, "LochgellyBangerldw");
		trackList.Add(17, "LynnBangerldw");
		trackList.Add(323, "3inarowBanger");
		trackList.Add(999, "LynnBanger8");

		if (raceswon >= 1) {
			// Integer division truncates the result, so 7 wins from 13 starts gives 700 / 13 = 53.
			RWP = (100 * raceswon) / racesstarted;
		} else {
			RWP = 0;
		}

		damagenumber = PlayerPrefs.GetFloat ("damage", damagenumber);

		// A saved damage value of 2 moves the race onto id 999, whose trackList key differs from
		// every ladder track, and shows the notice.
		if (damagenumber == 2) {
			circuitid = 999;
			StartCoroutine (damageoff ());
		}
		this.releasecars = player.GetComponent<releasecars> ();
		if (bangers || rebels) {
			totallaps = positionsobj.GetComponent<positionsVelroTia>().totallaps;
		}

		if (f1s) {
			totallaps = positionsobj.GetComponent<positionsVelroTia>().totallaps;
		}
		
		// Throws KeyNotFoundException if circuitid is not a key of trackList, so the inspector
		// value must be one of those ids. The circuit overrides above run before this lookup for
		// that reason.
		string trackKey = trackList[circuitid];
		if (wf == 0f) {
			grade = PlayerPrefs.GetInt (trackKey, 0);
		}
		else
		{
			grade = 6;
		}
		levelB = PlayerPrefs.GetInt (levelKey, 0);
		BritishA = PlayerPrefs.GetInt (BritishKey, 0);
		WorldA = PlayerPrefs.GetInt (WorldKey, 0);

		if (bangers) 
		{
			
			// Grades 0 to 4 step the release value from 5 to 9 and move the player to that grade's
			// start spot. For example, grade 2 gives 7 and bluepos.
			if (grade == 0) {
				this.releasecars.release = 5;
				playercar.transform.position = whitepos.transform.position;
			}
			if (grade == 1) {
				this.releasecars.release = 6;
				playercar.transform.position = yellowpos.transform.position;
			}
			if (grade == 2) {
				this.releasecars.release = 7;
				playercar.transform.position = bluepos.transform.position;
			}
			if (grade == 3) {
				this.releasecars.release = 8;
				playercar.transform.position = redpos.transform.position;
			}
			if (grade == 4) {
				this.releasecars.release = 9;
				playercar.transform.position = superstarpos.transform.position;
			}
			// Grade 5 puts the player at britishpos and spreads the fifteen cars over a mixed
			// order of grid slots. Grade 6 below uses the straight reverse order, from car1 at
			// pos15 to car15 at pos1.
			if (grade == 5) {
				this.releasecars.release = 5;
				playercar.transform.position = britishpos.transform.position;
				car1.transform.position = pos5.transform.position;
				car2.transform.position = pos14.transform.position;
				car3.transform.position = pos3.transform.position;
				car4.transform.position = pos12.transform.position;
				car5.transform.position = pos11.transform.position;
				car6.transform.position = pos10.transform.position;
				car7.transform.position = pos6.transform.position;
				car8.transform.position = pos8.transform.position;
				car9.transform.position = pos7.transform.position;
				car10.transform.position = pos9.transform.position;
				car11.transform.position = pos15.transform.position;
				car12.transform.position = pos4.transform.position;
				car13.transform.position = pos13.transform.position;
				car14.transform.position = pos2.transform.position;
				car15.transform.position = pos1.transform.position;
			}
			if (grade == 6) {
				this.releasecars.release = 5;
				playercar.transform.position = britishpos.transform.position;
				car1.transform.position = pos15.transform.position;
				car2.transform.position = pos14.transform.position;
				car3.transform.position = pos13.transform.position;
				car4.transform.position = pos12.transform.position;
				car5.transform.position = pos11.transform.position;
				car6.transform.position = pos10.transform.position;
				car7.transform.position = pos9.transform.position;
				car8.transform.position = pos8.transform.position;
				car9.transform.position = pos7.transform.position;
				car10.transform.position = pos6.transform.position;
				car11.transform.position = pos5.transform.position;
				car12.transform.position = pos4.transform.position;
				car13.transform.position = pos3.transform.position;
				car14.transform.position = pos2.transform.position;
				car15.transform.position = pos1.transform.position;
			}
		}

		if (rebels) 
		{
			
			if (grade == 0) {
				this.releasecars.release = 5;
				playercar.transform.position = whitepos.transform.position;
			}
			if (grade == 1) {
				// Rebels go up in half steps, from 5 to 7 over grades 0 to 4, and use the same
				// start spots and grade 5 and 6 grids as bangers.
				this.releasecars.release = 5.5f;
				playercar.transform.position = yellowpos.transform.position;
			}
			if (grade == 2) {
				this.releasecars.release = 6;
				playercar.transform.position = bluepos.transform.position;
			}
			if (grade == 3) {
				this.releasecars.release = 6.5f;
				playercar.transform.position = redpos.transform.position;
			}
			if (grade == 4) {
				this.releasecars.release = 7;
				playercar.transform.position = superstarpos.transform.position;
			}
			if (grade == 5) {
				this.releasecars.release = 5;
				playercar.transform.position = britishpos.transform.position;
				car1.transform.position = pos5.transform.position;
				car2.transform.position = pos14.transform.position;
				car3.transform.position = pos3.transform.position;
				car4.transform.position = pos12.transform.position;
				car5.transform.position = pos11.transform.position;
				car6.transform.position = pos10.transform.position;
				car7.transform.position = pos6.transform.position;
				car8.transform.position = pos8.transform.position;
				car9.transform.position = pos7.transform.position;
				car10.transform.position = pos9.transform.position;
				car11.transform.position = pos15.transform.position;
				car12.transform.position = pos4.transform.position;
				car13.transform.position = pos13.transform.position;
				car14.transform.position = pos2.transform.position;
				car15.transform.position = pos1.transform.position;
			}
			if (grade == 6) {
				this.releasecars.release = 5;
				playercar.transform.position = britishpos.transform.position;
				car1.transform.position = pos15.transform.position;
				car2.transform.position = pos14.transform.position;
				car3.transform.position = pos13.transform.position;
				car4.transform.position = pos12.transform.position;
				car5.transform.position = pos11.transform.position;
				car6.transform.position = pos10.transform.position;
				car7.transform.position = pos9.transform.position;
				car8.transform.position = pos8.transform.position;
				car9.transform.position = pos7.transform.position;
				car10.transform.position = pos6.transform.position;
				car11.transform.position = pos5.transform.position;
				car12.transform.position = pos4.transform.position;
				car13.transform.position = pos3.transform.position;
				car14.transform.position = pos2.transform.position;
				car15.transform.position = pos1.transform.position;
			}
		}
	}	
	/// <summary>
	/// Counts a started race only after 10.5 seconds. A Unity coroutine stops when its object is
	/// destroyed, so leaving the scene earlier records nothing.
	/// </summary>
	IEnumerator RacesStarted()
	{	added1 = true;
		yield return new WaitForSeconds (10.5f);
		racesstarted = racesstarted + 1;
		PlayerPrefs.SetInt ("rs", racesstarted);

		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Works like RacesStarted, but for the "rswf" counter used when wf is 1.
	/// </summary>
	IEnumerator RacesStartedwf()
	{	added1 = true;
		yield return new WaitForSeconds (10.5f);
		racesstartedwf = racesstartedwf + 1;
		PlayerPrefs.SetInt ("rswf", racesstartedwf);
		
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Adds one to the saved "tdw" count. Clearing added first keeps finishRace from starting it
	/// again.
	/// </summary>
	IEnumerator AddTdw()
	{
		added = false;
		yield return new WaitForSeconds (0f);
		topdogwins = topdogwins + 1;
		PlayerPrefs.SetInt (tdwKey, topdogwins);
		
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Shows the damage notice for 5 seconds, then clears showonce so Update will not start the
	/// start message afterwards.
	/// </summary>
	IEnumerator damageoff () {
		endofracetext.text = "Career Progression Disabled When Damage Off.";
		yield return new WaitForSeconds(5f);
		endofracetext.text = string.Empty;
		showonce = false;
	}

	IEnumerator startRace(int currentCircuitId, int grade)
	{
		// The grade parameter hides the field; Update passes the field's value.
		endofracetext.text = startRaceText[grade];
		yield return new WaitForSeconds (5f);
		endofracetext.text = string.Empty;
		showonce = false;
		if (letdadwin == true) {
			dadtext.SetActive(false);
		}
	}

	public GameObject dadtext;

	/// <summary>
	/// Update starts this with leader as winStatus. On a win, given is set at once, which stops
	/// Update from starting it again and keeps the pause object hidden.
	/// </summary>
	IEnumerator finishRace(int currentCircuitId, bool winStatus, int grade)
	{
		if (winStatus == true) {
			given = true;

			if (letdadwin == true) {
					dadtext.SetActive(true);
				}

			finishcamera.enabled = true;

				// The rw flag makes each win count once. In mode 0 the saved "rw" value is not
				// written when letdadwin is set, though the in-memory count still rises.
				if (rw == true && wf == 0f) {
					winAudio.Play ();
					raceswon ++;
					rw = false;
				if (letdadwin == false)
				{
					PlayerPrefs.SetInt ("rw", raceswon);
				
					PlayerPrefs.Save ();
				}
				}
				if (rw == true && wf == 1f) {
					winAudio.Play ();
					raceswonwf ++;
					PlayerPrefs.SetInt ("rwwf", raceswonwf);
					
					PlayerPrefs.Save ();
					rw = false;
				}
				pause.SetActive (false);
			// Streak mode adds one to the saved streak and shows, for example, "World Champion!!
			// 4" for grade 6 with a streak of 4. After 3 seconds it loads a random build index
			// from 26 to 28, because the int overload of Random.Range excludes its upper bound.
			if (wf == 3f && circuitid == 323 && streak == true) {

				streakcount = (streakcount + 1);
				string streakKey = "streakKey";
				PlayerPrefs.SetInt (streakKey, streakcount);
				streak = false;
				endofracetext.text = winnerRaceText [grade] + " " + streakcount;

				yield return new WaitForSeconds (3f);
				Application.LoadLevel (Random.Range(26, 29));

			}
				// Circuit 999 shows a fixed message through loadNextLevel and waits for that
				// coroutine to finish before activating world.
				if (currentCircuitId == 999) 
				{
					yield return StartCoroutine (loadNextLevel ("Congratulations You Won.", 8));
					world.SetActive (true);
					Application.LoadLevel ("BangersUnlimited2MainMenu");
				}
				else 
				{
					// The text is taken before grade is raised, so a win at grade 0 shows "Up To
					// Yellow" while grade 1 is saved under the track key.
					string raceWinningText = winnerRaceText [grade];
					// Grade 6 is not raised further, so a track's saved grade never goes past 6.
					if (grade >= 0 && grade <= 5 && wf == 0f) {
						grade ++;
						string trackKey = trackList [currentCircuitId];
						PlayerPrefs.SetInt (trackKey, grade);
						
						PlayerPrefs.Save ();
				}
					// Needs a win rate of at least 50 as truncated in Start, for example an RWP of
					// 53.
					if (RWP > 49 && added == true && racesstarted > 0 && wf == 0f && letdadwin == false) {
						StartCoroutine (AddTdw ());
						rocky.SetActive (true);
					}
					// Reaching grade 6 shows the british object for 6 seconds and then loads the
					// main menu.
					if (grade == 6 && wf == 0f) {
						british.SetActive (true);
						yield return new WaitForSeconds (6f);
						Application.LoadLevel ("BangersUnlimited2MainMenu");
						
					}
					// Mode 1 saves wf as 1, sets a per-circuit flag for ids 1 to 12, and waits 8
					// seconds before loading the menu.
					if (wf == 1f) {
						PlayerPrefs.SetInt ("wf", 1);
						world.SetActive (true);
						if(circuitid == 1){
							PlayerPrefs.SetInt ("manwf", 1);
						}
						if(circuitid == 2){
							PlayerPrefs.SetInt ("shewf", 1);
						}
						if(circuitid == 3){
							PlayerPrefs.SetInt ("buxwf", 1);
						}
						if(circuitid == 4){
							PlayerPrefs.SetInt ("bux8wf", 1);
						}
						if(circuitid == 5){
							PlayerPrefs.SetInt ("hed8wf", 1);
						}
						if(circuitid == 6){
							PlayerPrefs.SetInt ("hedwf", 1);
						}
						if(circuitid == 7){
							PlayerPrefs.SetInt ("wimwf", 1);
						}
						if(circuitid == 8){
							PlayerPrefs.SetInt ("wim8wf", 1);
						}
						if(circuitid == 9){
							PlayerPrefs.SetInt ("locwf", 1);
						}
						if(circuitid == 10){
							PlayerPrefs.SetInt ("ipswf", 1);
						}
						if(circuitid == 11){
							PlayerPrefs.SetInt ("stowf", 1);
						}
						if(circuitid == 12){
							PlayerPrefs.SetInt ("lynwf", 1);
						}
						if(circuitid == 999){
							Application.LoadLevel ("BangersUnlimited2MainMenu");
						}
						yield return new WaitForSeconds (8f);
						Application.LoadLevel ("BangersUnlimited2MainMenu");
					}
					yield return StartCoroutine(loadNextLevel (raceWinningText, 8));
				}

		} else {
			
			if (letdadwin == true) 
			{
				dadtext.SetActive(true);
			}
			// A loss waits 0.2 seconds. If a later finishRace call has seen the player leading and
			// set given by then, the Try Again screen is skipped.
			yield return new WaitForSeconds (0.2f);
			if (given == false)
			yield return StartCoroutine (loadNextLevel ("Try Again.", 8));
		}



	}

	public Camera finishcamera;

	/// <summary>
	/// Enables the finish camera and shows the text for waitTime seconds. It then returns to the
	/// main menu in mode 3 or reloads the current scene in every other mode.
	/// </summary>
	IEnumerator loadNextLevel(string text, int waitTime) {
		finishcamera.enabled = true;
		if (wf == 3f) {

			// Streak mode appends the saved streak count, for example "Try Again. 4".
			endofracetext.text = text + " " + streakcount ;
		} else {

			endofracetext.text = text ;
		}
		yield return new WaitForSeconds(waitTime);

		if (wf == 3f) {
			Application.LoadLevel ("BangersUnlimited2MainMenu");
		} else {

			
			Application.LoadLevel(Application.loadedLevel);
		}
	}


	/// <summary>
	/// Polls once per frame. leader is read only when one of bangers, rebels, f1s or nz is set;
	/// otherwise it keeps its last value.
	/// </summary>
	void Update()
	{
		playerlap = player.GetComponent<LapCounter> ().lap;
		if (bangers || rebels) {
			leader = positionsobj.GetComponent<positionsVelroTia> ().first;
		}

		if (f1s) {
			leader = positionsobj.GetComponent<positionsVelroTia> ().first;
		}

		if (nz) {
			leader = positionsobj.GetComponent<positionsVelroTia> ().first;
		}
		if (given == true) {
			pause.SetActive (false);
		}
		if (showonce == true && distance <= 0f) {
			showonce = false;
			StartCoroutine (startRace(circuitid, grade));
		}
		// While the lap count is at or above totallaps and no win has been recorded, this starts a
		// new finishRace every frame.
		if (playerlap >= totallaps && given == false) {

			StartCoroutine (finishRace (circuitid, leader, grade));

		}
	}


}
