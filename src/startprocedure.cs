/*
 * Runs a timed race-start countdown on the timescreen text in one of three modes chosen by flag.
 * Each enabled mode adds Time.deltaTime to the shared timeLeft every frame and then walks through
 * rising thresholds in order. Every threshold already passed rewrites the text, so the last one
 * reached is what stays on screen. gradedstart counts 5 to 1, then releases five groups one second
 * apart and clears at 9.5 seconds. allgo and allgofireworks count 5 to 1, show Go! at 5 seconds
 * and clear at 5.5. The bleep object stays active from the first threshold until the clear.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class startprocedure : MonoBehaviour {
  public Text timescreen;

  /// <summary>
  /// Seconds since the countdown began; a negative Inspector value delays the first "5". Because
  /// every enabled mode adds deltaTime, enabling two modes makes it advance twice per frame.
  /// </summary>
  public float timeLeft;
  /// <summary>
  /// Graded start is on by default; the other two modes default to off.
  /// </summary>
  public bool gradedstart = true;
  public GameObject bleep;
  public GameObject fireworks;
  private AudioSource audio;
  public bool allgo;
  public bool allgofireworks;

  // Use this for initialization
  void Start () {

  
    audio = GetComponent<AudioSource>();
  
  }
	
	// Update is called once per frame
	void Update () {
    // Example: at timeLeft 6.3 the tests for 0 through 6 all pass, and the last of them leaves
    // "Yellows Go!" in yellow on screen.
    if (gradedstart == true) {
      timeLeft += Time.deltaTime;
      if (timeLeft >= 0)
      {
        timescreen.color = Color.green;
        timescreen.text = "5";

        bleep.SetActive(true);
      }

      if (timeLeft >= 1)
      {
        timescreen.text = "4";

        bleep.SetActive(true);
      }

      if (timeLeft >= 2)
      {
        timescreen.text = "3";

        bleep.SetActive(true);
      }

      if (timeLeft >= 3)
      {
        timescreen.text = "2";

        bleep.SetActive(true);
      }

      if (timeLeft >= 4)
      {
        timescreen.text = "1";

        bleep.SetActive(true);
      }

      if (timeLeft >= 5)
      {
        timescreen.color = Color.white;
        timescreen.text = "Whites Go!";

        bleep.SetActive(true);

      }

      if (timeLeft >= 6)
      {
        timescreen.color = Color.yellow;
        timescreen.text = "Yellows Go!";

        bleep.SetActive(true);
      }

      if (timeLeft >= 7)
      {
        timescreen.color = Color.blue;
        timescreen.text = "Blues Go!";
        bleep.SetActive(true);
      }

      if (timeLeft >= 8)
      {
        timescreen.color = Color.red;
        timescreen.text = "Reds Go!";
        bleep.SetActive(true);
      }

      if (timeLeft >= 9)
      {
        timescreen.color = Color.red;
        timescreen.text = "Superstars Go!";
        bleep.SetActive(true);
      }

      // From 9.5 seconds on, the text is emptied every frame after the earlier tests set it, and
      // the bleep is switched off; the colour stays red from the 9-second step.
      if (timeLeft >= 9.5)
      {
        timescreen.text = string.Empty;
        bleep.SetActive(false);
      }

    }

    // Single-start mode: the same 5-to-1 count, then one white Go! at 5 seconds instead of
    // staggered groups.
    if (allgo == true)
    {
      timeLeft += Time.deltaTime;
      if (timeLeft >= 0)
      {
        timescreen.color = Color.green;
        timescreen.text = "5";

        bleep.SetActive(true);
      }

      if (timeLeft >= 1)
      {
        timescreen.text = "4";

        bleep.SetActive(true);
      }

      if (timeLeft >= 2)
      {
        timescreen.text = "3";

        bleep.SetActive(true);
      }

      if (timeLeft >= 3)
      {
        timescreen.text = "2";

        bleep.SetActive(true);
      }

      if (timeLeft >= 4)
      {
        timescreen.text = "1";

        bleep.SetActive(true);
      }

      if (timeLeft >= 5)
      {
        timescreen.color = Color.white;
        timescreen.text = "Go!";

        bleep.SetActive(true);

      }

      
      if (timeLeft >= 5.5)
      {
        timescreen.text = string.Empty;
        bleep.SetActive(false);
      }

    }

    // Same timing as allgo, but also keeps the fireworks object active from the first step until
    // the 5.5-second clear.
    if (allgofireworks == true)
    {
      timeLeft += Time.deltaTime;
      if (timeLeft >= 0)
      {
        timescreen.color = Color.green;
        timescreen.text = "5";

        bleep.SetActive(true);
        fireworks.SetActive(true);
      }

      if (timeLeft >= 1)
      {
        timescreen.text = "4";

        bleep.SetActive(true);
        fireworks.SetActive(true);
      }

      if (timeLeft >= 2)
      {
        timescreen.text = "3";

        bleep.SetActive(true);
        fireworks.SetActive(true);
      }

      if (timeLeft >= 3)
      {
        timescreen.text = "2";

        bleep.SetActive(true);
        fireworks.SetActive(true);
      }

      if (timeLeft >= 4)
      {
        timescreen.text = "1";

        bleep.SetActive(true);
        fireworks.SetActive(true);
      }

      if (timeLeft >= 5)
      {
        timescreen.color = Color.white;
        timescreen.text = "Go!";

        bleep.SetActive(true);
        fireworks.SetActive(true);

      }


      if (timeLeft >= 5.5)
      {
        timescreen.text = string.Empty;
        bleep.SetActive(false);
        fireworks.SetActive(false);
      }


    }



  }
}
