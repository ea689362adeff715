/*
 * Pauses and resumes play by setting Time.timeScale and audio volume to zero or restoring them,
 * toggled by repeated Pause calls. Restart only sets a flag; the next Update counts the restart in
 * PlayerPrefs and reloads the current scene. MainMenubt clears the saved streak and loads a menu
 * scene chosen by the bangers and rebel flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{
public bool bangers = true;
public GameObject MainMenu;
public GameObject continuegui;
public GameObject restart;
public GameObject nextrace;
public bool Paused;
public int menunumber;
public int restartC;
public bool restartbool;
public bool letdadwin;
public int streak;
public bool rebel;
void Start () {
	streak = PlayerPrefs.GetInt("wf", 0);
Time.timeScale = 1;
AudioListener.volume = 1;
restartC = PlayerPrefs.GetInt("restart", 0);
}

void Update(){
if (restartbool == true) {
if (letdadwin == false) {
restartC++;
PlayerPrefs.SetInt("restart", restartC);
PlayerPrefs.Save();
}

menunumber = 0;
Paused = false;
Time.timeScale = 1;
AudioListener.volume = 1;
Application.LoadLevel (Application.loadedLevel);
}
}
public void Pause(){
// The first call shows the menu (menunumber 1), and the second hides it and resets the count to 0,
// so calls alternate.
menunumber = menunumber + 1;
if (menunumber == 1) {
Paused = true;
continuegui.SetActive(true);
this.MainMenu.SetActive (true);
Time.timeScale = 0F;
AudioListener.volume = 0;
// Restart shows only when streak is below 3, and nextrace only when streak is 5 or more with rebel
// set.
if (streak < 3) {
this.restart.SetActive (true);
}
if (streak > 4 && rebel == true) {
nextrace.SetActive(true);
}
}
if (menunumber == 2) {
	Paused = false;
Time.timeScale = 1;
AudioListener.volume = 1;
continuegui.SetActive(false);
this.MainMenu.SetActive (false);
this.restart.SetActive (false);
menunumber = 0;
if (rebel == true) {
nextrace.SetActive(false);
}
}
}

public void Restart(){
restartbool = true;
}

public void MainMenubt(){
PlayerPrefs.SetFloat("positionKey", 160);
	Paused = false;
PlayerPrefs.SetInt("wf", 0);
Time.timeScale = 1;
AudioListener.volume = 1;

if (bangers == true){
Application.LoadLevel("BangersUnlimited2MainMenu");
}
if (rebel == true){
Application.LoadLevel("RebelMainMenu");
}
}


}
