/*
 * Runs the career grade for one circuit using the ManchesterStockcar key, with circuit id 1 as the
 * progression race. Start reads the saved grade and sets the grid position and release value.
 * Update polls the lap and leader state each frame, shows a timed grade message before the race,
 * and starts winner or looser once the lap total is reached. A win while progression is on saves
 * the next grade (up to 6), and each result reloads the scene, which resets given and showonce.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class CircuitIdProgressionFone : MonoBehaviour {

	/// <summary>
	/// True until an intro or the damage-off notice has finished its five-second display.
	/// </summary>
	public bool showonce = true;
	public Text endofracetext;
	public int circuitid;
	public int grade;
	private LapCounter LapCounter;
	private releasecars releasecars;
	private positionsVelroTia positions1;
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
	/// <summary>
	/// Only the first winner branch can run, because each one requires this to be false and sets
	/// it. Update also reads it to keep the pause object inactive.
	/// </summary>
	public bool given;
	public bool leader;
	public int ManchesterStockcarA;
	public int BritishA;
	public int WorldA;
	public int levelB;
	private string ManchesterStockcarKey = "ManchesterStockcar";
	private string BritishKey = "British";
	private string WorldKey = "World";
	private string levelKey = "level";
	public float damagenumber;



	void Start () {

		// Uses the inspector value of damagenumber as the fallback when no "damage" key has been
		// saved.
		damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);
		
		// A stored value of 2 moves the race to circuit id 999. Intros are then skipped, and a win
		// shows a message without saving a grade.
		if (damagenumber == 2) {
			
			circuitid = 999;
			StartCoroutine(damageoff());
			
		}
		
		releasecars = player.GetComponent<releasecars>();
		totallaps = positionsobj.GetComponent<positionsVelroTia>().totallaps;
		// Returns 0 on a new save, which places the player in the white slot below.
		grade = PlayerPrefs.GetInt (ManchesterStockcarKey, 0);
		levelB = PlayerPrefs.GetInt (levelKey, 0);
		BritishA = PlayerPrefs.GetInt (BritishKey, 0);
		WorldA = PlayerPrefs.GetInt (WorldKey, 0);
		
		// The release value is grade plus 5 for grades 0 to 4. For example, grade 1 gives release
		// 6 and the yellow slot. Grades 5 and 6 keep the scene defaults for both.
		if (grade == 0) {
			
			releasecars.release = 5;
			playercar.transform.position = whitepos.transform.position;
			
		}
		
		if (grade == 1) {
			
			releasecars.release = 6;
			playercar.transform.position = yellowpos.transform.position;
			
		}
		
		if (grade == 2) {
			
			releasecars.release = 7;
			playercar.transform.position = bluepos.transform.position;
			
		}
		
		if (grade == 3) {
			
			releasecars.release = 8;
			playercar.transform.position = redpos.transform.position;
			
		}
		
		if (grade == 4) {
			
			releasecars.release = 9;
			playercar.transform.position = superstarpos.transform.position;
			
		}
		
	}
	
	/// <summary>
	/// Also clears showonce, so no grade intro follows this message.
	/// </summary>
	IEnumerator damageoff() {
		
		endofracetext.text = "Career Progression Disabled When Damage Off.";
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
		showonce = false;
		
	}
	
	/// <summary>
	/// Each intro sets the label, waits five seconds, empties it, and clears showonce so Update
	/// stops starting it.
	/// </summary>
	IEnumerator white() {
		
		endofracetext.text = "You're Starting Off White. Win The Race To Progress.";
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
		showonce = false;
		
	}
	
	IEnumerator yellow() {
		
		endofracetext.text = "You're Are Now Yellow. Win The Race To Move Up.";
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
		showonce = false;

	}
	
	IEnumerator blue() {
		
		endofracetext.text = "You're Starting Off Blue. Your Doing Great!";
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
		showonce = false;

	}
	
	IEnumerator red() {
		
		endofracetext.text = "Your Starting Off Red. Nearly A Superstar.";
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
		showonce = false;

	}
	
	IEnumerator superstar() {
		
		endofracetext.text = "Good Luck From Superstar";
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
		showonce = false;

	}
	
	IEnumerator british() {
		
		endofracetext.text = "British Championship Time!";
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
		showonce = false;

	}
	
	IEnumerator gold() {
		
		endofracetext.text = "World Championship!";
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
		showonce = false;

	}
	
	/// <summary>
	/// Started every frame while the player leads after the last lap, so each branch requires given
	/// to be false. The first matching branch claims the result before yielding.
	/// </summary>
	IEnumerator winner() {
		
		if (circuitid == 999 && !given) {
			
			given = true;
			endofracetext.text = "Congratulations You Won.";
			yield return new WaitForSeconds(8);
			Application.LoadLevel (Application.loadedLevel);

		}
		
		if (circuitid == 1 && grade == 0 && !given) {
			
			// given is set before grade is raised, so the next check for grade 1 does not also
			// fire. A win at grade 0 saves 1 only.
			given = true;
            endofracetext.text = "Congratulations You Are Up To Yellow.";
            grade = 1;
            // The new grade is stored and saved before the wait, so after the reload Start reads
            // it and picks the next grid slot.
            PlayerPrefs.SetInt(ManchesterStockcarKey, grade);
            PlayerPrefs.Save();
			yield return new WaitForSeconds(8);
            Application.LoadLevel (Application.loadedLevel);

		}
		
		
		if (circuitid == 1 && grade == 1 && !given) {
			
			given = true;
			endofracetext.text = "Congratulations You Are Up To Blue.";
			grade = 2;
			PlayerPrefs.SetInt (ManchesterStockcarKey, grade);
			PlayerPrefs.Save ();
			yield return new WaitForSeconds(8);
			Application.LoadLevel (Application.loadedLevel);

		}
		
		if (circuitid == 1 && grade == 2 && !given) {
			
			given = true;
			endofracetext.text = "Congratulations You Are Up To Red.";
			grade = 3;
			PlayerPrefs.SetInt (ManchesterStockcarKey, grade);
			PlayerPrefs.Save ();
			yield return new WaitForSeconds(8);
			Application.LoadLevel (Application.loadedLevel);

		}
		
		if (circuitid == 1 && grade == 3 && !given) {
			
			given = true;
			endofracetext.text = "Congratulations You Are Up To Superstar.";
			grade = 4;
			PlayerPrefs.SetInt (ManchesterStockcarKey, grade);
			PlayerPrefs.Save ();
			yield return new WaitForSeconds(8);
			Application.LoadLevel (Application.loadedLevel);

		}
		
		if (circuitid == 1 && grade == 4 && !given) {
			
			given = true;
			endofracetext.text = "Congratulations You Won!";
			grade = 5;
			PlayerPrefs.SetInt (ManchesterStockcarKey, grade);
			PlayerPrefs.Save ();
			yield return new WaitForSeconds(8);
			Application.LoadLevel (Application.loadedLevel);

		}
		
		if (circuitid == 1 && grade == 5 && !given) {
			
			given = true;
			endofracetext.text = "British Champion";
			grade = 6;
			PlayerPrefs.SetInt (ManchesterStockcarKey, grade);
			PlayerPrefs.Save ();
			yield return new WaitForSeconds(8);
			Application.LoadLevel (Application.loadedLevel);

		}
		
		// At grade 6 the value written stays 6, so repeated wins keep the top title.
		if (circuitid == 1 && grade == 6 && !given) {
			
			given = true;
			endofracetext.text = "World Champion!!";
			grade = 6;
			PlayerPrefs.SetInt (ManchesterStockcarKey, grade);
			PlayerPrefs.Save ();
			yield return new WaitForSeconds(8);
			Application.LoadLevel (Application.loadedLevel);

		}

	}

	/// <summary>
	/// Shows the loss message and reloads after eight seconds, leaving the saved grade as it was.
	/// </summary>
	IEnumerator looser () {
		
		endofracetext.text = "Try Again.";
		yield return new WaitForSeconds(8);
		Application.LoadLevel(Application.loadedLevel);
		
	}
	

	void Update () {
		
		// The lap count and leader flag are taken fresh from their components each frame.
		playerlap = player.GetComponent<LapCounter>().lap;		
		
		leader = positionsobj.GetComponent<positionsVelroTia>().first;
		
		if (given) {
			
			pause.SetActive(false);
			
		}
		
		// This class never writes distance, so the intro depends on its value staying at or below
		// zero.
		if (circuitid == 1 && grade == 0 && showonce && distance <= 0 ) {
			
			StartCoroutine(white());
			
		}
		
		if (circuitid == 1 && grade == 1 && showonce && distance <= 0 ) {
			
			StartCoroutine(yellow());
			
		}
		
		if (circuitid == 1 && grade == 2 && showonce && distance <= 0 ) {
			
			StartCoroutine(blue());
			
		}
		
		if (circuitid == 1 && grade == 3 && showonce && distance <= 0 ) {
			
			StartCoroutine(red());
			
		}
		
		if (circuitid == 1 && grade == 4 && showonce && distance <= 0 ) {
			
			StartCoroutine(superstar());
			
		}
		
		if (circuitid == 1 && grade == 5 && showonce && distance <= 0 ) {
			
			StartCoroutine(british());
			
		}
		
		if (circuitid == 1 && grade == 6 && showonce && distance <= 0 ) {
			
			StartCoroutine(gold());
			
		}
		
				
		// The race counts as finished when the lap count reaches the total from Start, for example
		// lap 5 of 5 laps.
		if (circuitid == 1 && leader && playerlap >= totallaps) {
			
			StartCoroutine(winner());
			
		}
		
		if (circuitid == 999 && leader && playerlap >= totallaps) {
			
			StartCoroutine(winner());
			
		}
		
		// If the player is not leading when the laps are done, it is a loss; circuit 999 follows
		// the same rule below.
		if (circuitid == 1 && !leader && playerlap >= totallaps) {
			
			StartCoroutine(looser());
			
		}
		
		if (circuitid == 999 && !leader && playerlap >= totallaps) {
			
			StartCoroutine(looser());
			
		}
		
	}
	
}
