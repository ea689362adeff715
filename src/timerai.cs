using UnityEngine;
using UnityEngine.UI;


///This script calculates race time data such as total time, lap time & best lap time
public class timerai : MonoBehaviour
{
	public float startTime;
	public float fullTime;
	public float lapTime;
	public float bestTime;
	public float lastFLTime;

	public float lastlap;
	public float finishRaceTime;

	private string bestTimeString;
	private string lastLapTimeString;

	public int lapCount;


	public bool checkpoint;
	public bool selected;
	public bool lapcomplete;
	public bool sector2;
	public bool finishline;
	public bool raceStarted;

	private void Start( )
	{
		startTime = 0.0f;
		fullTime = 0.0f;
		lastFLTime = 0.0f;
		bestTime = 500.0f;
		lapCount = 1;
		bestTimeString = "00:00:000";
		lastLapTimeString = "00:00:000";
		if(this.gameObject.tag == "Car")
		{		
		}
	}
	private void Update()
	{
		if(!raceStarted)
		{
			startTime = Time.time;
		}
		fullTime = Time.time - startTime;

		if(selected == true)
		{				
			string timer = string.Format("{0:00}:{1:00}:{2:000}", (int)(fullTime/60), (int)(fullTime%60), (int)((fullTime*1000)%1000));
			string laptimeTimer = string.Format("{0:00}:{1:00}:{2:000}", (int)(lapTime/60), (int)(lapTime%60), (int)((lapTime*1000)%1000));	
			
			if(lapCount > 0)
			{			
				lapTime = fullTime - lastFLTime; //fullTime will keep increasing while lastFLTime is updated at every lap variable
			}

			if(lapcomplete == true)
			{
			}

		}
		//lap complete determines new (lapcompletion) and checkpoint (to measure time between new lapcomplete calls). Need both to receive new time split
		//just lapcomplete check alone will give incorrect time split
		if(lapcomplete == true && checkpoint == true)
		{
			lastlap = lapTime;
			checkpoint = false;
			lapcomplete = false;
			float lastlaptime = fullTime -lastFLTime;					
			lastLapTimeString = string.Format("{0:00}:{1:00}:{2:000}", (int)(lastlaptime/60), (int)(lastlaptime%60), (int)((lastlaptime*1000)%1000));	
			

			if(bestTime > lastlap){
			bestTime = lastlap; //select faster lap time on the track to store in bestTime
			bestTimeString = string.Format("{0:00}:{1:00}:{2:000}", (int)(bestTime/60), (int)(bestTime%60), (int)((bestTime*1000)%1000));				
			}
			lastFLTime = fullTime;
		}

	}

	public float GetFinishRaceTime()
	{
		return finishRaceTime;
	}
	public void SetRaceStart()
	{
		raceStarted = true;
	}

	private void OnTriggerStay(Collider other){
		//if the sector 2 checkpoint is hit turn checkpoint to true so a lap split can take place

		if(other.GetComponent<Collider>().tag=="Sector2"){
			checkpoint = true;
			lapcomplete = false;
		}

		//player/ai crosses the finish line to complete the lap

		if(other.GetComponent<Collider>().tag=="finishline"){
			lapcomplete = true;
			raceStarted = true;
		}
	}
}
