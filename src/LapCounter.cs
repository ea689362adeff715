/*
 * Counts the player's laps from tagged trigger zones and shows the lap count and countdown
 * objects. OnTriggerStay records sector and finish-line flags, adds a lap once all four are set,
 * then activates the object that matches the laps left. Update writes lap and totallapstring to
 * lapText each frame.
 */
using UnityEngine; 
using UnityEngine.UI; 

public class LapCounter : MonoBehaviour 
 { 
public bool sector1; 
public bool sector2; 
public bool sector3;
 
public GameObject five; 
public GameObject four;
public GameObject three; 
public GameObject two;
public GameObject one;
public GameObject finish; 

public bool finishline; 

/// <summary>
/// A float, shown by Update with no decimals ("F0"); e.g. 3 shows as "3".
/// </summary>
public float lap; 
public float totallaps; 
public string totallapstring;
public Text lapText; 

void Start () 
	{ 

	} 

	void Update () 
	{ 
		lapText.text = lap.ToString("F0") + " " + totallapstring;
	} 

	void OnTriggerStay(Collider other) 
	{ 
if (other.GetComponent<Collider>().tag == "Sector1")
{
// Reaching Sector1 clears sector3 and finishline, so those flags only count if they are set after
// sector1.
sector1 = true; 
sector3 = false;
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

// All four flags must be true together; resetting them at once lets each circuit add only one lap.
if (sector1 == true && sector2 == true && sector3 == true && finishline == true)
{
	lap = lap + 1;
	sector1 = false;
	sector2 = false;
	sector3 = false;
	finishline = false;
	
}

// Exact float comparisons of whole numbers; e.g. totallaps 10 and lap 5 give 5 and activate five.
// If lap passes totallaps, no block matches.
if (totallaps - lap == 5)
{
	five.SetActive(true);
}

if (totallaps - lap == 4)
{
	four.SetActive(true);
}

if (totallaps - lap == 3)
{
	three.SetActive(true);
}

if (totallaps - lap == 2)
{
	two.SetActive(true);
}

if (totallaps - lap == 1)
{
	one.SetActive(true);
}

if (totallaps - lap == 0)
{
	five.SetActive(false);
	four.SetActive(false);
	three.SetActive(false);
	two.SetActive(false);
	one.SetActive(false);
	finish.SetActive(true);
	
}
}
}
