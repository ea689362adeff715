/*
 * Counts laps for six car slots, each named by the tag of the collider that stays in this object's
 * trigger. A slot counts a lap when its tag is present and both of its sector flags are true. Its
 * sector flags are then cleared. This class only clears sector flags and never sets them true. Tag
 * player1 uses slot 5 and player2 uses slot 6. OnTriggerEnter raises player1pos whenever another
 * car enters.
 */
using UnityEngine; 

public class Laps : MonoBehaviour 
 { 
		/// <summary>
		/// Set when a lap is counted and never cleared here. Once one is true, that car's sector
		/// flags are cleared on every later OnTriggerStay, whatever collider caused the call.
		/// </summary>
		public bool car1finishline;
		public bool car2finishline;
		public bool car3finishline;
		public bool car4finishline;
		public bool car5finishline;
		public bool car6finishline;
	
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

		public int car1lap;
		public int car2lap;
		public int car3lap;
		public int car4lap;
		public int car5lap;
		public int car6lap;

		/// <summary>
		/// Of these, only car5 is written here, set whenever a player1 collider stays.
		/// </summary>
		public bool car1;
		public bool car2;
		public bool car3;
		public bool car4;
		public bool car5;
		public bool car6;

		/// <summary>
		/// Both start at 1. player1pos goes up by one on each OnTriggerEnter by car1 to car4 or
		/// player2. player2pos is not changed here.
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

	void OnTriggerStay(Collider other) 
	{ 
		if (other.gameObject.tag == "player1")
		{
			car5 = true;
		}

		if (other.gameObject.tag == "car1")
		{
			// Both sector flags are required; e.g. with both true, car1lap goes from 0 to 1 and
			// car1finishline becomes true.
			if (car1sector1 == true && car1sector2 ==true)
			{
				car1finishline = true; 
				car1lap = car1lap + 1;
			}			
		}

		// Runs on every stay call, whatever the tag, so a car still inside the trigger cannot
		// count a second lap until its sectors are set again.
		if (car1finishline == true)
		{
			car1sector1 = false; 
			car1sector2 = false; 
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
		}
	
	}

/// <summary>
/// Fires once per entry; e.g. car2 and car3 entering once each moves player1pos from 1 to 3.
/// </summary>
void OnTriggerEnter(Collider other)
{
	if (other.gameObject.tag == "car1")
	{
		player1pos = player1pos + 1;
	}

	if (other.gameObject.tag == "car2")
	{
		player1pos = player1pos + 1;
	}

	if (other.gameObject.tag == "car3")
	{
		player1pos = player1pos + 1;
	}

	if (other.gameObject.tag == "car4")
	{
		player1pos = player1pos + 1;
	}

	if (other.gameObject.tag == "player2")
	{
		player1pos = player1pos + 1;
	}
}
}
