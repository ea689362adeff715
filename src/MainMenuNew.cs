/*
 * Runs another main menu by switching groups of buttons and panels. Start and MainMenu set up the
 * home screen, and CareerScreen11, Trophyscreen, QuickRace, Bonus and Options each hide the home
 * and link buttons and show their own set. Control and camera choices are written to PlayerPrefs
 * as floats and read back every frame in Update. A European progress value, loaded once in Start,
 * unlocks the chase camera button in Options. The other methods load a track scene by name, quit,
 * or open an external link.
 */
using UnityEngine;

public class MainMenuNew : MonoBehaviour {

	public GameObject mainmenuscreen;
	public GameObject quickracebt;
	public GameObject careermode;
	public GameObject carcollection;
	public GameObject startprocedure;
	public GameObject rateit;
	public GameObject ukdirt;
	public GameObject elite;
	public GameObject facebook;
	public GameObject simstox;
	public GameObject combi;
	public GameObject trophyscreen;
	public GameObject trophyroominfo;
	public GameObject trophyscreenbutton;
	public GameObject mainmenubutton;
	public GameObject careerscreen;
	public GameObject career2015;
	public GameObject career2016;
	public GameObject quickrace;
	public GameObject mainmenubuttonqr;
	public GameObject ljraceway;
	public GameObject madcowsbowl;
	public GameObject dodsraceway;
	public GameObject coventry;
	public GameObject cowdenbeath;
	public GameObject ipswich;
	public GameObject ballymena;
	public GameObject bellevue;
	public GameObject combiarena;
	public GameObject polos;
	public GameObject venray;
	public GameObject wimbledon;
	public GameObject wimbledonfig8;
	public GameObject bonusscreen;
	public GameObject bonusbt;
	public GameObject mainmenubuttonbo;
	public GameObject fonetar;
	public GameObject velrotia;
	public GameObject venrayrc;
	public GameObject caravan;
	public GameObject crazyrace;
	public GameObject optionsbt;
	public GameObject optionsscreen;
	public GameObject changecamerachase;
	public GameObject changecamerafollow;
	public GameObject changecameratopdown;
	public GameObject controlsbt1;
	public GameObject controlsbt2;
	public GameObject exitgame;

	/// <summary>
	/// 1 for tablet and 2 for mobile. Update overwrites this every frame with the stored value,
	/// which reads as 0 when nothing has been saved.
	/// </summary>
	public float controls = 1;
	/// <summary>
	/// 1 for top-down, 2 for follow and 3 for chase; also reloaded every frame, and 0 until a
	/// choice is saved.
	/// </summary>
	public float cameranumber = 1;

	/// <summary>
	/// PlayerPrefs key for the progress value read into EuropeanA.
	/// </summary>
	private string EuropeanKey = "European";

	/// <summary>
	/// Read only in Start, so a change to the stored value shows only after the scene loads again.
	/// </summary>
	public int EuropeanA;
	/// <summary>
	/// Set true once EuropeanA is above 0 and never set back to false; it decides whether Options
	/// shows the chase camera button.
	/// </summary>
	public bool completed;

