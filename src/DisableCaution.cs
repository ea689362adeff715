/*
 * Update starts one coroutine: it waits sec seconds, plays the green sound, then deactivates
 * objectToActivate2 three seconds later.
 */
using UnityEngine;
using System.Collections;

public class DisableCaution : MonoBehaviour {
		
		
		public GameObject objectToActivate2;
		
		public AudioSource green;
		
		public float sec = 14.0f;
		
		bool started;
		
		void Update()
	{			
		if (!started)
		{
			started = true;
			StartCoroutine(LateCall());
		}
	}
		
		

	IEnumerator LateCall()
	{
		yield return new WaitForSeconds(sec);	
		
		green.Play ();
		
		yield return new WaitForSeconds(3f);
		
		objectToActivate2.SetActive(false);
	}

}
