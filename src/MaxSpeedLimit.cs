/*
 * Raises the Rigidbody's drag as speed climbs past dragStartVelocity and hard-caps speed at
 * maxVelocity. Awake stores the starting drag and precomputes squared thresholds through Init, so
 * FixedUpdate compares against sqrMagnitude without a square root. Drag reaches maxDrag at five
 * below maxVelocity, and it drops back to the original value whenever speed falls under the start
 * threshold.
 */
using UnityEngine;

/// A script to dynamically step up drag and cap velocity on whatever GameObject it is attached to. 
/// This requires that the GameObject it is attached to also has a Rigidbody attached to it.
[RequireComponent(typeof(Rigidbody))]
public class MaxSpeedLimit : MonoBehaviour {
	/// Velocity at which drag will begin being applied.
	[Tooltip ("Velocity at which drag will begin being applied.")]	
	public float dragStartVelocity = 30;	
	
	/// The maximum allowed velocity.
	[Tooltip ("The maximum allowed velocity.")]		
	public float maxVelocity = 35;			
	
	/// The maximum drag you wish to apply.
	[Tooltip ("The maximum drag you wish to apply.")]		
	public float maxDrag = 1;			

	// Internal calculations to optimize performance.
	private float dragMaxVelocity;
	private float originalDrag;	
	private float sqrDragStartVelocity;
	private float sqrDragVelocityRange;
	private float sqrMaxVelocity;
	private Rigidbody rb;
	
	// On Awake, initialize values.
	void Awake () {
		originalDrag = GetComponent<Rigidbody>().drag;
		rb = GetComponent<Rigidbody>();
		// Example: with dragStartVelocity 20 and maxVelocity 35, drag peaks at 30, so the squared
		// range is 900 - 400 = 500.
		dragMaxVelocity = maxVelocity - 5;//Generates a velocity that the drag will be maxed out at.
		Init (dragStartVelocity, dragMaxVelocity, maxVelocity, maxDrag);
	}

	// Calculate various values to optimize the FixedUpdate() method.
	void Init ( float dragStartVelocity, float dragMaxVelocity, float maxVelocity, float maxDrag ) {
		this.dragStartVelocity = dragStartVelocity;
		this.dragMaxVelocity = dragMaxVelocity;
		this.maxVelocity = maxVelocity;
		this.maxDrag = maxDrag;
		sqrDragStartVelocity = dragStartVelocity * dragStartVelocity;
		sqrDragVelocityRange = dragMaxVelocity * dragMaxVelocity - sqrDragStartVelocity;
		sqrMaxVelocity = maxVelocity * maxVelocity;
	}
	
	// On FixedUpdate(), update drag and clamp values to meet certain conditions defined by the variables declared above.
	void FixedUpdate () {	
		Vector3 theVelocity = rb.velocity;
		float sqrMagnitude = theVelocity.sqrMagnitude;			
		if ( sqrMagnitude > sqrDragStartVelocity ) {
			// The ramp runs on squared speed. In the example above, a speed of 25 gives (625 -
			// 400) / 500 = 0.45, so drag sits 45% of the way from originalDrag to maxDrag.
			GetComponent<Rigidbody>().drag = Mathf.Lerp ( originalDrag, maxDrag, Mathf.Clamp01 ( (sqrMagnitude - sqrDragStartVelocity) / sqrDragVelocityRange ) );
			if(sqrMagnitude > sqrMaxVelocity){
				// Keeps the direction of travel and sets the magnitude to exactly maxVelocity.
				rb.velocity = theVelocity.normalized * maxVelocity;
			}
		}else{
			// Below the start speed the stored original drag is restored, undoing any raised drag.
			rb.drag = originalDrag;
		}
		
	}
}
