/*
 * Shows the latest and best saved positions and a grade named from the best one. Start loads the
 * complete flag and both values, defaulting to 160. Update treats a record of 0 as 160 and saves a
 * new record when the latest is lower and complete is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rebel10Stats : MonoBehaviour {
   public Text latesttext;
   public Text recordtext;
   
   
   public Text gradetext;
  
 public float lat;

public float rec;

public float test;

public int complete;

	// Use this for initialization
	void Start () {
        complete = PlayerPrefs.GetInt("complete", 0);
	lat = PlayerPrefs.GetFloat ("positionKey", 160);
	rec = PlayerPrefs.GetFloat ("recordKey", 160);


	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(rec == 0)
		{
			rec = 160; // clears old records
		}

		latesttext.text = "" + lat;
		recordtext.text = "" + rec;
	

        if (lat < rec && complete==1) {
			rec = lat;
			string recordKey = "recordKey";
			  PlayerPrefs.SetFloat(recordKey,rec);
			
		}

        // Every threshold met overwrites the label, so the lowest one met wins. A record of 45
        // passes 50 but not 40 and shows European; above 160 the label is left unchanged.
        if (rec <= 160) {
            gradetext.text = "Unranked";
        }

        if (rec <= 140) {
            gradetext.text = "White";
        }

        if (rec <= 120) {
            gradetext.text = "Yellow";
        }

        if (rec <= 100) {
            gradetext.text = "Blue";
        }

        if (rec <= 80) {
            gradetext.text = "Red";
        }

        if (rec <= 60) {
            gradetext.text = "Superstar";
        }

        if (rec <= 50) {
            gradetext.text = "European";
        }

        if (rec <= 40) {
            gradetext.text = "UK";
        }

        if (rec <= 30) {
            gradetext.text = "British";
        }

        if (rec <= 20) {
            gradetext.text = "National";
        }

        if (rec <= 15) {
            gradetext.text = "World";
        }

        if (rec <= 10) {
            gradetext.text = "Supremacy";
        }
}
}
