using UnityEngine;

[AddComponentMenu("Control Script/Spin Cube")]

public class spincube : MonoBehaviour {
	
	public float turnSpeed = -100.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
    	transform.Rotate(Vector3.up, turnSpeed * Time.deltaTime);
	}
}
