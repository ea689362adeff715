/*
 * Draws each collision contact normal as a debug ray, and plays audio2 when the impact's relative
 * speed exceeds 2.
 */
using UnityEngine;

public class carcrashes : MonoBehaviour {

public AudioSource audio2;

 
public bool car10;



void Start () {
	}

void OnCollisionEnter (Collision collision) {
    foreach (ContactPoint contact in collision.contacts) {
        Debug.DrawRay(contact.point, contact.normal, Color.white);
    }
    if (collision.relativeVelocity.magnitude > 2)
        audio2.Play();
    }
}
