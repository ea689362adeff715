/*
 * Tracks three saved progress counts and three completion counts in PlayerPrefs, showing cup
 * objects and count labels for them. When a progress count passes 6, the completion count goes up
 * once, progress resets, and both values are saved. When all three completion counts are above
 * zero, rebels10 is shown.
 */
using UnityEngine;
using UnityEngine.UI;


public class AddsUp : MonoBehaviour
{
	public Text manchestern;
	public Text buxtonn;
	public Text skegn;
	public GameObject mancup;
	public GameObject buxcup;
	public GameObject skegcup;
	public GameObject mancupwf;
	public GameObject buxcupwf;
	public GameObject skegcupwf;
	public GameObject rebels10;
	public int manchester;
	public int buxton;
	public int skeg;
	public int manchesterc;
	public int buxtonc;
	public int skegc;
	public bool manchesteradd;
	public bool buxtonadd;
	public bool skegadd;
	public bool manchesterx;
	public bool buxtonx;
	public bool skegx;

	string ManchesterBangerKey = "ManchesterBanger";
	string BuxtonBangerKey = "BuxtonBanger";
	string SkegBangerKey = "SkegBanger";
	string ManchesterBangercKey = "ManchesterBangerc";
	string BuxtonBangercKey = "BuxtonBangerc";
	string SkegBangercKey = "SkegBangerc";


	void Start ()
	{

		// A missing key reads as 0, so a first run starts with nothing earned.
		manchester = PlayerPrefs.GetInt (ManchesterBangerKey, 0);
		buxton = PlayerPrefs.GetInt (BuxtonBangerKey, 0);
		skeg = PlayerPrefs.GetInt (SkegBangerKey, 0);
		manchesterc = PlayerPrefs.GetInt (ManchesterBangercKey, 0);
		buxtonc = PlayerPrefs.GetInt (BuxtonBangercKey, 0);
		skegc = PlayerPrefs.GetInt (SkegBangercKey, 0);


	}


	void Update ()
	{
		// The wf cup shows only after at least one completion; the plain cup also shows while
		// progress is above 5.
		if (manchesterc >0) {
			mancupwf.SetActive (true);
			mancup.SetActive (true);
		}
		if (buxtonc >0) {
			buxcupwf.SetActive (true);
			buxcup.SetActive (true);
		}
		if (skegc >0) {
			skegcupwf.SetActive (true);
			skegcup.SetActive (true);
		}

		if (manchester > 5) {
			mancup.SetActive (true);

		}
		if (buxton > 5) {
			buxcup.SetActive (true);

		}
		if (skeg > 5) {
			skegcup.SetActive (true);

		}
		manchestern.text = manchesterc.ToString ("F0");
		buxtonn.text = buxtonc.ToString ("F0");
		skegn.text = skegc.ToString ("F0");





		// The add flag is never cleared here, so each location can gain at most one completion
		// while this component lives; for example, when manchester reaches 7, manchesterc goes
		// from 0 to 1 and manchester is saved as 0.
		if (manchester > 6 && !manchesteradd) {
			manchesteradd = true;
			manchesterc++;
			manchester = 0;
			PlayerPrefs.SetInt (ManchesterBangerKey, manchester);
			PlayerPrefs.SetInt (ManchesterBangercKey, manchesterc);
			PlayerPrefs.Save ();
		}
		if (buxton > 6 && !buxtonadd) {
			buxtonadd = true;
			buxtonc++;
			buxton = 0;
			PlayerPrefs.SetInt (BuxtonBangerKey, buxton);
			PlayerPrefs.SetInt (BuxtonBangercKey, buxtonc);
			PlayerPrefs.Save ();
		}
		if (skeg > 6 && !skegadd) {
			skegadd = true;
			skegc++;
			skeg = 0;
			PlayerPrefs.SetInt (SkegBangerKey, skeg);
			PlayerPrefs.SetInt (SkegBangercKey, skegc);
			PlayerPrefs.Save ();
		}
		if (manchesterc > 0) {
			manchesterx = true;
		}
		if (buxtonc > 0) {
			buxtonx = true;
		}
		if (skegc > 0) {
			skegx = true;
		}
		// All three x flags must be set; they are never cleared, so rebels10 stays active.
		if (manchesterx && buxtonx && skegx) {
			rebels10.SetActive (true);
		}
	}
}
