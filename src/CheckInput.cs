/*
 * Holds a flag that UI button events set on press and clear on release.
 */
using UnityEngine;

public class CheckInput : MonoBehaviour {

	public bool isButtonPressed = false;

	public void ButtonPressed()
	{
		this.isButtonPressed = true;
    }

	public void ButtonNotPressed()
	{
		this.isButtonPressed = false;
	}

}
