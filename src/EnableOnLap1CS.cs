/*
 * Every frame starts a coroutine that activates objectToActivate2 once sec seconds have passed
 * since that frame.
 */
using UnityEngine;
using System.Collections;

public class EnableOnLap1CS : MonoBehaviour {
		
		
		public GameObject objectToActivate2;
		
		public float sec = 14.0f;
		
		
		void Update(){			
		StartCoroutine(LateCall());
		}

		IEnumerator LateCall()
	{
		yield return new WaitForSeconds(sec);	
		objectToActivate2.SetActive(true);
	}

}
