/*
 * Applies a saved paint scheme at start. Each of the granada, volvo and capri flags that is set
 * reads its own PlayerPrefs key, and the stored integer selects a material from the materials
 * array for this object's renderer. The flags are checked independently, so with several set the
 * last one applied wins.
 */
using UnityEngine;

 

public class YourLivery : MonoBehaviour {

public Material[] materials;
public int livery;
public int liveryv;
public int liveryc;
public Renderer rend;
public bool granada;
public bool capri;
public bool volvo;


// Use this for initialization
void Start () {
	
	if (granada)
	{
		livery = PlayerPrefs.GetInt ("livery",0);
		rend = GetComponent<Renderer>();
		rend.enabled = true;
		if (materials.Length==0) {
			// An empty materials array ends Start here, so the later flags and the second pass are
			// skipped.
			return;
		}
		
		int wantedIndex = Mathf.FloorToInt(livery);
		// The modulo wraps the saved number into the array, so with six materials a stored 7 gives
		// index 1.
		wantedIndex = wantedIndex%(materials.Length);
		rend.sharedMaterial = materials[wantedIndex];
	
	}

if (volvo)
		{
			 liveryv = PlayerPrefs.GetInt ("liveryv",0);
			rend = GetComponent<Renderer>();
			rend.enabled = true;
			if (materials.Length==0) {
				return;
			}
			
			int wantedIndex = Mathf.FloorToInt(liveryv);
			wantedIndex = wantedIndex%(materials.Length);
			rend.sharedMaterial = materials[wantedIndex];
			
		}

		if (capri)
		{
			liveryc = PlayerPrefs.GetInt ("liveryc",0);
			rend = GetComponent<Renderer>();
			rend.enabled = true;
			if (materials.Length==0) {
				return;
			}
			
			int wantedIndex = Mathf.FloorToInt(liveryc);
			wantedIndex = wantedIndex%(materials.Length);
			rend.sharedMaterial = materials[wantedIndex];
			
		}

	// This second pass assigns each field the value it already holds, so livery, liveryv and
	// liveryc stay as they were read.
	if (granada)
	{
	if (livery == 0){
			livery = 0;
		}
		
		if (livery == 1){
			livery = 1;
		}
		
		if (livery == 2){
			livery = 2;
		}
		
		if (livery == 3){
			livery = 3;
		}
		
		if (livery == 4){
			livery = 4;
		}
		
		if (livery == 5){
			livery = 5;
		}
	}

	if (volvo)
		{
			if (liveryv == 0){
				liveryv = 0;
			}
			
			if (liveryv == 6){
				liveryv = 6;
			}
			
			if (liveryv == 7){
				liveryv = 7;
			}
			
			if (liveryv == 8){
				liveryv = 8;
			}
			
			if (liveryv == 9){
				liveryv = 9;
			}
			
			if (liveryv == 10){
				liveryv = 10;
			}
		}
	
	
		if (capri)
		{
			if (liveryc == 0){
				liveryc = 0;
			}
			
			if (liveryc == 11){
				liveryc = 11;
			}
		
			if (liveryc == 12){
				liveryc = 12;
			}
		
			if (liveryc == 13){
				liveryc= 13;
			}
		
			if (liveryc == 14){
				liveryc = 14;
			}
		
			if (liveryc == 15){
				liveryc = 15;
			}
		}

}
}
