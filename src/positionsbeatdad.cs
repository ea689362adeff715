/*
 * Tracks lap counts for the player and fifteen other cars. When a car drives through this object's
 * trigger, it ranks the player, beeps for cars that are ahead on late laps and records who has
 * finished. Update copies each car's current lap from its lap-counter component into the carNlap
 * fields every frame. OnTriggerEnter reads only those copies, so its comparisons use the values
 * from the last Update. Each ranking shows the player's place in p1position for four seconds
 * through resetback. Reaching totallaps sets racefinished and marks that car's controller as
 * finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class positionsbeatdad : MonoBehaviour {

  public Text p1position;
  public Text raceovermessage;


  /// <summary>
  /// Lap values copied each frame in Update from the matching carN object; OnTriggerEnter compares
  /// these copies, not the components themselves.
  /// </summary>
  public float car1lap;
  public float car2lap;
  public float car3lap;
  public float car4lap;
  public float car5lap;
  public float car6lap;
  public float car7lap;
  public float car8lap;
  public float car9lap;
  public float car10lap;
  public float car11lap;
  public float car12lap;
  public float car13lap;
  public float car14lap;
  public float car15lap;
  /// <summary>
  /// The player's lap copy; ranking in OnTriggerEnter only runs once this is above zero.
  /// </summary>
  public float playerlap;
  /// <summary>
  /// Lap at which a crossing counts as a finish; it is compared with == against the float lap
  /// copies, so only an exact match counts.
  /// </summary>
  public float totallaps;
  /// <summary>
  /// Lowest lap at which an AI car that enters the trigger ahead of the player makes the bleep
  /// play.
  /// </summary>
  public float togo3;
  /// <summary>
  /// Counts finishes seen by this trigger: one for the player, and one for each AI car that
  /// finishes while its lap is above the player's lap copy.
  /// </summary>
  public float positioncheck;
  public float reset;
  public string enth;
  /// <summary>
  /// Player's last computed place, 1 being the leader; resetback sets it back to 0 four seconds
  /// after each ranking, unless the race has finished.
  /// </summary>
  public float positionP1;
  private LapCounter LapCounter;
  private LapCounterAI LapCounterAI;

  public GameObject car1;
  public GameObject car2;
  public GameObject car3;
  public GameObject car4;
  public GameObject car5;
  public GameObject car6;
  public GameObject car7;
  public GameObject car8;
  public GameObject car9;
  public GameObject car10;
  public GameObject car11;
  public GameObject car12;
  public GameObject car13;
  public GameObject car14;
  public GameObject car15;
  public GameObject player;
  /// <summary>
  /// Set when the player crosses on lap totallaps; once set, OnTriggerEnter does no further ranking
  /// and resetback keeps the last place.
  /// </summary>
  public bool racefinished;
  public AudioSource playbleep;
  public bool bleeper;
  public float bleepernumber;

  /// <summary>
  /// Mirrors positionP1 == 1 each frame, so before the finish it is true only during the four
  /// seconds after a ranking that put the player first.
  /// </summary>
  public bool first;



  private void Start()
  {
    bleepernumber = 2;
    // A stored 2 turns the bleep on and a stored 1 turns it off; a missing key yields the default
    // 2 (on), and any other stored value leaves bleeper at its Inspector setting.
    bleepernumber = PlayerPrefs.GetFloat("bleeper", bleepernumber);
    if (bleepernumber == 2)
    {
      bleeper = true;
    }
    if (bleepernumber == 1)
    {
      bleeper = false;
    }

  }

  /// <summary>
  /// Shows the position text, waits four seconds of scaled time, then hides it. Before the finish
  /// it also clears positionP1, so first turns false again.
  /// </summary>
  IEnumerator resetback()
  {
    p1position.enabled = true;
    yield return new WaitForSeconds(4);
    p1position.enabled = false;
    if (racefinished == false)
    {
      positionP1 = 0;
    }
  }


  /// <summary>
  /// Shows the position text with a "Race Over" message and hides the position text after twenty
  /// seconds of scaled time; the message text is left as it is.
  /// </summary>
  IEnumerator endofrace()
  {
    p1position.enabled = true;
    raceovermessage.text = "Race Over";
    yield return new WaitForSeconds(20);
    p1position.enabled = false;
  }

  /// <summary>
  /// Pairs a lap value with its car, so the list can be sorted by lap and the player's entry found
  /// again by object reference.
  /// </summary>
  public class CarInfo
  {
    public float lap;
    public GameObject Car;

    public CarInfo(float _lap, GameObject _Car)
    {
      lap = _lap;
      Car = _Car;
    }
  }

  public void Update()
  {
    // Runs before the lap copies are refreshed, so first reflects the positionP1 left by the last
    // trigger or coroutine.
    if (positionP1 == 1)
    {
      first = true;
    }
    else
    {
      first = false;
    }

    // Refreshes the lap copies once per frame; car11 reads a LapCounter component, while every
    // other entry, the player included, reads LapCounterAI.
    car1lap = car1.GetComponent<LapCounterAI>().lap;
    car2lap = car2.GetComponent<LapCounterAI>().lap;
    car3lap = car3.GetComponent<LapCounterAI>().lap;
    car4lap = car4.GetComponent<LapCounterAI>().lap;
    car5lap = car5.GetComponent<LapCounterAI>().lap;
    car6lap = car6.GetComponent<LapCounterAI>().lap;
    car7lap = car7.GetComponent<LapCounterAI>().lap;
    car8lap = car8.GetComponent<LapCounterAI>().lap;
    car9lap = car9.GetComponent<LapCounterAI>().lap;
    car10lap = car10.GetComponent<LapCounterAI>().lap;
    car11lap = car11.GetComponent<LapCounter>().lap;
    car12lap = car12.GetComponent<LapCounterAI>().lap;
    car13lap = car13.GetComponent<LapCounterAI>().lap;
    car14lap = car14.GetComponent<LapCounterAI>().lap;
    car15lap = car15.GetComponent<LapCounterAI>().lap;
    playerlap = player.GetComponent<LapCounterAI>().lap;
  }




  void OnTriggerEnter(Collider collider)
  {

    // Ranking needs an entering object tagged Player, a player lap above zero and racefinished
    // still false; the tag is checked here, but the player's entry is later found by comparing
    // against the player field.
    if (collider.tag == "Player" && playerlap > 0 && racefinished == false)
    {

      // The player is added first, which matters for ties because OrderBy keeps equal keys in
      // their original order.
      List<CarInfo> cars = new List<CarInfo>();

      cars.Add(new CarInfo(playerlap, player));
      cars.Add(new CarInfo(car1lap, car1));
      cars.Add(new CarInfo(car2lap, car2));
      cars.Add(new CarInfo(car3lap, car3));
      cars.Add(new CarInfo(car4lap, car4));
      cars.Add(new CarInfo(car5lap, car5));
      cars.Add(new CarInfo(car6lap, car6));
      cars.Add(new CarInfo(car7lap, car7));
      cars.Add(new CarInfo(car8lap, car8));
      cars.Add(new CarInfo(car9lap, car9));
      cars.Add(new CarInfo(car10lap, car10));
      cars.Add(new CarInfo(car11lap, car11));
      cars.Add(new CarInfo(car12lap, car12));
      cars.Add(new CarInfo(car13lap, car13));
      cars.Add(new CarInfo(car14lap, car14));
      cars.Add(new CarInfo(car15lap, car15));

      // Ascending sort puts the car with the fewest laps first and the leader last; on a tie, the
      // player stays ahead of the tied cars in the list and is therefore ranked behind them.
      cars = cars.OrderBy(x => x.lap).ToList();

      // Counts down from 16, taking one off for each car sorted before the player. Example:
      // thirteen cars on lap 2, the player on lap 3 and two cars on lap 4 give 16 - 13 = 3.
      positionP1 = cars.Count;

      foreach (CarInfo Car in cars)
      {
        if (Car.Car == player)
        {
          // Concatenating with an empty string turns the float place into text, for example 3 into
          // "3".
          p1position.text = positionP1 + "";
          StartCoroutine(resetback());
          break;
        }
        positionP1 -= 1;
      }
    }

    // Each AI car has its own check: the bleep plays when that car is the entering object, its lap
    // is above the player's and at least togo3, and bleeper is on.
    if (collider.gameObject == car1 && car1lap > playerlap && car1lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car2 && car2lap > playerlap && car2lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car3 && car3lap > playerlap && car3lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car4 && car4lap > playerlap && car4lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car5 && car5lap > playerlap && car5lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car6 && car6lap > playerlap && car6lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car7 && car7lap > playerlap && car7lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car8 && car8lap > playerlap && car8lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car9 && car9lap > playerlap && car9lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car10 && car10lap > playerlap && car10lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car11 && car11lap > playerlap && car11lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car12 && car12lap > playerlap && car12lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car13 && car13lap > playerlap && car13lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car14 && car14lap > playerlap && car14lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }
    if (collider.gameObject == car15 && car15lap > playerlap && car15lap >= togo3 && bleeper == true)
    {
      playbleep.Play();
    }


    // Finish handling runs after the ranking block, so the crossing that completes the player's
    // last lap is still ranked before racefinished blocks later rankings.
    if (collider.gameObject == player && playerlap == totallaps)
    {
      racefinished = true;
      positioncheck += 1;
    }
    // An AI finish is counted only while that car's lap is also above the player's lap copy at the
    // moment it enters.
    if (collider.gameObject == car1 && car1lap > playerlap && car1lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car2 && car2lap > playerlap && car2lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car3 && car3lap > playerlap && car3lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car4 && car4lap > playerlap && car4lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car5 && car5lap > playerlap && car5lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car6 && car6lap > playerlap && car6lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car7 && car7lap > playerlap && car7lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car8 && car8lap > playerlap && car8lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car9 && car9lap > playerlap && car9lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car10 && car10lap > playerlap && car10lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car11 && car11lap > playerlap && car11lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car12 && car12lap > playerlap && car12lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car13 && car13lap > playerlap && car13lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car14 && car14lap > playerlap && car14lap == totallaps)
    {
      positioncheck += 1;
    }
    if (collider.gameObject == car15 && car15lap > playerlap && car15lap == totallaps)
    {
      positioncheck += 1;
    }

    // Every car, the player included, that enters while its lap equals totallaps gets its
    // controller's finished flag set, whatever the player's lap is; car11 uses CarControllerTest
    // and the rest use AiCarControllerBangertest.
    if (collider.gameObject == player && playerlap == totallaps)
    {
      player.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car1 && car1lap == totallaps)
    {
      car1.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car2 && car2lap == totallaps)
    {
      car2.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car3 && car3lap == totallaps)
    {
      car3.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car4 && car4lap == totallaps)
    {
      car4.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car5 && car5lap == totallaps)
    {
      car5.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car6 && car6lap == totallaps)
    {
      car6.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car7 && car7lap == totallaps)
    {
      car7.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car8 && car8lap == totallaps)
    {
      car8.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car9 && car9lap == totallaps)
    {
      car9.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car10 && car10lap == totallaps)
    {
      car10.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car11 && car11lap == totallaps)
    {
      car11.GetComponent<CarControllerTest>().finished = true;
    }
    if (collider.gameObject == car12 && car12lap == totallaps)
    {
      car12.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car13 && car13lap == totallaps)
    {
      car13.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car14 && car14lap == totallaps)
    {
      car14.GetComponent<AiCarControllerBangertest>().finished = true;
    }
    if (collider.gameObject == car15 && car15lap == totallaps)
    {
      car15.GetComponent<AiCarControllerBangertest>().finished = true;
    }
  }

}
