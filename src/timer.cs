/*
 * Times laps and the whole race for one car, using the trigger zones it stays inside.
 * OnTriggerStay sets raceStarted at the finish line and, once sectors 1, 2 and 3 have been passed,
 * flags lapcomplete. Update turns that flag into a finished lap, storing the last and best lap
 * times and counting laps done. A separate running total on the TT text adds up from Start and
 * stops once lapsdone equals totallaps, which Start copies from the PositionsAndTotalLaps object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;


public class timer : MonoBehaviour {
  public bool bangers = true;

  public Text laptime;
  public Text fastest;
  public Text lastlaptime;
  public bool sector1 = false;
  public bool sector2 = false;
  public bool sector3 = false;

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

  public bool checkpoint = false;
  public bool selected = false;
  public bool lapcomplete = false;
  public bool finishline;
  public bool raceStarted = false;

  public Text totaltime;
  public bool timertt = false;

  public int totalTimett;
  private float totalTimettSeconds;

  public bool f1s = false;
  public bool nz = false;

  public float totallaps;

	private positionsVelroTia positions1;
  public GameObject positionsobj;
  public int lapsdone;

  void Start()
  {

    // Both lookups go by name or hierarchy path, so the scene needs an object named
    // PositionsAndTotalLaps and a Text at /Demo_UI/HUD/TT.
    positionsobj = GameObject.Find("PositionsAndTotalLaps");

    totaltime = GameObject.Find("/Demo_UI/HUD/TT").GetComponent<Text>();

    // All three mode flags read the same totallaps value; with none set, totallaps keeps its
    // Inspector value.
    if (bangers == true)
    {
      totallaps = positionsobj.GetComponent<positionsVelroTia>().totallaps;
    }

    if (f1s == true)
    {
      totallaps = positionsobj.GetComponent<positionsVelroTia>().totallaps;
    }

    if (nz == true)
    {
      totallaps = positionsobj.GetComponent<positionsVelroTia>().totallaps;
    }

    timertt = true;
    startTime = 0;
    fullTime = 0;
    lastFLTime = 0;
    // 500 seconds serves as the no-best-yet value, so any first lap shorter than that becomes the
    // best.
    bestTime = 500;
    lapCount = 1;
    bestTimeString = "00:00:000";
    lastLapTimeString = "00:00:000";
  }


  // Update is called once per frame
  void Update()
  {
    if (lapcomplete == true)
    {
      lapsdone++;
    }

    // Exact equality on a float; once lapsdone reaches totallaps, the race total stops updating.
    if (lapsdone == totallaps)
    {
      timertt = false;
    }

    laptime.text = lapTime.ToString("F3");
    fastest.text = bestTime.ToString("F3");
    lastlaptime.text = lastlap.ToString("F3");
    
    if (raceStarted == false)
    {
      // Holding startTime at the current time until the race starts keeps fullTime at 0 before the
      // car first touches the finish line.
      startTime = Time.time;
    }

    fullTime = Time.time - startTime;
    // The current lap time only advances while selected is true; otherwise lapTime keeps its last
    // value.
    if (selected == true)
    {

      string fullTimeString = string.Format("{0:00}:{1:00}:{2:000}", (int)fullTime / 60,
                                                                     (int)fullTime % 60,
                                                                     (int)(fullTime * 1000) % 1000);

      string lapTimeString = string.Format("{0:00}:{1:00}:{2:000}", (int)lapTime / 60,
                                                                 (int)lapTime % 60,
                                                                 (int)(lapTime * 1000) % 1000);
      if (lapCount > 0)
      {
        lapTime = fullTime - lastFLTime;
      }

    }

    // A lap is recorded only when the finish line has set lapcomplete and sector 2 has set
    // checkpoint; clearing both stops the same lap from being recorded again on the next frame.
    if (lapcomplete == true && checkpoint == true)
    {
      lastlap = lapTime;

      checkpoint = false;
      lapcomplete = false;
      float lastLapTime = fullTime - lastFLTime;

      lastLapTimeString = string.Format("{0:00}:{1:00}:{2:000}", (int)lastLapTime / 60,
                                                                 (int)lastLapTime % 60,
                                                                 (int)(lastLapTime * 1000) % 1000);


      // Example: a best of 500 and a 62.5-second lap make 62.5 the new best, formatted as
      // 01:02:500.
      if (bestTime > lastlap)
      {
        bestTime = lastlap;

        bestTimeString = string.Format("{0:00}:{1:00}:{2:000}", (int)bestTime / 60,
                                                                (int)bestTime % 60,
                                                                (int)(bestTime * 1000) % 1000);
      }

      // The next lap is measured from this point in fullTime.
      lastFLTime = fullTime;
    }

    if (timertt == true)
    {
      // Example: 75.5 seconds gives totalTimett 75500, minutes 1, seconds 15 and a last field of
      // (75500 / 10) % 100 = 50, shown as 1:15.50, so that field holds hundredths of a second.
      totalTimettSeconds += Time.deltaTime;
      totalTimett = Mathf.FloorToInt(totalTimettSeconds * 1000);

      int minutes = (totalTimett / 1000 / 60) % 60;
      int seconds = (totalTimett / 1000) % 60;
      int milliseconds = (totalTimett / 10) % 100;

      totaltime.text = String.Format("{0:0}:{1:00}.{2:00}", minutes, seconds, milliseconds);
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

  void OnTriggerStay(Collider other)
  {
    // Entering sector 1 clears sector3, so sector 3 only counts if reached after the latest visit
    // to sector 1; no sector counts before the race has started.
    if (other.GetComponent<Collider>().tag == "Sector1" && raceStarted == true)
    {
      sector1 = true;
      sector3 = false;
    }

    if (other.GetComponent<Collider>().tag == "Sector2" && raceStarted == true)
    {
      // Sector 2 also arms checkpoint, which Update needs in addition to lapcomplete, and cancels
      // any pending lapcomplete.
      checkpoint = true;
      lapcomplete = false;
      sector2 = true;
    }

    if (other.GetComponent<Collider>().tag == "Sector3" && raceStarted == true)
    {
      sector3 = true;
    }

    // The finish line starts timing with no sector check; on the first crossing all sector flags
    // are still false, so it begins the race rather than completing a lap.
    if (other.GetComponent<Collider>().tag == "finishline")
    {
      raceStarted = true;
    }

    if (other.GetComponent<Collider>().tag == "finishline" && sector1 == true && sector2 == true && sector3 == true)
    {
      lapcomplete = true;
      sector1 = false;
      sector2 = false;
      sector3 = false;
    }
  }
}
