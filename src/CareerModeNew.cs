/*
 * Like CareerMode but without unlock objects: Update re-reads the saved level and National values
 * every frame, and careermode loads the scene for levelB.
 */
using UnityEngine;

public class CareerModeNew : MonoBehaviour {
    
    public int levelB = 1;
    private string levelKey = "level";
	private string NationalKey = "National";
    public int NationalA;
		private int NationalB;
	
	void Update () {
	    NationalA = PlayerPrefs.GetInt(NationalKey, 0);
		
		// An unsaved level reads as 1, so careermode then loads the first scene.
		levelB = PlayerPrefs.GetInt(levelKey, 1);
	}
	
	/// <summary>
	/// At most one branch can match, so one call loads at most one scene. Values outside 1 to 10
	/// load nothing.
	/// </summary>
	public void careermode(){
		 if(levelB == 1){
            Application.LoadLevel("whitetoprace");
        }
        
        if(levelB == 2){
          Application.LoadLevel("yellowtoprace"); 
        }
        
        if(levelB == 3){
             Application.LoadLevel("bluetoprace");
        }
        
        if(levelB == 4){
            Application.LoadLevel("redtoprace");
        }
        
        if(levelB == 5){
           Application.LoadLevel("superstartoprace");
        }
        
        if(levelB == 6){
          Application.LoadLevel("eurotoprace");
        }
        
        if(levelB == 7){
              Application.LoadLevel("britishtoprace");
        }
        
        if(levelB == 8){
          Application.LoadLevel("fig8world");
        }
        
        if(levelB == 9){
            Application.LoadLevel("goldtoprace");
        }
        
        if(levelB == 10){
        Application.LoadLevel("nationaltoprace");
        }
	}
}
