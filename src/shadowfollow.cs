/*
 * Keeps a shadow under a followed object, copying its x and yaw but keeping the shadow's own
 * height.
 */
using UnityEngine;

public class shadowfollow : MonoBehaviour {

public Transform objecttofollow;
public Transform shadow;
public Vector3 offset;

public void Update () {
	// Z sits a deltaTime fraction of the way from the followed object's z toward this transform's
	// z, which is about 3% at 30 fps.
	shadow.transform.position = new Vector3 (objecttofollow.transform.localPosition.x, shadow.transform.localPosition.y,Mathf.Lerp( objecttofollow.transform.localPosition.z, transform.localPosition.z, Time.deltaTime * (1))); 
	shadow.transform.localEulerAngles = new Vector3(shadow.transform.localEulerAngles.x, objecttofollow.transform.localEulerAngles.y, shadow.transform.localEulerAngles.z);      
	}

}
