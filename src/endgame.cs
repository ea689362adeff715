/*
 * Fills ten result labels with the frame rates CarDistributor recorded at each car count from 10
 * to 100. After that, every frame it shows the adverts object and hides the addcars object.
 */
using UnityEngine;
using UnityEngine.UI;

public class endgame : MonoBehaviour {

public Text cars10;
public Text cars20;
public Text cars30;
public Text cars40;
public Text cars50;
public Text cars60;
public Text cars70;
public Text cars80;
public Text cars90;
public Text cars100;

public GameObject addcars;
public GameObject adverts;

// Use this for initialization
void Start () {

		// The F1 format keeps one decimal place, so a reading of 29.96 shows as 30.0.
		cars10.text = "10 Cars FPS " + addcars.GetComponent< CarDistributor>().cars10.ToString("F1");
		cars20.text = "20 Cars FPS " + addcars.GetComponent< CarDistributor>().cars20.ToString("F1");
		cars30.text = "30 Cars FPS " + addcars.GetComponent< CarDistributor>().cars30.ToString("F1");
		cars40.text = "40 Cars FPS " + addcars.GetComponent< CarDistributor>().cars40.ToString("F1");
		cars50.text = "50 Cars FPS " + addcars.GetComponent< CarDistributor>().cars50.ToString("F1");
		cars60.text = "60 Cars FPS " + addcars.GetComponent< CarDistributor>().cars60.ToString("F1");
		cars70.text = "70 Cars FPS " + addcars.GetComponent< CarDistributor>().cars70.ToString("F1");
		cars80.text = "80 Cars FPS " + addcars.GetComponent< CarDistributor>().cars80.ToString("F1");
		cars90.text = "90 Cars FPS " + addcars.GetComponent< CarDistributor>().cars90.ToString("F1");
		cars100.text = "100 Cars FPS " + addcars.GetComponent< CarDistributor>().cars100.ToString("F1");
	}
	
	// Update is called once per frame
	void Update () {
	// Start reads CarDistributor before this first Update deactivates addcars, because Unity runs
	// Start before a component's first Update.
	adverts.SetActive (true);
	addcars.SetActive (false);
	}
}
