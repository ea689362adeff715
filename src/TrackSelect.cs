/*
 * Cycles the scene through ten track objects, showing one at a time. track() advances tracknumber,
 * moves the player car to the restart point and raises swapped. The next Update activates the
 * matching track, deactivates the other nine and lowers swapped, so the swap happens once per call
 * rather than every frame. Start raises swapped so the initial tracknumber is applied on the first
 * frame.
 */
using UnityEngine;

public class TrackSelect : MonoBehaviour {


  public  GameObject track1;
 public   GameObject track2;
 public   GameObject track3;
 public   GameObject track4;
 public   GameObject track5;
  public GameObject track6;
  public  GameObject track7;
  public  GameObject track8;
   public GameObject track9;
  public  GameObject track10;


	/// <summary>
	/// When it starts at a whole number, this holds 1 to 10. Stepping past 10 gives 11, which
	/// Update wraps back to 1.
	/// </summary>
	public float tracknumber = 1;
	/// <summary>
	/// Set when a new track must be shown and cleared once it is. While this is false, Update
	/// changes nothing but the wrap.
	/// </summary>
	public bool swapped;


	public Transform playercar;
	public Transform restart;


	void Start(){

		swapped = true;

	}

	void Update () {



				// Each block below fires only for its own number and only while swapped is set, so
				// at most one block runs per frame.
				if (tracknumber == 1 && swapped) {

						track1.SetActive (true);
						track2.SetActive (false);
						track3.SetActive (false);
			track4.SetActive (false);
						track5.SetActive (false);
						track6.SetActive (false);
			track7.SetActive (false);
			track8.SetActive (false);
			track9.SetActive (false);
			track10.SetActive (false);
						swapped = false;
				}


		if (tracknumber == 2 && swapped) {
						
			track1.SetActive (false);
			track2.SetActive (true);
			track3.SetActive (false);
			track4.SetActive (false);
			track5.SetActive (false);
			track6.SetActive (false);
			track7.SetActive (false);
			track8.SetActive (false);
			track9.SetActive (false);
			track10.SetActive (false);
			swapped = false;
		}

		if (tracknumber == 3 && swapped) {
			
			track1.SetActive (false);
			track2.SetActive (false);
			track3.SetActive (true);
			track4.SetActive (false);
			track5.SetActive (false);
			track6.SetActive (false);
			track7.SetActive (false);
			track8.SetActive (false);
			track9.SetActive (false);
			track10.SetActive (false);
			
			swapped = false;
		}

		if (tracknumber == 4 && swapped) {
			
			track1.SetActive (false);
			track2.SetActive (false);
			track3.SetActive (false);
			track4.SetActive (true);
			track5.SetActive (false);
			track6.SetActive (false);
			track7.SetActive (false);
			track8.SetActive (false);
			track9.SetActive (false);
			track10.SetActive (false);
			
			swapped = false;
		}


		if (tracknumber == 5 && swapped) {
			
			track1.SetActive (false);
			track2.SetActive (false);
			track3.SetActive (false);
			track4.SetActive (false);
			track5.SetActive (true);
			track6.SetActive (false);
			track7.SetActive (false);
			track8.SetActive (false);
			track9.SetActive (false);
			track10.SetActive (false);
			
			swapped = false;
		}

		if (tracknumber == 6 && swapped) {
			
			track1.SetActive (false);
			track2.SetActive (false);
			track3.SetActive (false);
			track4.SetActive (false);
			track5.SetActive (false);
			track6.SetActive (true);
			track7.SetActive (false);
			track8.SetActive (false);
			track9.SetActive (false);
			track10.SetActive (false);
			
			swapped = false;
		}

		if(tracknumber == 7 && swapped) {


			track1.SetActive (false);
			track2.SetActive (false);
			track3.SetActive (false);
			track4.SetActive (false);
			track5.SetActive (false);
			track6.SetActive (false);
			track7.SetActive (true);
			track8.SetActive (false);
			track9.SetActive (false);
			track10.SetActive (false);

		swapped = false;

		}

		if(tracknumber == 8 && swapped) {


			track1.SetActive (false);
			track2.SetActive (false);
			track3.SetActive (false);
			track4.SetActive (false);
			track5.SetActive (false);
			track6.SetActive (false);
			track7.SetActive (false);
			track8.SetActive (true);
			track9.SetActive (false);
			track10.SetActive (false);
			
			swapped = false;
			
		}

		if(tracknumber == 9 && swapped) {


			track1.SetActive (false);
			track2.SetActive (false);
			track3.SetActive (false);
			track4.SetActive (false);
			track5.SetActive (false);
			track6.SetActive (false);
			track7.SetActive (false);
			track8.SetActive (false);
			track9.SetActive (true);
			track10.SetActive (false);
			
			swapped = false;
			
		}

		if(tracknumber == 10 && swapped) {


			track1.SetActive (false);
			track2.SetActive (false);
			track3.SetActive (false);
			track4.SetActive (false);
			track5.SetActive (false);
			track6.SetActive (false);
			track7.SetActive (false);
			track8.SetActive (false);
			track9.SetActive (false);
			track10.SetActive (true);
			
			swapped = false;
			
		}


		// This wrap comes after the ten checks. From 10, track() gives 11 and no block matches, so
		// swapped stays set. This line makes it 1, and track one appears on the following frame.
		if (tracknumber == 11) {
			
			tracknumber = 1;
		}

	}
	
	/// <summary>
	/// Each call advances one track; the switch itself waits for the next Update.
	/// </summary>
	public void track()
	
	

	
	{
		
			tracknumber = tracknumber + 1;

		// The car moves to the restart point straight away, while the track objects change on the
		// next Update.
		playercar.transform.position = restart.transform.position;
			
		swapped = true;
	
	}
}
