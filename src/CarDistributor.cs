/*
 * A coroutine that restarts itself spawns one prefab copy per cycle and shows the running count.
 * Update reads fps from fpsobj's fpsdisplay once at each of the counts 10, 20, up to 100. The grab
 * flag limits each milestone to a single reading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarDistributor : MonoBehaviour {
	public bool addcars;
	public GameObject prefab;
	public Text number;
	public int carnumbers;
	public bool added;
	
	fpsdisplay fpsdisplay;
	
	public GameObject fpsobj;
	
	public float cars10;
	
	public float cars20;

	public float cars30;
	
	public float cars40;
	
	public float cars50;
	
	public float cars60;
	
	public float cars70;
	
	public float cars80;

	public float cars90;
	
	public float cars100;

	public bool grab;
	
	public float gap;
	
	void Start () {
	StartCoroutine(addcar());
	}
	
	/// <summary>
	/// added is set just before it is tested, so every cycle increments carnumbers. addcars stays
	/// raised for 0.1 s, and Update clears it after spawning one car, so each cycle lasts 0.1 s
	/// plus gap.
	/// </summary>
	IEnumerator addcar(){
	added = true;
	if(added){
	carnumbers++;
	added=false;
	}
	
	addcars=true;
	
	number.text="Cars on track "+carnumbers;
	
	yield return new WaitForSeconds(.1f);
	
	addcars=false;
	
	yield return new WaitForSeconds(gap);
	StartCoroutine(addcar());
	
	}
	
	// Update is called once per frame
	void Update () {
		if(addcars){
			GameObject car = Instantiate(prefab);
			addcars=false;
		}
		
				// The counts 11, 21 and so on up to 101 clear grab, so the next milestone can be
				// sampled. After the reading at 10, grab stays true until the count reaches 11.
				if(carnumbers==11){
		grab=false;
		}
		
				if(carnumbers==21){
		grab=false;
		}
		
				if(carnumbers==31){
		grab=false;
		}
		
				if(carnumbers==41){
		grab=false;
		}
		
				if(carnumbers==51){
		grab=false;
		}
		
				if(carnumbers==61){
		grab=false;
		}
		
				if(carnumbers==71){
		grab=false;
		}
		
				if(carnumbers==81){
		grab=false;
		}
		
				if(carnumbers==91){
		grab=false;
		}
		
				if(carnumbers==101){
		grab=false;
		}
		
		// The reading happens on the first frame where the count equals the milestone.
		if(carnumbers==10 && !grab){
		cars10 = fpsobj.GetComponent<fpsdisplay>().fps;
		grab=true;
		}
		
		if(carnumbers==20 && !grab){
		cars20 = fpsobj.GetComponent<fpsdisplay>().fps;
		grab=true;
		}
		
		if(carnumbers==30 && !grab){
		cars30 = fpsobj.GetComponent<fpsdisplay>().fps;
		grab=true;
		}
		
		if(carnumbers==40 && !grab){
		cars40 = fpsobj.GetComponent<fpsdisplay>().fps;
		grab=true;
		}
		
		if(carnumbers==50 && !grab){
		cars50 = fpsobj.GetComponent<fpsdisplay>().fps;
		grab=true;
		}
		
		if(carnumbers==60 && !grab){
		cars60 = fpsobj.GetComponent<fpsdisplay>().fps;
		grab=true;
		}
		
		if(carnumbers==70 && !grab){
		cars70 = fpsobj.GetComponent<fpsdisplay>().fps;
		grab=true;
		}
		
		if(carnumbers==80 && !grab){
		cars80 = fpsobj.GetComponent<fpsdisplay>().fps;
		grab=true;
		}
		
		if(carnumbers==90 && !grab){
		cars90 = fpsobj.GetComponent<fpsdisplay>().fps;
		grab=true;
		}
		
		if(carnumbers==100 && !grab){
		cars100 = fpsobj.GetComponent<fpsdisplay>().fps;
		grab=true;
		}
	}
}
