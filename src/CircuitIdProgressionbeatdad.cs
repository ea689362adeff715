/*
 * Sets the player's grid spot and release delay from the career grade saved in PlayerPrefs, then
 * watches the race each frame. Update reads the player's lap from LapCounterAI and the leader flag
 * from positionsbeatdad. It shows a grade message at the start, and on the final lap it starts
 * winner or looser, which both reload the scene. winner raises and saves the grade, so Start in
 * the reloaded scene puts the player on the next grid spot. The flag given limits a race to one
 * result branch, and showonce ends the start message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CircuitIdProgressionbeatdad : MonoBehaviour {
		public Text endofracetext;
		public bool showonce = true;
		public int circuitid;
		public int grade;
		private LapCounter LapCounter;
		private releasecars releasecars;
		private positionsbeatdad positionsbeatdad;
		public float playerlap;
		public GameObject player;
		public GameObject positionsobj;
		public GameObject pause;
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
		private int ManchesterBangerB;
		public int BritishA;
		private int BritishB;
		public int WorldA;
		private int WorldB;
		public int levelB;
		private string ManchesterBangerKey = "ManchesterBanger";
		private string BritishKey = "British";
		private string WorldKey = "World";
		private string levelKey = "level";
		public float damagenumber;
		
		void Start () {
				
				// The current field value is the default, so the inspector value is kept when no
				// damage key is saved.
				damagenumber = PlayerPrefs.GetFloat ("damage", damagenumber);
				
				
				// A saved value of 2 sets circuitid to 999. Update's grade messages need circuitid
				// 1, and winner's 999 branch only shows a message and reloads, so no grade is
				// saved in this mode.
				if (damagenumber == 2) {
						circuitid = 999;
						StartCoroutine(damageoff());
				}
				
				releasecars = player.GetComponent<releasecars> (); 
				// Read once here, so totallaps is not refreshed later in the race.
				totallaps = positionsobj.GetComponent<positionsbeatdad>().totallaps;
				// grade comes from the same key that winner writes after a win.
				grade = PlayerPrefs.GetInt (ManchesterBangerKey, 0);
				
				levelB = PlayerPrefs.GetInt (levelKey, 0);
				BritishA = PlayerPrefs.GetInt (BritishKey, 0);
				
				WorldA= PlayerPrefs.GetInt (WorldKey, 0);
				
				// Grades 0 to 4 give a release value of grade plus 5 and their own grid spot.
				// Grades 5 and 6 match none of these cases, so release and the car position stay
				// as set in the scene.
				if (grade == 0) {
						
						
						
						
						releasecars.release = 5f;
		  				playercar.transform.position = whitepos.transform.position;	
				}
				
				if (grade == 1) {
						
						releasecars.release = 6f;
						
						playercar.transform.position = yellowpos.transform.position;	
				}
				
				if (grade == 2) {
						
						releasecars.release = 7f;
						playercar.transform.position = bluepos.transform.position;	
				}
				
				if (grade == 3) {
						
						releasecars.release = 8f;
						playercar.transform.position = redpos.transform.position;	
				}
				
				if (grade == 4) {
						
						releasecars.release = 9f;
                          
						playercar.transform.position = superstarpos.transform.position;
				}
				
		
		}
		
		/// <summary>
		/// Shown instead of the grade messages when progression is off; like them, it clears the
		/// text and showonce after 5 seconds.
		/// </summary>
		IEnumerator damageoff()
		{
				endofracetext.text = "Career Progression Disabled When Damage Off.";
				yield return new WaitForSeconds(5);
				endofracetext.text = string.Empty;
				showonce = false;
		}

		/// <summary>
		/// Each grade message shows for 5 seconds, then clears the text and showonce; clearing
		/// showonce is what stops Update from starting the message again.
		/// </summary>
		IEnumerator white()
		{
				endofracetext.text = "You're Starting Off White. Win The Race To Progress.";
				yield return new WaitForSeconds(5);
				endofracetext.text = string.Empty;
				showonce = false;
		}
		
		IEnumerator yellow()
		{
	endofracetext.text = "You're Are Now Yellow. Win The Race To Move Up.";
		yield return new WaitForSeconds(5);
		endofracetext.text = string.Empty;
		showonce = false;}
		
		
		
		IEnumerator blue()
		{
	endofracetext.text = "You're Starting Off Blue. Your Doing Great!";
		yield return new WaitForSeconds(5);
		endofracetext.text = string.Empty;
		showonce = false;}
		
		IEnumerator red()
		{
	endofracetext.text = "Your Starting Off Red. Nearly A Superstar.";
		yield return new WaitForSeconds(5);
		endofracetext.text = string.Empty;
		showonce = false;}
		
		
		
		IEnumerator superstar()
		{
	endofracetext.text = "Good Luck From Superstar";
		yield return new WaitForSeconds(5);
		endofracetext.text = string.Empty;
		showonce = false;}
		
		IEnumerator british()
		{
	endofracetext.text = "British Championship Time!";
		yield return new WaitForSeconds(5);
		endofracetext.text = string.Empty;
		showonce = false;}
		
		IEnumerator gold()
		{
	endofracetext.text = "World Championship!";
		yield return new WaitForSeconds(5);
		endofracetext.text = string.Empty;
		showonce = false;}
		
		/// <summary>
		/// Every branch sets given before its wait, and every branch also needs given to be false,
		/// so only the first match runs even though it changes grade. Example: circuit 1 at grade 2
		/// shows the Red text, saves 3, waits 8 seconds and reloads; Start then reads 3, sets
		/// release to 8 and uses redpos.
		/// </summary>
		IEnumerator winner()
		{
		
		 if(circuitid == 999 && given == false){
		 	given = true;
			endofracetext.text = "Congratulations You Won.";
			
			yield return new WaitForSeconds(8f);
			// Reloads the current scene, so the race restarts with every value read again in
			// Start.
			Application.LoadLevel (Application.loadedLevel);
		}
		
		 if(circuitid == 1 && grade == 0 && given == false){
		 	given = true;
			endofracetext.text = "Congratulations You Are Up To Yellow.";
			grade = 1;
			PlayerPrefs.SetInt (ManchesterBangerKey, grade);
			PlayerPrefs.Save ();
			yield return new WaitForSeconds (8f);
			Application.LoadLevel (Application.loadedLevel);
		}
		
		
		 if ( circuitid == 1 && grade == 1 && given == false){
		 	given = true;
			endofracetext.text = "Congratulations You Are Up To Blue.";
			grade = 2;
			PlayerPrefs.SetInt (ManchesterBangerKey, grade);
			PlayerPrefs.Save ();
			yield return new WaitForSeconds (8f);
			Application.LoadLevel (Application.loadedLevel);
		 }
		 
		 if (circuitid == 1 && grade == 2 && given == false) {
		 	given = true;
		 	endofracetext.text = "Congratulations You Are Up To Red.";
			grade = 3;
			PlayerPrefs.SetInt (ManchesterBangerKey, grade);
			PlayerPrefs.Save ();
			yield return new WaitForSeconds (8f);
			Application.LoadLevel (Application.loadedLevel);
		 }
		 if (circuitid == 1 && grade == 3 && given == false) {
		 	given = true;
		 	endofracetext.text = "Congratulations You Are Up To Superstar.";
			grade = 4;
			 PlayerPrefs.SetInt (ManchesterBangerKey, grade);
			 PlayerPrefs.Save ();
			yield return new WaitForSeconds (8f);
			Application.LoadLevel (Application.loadedLevel);
		}
		
		
		
		
		// Grade 5 and above have no grid case in Start, so the car keeps its scene position after
		// this promotion.
		if (circuitid == 1 && grade == 4 && given == false ) {
		given = true;
		endofracetext.text = "Congratulations You Won!";
			grade = 5;
			PlayerPrefs.SetInt(ManchesterBangerKey, grade);
			PlayerPrefs.Save();
		
			yield return new WaitForSeconds (8f);
			
			Application.LoadLevel (Application.loadedLevel);
		}
		
		
		if (circuitid == 1 && grade == 5 && given == false){
		given = true;
		endofracetext.text = "British Champion";
			grade = 6;
			PlayerPrefs.SetInt(ManchesterBangerKey, grade);
			PlayerPrefs.Save();
		 
			yield return new WaitForSeconds (8f);
			Application.LoadLevel (Application.loadedLevel);
		}
		
		
		// The grade stays at 6, so every later win at circuit 1 lands in this branch again.
		if (circuitid == 1 && grade == 6 && given == false){
		
		given = true;
		endofracetext.text = "World Champion!!";
			grade = 6;
			PlayerPrefs.SetInt(ManchesterBangerKey, grade);
			PlayerPrefs.Save();
		 
			yield return new WaitForSeconds (8f);
			Application.LoadLevel (Application.loadedLevel);
		}
	
	}

		/// <summary>
		/// A loss leaves the saved grade as it is and reloads the scene after 8 seconds.
		/// </summary>
		IEnumerator looser()
		{
		
		endofracetext.text = "Try Again.";
		yield return new WaitForSeconds (8);
		
		Application.LoadLevel (Application.loadedLevel);
	}

		void Update () {
		
		
		// Polled each frame because the lap and the leader flag change during the race.
		playerlap = player.GetComponent<LapCounterAI>().lap;
	
	leader = positionsobj.GetComponent<positionsbeatdad>().first;
		
		// Once a win is being handled, the pause object is kept inactive until the reload.
		if (given == true){
		pause.SetActive (false);
		}
			
			////WHITE////
	 
		if (circuitid == 1 && grade == 0 && showonce == true && distance <= 0){ 
	// Each message below needs circuitid 1, its own grade, showonce still true and distance at
	// zero or less; this script never writes distance.
	StartCoroutine (white ());
		} 
		
		 if (circuitid == 1 && grade == 1 && showonce == true && distance <= 0){
	StartCoroutine (yellow ());
		}
		
		if (circuitid == 1 && grade == 2 && showonce == true && distance <= 0){
	StartCoroutine (blue ());
		}
		
		if (circuitid == 1 && grade == 3 && showonce == true && distance <= 0){
	StartCoroutine (red ());
		}
		
		if (circuitid == 1 && grade == 4 && showonce == true && distance <= 0){
	StartCoroutine (superstar ());
		}
		
		if (circuitid == 1 && grade == 5 && showonce == true && distance <= 0){
	StartCoroutine (british ());
		}
		
		if (circuitid == 1 && grade == 6 && showonce == true && distance <= 0){
	StartCoroutine (gold ());
		}
		
		
	
	// The race ends when the player's lap count reaches totallaps; leading at that point wins, and
	// otherwise looser runs.
	if (circuitid == 1 && leader == true && playerlap >= totallaps) {
	
	
	StartCoroutine (winner ());
		} 
		
		
		// The same check for circuit 999, where progression is off and the winner branch saves
		// nothing.
		if (circuitid == 999 && leader == true && playerlap >= totallaps) {
	
	
	StartCoroutine (winner ());
		} 
		
		
		
		
		
		
		
		// Not leading when the last lap is reached counts as a loss, unless a win was given first.
		if (circuitid == 1 && leader == false && playerlap >= totallaps && given == false) {
	
	
	StartCoroutine (looser ());
		} 
		
		if (circuitid == 999 && leader == false && playerlap >= totallaps && given == false) {
	
	
	StartCoroutine (looser ());
		} 
		
		}

}
