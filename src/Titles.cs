/*
 * Shows six saved title counts as labelled text. Start copies each count into a public field, but
 * Update reads PlayerPrefs directly every frame, so counts saved elsewhere appear at once. Missing
 * keys read as 0.
 */
using UnityEngine;

public class Titles : MonoBehaviour {
    public UnityEngine.UI.Text European;
    public UnityEngine.UI.Text British;
    public UnityEngine.UI.Text UK;
    public UnityEngine.UI.Text Fig8;
    public UnityEngine.UI.Text Worlds;
    public UnityEngine.UI.Text National;

    public int EuropeanA;
    public int BritishA;
    public int UkA;
    public int Fig8A;
    public int WorldA;
    public int NationalA;

    string EuropeanKey = "European";
    string BritishKey = "British";
    /// <summary>
    /// The key is spelled "Uk", not "UK"; code that saves this count must use the same spelling.
    /// </summary>
    string UkKey = "Uk";
    string Fig8Key = "Fig8";
    string WorldKey = "World";
    string NationalKey = "National";

   // Use this for initialization
   void Start () {
        

        EuropeanA = PlayerPrefs.GetInt(EuropeanKey, 0);
        BritishA = PlayerPrefs.GetInt(BritishKey, 0);
        UkA = PlayerPrefs.GetInt(UkKey, 0);
        Fig8A = PlayerPrefs.GetInt(Fig8Key, 0);
        WorldA = PlayerPrefs.GetInt(WorldKey, 0);
        NationalA = PlayerPrefs.GetInt(NationalKey, 0);
        

    


    }

    // Update is called once per frame
    void Update () {

	   // GetInt without a default returns 0 for a missing key, which matches what Start loads.
	   European.text = "Europeans  " + PlayerPrefs.GetInt(EuropeanKey);
       British.text = "British  " + PlayerPrefs.GetInt(BritishKey);
       UK.text = "UK Opens  " + PlayerPrefs.GetInt(UkKey);
       Fig8.text = "Fig 8 Worlds  " + PlayerPrefs.GetInt(Fig8Key);
       Worlds.text = "World Championships  " + PlayerPrefs.GetInt(WorldKey);
       National.text = "National's  " + PlayerPrefs.GetInt(NationalKey);
    }
}