	void Start () 
	{

		// A missing key gives 0, which leaves completed false.
		EuropeanA = PlayerPrefs.GetInt (EuropeanKey, 0);

		// MainMenu repeats this home-screen setup object for object, so both lists must change
		// together when an object is added.
		controlsbt1.SetActive (false);
		controlsbt2.SetActive (false);
		changecamerachase.SetActive (false);
		changecamerafollow.SetActive (false);
		changecameratopdown.SetActive (false);

		quickrace.SetActive (false);
		bonusscreen.SetActive (false);
		careerscreen.SetActive (false);
		optionsscreen.SetActive (false);

		quickracebt.SetActive (true);
		exitgame.SetActive (true);
		bonusbt.SetActive (true);
		optionsbt.SetActive (true);
		mainmenuscreen.SetActive (true);
		careermode.SetActive (true);
		carcollection.SetActive (false);
		startprocedure.SetActive (false);
		trophyscreenbutton.SetActive (true);
		trophyscreen.SetActive (false);
		mainmenubutton.SetActive (false);
		mainmenubuttonqr.SetActive (false);
		mainmenubuttonbo.SetActive (false);

		trophyroominfo.SetActive (false);
		ljraceway.SetActive (false);
		madcowsbowl.SetActive (false);
		dodsraceway.SetActive (false);
		coventry.SetActive (false);
		cowdenbeath.SetActive (false);
		ipswich.SetActive (false);
		ballymena.SetActive (false);
		bellevue.SetActive (false);
		combiarena.SetActive (false);
		polos.SetActive (false);
		venray.SetActive (false);
		wimbledon.SetActive (false);
		wimbledonfig8.SetActive (false);

		fonetar.SetActive (false);
		velrotia.SetActive (false);
		venrayrc.SetActive (false);
		caravan.SetActive (false);
		crazyrace.SetActive (false);

		rateit.SetActive (true);
		ukdirt.SetActive (true);
		elite.SetActive (true);
		facebook.SetActive (true);
		simstox.SetActive (true);
		combi.SetActive (true);

		career2015.SetActive (false);
		career2016.SetActive (false);

	}

	public void Update ()
	{

		// GetFloat with no default returns 0 for a missing key, so before any choice is saved
		// controls and cameranumber read as 0, not their field values of 1.
		controls = PlayerPrefs.GetFloat ("controls");

		cameranumber = PlayerPrefs.GetFloat ("camera");
	
		// EuropeanA does not change after Start, so completed is fixed for the life of the scene.
		if (EuropeanA > 0) 
		{
			completed = true;
		}
	
	}

	public void MainMenu () 
	{

		// Matches Start except for the European read. It must hide every object the panel methods
		// show, or that object stays visible on the home screen.
		exitgame.SetActive (true);
		careerscreen.SetActive (false);
		controlsbt1.SetActive (false);
		controlsbt2.SetActive (false);
		changecamerachase.SetActive (false);
		changecamerafollow.SetActive (false);
		changecameratopdown.SetActive (false);

		quickrace.SetActive (false);
		bonusscreen.SetActive (false);
		optionsscreen.SetActive (false);

		quickracebt.SetActive (true);
		bonusbt.SetActive (true);
		optionsbt.SetActive (true);
		mainmenuscreen.SetActive (true);
		careermode.SetActive (true);
		carcollection.SetActive (false);
		startprocedure.SetActive (false);
		trophyscreenbutton.SetActive (true);
		trophyscreen.SetActive (false);
		mainmenubutton.SetActive (false);
		mainmenubuttonqr.SetActive (false);
		mainmenubuttonbo.SetActive (false);

		trophyroominfo.SetActive (false);
		ljraceway.SetActive (false);
		madcowsbowl.SetActive (false);
		dodsraceway.SetActive (false);
		coventry.SetActive (false);
		cowdenbeath.SetActive (false);
		ipswich.SetActive (false);
		ballymena.SetActive (false);
		bellevue.SetActive (false);
		combiarena.SetActive (false);
		polos.SetActive (false);
		venray.SetActive (false);
		wimbledon.SetActive (false);
		wimbledonfig8.SetActive (false);

		fonetar.SetActive (false);
		velrotia.SetActive (false);
		venrayrc.SetActive (false);
		caravan.SetActive (false);
		crazyrace.SetActive (false);

		rateit.SetActive (true);
		ukdirt.SetActive (true);
		elite.SetActive (true);
		facebook.SetActive (true);
		simstox.SetActive (true);
		combi.SetActive (true);

		career2015.SetActive (false);
		career2016.SetActive (false);

	}

	public void CareerScreen11 () 
	{

		// Hides the home and link buttons and shows both career panels, with mainmenubutton as the
		// way back; objects belonging to other panels are left as they are.
		exitgame.SetActive (false);
		quickracebt.SetActive (false);
		bonusbt.SetActive (false);
		optionsbt.SetActive (false);
		mainmenuscreen.SetActive (false);
		careermode.SetActive (false);
		trophyscreenbutton.SetActive (false);
		ukdirt.SetActive (false);
		elite.SetActive (false);
		simstox.SetActive (false);
		combi.SetActive (false);
		rateit.SetActive (false);
		facebook.SetActive (false);
		combi.SetActive (false);
		mainmenubutton.SetActive (true);
		career2015.SetActive (true);
		career2016.SetActive (true);
		careerscreen.SetActive (true);

	}

