/*
 * Restart loads the fixed scene "MainMenu", not the current scene.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {


	public void Restart(){
		
		Application.LoadLevel("MainMenu");
	}
}
