/*
 * Runs one race's start and finish for the player. Start reads the saved mode ("wf"), the counters
 * and the per-circuit grade from PlayerPrefs, then picks the circuit and grade. It places the
 * player car, and for grades 5 and 6 all fifteen AI cars, and sets the release value on the
 * player's releasecars component. Update polls the lap counter and positionsVelroTia each frame;
 * once the player's lap reaches totallaps it starts finishRace when wf is below 5, or
 * finishRacenew when wf is 5. The given flag stops those coroutines being restarted, and they save
 * progress and then load the next scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CircuitIDRebels : MonoBehaviour {
	public Text endofracetext;
    public Text rebel10text;
    public Text rebel10racetext;
    public Text rebel10racestdtext;

	/// <summary>
	/// Update sets this false on the frame it starts startRace, so the start message runs once per
	/// scene.
	/// </summary>
	public bool showonce = true;
	public int circuitid;
	public int grade;
	LapCounter LapCounter;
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
	
	releasecars releasecars;
	positionsVelroTia positions1;
	public float distance;
	public float totallaps;
	public float releasecar;
	/// <summary>
	/// Set when a finish coroutine takes its winning or wf 5 path; while true, Update starts no
	/// more finish coroutines and keeps the pause object hidden.
	/// </summary>
	public bool given;
	public bool leader;
	
	private string ManchesterBangerKey = "ManchesterBanger";
	public int ManchesterBangerA ;
	private string tdwKey = "tdw";
	public int BritishA ;
	private string BritishKey = "British";
	public int WorldA ;
	private string WorldKey = "World";
	public int levelB;
	private string levelKey = "level";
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
	public int racesstarted;
	public int raceswon;
	public int racesstartedwf;
	public int raceswonwf;
	public bool bangers;
	public bool rebels;
	public bool f1s;
	public AudioSource winAudio;
	public float RWP;
	public bool added;
	/// <summary>
	/// Limits the win counter to one increment per scene; Start clears it for wf 5, so those races
	/// add no win.
	/// </summary>
	public bool rw = true;
	public bool rwwf = true;
	public int topdogwins;
	public GameObject rocky;
	/// <summary>
	/// Set by the race-start counting coroutines as they begin; Start checks it before starting
	/// one.
	/// </summary>
	public bool added1;
	public int streakcount;
	public float positioncount;
	public float wf;
	public Camera finishcamera;
	public bool letdadwin;
	/// <summary>
	/// True only in the wf 5 mode. It makes Start count the race, hides the start text and lets
	/// Update read the live position; finishRacenew clears it once it has shown the totals.
	/// </summary>
	public bool points;
	public bool streak = true;
	public GameObject dadtext;
	public int randomgrade;
	public float position;
	public float positiontotal;
    public int racestd;
    public bool raceskipped;
	public GameObject night;
	public GameObject day;
	public bool test;
    /// <summary>
    /// Maps circuitid to the PlayerPrefs key that stores the grade for that circuit; Start fills it
    /// before the lookup that needs it.
    /// </summary>
    Dictionary<int, string> trackList = new Dictionary<int, string>();
	/// <summary>
	/// Indexed by grade, so grade must be 0 to 6 when startRace shows it.
	/// </summary>
	string[] startRaceText = {"You're Starting Off White. Win The Race To Progress.", "You're Now Yellow. Win The Race To Move Up.", "You're Starting Off Blue. You Are Doing Great!",
                              "You're Starting Off Red. Nearly A Superstar.", "Good Luck From Superstar", "Championship Time!", "World Championship!"
							  
	                         };

    /// <summary>
    /// Indexed by the grade held before the win, so grade 0 gives the message for moving up from
    /// it.
    /// </summary>
    string[] winnerRaceText = {"Congratulations You're Up To Yellow.", "Congratulations You're Up To Blue.", "Congratulations You're Up To Red.", "Congratulations You're Up To Superstar.",
                               "Congratulations You Won!", "Champion!", "World Champion!!"
	                          };

	
	void Start () {
		wf = PlayerPrefs.GetInt("wf",0);
		racestd = PlayerPrefs.GetInt ("rebelraces", 0);
		// Random.Range with int bounds excludes the maximum, so randomgrade is 0 to 4.
		randomgrade = UnityEngine.Random.Range(0, 5);
		wf = PlayerPrefs.GetInt("wf", 0);
		// wf 3 forces circuit 323, and wf 5 forces circuit 123, a random grade and one more
		// counted race; other values keep the circuitid set on the component.
		if(wf == 3)
		{
			circuitid = 323;
			grade = 1;
		}
		if(wf == 5)
		{
			points = true;
			circuitid = 123;
			grade = randomgrade;
			// The count is saved before the completion check below, so a stored 10 becomes 11
			// here, which sets "complete" and loads RebelMainMenu.
			racestd++;
            PlayerPrefs.SetInt("rebelraces", racestd);
			PlayerPrefs.Save();
			rw = false;
		}
		// Grade 2 matches neither this condition nor the next, so the night and day objects keep
		// their scene state.
		if(grade >=3 && points == true)
		{
			night.SetActive (true);
			day.SetActive (false);
		}
		if(grade < 2 && points == true)
		{
			night.SetActive (false);
			day.SetActive (true);
		}
		if (points == true && racestd == 11)
		{
			PlayerPrefs.SetInt("complete", 1);
			Application.LoadLevel("RebelMainMenu");
		}
		added = true;
		streakcount = PlayerPrefs.GetInt("streakKey",0);
		positioncount = PlayerPrefs.GetFloat("positionKey",0);
		topdogwins = PlayerPrefs.GetInt(tdwKey,0);
		raceswon = PlayerPrefs.GetInt("rw",0);
		racesstarted = PlayerPrefs.GetInt("rs",0);
		raceswonwf = PlayerPrefs.GetInt("rwwf",0);
		racesstartedwf = PlayerPrefs.GetInt("rswf",0);
		// Starts are counted only for wf 0 and 1 and only when letdadwin is false; each mode uses
		// its own key.
		if(added1 == false && wf == 0 && letdadwin == false)
		{
			StartCoroutine(RacesStarted());
		}
		if(added1 == false && wf == 1 && letdadwin == false)
		{
			StartCoroutine(RacesStartedwf());
		}
		
        // Each key must be unique, because Dictionary.Add throws on a repeated key.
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
		trackList.Add(123, "10Rebel");
        trackList.Add(323, "3inarowBanger");
        trackList.Add(999, "LynnBanger8");
		trackList.Add(901, "SkegRebel");


		// The arithmetic is integer before the float store: 3 wins from 7 starts gives 300 / 7 =
		// 42, not 42.86.
		if(raceswon >= 1)
		{
			RWP = 100 * raceswon / racesstarted;
		}
		else
		{
			RWP = 0;
		}
		
		
        // The current field value is the default when no "damage" entry exists. A stored 2
        // switches to circuit 999 before the trackList lookup, so any saved grade is read under
        // the key mapped to 999.
        damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);
	        
         if (damagenumber == 2)
	        {
	    		circuitid = 999;
	    		StartCoroutine(damageoff());
	        	
	        	
	        }
        
        // The player object must carry a releasecars component; its release value is set per grade
        // below.
        releasecars = player.GetComponent<releasecars>();
		if (bangers == true || rebels == true)
		{
			totallaps = positionsobj.GetComponent<positionsVelroTia>().totallaps;
		}
		
		if (f1s == true)
		{
			totallaps = positionsobj.GetComponent<positionsVelroTia>().totallaps;
		}
		
		
		// circuitid must be a trackList key here, because the indexer throws KeyNotFoundException
		// for any other value.
		var trackKey = trackList[circuitid];
		
		// Only wf 0 uses the saved per-circuit grade. Every other mode, wf 3 included, uses
		// randomgrade here, replacing the grade set earlier in Start.
		if(wf == 0)
		{
			grade = PlayerPrefs.GetInt(trackKey, 0);
		}
		else
		{
			grade = randomgrade;
		}
		levelB = PlayerPrefs.GetInt(levelKey, 0);
		BritishA = PlayerPrefs.GetInt(BritishKey, 0);
		WorldA = PlayerPrefs.GetInt(WorldKey, 0);
        // Grades 0 to 4 each pick a start transform for the player and a release value from 5 to
        // 9, one step per grade. Grades 5 and 6 put the player on britishpos and move all fifteen
        // AI cars.
        if (bangers == true)
		{
									
			if(grade == 0 )
			{
				releasecars.release = 5;
				playercar.transform.position = whitepos.transform.position;
			}
			if(grade == 1 )
			{
				releasecars.release = 6;
				playercar.transform.position = yellowpos.transform.position;
			}
			if(grade == 2 )
			{
				releasecars.release = 7;
				playercar.transform.position = bluepos.transform.position;
			}
			if(grade == 3 )
			{
				releasecars.release = 8;
				playercar.transform.position = redpos.transform.position;
			}
			if(grade == 4 )
			{
				releasecars.release = 9;
				playercar.transform.position = superstarpos.transform.position;
			}
			
			// This fixed order differs from grade 6's reversal for car1, car3, car7, car10, car11
			// and car13.
			if(grade == 5)
			{
				releasecars.release = 5;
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
            // Grade 6 reverses the grid: car n goes to pos(16 - n), so car1 takes pos15 and car15
            // takes pos1.
            if (grade == 6)
            {
                releasecars.release = 5;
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
        // Rebels use the same start transforms, but release rises by 0.5 per grade, from 5 at
        // grade 0 to 7 at grade 4.
        if (rebels == true)
		{
		
			if(grade == 0 )
			{
				releasecars.release = 5;
				playercar.transform.position = whitepos.transform.position;
			}
			if(grade == 1 )
			{
				releasecars.release = 5.5f;
				playercar.transform.position = yellowpos.transform.position;
			}
			if(grade == 2 )
			{
				releasecars.release = 6;
				playercar.transform.position = bluepos.transform.position;
			}
			if(grade == 3 )
			{
				releasecars.release = 6.5f;
				playercar.transform.position = redpos.transform.position;
			}
			if(grade == 4 )
			{
				releasecars.release = 7;
				playercar.transform.position = superstarpos.transform.position;
			}
			
			if(grade == 5)
			{
				releasecars.release = 5;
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
			if (grade == 6)
            {
                releasecars.release = 5;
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
			// These apply only outside the wf 5 mode; grade 4 matches neither condition, so the
			// night and day objects keep their scene state.
			if(grade >= 5 && points == false)
			{
				night.SetActive (true);
				day.SetActive (false);
			}
			if(grade < 4 && points == false)
			{
				night.SetActive (false);
				day.SetActive (true);
			}
		}
		
	}
	
	




	/// <summary>
	/// Sets added1 at once, then waits 10.5 seconds before adding and saving the start. If the
	/// scene is left before then, the coroutine stops with the object and no start is counted.
	/// </summary>
	IEnumerator RacesStarted()
    {
		added1 = true;
		yield return new WaitForSeconds(10.5f);
		racesstarted++;
		
		PlayerPrefs.SetInt("rs", racesstarted);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Works like RacesStarted, but for wf 1, and saves under "rswf".
	/// </summary>
	IEnumerator RacesStartedwf()
    {
		added1 = true;
		yield return new WaitForSeconds(10.5f);
		racesstartedwf++;
		
		PlayerPrefs.SetInt("rswf", racesstartedwf);
		PlayerPrefs.Save();
	}
	
	
	
	/// <summary>
	/// Clears added, then on a later frame adds one to topdogwins and saves it under tdwKey.
	/// </summary>
	IEnumerator AddTdw() {
		added = false;
				yield return new WaitForSeconds( 0 ); 
				topdogwins++;
				PlayerPrefs.SetInt(tdwKey, topdogwins);
				PlayerPrefs.Save();
			}
			
		
	/// <summary>
	/// Shows the damage notice for 5 seconds, then clears the text and sets showonce false.
	/// </summary>
	IEnumerator damageoff()
    {
		
        endofracetext.text = "Career Progression Disabled When Damage Off.";
        yield return new WaitForSeconds(5);
        endofracetext.text = "";
		showonce = false;
	}		
	
	
	/// <summary>
	/// The grade parameter shadows the field. When points is set the start text is left unchanged,
	/// but the 5-second wait, the clear and the dadtext hide still run.
	/// </summary>
	IEnumerator startRace(int currentCircuitId, int grade)
    {	
		if(points == false)
			endofracetext.text = startRaceText[grade];
		yield return new WaitForSeconds(5);
		endofracetext.text = "";
		showonce = false;
		if(letdadwin == true)
			dadtext.SetActive(false);
	}

	/// <summary>
	/// Update starts this when the player's lap reaches totallaps with wf below 5. winStatus is the
	/// first flag from positionsVelroTia, so only a finish in the lead takes the win branch.
	/// </summary>
	IEnumerator finishRace(int currentCircuitId, bool winStatus, int grade)
    {
		if (winStatus == true && wf < 5)
        {
			// Setting given first stops Update from starting this coroutine again on the next
			// frame.
			given = true;
			if(wf < 5)
			{
				
	    		finishcamera.enabled = true;
				// wf 0 and wf 1 keep separate win counts; for wf 0 with letdadwin set, the count
				// rises in memory but is not written to "rw".
				if (rw == true && wf == 0)
	            {
	            	winAudio.Play();
	                raceswon++;
	                rw = false;
	                if(letdadwin == false)
	                	PlayerPrefs.SetInt("rw", raceswon);
	                PlayerPrefs.Save();
	            }
				if (rw == true && wf == 1)
	            {
	            	winAudio.Play();
	                raceswonwf++;
					PlayerPrefs.SetInt("rwwf", raceswonwf);
					PlayerPrefs.Save();
	                rw = false;
	            }
	           
	       		
	            
	            pause.SetActive(false);
	            // Read before the increment below, so the message matches the grade being left:
	            // grade 3 gives the Superstar message.
	            string raceWinningText = winnerRaceText[grade];
				
	            // The increment changes only this parameter, not the field; a saved grade of 4
	            // becomes 5 and is stored under the circuit's trackList key.
	            if(grade >= 0 && grade <= 6 && wf == 0)
				{
					grade++;
					var trackKey = trackList[currentCircuitId];
					PlayerPrefs.SetInt(trackKey, grade);
					PlayerPrefs.Save();
				}
				// After the increment, 6 means the race was won from grade 5 and 7 means it was
				// won from grade 6. The second case shows world, waits 6 seconds and loads
				// RebelMainMenu.
				if(grade == 6 && wf == 0)
				{
					british.SetActive(true);
				}
                if (grade == 7 && wf == 0)
                {
                    world.SetActive(true);
                    yield return new WaitForSeconds(6);
                    Application.LoadLevel("RebelMainMenu");
                }
	
	      
				// loadNextLevel shows the win text for 8 seconds, then reloads this scene, or
				// loads RebelMainMenu for wf 3.
				yield return StartCoroutine(loadNextLevel(raceWinningText, 8));
				
	        }   
	        	
    }
    else
        {

            // After 0.2 seconds, the retry text is shown only if given is still false.
            yield return new WaitForSeconds(0.2f);
            
            if(given == false)
            yield return StartCoroutine(loadNextLevel("Try Again.", 8));
     	}
	}

    
	
	
	/// <summary>
	/// Finish path for wf 5, also started by nextrace. A skipped race counts as position 15, which
	/// displays as 16th.
	/// </summary>
	IEnumerator finishRacenew()
    {
		given = true;
		
		if(raceskipped == true)
		{
			
			position = 15;
		}
        

        
	    finishcamera.enabled = true;
	       		
	    pause.SetActive(false);
		// position is zero-based, so 2 shows "You Finished 3". The total adds the saved
		// positioncount, 1 and position: 12 saved with position 2 gives 15.
		if (wf == 5 && circuitid == 123 && points == true)
		{
			rebel10racestdtext.text = "Race " + racestd + " / 10 Completed";
			// The additions run left to right before the string is joined, so the text shows the
			// numeric sum.
			rebel10text.text = positioncount + 1 + position + " Position Total";
			positiontotal = positioncount + 1 + position;
            rebel10racetext.text = "You Finished " + (position + 1);
			string positionKey = "positionKey";
			PlayerPrefs.SetFloat(positionKey,positiontotal);
			
			// Clearing points stops Update from overwriting position. The next scene is picked at
			// random from indices 30 to 32, because Range excludes 33.
			points = false;
			yield return new WaitForSeconds(6);
			Application.LoadLevel (UnityEngine.Random.Range(30, 33));
		}
        // grade indexes winnerRaceText here as well, so it must be 0 to 6.
        string raceWinningText = winnerRaceText[grade];
			if(wf == 5)
			{
				yield return new WaitForSeconds(6);
				Application.LoadLevel("RebelMainMenu");
			}
        yield return StartCoroutine(loadNextLevel(raceWinningText, 8));
	       
	        
	        	
    }
	
    /// <summary>
    /// For wf 3, streakcount is appended to the text and the player is sent to RebelMainMenu; other
    /// modes reload the current scene by index after the wait.
    /// </summary>
    IEnumerator loadNextLevel(string text, int waitTime)
    {    
    	finishcamera.enabled = true;
		if(wf == 3)
			endofracetext.text = text + " " + streakcount;
		else
			endofracetext.text = text;
	    yield return new WaitForSeconds(waitTime);
		if(wf == 3)
		{
			Application.LoadLevel("RebelMainMenu");
		}
		else
			Application.LoadLevel(Application.loadedLevel);
    }
    
    // Update is called once per frame
	void Update () {
		
		// The player object must carry a LapCounter; its lap is read every frame and compared with
		// totallaps below.
		playerlap = player.GetComponent<LapCounter>().lap;
		if(rebels == true || bangers == true)
		leader = positionsobj.GetComponent<positionsVelroTia>().first;
		// Only the wf 5 mode, where points is true, tracks the live position that finishRacenew
		// totals.
		if(rebels == true && points == true)
		position = positionsobj.GetComponent<positionsVelroTia>().positioncheck;
		if(f1s == true)
		leader = positionsobj.GetComponent<positionsVelroTia>().first;
		if(given == true)	
		pause.SetActive(false);
        
        // distance must be 0 or less for the start message to show.
        if(showonce == true && distance <= 0) {
            showonce = false;
            StartCoroutine(startRace(circuitid, grade));
        }
        // With totallaps 3, the first frame on which lap reaches 3 starts a finish coroutine. The
        // winning branch and finishRacenew set given, which stops further starts.
        if(playerlap >= totallaps && wf < 5 && given == false) {
            StartCoroutine(finishRace(circuitid, leader, grade));
        }
        if(playerlap >= totallaps && wf == 5 && given == false) {
            StartCoroutine (finishRacenew());
        }

          
     }

    /// <summary>
    /// Skips the current race: saves wf 5 and marks the race as skipped so finishRacenew uses
    /// position 15. It then loads a random scene from 30 to 32 straight away, without the 6-second
    /// wait.
    /// </summary>
    public void nextrace()
    {
        PlayerPrefs.SetInt("wf", 5);
		raceskipped = true;
        StartCoroutine(finishRacenew());
		Application.LoadLevel (UnityEngine.Random.Range(30, 33));
    }
	
}