	public void Trophyscreen () 
	{

		// Shares mainmenubutton with CareerScreen11 as the way back; the trophy panel and its info
		// are shown together.
		exitgame.SetActive (false);
		quickracebt.SetActive (false);
		bonusbt.SetActive (false);
		optionsbt.SetActive (false);
		mainmenubutton.SetActive (true);
		trophyroominfo.SetActive (true);
		trophyscreen.SetActive (true);
		mainmenuscreen.SetActive (false);
		careermode.SetActive (false);
		trophyscreenbutton.SetActive (false);
		ukdirt.SetActive (false);
		elite.SetActive (false);
		simstox.SetActive (false);
		combi.SetActive (false);
		rateit.SetActive (false);
		facebook.SetActive (false);
		combi.SetActive (false);

	}

	public void QuickRace () 
	{
		
		// Shows the thirteen track buttons, with mainmenubuttonqr as the back button.
		exitgame.SetActive (false);
		quickrace.SetActive (true);
		quickracebt.SetActive (false);
		bonusbt.SetActive (false);
		optionsbt.SetActive (false);
		mainmenubuttonqr.SetActive (true);
	
		trophyroominfo.SetActive (false);
		trophyscreen.SetActive (false);

		mainmenuscreen.SetActive (false);
		careermode.SetActive (false);
		trophyscreenbutton.SetActive (false);

		ljraceway.SetActive (true);
		madcowsbowl.SetActive (true);
		dodsraceway.SetActive (true);
		coventry.SetActive (true);
		cowdenbeath.SetActive (true);
		ipswich.SetActive (true);
		ballymena.SetActive (true);
		bellevue.SetActive (true);
		combiarena.SetActive (true);
		polos.SetActive (true);
		venray.SetActive (true);
		wimbledon.SetActive (true);
		wimbledonfig8.SetActive (true);

		ukdirt.SetActive (false);
		elite.SetActive (false);
		simstox.SetActive (false);
		combi.SetActive (false);

		rateit.SetActive (false);
		facebook.SetActive (false);
		combi.SetActive (false);

	}

	public void Bonus () 
	{

		// Shows the five bonus track buttons. mainmenubuttonbo is the back button here, and
		// Options uses it as well.
		exitgame.SetActive (false);
		bonusscreen.SetActive (true);
		quickrace.SetActive (false);
		quickracebt.SetActive (false);
		bonusbt.SetActive (false);
		optionsbt.SetActive (false);
		mainmenubuttonbo.SetActive (true);
		mainmenuscreen.SetActive (false);
		careermode.SetActive (false);
		trophyscreenbutton.SetActive (false);

		fonetar.SetActive (true);
		velrotia.SetActive (true);
		venrayrc.SetActive (true);
		caravan.SetActive (true);
		crazyrace.SetActive (true);

		ukdirt.SetActive (false);
		elite.SetActive (false);
		simstox.SetActive (false);

		rateit.SetActive (false);
		facebook.SetActive (false);
		combi.SetActive (false);

	}

	public void Options () 
	{

		// Shows both control buttons and the follow and top-down camera buttons. The chase button
		// is added only when completed is true; otherwise it stays hidden as Start and MainMenu
		// left it.
		exitgame.SetActive (false);
		optionsscreen.SetActive (true);

		quickrace.SetActive (false);
		quickracebt.SetActive (false);
		bonusbt.SetActive (false);
		optionsbt.SetActive (false);
		mainmenubuttonbo.SetActive (true);
		mainmenuscreen.SetActive (false);
		careermode.SetActive (false);
		trophyscreenbutton.SetActive (false);
		
		controlsbt1.SetActive (true);
		controlsbt2.SetActive (true);
		changecamerafollow.SetActive (true);
		changecameratopdown.SetActive (true);

		ukdirt.SetActive (false);
		elite.SetActive (false);
		simstox.SetActive (false);
		combi.SetActive (false);

		rateit.SetActive (false);
		facebook.SetActive (false);

		if (completed) 
		{
			changecamerachase.SetActive (true);
		}

	}

