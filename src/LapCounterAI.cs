/*
 * Counts laps for an AI car with the same sector and finish-line flags as the player counter, but
 * with no UI or countdown. lap changes only in OnTriggerStay.
 */
using UnityEngine; 

public class LapCounterAI : MonoBehaviour 
 { 
public bool sector1; 
public bool sector2; 
public bool sector3;
 


public bool finishline; 

public float lap; 

void Start () 
	{ 

	} 

	void Update () 
	{ 
		
	} 

	void OnTriggerStay(Collider other) 
	{ 
if (other.GetComponent<Collider>().tag == "Sector1")
{
// Unlike the player counter, Sector1 leaves sector3 set and clears only finishline.
sector1 = true; 
finishline = false;
}

if (other.GetComponent<Collider>().tag == "Sector2")
{
sector2 = true;
}

if (other.GetComponent<Collider>().tag == "Sector3")
{
sector3 = true;
}

if (other.GetComponent<Collider>().tag == "finishline")
{
finishline = true;
}

if (sector1 == true && sector2 == true && sector3 == true && finishline == true)
{
	lap = lap + 1;
	sector1 = false;
	sector2 = false;
	sector3 = false;
	finishline = false;
	
}
}
}
