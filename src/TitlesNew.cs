/*
 * Displays the same six title counts under the same keys, but each label shows only the number.
 * Counts are copied into fields at Start, yet Update writes the text straight from PlayerPrefs
 * each frame.
 */
using UnityEngine;

public class TitlesNew : MonoBehaviour {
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
    /// The spelling "Uk" must match the key used wherever this count is saved.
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

	   // Joining with an empty string turns the int into text; a missing key shows 0.
	   European.text = "" + PlayerPrefs.GetInt(EuropeanKey);
       British.text = "" + PlayerPrefs.GetInt(BritishKey);
       UK.text = "" + PlayerPrefs.GetInt(UkKey);
       Fig8.text = "" + PlayerPrefs.GetInt(Fig8Key);
       Worlds.text = "" + PlayerPrefs.GetInt(WorldKey);
       National.text = "" + PlayerPrefs.GetInt(NationalKey);
    }
}
