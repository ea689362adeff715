/*
 * Whenever this component starts, it forces the saved level to 1 and saves it.
 */
using UnityEngine;

public class ResetCareerCompletion : MonoBehaviour {

	public int levelB;

	string levelKey = "level";

	// Use this for initialization
	void Start () {

		levelB = PlayerPrefs.GetInt(levelKey,0);
        levelB = 1;

        PlayerPrefs.SetInt (levelKey, levelB);
	PlayerPrefs.Save ();
	}
}
