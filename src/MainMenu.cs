/*
 * Menu actions. Most methods load one fixed scene by name. mainmenu also resets the "wf"
 * preference to 0, restart reloads the current scene, exit quits the application, and
 * deleteprogress erases all PlayerPrefs.
 */
using UnityEngine; 

public class MainMenu : MonoBehaviour 

{ 
void Update () 
	{ 

} 



public void birmbanger() 
{ 
Application.LoadLevel("BirmBanger"); 
} 

public void stockcartarmac() 
{ 
	Application.LoadLevel("RescaledFoneTestSceneTarmac"); 
} 

public void stockcarshale() 
{ 
	Application.LoadLevel("RescaledFoneTestScene"); 
} 

public void BangerTarmac() 
{ 
	Application.LoadLevel("WimboBanger"); 
} 

public void BangerShale() 
{ 
	Application.LoadLevel("BelleVueBanger"); 
} 

public void BangerSheffield() 
{ 
	Application.LoadLevel("SheffieldBanger"); 
} 

public void BangerFig8() 
{ 
	Application.LoadLevel("Wimbo8Banger"); 
} 

public void RebelTarmac() 
{ 
	Application.LoadLevel("RebelTarmac"); 
} 

public void UKLegend() 
{ 
	Application.LoadLevel("LegendTarmac"); 
} 

public void RallyRWD() 
{ 
	Application.LoadLevel("RallyRwd"); 
} 

public void Survival() 
{ 
	Application.LoadLevel("Survival"); 
} 

public void FoneSheffield() 
{ 
	Application.LoadLevel("FOneSheffield"); 
} 

/// <summary>
/// The string decides the scene: this method loads "FOneStoke".
/// </summary>
public void VelroTiatest() 
{ 
	Application.LoadLevel("FOneStoke"); 
} 

public void FoneAlternativeTarmac() 
{ 
	Application.LoadLevel("FoneAlternativeTarmac"); 
} 

public void mainmenu() 
{ 
Application.LoadLevel("mainmenu"); 
// Resets the "wf" preference to 0 whenever the main menu is reached through this method.
PlayerPrefs.SetInt("wf", 0);
} 

public void restart() 
{ 
// loadedLevel is the current scene's build index, so the scene restarts from its initial state.
Application.LoadLevel(Application.loadedLevel);
} 

public void exit() 
{ 

	// Application.Quit has no effect when running inside the editor.
	Application.Quit();
} 

public void deleteprogress() 
{ 
	// DeleteAll removes every PlayerPrefs key, including "wf", not just race progress.
	PlayerPrefs.DeleteAll ();
} 
} 
