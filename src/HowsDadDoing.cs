/*
 * Shows two status lines for the car held in dad, reading its AiCarControllerBangertest speed and
 * carhealth every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowsDadDoing : MonoBehaviour {
	AiCarControllerBangertest AiCarControllerBangertest;
	
	public Text dadmessage;
	public Text daddamage;
	public GameObject dad;
	public float dadshealth;
	public float dadsspeed;
	
	public float time;
	public float flash;
	public bool started;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Speed is read further down, so these checks use the previous frame's value. time counts only
	// while a car that has passed 30 is below it.
	if(dadsspeed > 30)
		started = true;
	if(dadsspeed < 30 && started == true)
		time += Time.deltaTime;
	else
		time = 0;
	
		dadshealth = dad.GetComponent<AiCarControllerBangertest>().carhealth;
	dadsspeed = dad.GetComponent<AiCarControllerBangertest>().speed;
	if(time > 0)
	{
		dadmessage.color = Color.green;
	dadmessage.text = "He is doing good!";
		
	}	
		if(time > 1)
	{
		dadmessage.color = Color.red;
dadmessage.text = "HE NEEDS HELP!";
		
	}
	if(dadshealth < 450)
	{
		daddamage.color = Color.green;
	daddamage.text = "He is healthy";
		
	}
	if(dadshealth > 450 && dadshealth < 650)
	{
		daddamage.color = Color.yellow;
	daddamage.text = "He is okay!";
		
	}
	if(dadshealth > 650 && dadshealth < 750)
	{
		daddamage.color = Color.red;
	daddamage.text = "Almost Wrecked!";
		
	}
	// Above 750 the text blinks: it shows while flash is up to 0.5, is blank until 1, then flash
	// resets.
	if(dadshealth > 750)
	{
		daddamage.color = Color.red;
		daddamage.text = "Wrecked!";
		flash += Time.deltaTime;
		if(flash > 0.5)
		{
		daddamage.text = "";
		}
		if(flash > 1)
		{
			flash = 0;
		}
		
	}
	}
}
