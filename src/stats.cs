/*
 * Loads saved race counters and survival best times from PlayerPrefs once in Start and writes them
 * to their Text fields. Each frame it then computes the win percentages, a combined score and the
 * survival total. The score can raise the stored high score, which is saved under the HighScore
 * key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class stats : MonoBehaviour
{

  public int racesstarted;
  public int raceswon;
  public int racesstartedwf;
  public int raceswonwf;
  public float RWPwf;
  public float RWP;
  public int restarted;


  public int cyhw;
  public int td;
  public int tdw;


  public float survivalkl;
  public float survivalbv;
  public float survivalst;
  public float score;
  public float highscore;
  public bool check;

  public Text racesstartedTwf;
  public Text raceswonTwf;
  public Text RWPTwf;

  public Text racesstartedT;
  public Text raceswonT;
  public Text RWPT;
  public Text restartedT;

  public Text cyhwT;

  public Text topdog;
  public Text topdogwins;

  public Text scoreT;
  public Text highscoreT;

  public Text highscoresurvival;
  public Text survivelynn;
  public Text survivestoke;
  public Text survivebv;

  public float totalsurvivalscore;

  private string highScoreKey = "HighScore";

  void Start()
  {

    raceswon = PlayerPrefs.GetInt("rw");
    racesstarted = PlayerPrefs.GetInt("rs");
    raceswonwf = PlayerPrefs.GetInt("rwwf");
    racesstartedwf = PlayerPrefs.GetInt("rswf");
    restarted = PlayerPrefs.GetInt("restart");

    cyhw = PlayerPrefs.GetInt("wrecked");

    td = PlayerPrefs.GetInt("tds");
    tdw = PlayerPrefs.GetInt("tdw");

    survivalkl = PlayerPrefs.GetFloat("besttimeki");
    survivalbv = PlayerPrefs.GetFloat("besttimebe");
    survivalst = PlayerPrefs.GetFloat("besttimest");

    // Defaults to 0 when no high score has been saved yet.
    highscore = PlayerPrefs.GetFloat(highScoreKey, 0);




    racesstartedT.text = racesstarted.ToString("F0") + " ";
    raceswonT.text = raceswon.ToString("F0") + " ";
    racesstartedTwf.text = racesstartedwf.ToString("F0") + " ";
    raceswonTwf.text = raceswonwf.ToString("F0") + " ";
    restartedT.text = restarted.ToString("F0");

    cyhwT.text = cyhw.ToString("F0");

    topdog.text = td.ToString("F0");
    topdogwins.text = tdw.ToString("F0");

    survivelynn.text = survivalkl.ToString("F0");
    survivestoke.text = survivalst.ToString("F0");
    survivebv.text = survivalbv.ToString("F0");


  }


  void Update()
  {

    // These texts show the percentages from the previous frame, because RWP and RWPwf are
    // recomputed below; on the first frame they show the fields' starting values.
    RWPTwf.text = RWPwf.ToString("F0") + "%";
    RWPT.text = RWP.ToString("F0") + "%";

    // Sum of the three survival best times, shown with no decimals.
    totalsurvivalscore = (survivalbv + survivalst + survivalkl);
    highscoresurvival.text = totalsurvivalscore.ToString("F0") + " Total Score";

    



    if (raceswon >= 1)
    {
      // The integer division truncates before the result becomes a float: 2 wins from 3 starts
      // give 200 / 3 = 66.
      RWP = ((100 * raceswon) / racesstarted);
    }
    else {
      RWP = 0;
    }

    if (raceswonwf >= 1)
    {
      RWPwf = ((100 * raceswonwf) / racesstartedwf);
    }
    else {
      RWPwf = 0;
    }



    if (tdw == 0) {
      // Later branches multiply in tdw or RWPwf when these are non-zero; when tdw is 0 and RWPwf
      // is positive, this branch runs first and the third then overwrites it. Example: 2 wins, RWP
      // 66 and 3 starts give 2 * 66 / 3 = 44.
      score = ((raceswon * 1) * RWP) / racesstarted;
    }
    if (RWPwf == 0 && tdw > 0) {
      score = ((raceswon * tdw) * RWP) / racesstarted;
    }
    if (RWPwf > 0 && tdw == 0) {
      score = ((raceswon * RWP) * RWPwf) / racesstarted;
    }
    if (RWPwf > 0 && tdw > 0) {
      score = ((raceswon * tdw) * RWP) * RWPwf / racesstarted;
    }




    scoreT.text = score.ToString("F0");
    highscoreT.text = highscore.ToString("F0");

    // check allows only one high-score write per lifetime of this component, even if score rises
    // again later.
    if (score > highscore && !check)
    {
      check = true;

      highscore = score;

      PlayerPrefs.SetFloat(highScoreKey, score);
      PlayerPrefs.Save();
    }

  }

}
