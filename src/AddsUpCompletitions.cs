/*
 * Loads saved progress counters from PlayerPrefs in Start, then each frame in Update turns them
 * into completion counts, saves those, and shows them through Text fields and by switching
 * GameObjects on. Fifteen tracks each have a progress counter and a completion count, five of them
 * also have an ldw pair, and twelve have a wf flag and a wf win count. Update runs in a fixed
 * order: show what is already earned, convert counters and save, derive the x and z flag sets,
 * then choose which car objects and reward objects are active. Conversions write back to the same
 * keys Start reads, so progress survives a reload, and because the fields are public, a value
 * changed during play is handled on the next Update.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// As a MonoBehaviour, Start runs once before the first Update. Every Text and GameObject field
/// used in Update must be non-null by then, or the first access to it throws a
/// NullReferenceException.
/// </summary>
public class AddsUpCompletitions : MonoBehaviour {
	/// <summary>
	/// Loaded from the "rs" and "rw" keys in Start; the code here reads them but does not change
	/// them.
	/// </summary>
	public int racesstarted;
	public int raceswon;
	/// <summary>
	/// Percentage of races won, recomputed every frame with integer arithmetic before it is stored
	/// as a float; for example 3 won out of 7 started gives 300 / 7 = 42, not 42.86.
	/// </summary>
	public float RWP;

	public GameObject letdadwinobj;
	public GameObject worldfinals;
	public GameObject gamecompleteobj;
	public GameObject survivaltext;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;

	/// <summary>
	/// Each of these bools forces one outcome: test1 sets letdadwin, test2 sets gamecomplete and
	/// test3 sets wholegame, whatever the counters hold.
	/// </summary>
	public bool test1;
	public bool test2;
	public bool test3;

	/// <summary>
	/// Text targets that Update overwrites every frame with the completion counts; the ldw ones
	/// show the ldw counts and streakrecordn shows the best streak.
	/// </summary>
	public Text manchestern;
	public Text sheffieldn;
	public Text buxtonn;
	public Text buxton8n;
	public Text hednesfordn;
	public Text hednesford8n;
	public Text wimbledonn;
	public Text wimbledon8n;
	public Text lochgellyn;
	public Text ipswichn;
	public Text stoken;
	public Text lynnn;
	public Text ringn;
	public Text mildn;
	public Text skegn;
	public Text manchesternldw;
	public Text lochgellynldw;
	public Text ipswichnldw;
	public Text hednesford8ldw;
	public Text lynnnldw;
	public Text streakrecordn;


	/// <summary>
	/// Each object is switched on once its matching completion count is above zero; Update never
	/// switches these off.
	/// </summary>
	public GameObject mancup;
	public GameObject shecup;
	public GameObject buxcup;
	public GameObject bux8cup;
	public GameObject hedcup;
	public GameObject hed8cup;
	public GameObject wimcup;
	public GameObject wim8cup;
	public GameObject loccup;
	public GameObject ipscup;
	public GameObject stocup;
	public GameObject lyncup;
	public GameObject ringcup;
	public GameObject mildcup;
	public GameObject skegcup;
	public GameObject mancupldw;
	public GameObject loccupldw;
	public GameObject ipscupldw;
	public GameObject hed8cupldw;
	public GameObject lyncupldw;
	/// <summary>
	/// World-final objects, switched on when the matching wf win count is above zero.
	/// </summary>
	public GameObject wcmancup;
	public GameObject wcshecup;
	public GameObject wcbuxcup;
	public GameObject wcbux8cup;
	public GameObject wchedcup;
	public GameObject wched8cup;
	public GameObject wcwimcup;
	public GameObject wcwim8cup;
	public GameObject wcloccup;
	public GameObject wcipscup;
	public GameObject wcstocup;
	public GameObject wclyncup;

	/// <summary>
	/// Progress counters, one per track. Update converts a counter into one completion once it
	/// passes its threshold, then resets it to 0 and saves it.
	/// </summary>
	public int manchester = 0;
	public int sheffield = 0;
	public int buxton = 0;
	public int buxton8 = 0;
	public int hednesford = 0;
	public int hednesford8 = 0;
	public int wimbledon = 0;
	public int wimbledon8 = 0;
	public int lochgelly = 0;
	public int ipswich = 0;
	public int stoke = 0;
	public int lynn = 0;
	public int ring = 0;
	public int mild = 0;
	public int skeg = 0;

	/// <summary>
	/// Completion counts, shown in the Text fields and summed into titletotal; a value above zero
	/// marks the track as done.
	/// </summary>
	public int manchesterc = 0;
	public int sheffieldc = 0;
	public int buxtonc = 0;
	public int buxton8c = 0;
	public int hednesfordc = 0;
	public int hednesford8c = 0;
	public int wimbledonc = 0;
	public int wimbledon8c = 0;
	public int lochgellyc = 0;
	public int ipswichc = 0;
	public int stokec = 0;
	public int lynnc = 0;
	public int ringc = 0;
	public int mildc = 0;
	public int skegc = 0;

	/// <summary>
	/// Progress counters for the five ldw variants; each converts at exactly 6, not above 5.
	/// </summary>
	public int hed8ldw = 0;
	public int locldw = 0;
	public int ipsldw = 0;
	public int manldw = 0;
	public int lynnldw = 0;

	/// <summary>
	/// Completion counts for the ldw variants, shown in the ldw Text fields and used to switch on
	/// the ldw cup objects.
	/// </summary>
	public int hed8ldwc = 0;
	public int locldwc = 0;
	public int ipsldwc = 0;
	public int manldwc = 0;
	public int lynnldwc = 0;

	/// <summary>
	/// Guards set when an ldw counter converts. They are never cleared here, so each ldw track
	/// converts at most once while this component exists.
	/// </summary>
	public bool manchesteraddldw = false;
	public bool hed8addldw = false;
	public bool ipsaddldw = false;
	public bool locaddldw = false;
	public bool lynaddldw = false;

	/// <summary>
	/// One-shot guards for the track conversions. None is set back to false in this code, so a
	/// second conversion for a track needs the component to be created again, and its counter stays
	/// where it is until then.
	/// </summary>
	public bool manchesteradd = false;
	public bool shefadd = false;
	public bool buxtonadd = false;
	public bool buxton8add = false;
	public bool hednesfordadd = false;
	public bool hednesford8add = false;
	public bool wimbledonadd = false;
	public bool wimbledon8add = false;
	public bool lochgellyadd = false;
	public bool ipswichadd = false;
	public bool stokeadd = false;
	public bool lynnadd = false;
	public bool ringadd = false;
	public bool mildadd = false;
	public bool skegadd = false;

	/// <summary>
	/// Pending flags: a value of exactly 1 adds one to the matching wf win count, then the flag is
	/// cleared to 0 and saved; any other value is left alone.
	/// </summary>
	public int manwf = 0;
	public int shewf = 0;
	public int buxwf = 0;
	public int bux8wf = 0;
	public int hedwf = 0;
	public int hed8wf = 0;
	public int wimwf = 0;
	public int wim8wf = 0;
	public int locwf = 0;
	public int ipswf = 0;
	public int stowf = 0;
	public int lynwf = 0;

	/// <summary>
	/// World-final win counts; one above zero switches on the wc cup object and sets the track's z
	/// flag.
	/// </summary>
	public int manwfwins = 0;
	public int shewfwins = 0;
	public int buxwfwins = 0;
	public int bux8wfwins = 0;
	public int hedwfwins = 0;
	public int hed8wfwins = 0;
	public int wimwfwins = 0;
	public int wim8wfwins = 0;
	public int locwfwins = 0;
	public int ipswfwins = 0;
	public int stowfwins = 0;
	public int lynwfwins = 0;

	/// <summary>
	/// Text targets showing the world-final win counts.
	/// </summary>
	public Text manchesternwf;
	public Text sheffieldnwf;
	public Text buxtonnwf;
	public Text buxton8nwf;
	public Text hednesfordnwf;
	public Text hednesford8nwf;
	public Text wimbledonnwf;
	public Text wimbledon8nwf;
	public Text lochgellynwf;
	public Text ipswichnwf;
	public Text stokenwf;
	public Text lynnnwf;

	/// <summary>
	/// Set once a track's completion count is above zero and never cleared here; only the first
	/// twelve feed gamecomplete.
	/// </summary>
	public bool manchesterx;
	public bool sheffieldx;
	public bool buxtonx;
	public bool buxton8x;
	public bool hednesfordx;
	public bool hednesford8x;
	public bool wimbledonx;
	public bool wimbledon8x;
	public bool lochgellyx;
	public bool ipswichx;
	public bool stokex;
	public bool lynnx;
	public bool ringx;
	public bool mildx;
	public bool skegx;
	/// <summary>
	/// Set once a track's wf win count is above zero; all twelve together make wholegame true.
	/// </summary>
	public bool manchesterz;
	public bool sheffieldz;
	public bool buxtonz;
	public bool buxton8z;
	public bool hednesfordz;
	public bool hednesford8z;
	public bool wimbledonz;
	public bool wimbledon8z;
	public bool lochgellyz;
	public bool ipswichz;
	public bool stokez;
	public bool lynnz;

	/// <summary>
	/// flash runs from 0 to just over 2 seconds and then wraps to 0; flashb is true while flash is
	/// above 1, so it blinks about once every 2 seconds. flashwg times the blinking of
	/// gamecompleteobj.
	/// </summary>
	public float flash;
	public float flashwg;
	public bool flashb;

	/// <summary>
	/// Once any of these is true, nothing here sets it back to false. titletotal holds the sum of
	/// twelve completion counts.
	/// </summary>
	public bool gamecomplete;
	public bool letdadwin;
	public bool wholegame;
	public float titletotal;

	/// <summary>
	/// PlayerPrefs key names. The streak count is only read at Start; the record is written back
	/// whenever the current streak beats it.
	/// </summary>
	string streakKey = "streakKey";
	string streakrecordKey = "streakrecordKey";
	public int streakcount;
	public int streakcountrecord;

	public GameObject Survival;

	/// <summary>
	/// PlayerPrefs keys for the progress counters. Update saves to these same keys, so a rename
	/// must change both places.
	/// </summary>
	string ManchesterBangerKey = "ManchesterBanger";
	string SheffieldBangerKey = "SheffieldBanger";
	string BuxtonBangerKey = "BuxtonBanger";
	string Buxton8BangerKey = "Buxton8Banger";
	string HednesfordBangerKey = "HednesfordBanger";
	string Hednesford8BangerKey = "Hednesford8Banger";
	string WimbledonBangerKey = "WimbledonBanger";
	string Wimbledon8BangerKey = "Wimbledon8Banger";
	string LochgellyBangerKey = "LochgellyBanger";
	string IpswichBangerKey = "IpswichBanger";
	string StokeBangerKey = "StokeBanger";
	string LynnBangerKey = "LynnBanger";
	string RingBangerKey = "RingBanger";
	string MildBangerKey = "MildBanger";
	string SkegBangerKey = "SkegBanger";

	/// <summary>
	/// Keys for the ldw progress counters.
	/// </summary>
	string ManchesterBangerldwKey = "ManchesterBangerldw";
	string LochgellyBangerldwKey = "LochgellyBangerldw";
	string IpswichBangerldwKey = "IpswichBangerldw";
	string Hednesford8BangerldwKey = "Hednesford8Bangerldw";
	string LynnBangerldwKey = "LynnBangerldw";

	/// <summary>
	/// Keys for the completion counts.
	/// </summary>
	string ManchesterBangercKey = "ManchesterBangerc";
	string SheffieldBangercKey = "SheffieldBangerc";
	string BuxtonBangercKey = "BuxtonBangerc";
	string Buxton8BangercKey = "Buxton8Bangerc";
	string HednesfordBangercKey = "HednesfordBangerc";
	string Hednesford8BangercKey = "Hednesford8Bangerc";
	string WimbledonBangercKey = "WimbledonBangerc";
	string Wimbledon8BangercKey = "Wimbledon8Bangerc";
	string LochgellyBangercKey = "LochgellyBangerc";
	string IpswichBangercKey = "IpswichBangerc";
	string StokeBangercKey = "StokeBangerc";
	string LynnBangercKey = "LynnBangerc";
	string RingBangercKey = "RingBangerc";
	string MildBangercKey = "MildBangerc";
	string SkegBangercKey = "SkegBangerc";

	/// <summary>
	/// Keys for the ldw completion counts.
	/// </summary>
	string ManchesterBangerldwcKey = "ManchesterBangerldwc";
	string LochgellyBangerldwcKey = "LochgellyBangerldwc";
	string IpswichBangerldwcKey = "IpswichBangerldwc";
	string Hednesford8BangerldwcKey = "Hednesford8Bangerldwc";
	string LynnBangerldwcKey = "LynnBangerldwc";


	/// <summary>
	/// Keys for the pending wf flags. Update writes these as string literals with the same text, so
	/// the field values and those literals must match.
	/// </summary>
	string manwfKey = "manwf";
	string shewfKey = "shewf";
	string buxwfKey = "buxwf";
	string bux8wfKey = "bux8wf";
	string hedwfKey = "hedwf";
	string hed8wfKey = "hed8wf";
	string wimwfKey = "wimwf";
	string wim8wfKey = "wim8wf";
	string locwfKey = "locwf";
	string ipswfKey = "ipswf";
	string stowfKey = "stowf";
	string lynwfKey = "lynwf";

	/// <summary>
	/// Keys for the wf win counts, also repeated as literals in Update.
	/// </summary>
	string manwfwinsKey = "manwfwins";
	string shewfwinsKey = "shewfwins";
	string buxwfwinsKey = "buxwfwins";
	string bux8wfwinsKey = "bux8wfwins";
	string hedwfwinsKey = "hedwfwins";
	string hed8wfwinsKey = "hed8wfwins";
	string wimwfwinsKey = "wimwfwins";
	string wim8wfwinsKey = "wim8wfwins";
	string locwfwinsKey = "locwfwins";
	string ipswfwinsKey = "ipswfwins";
	string stowfwinsKey = "stowfwins";
	string lynwfwinsKey = "lynwfwins";

	/// <summary>
	/// Switched on when tdw is above 4 or once mildx is set, and never switched off here.
	/// </summary>
	public GameObject pickcar;
	public int tdw;

	// Use this for initialization
	void Start () {


		// Every read falls back to 0 when the key is missing, so a fresh install starts with all
		// counters, counts and flags at zero.
		streakcount = PlayerPrefs.GetInt (streakKey, 0);
		streakcountrecord = PlayerPrefs.GetInt (streakrecordKey, 0);
		// tdw is read once here and nothing else in this component changes it.
		tdw = PlayerPrefs.GetInt ("tdw", 0);
		raceswon = PlayerPrefs.GetInt ("rw", 0);
		racesstarted = PlayerPrefs.GetInt ("rs", 0);

		manchester = PlayerPrefs.GetInt (ManchesterBangerKey, 0);
		sheffield = PlayerPrefs.GetInt (SheffieldBangerKey, 0);
		buxton = PlayerPrefs.GetInt (BuxtonBangerKey, 0);
		buxton8 = PlayerPrefs.GetInt (Buxton8BangerKey, 0);
		hednesford = PlayerPrefs.GetInt (HednesfordBangerKey, 0);
		hednesford8 = PlayerPrefs.GetInt (Hednesford8BangerKey, 0);
		wimbledon = PlayerPrefs.GetInt (WimbledonBangerKey, 0);
		wimbledon8 = PlayerPrefs.GetInt (Wimbledon8BangerKey, 0);
		lochgelly = PlayerPrefs.GetInt (LochgellyBangerKey, 0);
		ipswich = PlayerPrefs.GetInt (IpswichBangerKey, 0);
		stoke = PlayerPrefs.GetInt (StokeBangerKey, 0);
		lynn = PlayerPrefs.GetInt (LynnBangerKey, 0);
		ring = PlayerPrefs.GetInt (RingBangerKey, 0);
		mild = PlayerPrefs.GetInt (MildBangerKey, 0);
		skeg = PlayerPrefs.GetInt (SkegBangerKey, 0);

		hed8ldw = PlayerPrefs.GetInt (Hednesford8BangerldwKey, 0);
		locldw = PlayerPrefs.GetInt (LochgellyBangerldwKey, 0);
		ipsldw = PlayerPrefs.GetInt (IpswichBangerldwKey, 0);
		manldw = PlayerPrefs.GetInt (ManchesterBangerldwKey, 0);
		lynnldw = PlayerPrefs.GetInt (LynnBangerldwKey, 0);

		hed8ldwc = PlayerPrefs.GetInt (Hednesford8BangerldwcKey, 0);
		locldwc = PlayerPrefs.GetInt (LochgellyBangerldwcKey, 0);
		ipsldwc = PlayerPrefs.GetInt (IpswichBangerldwcKey, 0);
		manldwc = PlayerPrefs.GetInt (ManchesterBangerldwcKey, 0);
		lynnldwc = PlayerPrefs.GetInt (LynnBangerldwcKey, 0);

		manchesterc = PlayerPrefs.GetInt (ManchesterBangercKey, 0);
		sheffieldc = PlayerPrefs.GetInt (SheffieldBangercKey, 0);
		buxtonc = PlayerPrefs.GetInt (BuxtonBangercKey, 0);
		buxton8c = PlayerPrefs.GetInt (Buxton8BangercKey, 0);
		hednesfordc = PlayerPrefs.GetInt (HednesfordBangercKey, 0);
		hednesford8c = PlayerPrefs.GetInt (Hednesford8BangercKey, 0);
		wimbledonc = PlayerPrefs.GetInt (WimbledonBangercKey, 0);
		wimbledon8c = PlayerPrefs.GetInt (Wimbledon8BangercKey, 0);
		lochgellyc = PlayerPrefs.GetInt (LochgellyBangercKey, 0);
		ipswichc = PlayerPrefs.GetInt (IpswichBangercKey, 0);
		stokec = PlayerPrefs.GetInt (StokeBangercKey, 0);
		lynnc = PlayerPrefs.GetInt (LynnBangercKey, 0);
		ringc = PlayerPrefs.GetInt (RingBangercKey, 0);
		mildc = PlayerPrefs.GetInt (MildBangercKey, 0);
		skegc = PlayerPrefs.GetInt (SkegBangercKey, 0);

		manwf = PlayerPrefs.GetInt (manwfKey, 0);
		shewf = PlayerPrefs.GetInt (shewfKey, 0);
		buxwf = PlayerPrefs.GetInt (buxwfKey, 0);
		bux8wf = PlayerPrefs.GetInt (bux8wfKey, 0);
		hedwf = PlayerPrefs.GetInt (hedwfKey, 0);
		hed8wf = PlayerPrefs.GetInt (hed8wfKey, 0);
		wimwf = PlayerPrefs.GetInt (wimwfKey, 0);
		wim8wf = PlayerPrefs.GetInt (wim8wfKey, 0);
		locwf = PlayerPrefs.GetInt (locwfKey, 0);
		ipswf = PlayerPrefs.GetInt (ipswfKey, 0);
		stowf = PlayerPrefs.GetInt (stowfKey, 0);
		lynwf = PlayerPrefs.GetInt (lynwfKey, 0);

		manwfwins = PlayerPrefs.GetInt (manwfwinsKey, 0);
		shewfwins = PlayerPrefs.GetInt (shewfwinsKey, 0);
		buxwfwins = PlayerPrefs.GetInt (buxwfwinsKey, 0);
		bux8wfwins = PlayerPrefs.GetInt (bux8wfwinsKey, 0);
		hedwfwins = PlayerPrefs.GetInt (hedwfwinsKey, 0);
		hed8wfwins = PlayerPrefs.GetInt (hed8wfwinsKey, 0);
		wimwfwins = PlayerPrefs.GetInt (wimwfwinsKey, 0);
		wim8wfwins = PlayerPrefs.GetInt (wim8wfwinsKey, 0);
		locwfwins = PlayerPrefs.GetInt (locwfwinsKey, 0);
		ipswfwins = PlayerPrefs.GetInt (ipswfwinsKey, 0);
		stowfwins = PlayerPrefs.GetInt (stowfwinsKey, 0);
		lynwfwins = PlayerPrefs.GetInt (lynwfwinsKey, 0);
	}

	// Update is called once per frame
	void Update () {
		// Advanced before it is tested below, so the blink phase follows real time whatever the
		// frame rate.
		flash += Time.deltaTime;

		// Keeps the best streak: when the loaded streak is higher, the record takes its value and
		// is saved at once.
		if (streakcount > streakcountrecord) {
			streakcountrecord = streakcount;
			PlayerPrefs.SetInt (streakrecordKey, streakcount);
			PlayerPrefs.Save ();
		}
		// For an int, "F0" gives the whole number with no decimals, e.g. 12 becomes "12".
		streakrecordn.text = streakcountrecord.ToString("F0");

		// With no wins RWP is 0 and racesstarted is not used; from one win on, racesstarted is the
		// divisor.
		if (raceswon >= 1) {
			RWP = 100 * raceswon / racesstarted;
		} else {
			RWP = 0;
		}

		// These objects show completions from earlier frames; a conversion made further down in
		// this frame shows on the next frame.
		if (sheffieldc > 0) {
			shecup.SetActive (true);
		}
		if (manchesterc > 0) {
			mancup.SetActive (true);
		}
		if (buxtonc > 0) {
			buxcup.SetActive (true);
		}
		if (buxton8c > 0) {
			bux8cup.SetActive (true);
		}
		if (hednesfordc > 0) {
			hedcup.SetActive (true);
		}
		if (hednesford8c > 0) {
			hed8cup.SetActive (true);
		}
		if (wimbledonc > 0) {
			wimcup.SetActive (true);
		}
		if (wimbledon8c > 0) {
			wim8cup.SetActive (true);
		}
		if (lochgellyc > 0) {
			loccup.SetActive (true);
		}
		if (ipswichc > 0) {
			ipscup.SetActive (true);
		}
		if (stokec > 0) {
			stocup.SetActive (true);
		}
		if (lynnc > 0) {
			lyncup.SetActive (true);
		}
		if (ringc > 0) {
			ringcup.SetActive (true);
		}
		if (mildc > 0) {
			mildcup.SetActive (true);
		}
		if (skegc > 0) {
			skegcup.SetActive (true);
		}
		// && binds tighter than ||, so this means all twelve z flags, or test3 alone. The z flags
		// are set just below, so a new world-final win makes wholegame true one frame later.
		if (manchesterz && sheffieldz && buxtonz && buxton8z && hednesfordz && hednesford8z && wimbledonz && wimbledon8z && lochgellyz && ipswichz && stokez && lynnz || test3) {
			wholegame = true;
		}
		if (shewfwins > 0) {
			wcshecup.SetActive (true);
			sheffieldz = true;
		}
		if (manwfwins > 0) {
			wcmancup.SetActive (true);
			manchesterz = true;
		}
		if (buxwfwins > 0) {
			wcbuxcup.SetActive (true);
			buxtonz = true;
		}
		if (bux8wfwins > 0) {
			wcbux8cup.SetActive (true);
			buxton8z = true;
		}
		if (hedwfwins > 0) {
			wchedcup.SetActive (true);
			hednesfordz = true;
		}
		if (hed8wfwins > 0) {
			wched8cup.SetActive (true);
			hednesford8z = true;
		}
		if (wimwfwins > 0) {
			wcwimcup.SetActive (true);
			wimbledonz = true;
		}
		if (wim8wfwins > 0) {
			wcwim8cup.SetActive (true);
			wimbledon8z = true;
		}
		if (locwfwins > 0) {
			wcloccup.SetActive (true);
			lochgellyz = true;
		}
		if (ipswfwins > 0) {
			wcipscup.SetActive (true);
			ipswichz = true;
		}
		if (stowfwins > 0) {
			wcstocup.SetActive (true);
			stokez = true;
		}
		if (lynwfwins > 0) {
			wclyncup.SetActive (true);
			lynnz = true;
		}

		// ldw cup objects, switched on by the ldw completion counts.
		if (manldwc > 0) {
			mancupldw.SetActive (true);
		}
		if (locldwc > 0) {
			loccupldw.SetActive (true);
		}
		if (ipsldwc > 0) {
			ipscupldw.SetActive (true);
		}
		if (hed8ldwc > 0) {
			hed8cupldw.SetActive (true);
		}
		if (lynnldwc > 0) {
			lyncupldw.SetActive (true);
		}
			
		// Text is rewritten every frame, before this frame's conversions, so a new count appears
		// one frame later.
		manchestern.text = manchesterc.ToString ("F0");
		sheffieldn.text = sheffieldc.ToString ("F0");
		buxtonn.text = buxtonc.ToString ("F0");
		buxton8n.text = buxton8c.ToString ("F0");
		hednesfordn.text = hednesfordc.ToString ("F0");
		hednesford8n.text = hednesford8c.ToString ("F0");
		wimbledonn.text = wimbledonc.ToString ("F0");
		wimbledon8n.text = wimbledon8c.ToString ("F0");
		lochgellyn.text = lochgellyc.ToString ("F0");
		ipswichn.text = ipswichc.ToString ("F0");
		stoken.text = stokec.ToString ("F0");
		lynnn.text = lynnc.ToString ("F0");
		ringn.text = ringc.ToString ("F0");
		mildn.text = mildc.ToString ("F0");
		skegn.text = skegc.ToString ("F0");
		manchesternldw.text = manldwc.ToString ("F0");
		lochgellynldw.text = locldwc.ToString ("F0");
		ipswichnldw.text = ipsldwc.ToString ("F0");
		hednesford8ldw.text = hed8ldwc.ToString ("F0");
		lynnnldw.text = lynnldwc.ToString ("F0");

		manchesternwf.text = manwfwins.ToString ("F0");
		sheffieldnwf.text = shewfwins.ToString ("F0");
		buxtonnwf.text = buxwfwins.ToString ("F0");
		buxton8nwf.text = bux8wfwins.ToString ("F0");
		hednesfordnwf.text = hedwfwins.ToString ("F0");
		hednesford8nwf.text = hed8wfwins.ToString ("F0");
		wimbledonnwf.text = wimwfwins.ToString ("F0");
		wimbledon8nwf.text = wim8wfwins.ToString ("F0");
		lochgellynwf.text = locwfwins.ToString ("F0");
		ipswichnwf.text = ipswfwins.ToString ("F0");
		stokenwf.text = stowfwins.ToString ("F0");
		lynnnwf.text = lynwfwins.ToString ("F0");

		// Sheffield converts only at exactly 6, while the other fourteen tracks convert at any
		// value above 5.
		if (sheffield == 6 && !shefadd) {
			// The guard is set before anything is saved, so this block runs at most once even if
			// the counter is set back to 6 later.
			shefadd = true;
			// Both the reset counter and the new count are saved, then Save flushes them to disk,
			// so a crash right after still keeps the completion.
			sheffieldc = sheffieldc + 1;
			sheffield = 0;
			PlayerPrefs.SetInt (SheffieldBangerKey, sheffield);
			PlayerPrefs.SetInt (SheffieldBangercKey, sheffieldc);
			PlayerPrefs.Save ();
		}

		// Above 5 means 6 or more, so a counter that jumps past 6 still converts, but only into
		// one completion.
		if (manchester > 5 && !manchesteradd) {
			manchesteradd = true;
			manchesterc = manchesterc + 1;
			manchester = 0;
			PlayerPrefs.SetInt (ManchesterBangerKey, manchester);
			PlayerPrefs.SetInt (ManchesterBangercKey, manchesterc);
			PlayerPrefs.Save ();
		}

		if (buxton > 5 && !buxtonadd) {
			buxtonadd = true;
			buxtonc = buxtonc + 1;
			buxton = 0;
			PlayerPrefs.SetInt (BuxtonBangerKey, buxton);
			PlayerPrefs.SetInt (BuxtonBangercKey, buxtonc);
			PlayerPrefs.Save ();
		}

		if (buxton8 > 5 && !buxton8add) {
			buxton8add = true;
			buxton8c = buxton8c + 1;
			buxton8 = 0;
			PlayerPrefs.SetInt (Buxton8BangerKey, buxton8);
			PlayerPrefs.SetInt (Buxton8BangercKey, buxton8c);
			PlayerPrefs.Save ();
		}

		if (hednesford > 5 && !hednesfordadd) {
			hednesfordadd = true;
			hednesfordc = hednesfordc + 1;
			hednesford = 0;
			PlayerPrefs.SetInt (HednesfordBangerKey, hednesford);
			PlayerPrefs.SetInt (HednesfordBangercKey, hednesfordc);
			PlayerPrefs.Save ();
		}

		if (hednesford8 > 5 && !hednesford8add) {
			hednesford8add = true;
			hednesford8c = hednesford8c + 1;
			hednesford8 = 0;
			PlayerPrefs.SetInt (Hednesford8BangerKey, hednesford8);
			PlayerPrefs.SetInt (Hednesford8BangercKey, hednesford8c);
			PlayerPrefs.Save ();
		}

		if (wimbledon > 5 && !wimbledonadd) {
			wimbledonadd = true;
			wimbledonc = wimbledonc + 1;
			wimbledon = 0;
			PlayerPrefs.SetInt (WimbledonBangerKey, wimbledon);
			PlayerPrefs.SetInt (WimbledonBangercKey, wimbledonc);
			PlayerPrefs.Save ();
		}

		if (wimbledon8 > 5 && !wimbledon8add) {
			wimbledon8add = true;
			wimbledon8c = wimbledon8c + 1;
			wimbledon8 = 0;
			PlayerPrefs.SetInt (Wimbledon8BangerKey, wimbledon8);
			PlayerPrefs.SetInt (Wimbledon8BangercKey, wimbledon8c);
			PlayerPrefs.Save ();
		}

		if (lochgelly > 5 && !lochgellyadd) {
			lochgellyadd = true;
			lochgellyc = lochgellyc + 1;
			lochgelly = 0;
			PlayerPrefs.SetInt (LochgellyBangerKey, lochgelly);
			PlayerPrefs.SetInt (LochgellyBangercKey, lochgellyc);
			PlayerPrefs.Save ();
		}

		if (ipswich > 5 && !ipswichadd) {
			ipswichadd = true;
			ipswichc = ipswichc + 1;
			ipswich = 0;
			PlayerPrefs.SetInt (IpswichBangerKey, ipswich);
			PlayerPrefs.SetInt (IpswichBangercKey, ipswichc);
			PlayerPrefs.Save ();
		}

		if (stoke > 5 && !stokeadd) {
			stokeadd = true;
			stokec = stokec + 1;
			stoke = 0;
			PlayerPrefs.SetInt (StokeBangerKey, stoke);
			PlayerPrefs.SetInt (StokeBangercKey, stokec);
			PlayerPrefs.Save ();
		}

		if (lynn > 5 && !lynnadd) {
			lynnadd = true;
			lynnc = lynnc + 1;
			lynn = 0;
			PlayerPrefs.SetInt (LynnBangerKey, lynn);
			PlayerPrefs.SetInt (LynnBangercKey, lynnc);
			PlayerPrefs.Save ();
		}

		if (ring > 5 && !ringadd) {
			ringadd = true;
			ringc = ringc + 1;
			ring = 0;
			PlayerPrefs.SetInt (RingBangerKey, ring);
			PlayerPrefs.SetInt (RingBangercKey, ringc);
			PlayerPrefs.Save ();
		}

		if (mild > 5 && !mildadd) {
			mildadd = true;
			mildc = mildc + 1;
			mild = 0;
			PlayerPrefs.SetInt (MildBangerKey, mild);
			PlayerPrefs.SetInt (MildBangercKey, mildc);
			PlayerPrefs.Save ();
		}
		if (skeg > 5 && !skegadd) {
			skegadd = true;
			skegc = skegc + 1;
			skeg = 0;
			PlayerPrefs.SetInt (SkegBangerKey, skeg);
			PlayerPrefs.SetInt (SkegBangercKey, skegc);
			PlayerPrefs.Save ();
		}

		// Only a value of exactly 1 counts: the win count goes up by one and the flag is cleared,
		// so the flag is handled once however long it was set.
		if (manwf == 1) {
			manwfwins = manwfwins + 1;
			manwf = 0;
			// Literal keys here match manwfKey and manwfwinsKey, which Start reads.
			PlayerPrefs.SetInt ("manwf", 0);
			PlayerPrefs.SetInt ("manwfwins", manwfwins);
			PlayerPrefs.Save ();
		}

		if (shewf == 1) {
			shewfwins = shewfwins + 1;
			shewf = 0;
			PlayerPrefs.SetInt ("shewf", 0);
			PlayerPrefs.SetInt ("shewfwins", shewfwins);
			PlayerPrefs.Save ();
		}

		if (buxwf == 1) {
			buxwfwins = buxwfwins + 1;
			buxwf = 0;
			PlayerPrefs.SetInt ("buxwf", 0);
			PlayerPrefs.SetInt ("buxwfwins", buxwfwins);
			PlayerPrefs.Save ();
		}

		if (bux8wf == 1) {
			bux8wfwins = bux8wfwins + 1;
			bux8wf = 0;
			PlayerPrefs.SetInt ("bux8wf", 0);
			PlayerPrefs.SetInt ("bux8wfwins", bux8wfwins);
			PlayerPrefs.Save ();
		}

		if (hedwf == 1) {
			hedwfwins = hedwfwins + 1;
			hedwf = 0;
			PlayerPrefs.SetInt ("hedwf", 0);
			PlayerPrefs.SetInt ("hedwfwins", hedwfwins);
			PlayerPrefs.Save ();
		}

		if (hed8wf == 1) {
			hed8wfwins = hed8wfwins + 1;
			hed8wf = 0;
			PlayerPrefs.SetInt ("hed8wf", 0);
			PlayerPrefs.SetInt ("hed8wfwins", hed8wfwins);
			PlayerPrefs.Save ();
		}

		if (wimwf == 1) {
			wimwfwins = wimwfwins + 1;
			wimwf = 0;
			PlayerPrefs.SetInt ("wimwf", 0);
			PlayerPrefs.SetInt ("wimwfwins", wimwfwins);
			PlayerPrefs.Save ();
		}

		if (wim8wf == 1) {
			wim8wfwins = wim8wfwins + 1;
			wim8wf = 0;
			PlayerPrefs.SetInt ("wim8wf", 0);
			PlayerPrefs.SetInt ("wim8wfwins", wim8wfwins);
			PlayerPrefs.Save ();
		}

		if (locwf == 1) {
			locwfwins = locwfwins + 1;
			locwf = 0;
			PlayerPrefs.SetInt ("locwf", 0);
			PlayerPrefs.SetInt ("locwfwins", locwfwins);
			PlayerPrefs.Save ();
		}

		if (ipswf == 1) {
			ipswfwins = ipswfwins + 1;
			ipswf = 0;
			PlayerPrefs.SetInt ("ipswf", 0);
			PlayerPrefs.SetInt ("ipswfwins", ipswfwins);
			PlayerPrefs.Save ();
		}

		if (stowf == 1) {
			stowfwins = stowfwins + 1;
			stowf = 0;
			PlayerPrefs.SetInt ("stowf", 0);
			PlayerPrefs.SetInt ("stowfwins", stowfwins);
			PlayerPrefs.Save ();
		}

		if (lynwf == 1) {
			lynwfwins = lynwfwins + 1;
			lynwf = 0;
			PlayerPrefs.SetInt ("lynwf", 0);
			PlayerPrefs.SetInt ("lynwfwins", lynwfwins);
			PlayerPrefs.Save ();
		}

		// ldw conversions use an exact match on 6 with the same once-only guard as the tracks.
		if (manldw == 6 && !manchesteraddldw) {
			manchesteraddldw = true;
			manldwc = manldwc + 1;
			manldw = 0;
			PlayerPrefs.SetInt (ManchesterBangerldwKey, manldw);
			PlayerPrefs.SetInt (ManchesterBangerldwcKey, manldwc);
			PlayerPrefs.Save ();
		}
		if (locldw == 6 && !locaddldw) {
			locaddldw = true;
			locldwc = locldwc + 1;
			locldw = 0;
			PlayerPrefs.SetInt (LochgellyBangerldwKey, locldw);
			PlayerPrefs.SetInt (LochgellyBangerldwcKey, locldwc);
			PlayerPrefs.Save ();
		}
		if (hed8ldw == 6 && !hed8addldw) {
			hed8addldw = true;
			hed8ldwc = hed8ldwc + 1;
			hed8ldw = 0;
			PlayerPrefs.SetInt (Hednesford8BangerldwKey, hed8ldw);
			PlayerPrefs.SetInt (Hednesford8BangerldwcKey, hed8ldwc);
			PlayerPrefs.Save ();
		}
		if (ipsldw == 6 && !ipsaddldw) {
			ipsaddldw = true;
			ipsldwc = ipsldwc + 1;
			ipsldw = 0;
			PlayerPrefs.SetInt (IpswichBangerldwKey, ipsldw);
			PlayerPrefs.SetInt (IpswichBangerldwcKey, ipsldwc);
			PlayerPrefs.Save ();
		}
		if (lynnldw == 6 && !lynaddldw) {
			lynaddldw = true;
			lynnldwc = lynnldwc + 1;
			lynnldw = 0;
			PlayerPrefs.SetInt (LynnBangerldwKey, lynnldw);
			PlayerPrefs.SetInt (LynnBangerldwcKey, lynnldwc);
			PlayerPrefs.Save ();
		}

		// x flags follow the completion counts, including any conversion made earlier in this
		// frame.
		if (manchesterc > 0) {
			manchesterx = true;
		}
		if (sheffieldc > 0) {
			sheffieldx = true;
		}
		if (buxtonc > 0) {
			buxtonx = true;
		}
		if (buxton8c > 0) {
			buxton8x = true;
		}
		if (wimbledonc > 0) {
			wimbledonx = true;
		}
		if (wimbledon8c > 0) {
			wimbledon8x = true;
		}
		if (ipswichc > 0) {
			ipswichx = true;
		}
		if (stokec > 0) {
			stokex = true;
		}
		if (lynnc > 0) {
			lynnx = true;
		}
		if (hednesfordc > 0) {
			hednesfordx = true;
		}
		if (hednesford8c > 0) {
			hednesford8x = true;
		}
		if (lochgellyc > 0) {
			lochgellyx = true;
		}
		if (ringc > 0) {
			ringx = true;
		}
		if (mildc > 0) {
			mildx = true;
		}
		if (skegc > 0) {
			skegx = true;
		}
		// Needs twelve x flags (ring, mild and skeg are left out), or test2 alone, because &&
		// binds tighter than ||.
		if (manchesterx && sheffieldx && buxtonx && buxton8x && wimbledonx && wimbledon8x && ipswichx && stokex && lynnx && hednesfordx && hednesford8x && lochgellyx || test2) {
			gamecomplete = true;
		}
		// Adds the same twelve completion counts; e.g. five tracks at 1 each give 5, which passes
		// the check below.
		titletotal = manchesterc + sheffieldc + buxtonc + buxton8c + wimbledonc + wimbledon8c + ipswichc + stokec + lynnc + hednesfordc + hednesford8c + lochgellyc;
		// titletotal has to be 5 or more (it is above 4) unless test1 is set.
		if (titletotal > 4 || test1) {
			letdadwin = true;
		}
		// mildx is used here instead of a count, so one Mild completion alone shows pickcar.
		if (tdw > 4 || mildx) {
			pickcar.SetActive (true);
		}
		// Grouped as (RWP > 49 and flashb and titletotal > 0) or (ringc > 0 and flashb). It reads
		// flashb from the previous frame, since flashb is recomputed below. Survival blinks in
		// step with flashb, while survivaltext is only ever switched on here.
		if (RWP > 49 && flashb && titletotal > 0|| ringc > 0 && flashb) {
			Survival.SetActive (true);
			survivaltext.SetActive (true);
		} else {

			Survival.SetActive (false);
		}
			// Over one 2-second cycle, flashb is false for roughly the first second and true for
			// the second.
			if (flash > 1) {
				flashb = true;
			} else {
				flashb = false;
			}
			// Wraps to 0 rather than subtracting 2, so any amount past 2 is dropped and the cycle
			// drifts a little.
			if (flash > 2) {
				flash = 0;
			}
		// The three blocks below are checked in this order and can overlap: when neither flag is
		// set only car1 is switched on, gamecomplete wins over letdadwin, and car1 is switched off
		// only by the later two blocks.
		if (!letdadwin && !gamecomplete) {
			car1.SetActive (true);
		}
		// Game complete: world finals and the letdadwin object are shown, and car3 is the only car
		// active.
		if (gamecomplete) {
			worldfinals.SetActive (true);
			letdadwinobj.SetActive (true);
			car1.SetActive (false);
			car2.SetActive (false);
			car3.SetActive (true);
		}
		// letdadwin without gamecomplete: car2 is the only car active.
		if (letdadwin && !gamecomplete) {
			letdadwinobj.SetActive (true);
			car1.SetActive (false);
			car2.SetActive (true);
			car3.SetActive (false);
		}
		// Once wholegame is set, gamecompleteobj is hidden for the first 0.5 seconds of each
		// 3-second cycle and shown for the rest.
		if (wholegame) {
			flashwg += Time.deltaTime;
			if (flashwg > 0.5f) {
				gamecompleteobj.SetActive (true);
			} else {
				gamecompleteobj.SetActive (false);
			}
			if (flashwg > 3) {
				flashwg = 0;
			}
		}
		}
} 
