/*
 * Turns the assigned object off secs seconds after this component begins updating, through a
 * coroutine that Update starts every frame.
 */
using UnityEngine;
using System.Collections;

public class Deactivate : MonoBehaviour
{
    public GameObject objectToDeActivate;
    public float secs = 3;
        
	void Update () {
       
	StartCoroutine(deactivate1());
	}
	
	IEnumerator deactivate1()
		{
		yield return new WaitForSeconds(secs);
		objectToDeActivate.SetActive(false);
		
		
		}
}
