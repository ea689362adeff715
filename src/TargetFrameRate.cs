using UnityEngine;

public class TargetFrameRate : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
        Application.targetFrameRate = 50;
	}
}
