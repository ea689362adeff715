/*
 * Moves the object by a per-frame force vector and turns it gradually toward tr_Player.
 */
using UnityEngine;
public class AIfollow : MonoBehaviour
{

	public Transform tr_Player;
	private Rigidbody carRigidbody;
	public float f_RotSpeed = 3f, f_MoveSpeed = 30f;
	public float power = 300;
	public float maxspeed = 50;
	public float carGrip = 70;
	public float throttle = 1; 
	public float carMass = 800;
	private Vector3 engineForce;
	private Vector3 flatDir;
	private Vector3 myRight;

	private Vector3 carUp ;
	private Vector3 carFwd ;
	private Vector3 carRight;
	private Transform carTransform;
	// Use this for initialization
	void Start ()
	{
		carTransform = transform;
		carRigidbody = GetComponent<Rigidbody> ();
		carUp = carTransform.up;
		// Overwrites the inspector value with the Rigidbody's mass.
		carMass = GetComponent<Rigidbody> ().mass;

		carFwd = Vector3.forward;
		carRight = Vector3.right;
	}

	void Update ()
	{
		myRight = carTransform.right;
		// This step is not scaled by Time.deltaTime, so distance per second depends on frame rate.
		transform.position += engineForce = flatDir * (power * this.throttle) * carMass;
		// Each frame it turns by a fraction f_RotSpeed*deltaTime of the remaining angle toward the
		// player.
		transform.rotation = Quaternion.Slerp (transform.rotation, 
		                                       Quaternion.LookRotation (tr_Player.position - transform.position),
		                                       f_RotSpeed * Time.deltaTime);
	}


}
