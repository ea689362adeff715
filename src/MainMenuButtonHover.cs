/*
 * Restart loads the fixed scene "MainMenuHover", not the current scene.
 */
using UnityEngine;

public class MainMenuButtonHover : MonoBehaviour {

	public void Restart(){
		
		Application.LoadLevel("MainMenuHover");
	}
}
