/*
 * Moves a stalled car back to the nearest safe point. Update reads the speed from the
 * AiCarControllerBangertest on this object. After more than five seconds of timing, with speed at
 * most 1, it restarts the timer and starts resetcar. That coroutine waits three seconds and
 * teleports the car through ResetCar only if the speed is still at most 1.
 */
using UnityEngine;
using System.Collections;

public class ResetVehicle : MonoBehaviour {


AiCarControllerBangertest AIcar;
public float speed;

public float sec;

public Transform[] safePoints;


void Update()
		
		
   {
	   	sec += Time.deltaTime;
	   
   speed = gameObject.GetComponent<AiCarControllerBangertest>().speed;
   
   if(speed <= 1 && sec > 5)
   {
	   
	   sec = 0;
	   StartCoroutine(resetcar());
   }


   }
		
		
		
   void ResetCar()

{
	Transform nearestSafePoint = null; 
	

	// The large start value lets the first point checked become the initial candidate.
	float minDistance = 10000000000;
	Vector3 thisPosition = transform.position;

	foreach (Transform point in safePoints)
	{
		float distance = Vector3.Distance(thisPosition, point.position);
		if (distance < minDistance)
		{
			minDistance = distance; 
			nearestSafePoint = point;
		}
	}


	transform.position = nearestSafePoint.position;
	transform.rotation = nearestSafePoint.rotation;
}
	
IEnumerator resetcar()
	
	{
	yield return new WaitForSeconds(3);
		
	if (speed <= 1)
	{
		
		ResetCar ();
	}
	   
	else 
	   {
		   StopCoroutine(resetcar());
		   
	   }
		
	}






}
