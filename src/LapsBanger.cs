/*
 * Uses the same per-slot lap counting as the six-car version, widened to twelve slots. car1 to
 * car4 and car7 to car12 go by their own tags, player1 feeds slot 5 and player2 feeds slot 6. Each
 * finish flag is cleared in the same step that clears its sectors, so it stays true only inside
 * the call that set it. No OnTriggerEnter exists here, so player1pos and player2pos keep their
 * starting values.
 */
using UnityEngine; 

public class LapsBanger : MonoBehaviour 
 { 
		/// <summary>
		/// Each is set and cleared within one OnTriggerStay call, so anything reading it between
		/// calls sees false.
		/// </summary>
		public bool car1finishline;
		public bool car2finishline;
		public bool car3finishline;
		public bool car4finishline;
		public bool car5finishline;
		public bool car6finishline;
		public bool car7finishline;
		public bool car8finishline;
		public bool car9finishline;
		public bool car10finishline;
		public bool car11finishline;
		public bool car12finishline;
	
		/// <summary>
		/// Both flags of a pair must be true for that car to count a lap. This class only clears
		/// them and never sets them true.
		/// </summary>
		public bool car1sector1;
		public bool car1sector2;
	
		public bool car2sector1;
		public bool car2sector2;
			
		public bool car3sector1;
		public bool car3sector2;
	
		public bool car4sector1;
		public bool car4sector2;
	
		public bool car5sector1;
		public bool car5sector2;
	
		public bool car6sector1;
		public bool car6sector2;
	
		public bool car7sector1;
		public bool car7sector2;
	
		public bool car8sector1;
		public bool car8sector2;
	
		public bool car9sector1;
		public bool car9sector2;
	
		public bool car10sector1;
		public bool car10sector2;
	
		public bool car11sector1;
		public bool car11sector2;
	
		public bool car12sector1;
		public bool car12sector2;

		/// <summary>
		/// Start at 0 and gain one for each counted lap of their slot.
		/// </summary>
		public int car1lap;
		public int car2lap;
		public int car3lap;
		public int car4lap;
		public int car5lap;
		public int car6lap;
		public int car7lap;
		public int car8lap;
		public int car9lap;
		public int car10lap;
		public int car11lap;
		public int car12lap;

		/// <summary>
		/// Only car5 is written here, set whenever a player1 collider stays.
		/// </summary>
		public bool car1;
		public bool car2;
		public bool car3;
		public bool car4;
		public bool car5;
		public bool car6;
		public bool car7;
		public bool car8;
		public bool car9;
		public bool car10;
		public bool car11;
		public bool car12;
		
		/// <summary>
		/// Not changed in this class, so they stay at 1.
		/// </summary>
		public int player1pos = 1;
		public int player2pos = 1;
 
void Start () 
	{ 

	} 

	/// <summary>
	/// Lowercase update is not a Unity message, so it runs only when called directly.
	/// </summary>
	public void update () 
	{ 
		
	} 

	/// <summary>
	/// Each slot goes through two steps in turn: count a lap if its tag is present and both sectors
	/// are set, then reset if the finish flag is true. E.g. car7 staying with both sectors true:
	/// car7lap goes from 0 to 1, then all three of its flags go back to false, so later stay calls
	/// add nothing until the sectors are set again.
	/// </summary>
	void OnTriggerStay(Collider other) 
	{ 
		if (other.gameObject.tag == "player1")
		{
			car5 = true;
		}

		if (other.gameObject.tag == "car1")
		{
			// A lap needs both sector flags true in the same call.
			if (car1sector1 == true && car1sector2 ==true)
			{
				car1finishline = true; 
				car1lap = car1lap + 1;
			}			
		}

		// Clearing car1finishline as well makes this block act only in the call that counted the
		// lap. If the flag stayed true, car1's sector flags would be wiped on every later stay
		// call.
		if (car1finishline == true)
		{
			car1sector1 = false; 
			car1sector2 = false; 
			car1finishline = false; 
		}

		if (other.gameObject.tag == "car2")
		{
			if (car2sector1 == true && car2sector2 ==true)
			{
				car2finishline = true; 
				car2lap = car2lap + 1;
			}
			
		}

		if (car2finishline == true)
		{
			car2sector1 = false; 
			car2sector2 = false; 
			car2finishline = false; 
		}

		if (other.gameObject.tag == "car3")
		{
			if (car3sector1 == true && car3sector2 ==true)
			{
				car3finishline = true; 
				car3lap = car3lap + 1;
			}
			
		}

		if (car3finishline == true)
		{
			car3sector1 = false; 
			car3sector2 = false; 
			car3finishline = false; 
		}

		if (other.gameObject.tag == "car4")
		{
			if (car4sector1 == true && car4sector2 ==true)
			{
				car4finishline = true; 
				car4lap = car4lap + 1;
			}
			
		}

		if (car4finishline == true)
		{
			car4sector1 = false; 
			car4sector2 = false; 
			car4finishline = false; 
		}
	
		// The player1 tag feeds the car5 slot.
		if (other.gameObject.tag == "player1")
		{
		if (car5sector1 == true && car5sector2 ==true)
			{
				car5finishline = true; 
				car5lap = car5lap + 1;
			}
			
		}

		if (car5finishline == true)
		{
			car5sector1 = false; 
			car5sector2 = false; 
			car5finishline = false; 
		}

		// The player2 tag feeds the car6 slot.
		if (other.gameObject.tag == "player2")
		{
			if (car6sector1 == true && car6sector2 ==true)
			{
				car6finishline = true; 
				car6lap = car6lap + 1;
			}
			
		}

		if (car6finishline == true)
		{
			car6sector1 = false; 
			car6sector2 = false; 
			car6finishline = false; 
		}
	
		// car7 to car12 repeat the same count-then-reset steps with their own tags and fields.
		if (other.gameObject.tag == "car7")
		{
			if (car7sector1 == true && car7sector2 ==true)
			{
				car7finishline = true; 
				car7lap = car7lap + 1;
			}
			
		}

		if (car7finishline == true)
		{
			car7sector1 = false; 
			car7sector2 = false; 
			car7finishline = false; 
		}

		if (other.gameObject.tag == "car8")
		{
			if (car8sector1 == true && car8sector2 ==true)
			{
				car8finishline = true; 
				car8lap = car8lap + 1;
			}
			
		}

		if (car8finishline == true)
		{
			car8sector1 = false; 
			car8sector2 = false; 
			car8finishline = false; 
		}

		if (other.gameObject.tag == "car9")
		{
			if (car9sector1 == true && car9sector2 ==true)
			{
				car9finishline = true; 
				car9lap = car9lap + 1;
			}
			
		}

		if (car9finishline == true)
		{
			car9sector1 = false; 
			car9sector2 = false; 
			car9finishline = false; 
		}

		if (other.gameObject.tag == "car10")
		{
			if (car10sector1 == true && car10sector2 ==true)
			{
				car10finishline = true; 
				car10lap = car10lap + 1;
			}
			
		}

		if (car10finishline == true)
		{
			car10sector1 = false; 
			car10sector2 = false; 
			car10finishline = false; 
		}

		if (other.gameObject.tag == "car11")
		{
			if (car11sector1 == true && car11sector2 ==true)
			{
				car11finishline = true; 
				car11lap = car11lap + 1;
			}
			
		}

		if (car11finishline == true)
		{
			car11sector1 = false; 
			car11sector2 = false; 
			car11finishline = false; 
		}

		if (other.gameObject.tag == "car12")
		{
			if (car12sector1 == true && car12sector2 ==true)
			{
				car12finishline = true; 
				car12lap = car12lap + 1;
			}
			
		}

		if (car12finishline == true)
		{
			car12sector1 = false; 
			car12sector2 = false; 
			car12finishline = false; 
		}

	}
}