	public void mobile () 
	{
		
		// Stores 2 under "controls" (tablet stores 1). Setting the field too keeps it correct for
		// the current frame, and Update reloads the same value after that.
		controls = 2f;
	
		PlayerPrefs.SetFloat ("controls", controls);
		
	}
	
	public void tablet () 
	{
		
		controls = 1f;
	
		PlayerPrefs.SetFloat ("controls", controls);
		
	}
	
	public void FollowCam1 () 
	{
		
		// Camera values stored under "camera": FollowCam1 writes 2, ChaseView1 writes 3 and
		// TopDown1 writes 1.
		cameranumber = 2f;
	
		PlayerPrefs.SetFloat ("camera", cameranumber);
		
	}
	public void ChaseView1 () 
	{
		
		cameranumber = 3f;
	
		PlayerPrefs.SetFloat ("camera", cameranumber);
		
	}

	public void TopDown1 () 
	{
		
		cameranumber = 1f;
	
		PlayerPrefs.SetFloat ("camera", cameranumber);
		
	}
		
	public void ljraceway1 () 
	{

		// The track loaders replace the scene by name. The scene names differ from the method
		// names, and each one must be in the build settings.
		Application.LoadLevel ("dirtoval2");

	}

	public void madcows1 () 
	{

		Application.LoadLevel ("bangertest");

	}

	public void dods1 () 
	{

		Application.LoadLevel ("BangerBigOval");

	}

	public void cov1 () 
	{

		Application.LoadLevel ("cov2");

	}

	public void cow1 () 
	{

		Application.LoadLevel ("Cowdie");

	}

	public void ips1 () 
	{

		Application.LoadLevel ("Ipswich");

	}

	public void bally1 () 
	{

		Application.LoadLevel ("Ballymena");

	}

	public void belle1 () 
	{

		Application.LoadLevel ("Bellevue");

	}

	public void combi1 () 
	{

		Application.LoadLevel ("dirtoval");

	}

	public void polos1 () 
	{

		Application.LoadLevel ("bangerfig8");

	}

	public void venray1 () 
	{

		Application.LoadLevel ("Venray");

	}

	public void wimbo1 () 
	{

		Application.LoadLevel ("Wimbledon");

	}

	public void wimboeight1 () 
	{

		Application.LoadLevel ("Wimbledon8");

	}

	public void fonetarmac1 () 
	{

		Application.LoadLevel ("VenrayFone");

	}

	public void velrotia1 () 
	{

		Application.LoadLevel ("stockcartest");

	}

	public void venrayRC1 () 
	{

		Application.LoadLevel ("VenrayRC");

	}

	public void caravanrace1 () 
	{

		Application.LoadLevel ("CaravanRace");

	}
	
	public void crazyrace1 () 
	{

		Application.LoadLevel ("crazyrace");

	}

	public void career2015a () 
	{

		// The only career loader; it loads whitetoprace.
		Application.LoadLevel ("whitetoprace");

	}

	public void exitgame1 () 
	{

		// Application.Quit does nothing in the Unity editor and only closes a built player.
		Application.Quit ();

	}

	public void rateit1 () 
	{

		// Uses a market: scheme instead of a web address, so it needs an app on the device that
		// handles that scheme.
		Application.OpenURL("market://details?id=com.FennetecProductions.BangersPro");

	}

	public void elite1 () 
	{

		// The link buttons change no menu state.
		Application.OpenURL("https://www.facebook.com/groups/EliteLeagueRacing/");

	}

	public void ukdirt1 () 
	{

		Application.OpenURL("http://www.ukdirt.co.uk/");

	}

	public void simstox1 () 
	{

		Application.OpenURL("http://www.sim-stox.co.uk/Portal/news.php");

	}

	public void joingroup1 () 
	{

		Application.OpenURL("https://www.facebook.com/groups/000000000000000/");

	}

	public void combibt () 
	{

		Application.OpenURL("https://www.facebook.com/Combination13?fref=ts");

	}

}
