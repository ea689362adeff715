/*
 * Shows race start and finish messages and moves the player along a ladder of races by loading the
 * next scene. Start reads the saved level and title counts from PlayerPrefs. Each frame Update
 * matches circuitid, leader and distance. A distance of zero or less, with showonce still true,
 * starts a start-message coroutine. A distance of exactly 102 starts a winner or loser coroutine,
 * chosen by leader. Start coroutines show text for five seconds and, for races 2 to 10, save that
 * race number as the level. Finish coroutines show text, hide the race objects, add a title on
 * championship wins and load the next scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class shit2 : MonoBehaviour
{
    /// <summary>
    /// Shared by every coroutine: start and finish messages are both written here, and start
    /// messages are cleared after five seconds.
    /// </summary>
    public Text endofracetext;
    public GUIText adverttimeleft;
    /// <summary>
    /// Selects the race. Values 1 to 10 are ladder races, and 323 and 999 have their own start and
    /// finish handling in Update; any other value triggers nothing.
    /// </summary>
    public int circuitid;
    public float adverttime;
    /// <summary>
    /// CarCollection, canvas and fakegui are hidden together by every finish coroutine after its
    /// first wait, so the screen empties before the next scene loads.
    /// </summary>
    public GameObject CarCollection;
    public GameObject playercar;
    public GameObject positions;
    public GameObject canvas;
    /// <summary>
    /// Activated only by the championship win coroutines for races 5 to 10, at the same moment
    /// their message appears.
    /// </summary>
    public GameObject fireworks;
    public GameObject fakegui;
    public GameObject advert;
    /// <summary>
    /// Read by Update. Zero or less counts as race start and exactly 102 as race finished; values
    /// in between start nothing.
    /// </summary>
    public int distance;
    /// <summary>
    /// Picks the winner or loser coroutine at the finish. Races 1 to 10 and 999 show their start
    /// message only while this is false.
    /// </summary>
    public bool leader;
    /// <summary>
    /// Starts true and is set false by Update as it starts a start coroutine (and again at the
    /// coroutine's end). This stops Update from matching the start conditions again from then on.
    /// </summary>
    public bool showonce = true;
    /// <summary>
    /// Set by Update in the frame that distance 102 starts a finish coroutine, so that no later
    /// frame starts another.
    /// </summary>
    public bool given;
    /// <summary>
    /// Extra wait before each scene load. Start sets it to zero, so this wait adds no set delay.
    /// </summary>
    public float random;
    /// <summary>
    /// PlayerPrefs keys: one per championship title count, plus levelKey for the last ladder race
    /// started.
    /// </summary>
    string EuropeanKey = "European";
    string BritishKey = "British";
    string UkKey = "Uk";
    string Fig8Key = "Fig8";
    string WorldKey = "World";
    string NationalKey = "National";
    string levelKey = "level";
    
    /// <summary>
    /// Each A field holds the title count loaded from its key. The matching B field is never
    /// assigned here, so it stays zero and B + A saves just the count.
    /// </summary>
    public int EuropeanA;
    int EuropeanB;
    public int BritishA;
    int BritishB;
    public int UkA;
    int UkB;
    public int Fig8A;
    int Fig8B;
    public int WorldA;
    int WorldB;
    public int NationalA;
    int NationalB;
    /// <summary>
    /// Last ladder race started. racestart2 to racestart10 overwrite and save it.
    /// </summary>
    public int levelB;


    
	void Start() 
    {
        // A missing key reads as 0, so a first run starts with no level and no titles.
        levelB = PlayerPrefs.GetInt(levelKey, 0);
        EuropeanA = PlayerPrefs.GetInt(EuropeanKey, 0);
        BritishA = PlayerPrefs.GetInt(BritishKey, 0);
        UkA = PlayerPrefs.GetInt(UkKey, 0);
        Fig8A = PlayerPrefs.GetInt(Fig8Key, 0);
        WorldA = PlayerPrefs.GetInt(WorldKey, 0);
        NationalA = PlayerPrefs.GetInt(NationalKey, 0);
        // Both bounds are ints, so the int overload is used; with equal bounds it returns 0.
        random = Random.Range(0, 0);
    }
    IEnumerator racestartTWC()
    {
        // Start message for circuit 999. Like every start coroutine, it leaves the text up for
        // five seconds, then clears it and showonce.
        endofracetext.text = "Win the race and be the first to post on Facebook";
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }
    IEnumerator racestart323()
    {
        endofracetext.text = "10 Lap Race So Lets Get Racing!";
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }
    IEnumerator racestart1()
    {
        // Race 1 writes no level, unlike racestart2 onward, so the saved level keeps its previous
        // value.
        endofracetext.text = "Your Starting Off White. Win The Race To Progress.";
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }
    IEnumerator racestart2()
    {
        endofracetext.text = "Win The Race To Get To Blue.";
        // Saved at race start, before any result, so the level records the race reached whether or
        // not it is won. Save writes it to storage before the wait.
        levelB = 2;
        PlayerPrefs.SetInt(levelKey, levelB);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }
    IEnumerator racestart3()
    {
        endofracetext.text = "Keep Going! Red If You Win This.";
        levelB = 3;
        PlayerPrefs.SetInt(levelKey, levelB);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }
    IEnumerator racestart4()
    {
        endofracetext.text = "Superstar Is On The Cards.";
        levelB = 4;
        PlayerPrefs.SetInt(levelKey, levelB);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }
    IEnumerator racestart5()
    {
        endofracetext.text = "European Title 2015 Race.";
        levelB = 5;
        PlayerPrefs.SetInt(levelKey, levelB);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }
    IEnumerator racestart6()
    {
        endofracetext.text = "British Championship Race. CHASE VIEW now Available";
        levelB = 6;
        PlayerPrefs.SetInt(levelKey, levelB);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }
    IEnumerator racestart7()
    {
        endofracetext.text = "UK Open Race.";
        levelB = 7;
        PlayerPrefs.SetInt(levelKey, levelB);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }
    IEnumerator racestart8()
    {
        endofracetext.text = "Figure Of Eight World Championship.";
        levelB = 8;
        PlayerPrefs.SetInt(levelKey, levelB);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }
    IEnumerator racestart9()
    {
        endofracetext.text = "World Championship 2015";
        levelB = 9;
        PlayerPrefs.SetInt(levelKey, levelB);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }
    IEnumerator racestart10()
    {
        endofracetext.text = "National Points Champions Race.";
        levelB = 10;
        PlayerPrefs.SetInt(levelKey, levelB);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(5);
        endofracetext.text = string.Empty;
        showonce = false;
    }

    
    IEnumerator winnertrack1()
    {
        //Scene change to win yellow
        endofracetext.text = "Congratulations Your Up To Yellow.";
        // Leaves the result on screen for eight seconds before hiding the cars, canvas and
        // fakegui.
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        // Winning ladder race n loads the scene of the next rung. For example, a win on race 1
        // loads yellowtoprace.
        Application.LoadLevel("yellowtoprace");
    }
    IEnumerator loosertrack1()
    {
        //Scene change to loose yellow
        endofracetext.text = "Try Again.";
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        // Losing ladder race n loads the scene of the rung below. For example, a loss on race 2
        // loads yellowtoprace, and race 1, the bottom rung, reloads whitetoprace.
        Application.LoadLevel("whitetoprace");
     }
    IEnumerator winnertrack2()
    {
        //Scene change to win blue
        endofracetext.text = "Congratulations You Are Now Blue.";
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        Application.LoadLevel("bluetoprace");
     }
    IEnumerator loosertrack2()
    {
        //Scene change to loose blue
        endofracetext.text = "Unlucky Try Again.";
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        Application.LoadLevel("yellowtoprace");
     }
    IEnumerator winnertrack3()
    {
        //Scene change to win red  
        endofracetext.text = "Well Done, Your Flying, On To Red Now.";
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        Application.LoadLevel("redtoprace");
     }
    IEnumerator loosertrack3()
    {
        //Scene change to loose red
        endofracetext.text = "Better luck this time!";
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        Application.LoadLevel("bluetoprace");
     
     }
    IEnumerator winnertrack4()
    {
        //Scene change to win superstar
        endofracetext.text = "You've Just Become A Superstar!";
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        Application.LoadLevel("superstartoprace");
     }
    IEnumerator loosertrack4()
    {
        //Scene change to loose superstar
        endofracetext.text = "Youv'e had your practice now nail it!";
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        Application.LoadLevel("redtoprace");
     }
    IEnumerator winnertrack5()
    {
        //Scene change to win european
        endofracetext.text = "You Are The European Champion!";
        // Fireworks switch on together with the message, before the eight-second wait, so they
        // play while the result is shown.
        fireworks.SetActive(true);
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        // The title is counted after both waits, just before the load. Example: a saved European
        // count of 2 is loaded into EuropeanA in Start, becomes 3 here, and 0 + 3 = 3 is written
        // back under EuropeanKey.
        EuropeanA++;
        PlayerPrefs.SetInt(EuropeanKey, EuropeanB + EuropeanA);
        PlayerPrefs.Save();
        Application.LoadLevel("eurotoprace");
   
     }
    IEnumerator loosertrack5()
    {
        //Scene change to loose european
        endofracetext.text = "Try Again!!!"; 
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);    
        // Nothing is set before this Save, so it only writes out values already set, such as the
        // level stored at race start.
        PlayerPrefs.Save(); 
        Application.LoadLevel("superstartoprace");
     }
    IEnumerator winnertrack6()
    {
        //Scene change to win british
        endofracetext.text = "You Are Crowned British Champion!";
        fireworks.SetActive(true);
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        BritishA++;
        // Same counting as the European title: BritishA from Start plus one, saved under
        // BritishKey with the zero BritishB added.
        PlayerPrefs.SetInt(BritishKey, BritishB + BritishA);
        PlayerPrefs.Save();
        Application.LoadLevel("britishtoprace");
     }
    IEnumerator loosertrack6()
    {
        //Scene change to loose british
        endofracetext.text = "Keep Trying!"; 
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);    
        PlayerPrefs.Save(); 
        Application.LoadLevel("eurotoprace");
     }
    IEnumerator winnertrack7()
    {
        //Scene change to win uk open
        endofracetext.text = "You Are The UK Open Champion.";
        fireworks.SetActive(true);
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        UkA++;
        PlayerPrefs.SetInt(UkKey, UkB + UkA);
        PlayerPrefs.Save();
        // A UK Open win loads fig8world, which is also the scene a race 8 loss reloads.
        Application.LoadLevel("fig8world");

    }
    IEnumerator loosertrack7()
    {
        //Scene change to loose uk open
        endofracetext.text = "If only you could try again in real life."; 
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        PlayerPrefs.Save(); 
        Application.LoadLevel("britishtoprace");
     }
    IEnumerator winnertrack8()
    {
        //Scene change to win figure of eight
        endofracetext.text = "Figure Of 8 World Champion!";
        fireworks.SetActive(true);
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        Fig8A++;
        // Fig8A is read in Start, incremented once here and written back. A count of 0 becomes 1
        // after the first figure-of-eight win.
        PlayerPrefs.SetInt(Fig8Key, Fig8B + Fig8A);
        PlayerPrefs.Save(); 
        Application.LoadLevel("goldtoprace");
     }
    IEnumerator loosertrack8()
    {
        //Scene change to loose figure of eight
        endofracetext.text = "Think this time its yours!";
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);    
        PlayerPrefs.Save(); 
        Application.LoadLevel("fig8world");
     }
    IEnumerator winnertrack9()
    {
        //Scene change to win world
        endofracetext.text = "World Champion 2015!!!!";
        fireworks.SetActive(true);
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        WorldA++;
        // A world title adds one to WorldA and saves it before moving on to nationaltoprace, the
        // race 10 scene.
        PlayerPrefs.SetInt(WorldKey, WorldB + WorldA);
        PlayerPrefs.Save(); 
        Application.LoadLevel("nationaltoprace");
     }
    IEnumerator loosertrack9()
    {
        //Scene change to loose world
        endofracetext.text = "I bet Dexter wish he had this option!";
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);    
        PlayerPrefs.Save(); 
        Application.LoadLevel("goldtoprace");
     }
    IEnumerator winnertrack10()
    {
        //Scene change to win national
        endofracetext.text = "National Points Champion";
        fireworks.SetActive(true);
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);
        // Only the in-memory level is reset. The National count is the only key written before the
        // load of welldonescene.
        levelB = 0;
        NationalA++;
        PlayerPrefs.SetInt(NationalKey, NationalB + NationalA);
        PlayerPrefs.Save(); 
        Application.LoadLevel("welldonescene");

    }
    IEnumerator loosertrack10()
    {
        //Scene change to loose national
        endofracetext.text = "Unlucky, change of tactics?";
        yield return new WaitForSeconds(8);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);    
        PlayerPrefs.Save(); 
        Application.LoadLevel("nationaltoprace");
     }
    IEnumerator winnertrack323()
	{
        //Scene change to main menu
        endofracetext.text = "Race Over, Waiting For Others To Finish.";
        // Circuit 323 waits 15 seconds, longer than the ladder's 8. Both of its outcomes use the
        // same text and return to MainMenuBanger.
        yield return new WaitForSeconds(15);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);    
        Application.LoadLevel("MainMenuBanger");
     }
	IEnumerator loosertrack323()
	{
        //Scene change to main menu
        endofracetext.text = "Race Over, Waiting For Others To Finish.";
        yield return new WaitForSeconds(15);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);  
        Application.LoadLevel("MainMenuBanger");
     }
     IEnumerator winnertrackTWC()
     {
            //Scene change to win
        endofracetext.text = "Post on Facebook competition thread I am Awesome!";
        // Circuit 999 winners wait 15 seconds and losers only 5. A win returns to MainMenuBanger
        // and a loss loads cov.
        yield return new WaitForSeconds(15);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random); 
        Application.LoadLevel("MainMenuBanger");
    }
     IEnumerator loosertrackTWC()
     {
            //Scene change to loose
        endofracetext.text = "Thanks for your support. Keep trying!";
        yield return new WaitForSeconds(5);
        CarCollection.SetActive(false);
        canvas.SetActive(false);
        fakegui.SetActive(false);
        yield return new WaitForSeconds(random);     
        Application.LoadLevel("cov");
       
    }
    /// <summary>
    /// Every condition is checked each frame with no else between them, until a finish has
    /// started. circuitid picks the race,
    /// and leader keeps each winner and loser pair apart.
    /// </summary>
    void Update()
    {
        if (given)
            return;
        // Example: circuitid 3, leader false, showonce true and distance 0 start racestart3, which
        // saves level 3 and clears its text five seconds later.
        if (circuitid == 1 && !leader && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestart1());
        }
        if (circuitid == 2 && !leader && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestart2());
        }

        if (circuitid == 3 && !leader && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestart3());
        }
        if (circuitid == 4 && !leader && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestart4());
        }
        if (circuitid == 5 && !leader && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestart5());
        }
        if (circuitid == 6 && !leader && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestart6());
        }
        if (circuitid == 7 && !leader && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestart7());
        }
        if (circuitid == 8 && !leader && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestart8());
        }
        if (circuitid == 9 && !leader && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestart9());
        }
        if (circuitid == 10 && !leader && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestart10());
        }
        // Circuit 323 shows its start message whether or not leader is set.
        if (circuitid == 323 && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestart323());
        }
        // At distance 102, circuit 323 always takes winnertrack323, whatever the value of leader.
        if (circuitid == 323 && distance == 102)
        {
            StartCoroutine(winnertrack323());
        }
        if (circuitid == 999 && !leader && showonce == true && distance <= 0)
        {
            showonce = false;
            StartCoroutine(racestartTWC());
        }
        // For circuit 999, leader alone decides between the winner text with a return to the menu
        // and the loser text that loads cov.
        if (circuitid == 999 && leader && distance == 102)
        {
            StartCoroutine(winnertrackTWC());
        }
        if (circuitid == 999 && !leader && distance == 102)
        {
            StartCoroutine(loosertrackTWC());
        }
        //1
        if (circuitid == 1 && leader && distance == 102)
        {
            // Race 1 finish: a leader at distance 102 moves up to yellowtoprace; otherwise the
            // loser path reloads whitetoprace.
            StartCoroutine(winnertrack1());
        }
        if (circuitid == 1 && !leader && distance == 102)
        {
            StartCoroutine(loosertrack1());
        }
        //2
        if (circuitid == 2 && leader && distance == 102)
        {
            StartCoroutine(winnertrack2());
        }
        if (circuitid == 2 && !leader && distance == 102)
        {
            StartCoroutine(loosertrack2());
        }
        //3
        if (circuitid == 3 && leader && distance == 102)
        {
            StartCoroutine(winnertrack3());
        }
        if (circuitid == 3 && !leader && distance == 102)
        {
            StartCoroutine(loosertrack3());
        }
        //4
        if (circuitid == 4 && leader && distance == 102)
        {
            StartCoroutine(winnertrack4());
        }
        if (circuitid == 4 && !leader && distance == 102)
        {
            StartCoroutine(loosertrack4());
        }
        //5
        if (circuitid == 5 && leader && distance == 102)
        {
            // Races 5 to 10 are championships, so the win path here also adds one title to the
            // saved count for that race.
            StartCoroutine(winnertrack5());
        }
        if (circuitid == 5 && !leader && distance == 102)
        {
            StartCoroutine(loosertrack5());
        }
        //6
        if (circuitid == 6 && leader && distance == 102)
        {
            StartCoroutine(winnertrack6());
        }
        if (circuitid == 6 && !leader && distance == 102)
        {
            StartCoroutine(loosertrack6());
        }
        //7
        if (circuitid == 7 && leader && distance == 102)
        {
            StartCoroutine(winnertrack7());
        }
        if (circuitid == 7 && !leader && distance == 102)
        {
            StartCoroutine(loosertrack7());
        }
        //8
        if (circuitid == 8 && leader && distance == 102)
        {
            StartCoroutine(winnertrack8());
        }
        if (circuitid == 8 && !leader && distance == 102)
        {
            StartCoroutine(loosertrack8());
        }
        //9
        if (circuitid == 9 && leader && distance == 102)
        {
            StartCoroutine(winnertrack9());
        }
        if (circuitid == 9 && !leader && distance == 102)
        {
            StartCoroutine(loosertrack9());
        }
        //10
        if (circuitid == 10 && leader && distance == 102)
        {
            // Last rung: a win records a National title and leaves the ladder for welldonescene,
            // and a loss reloads nationaltoprace.
            StartCoroutine(winnertrack10());
        }
        if (circuitid == 10 && !leader && distance == 102)
        {
            StartCoroutine(loosertrack10());
        }
        
        given = distance == 102;
    }
}
