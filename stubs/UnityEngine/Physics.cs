// Stands in for Unity: Rigidbody (forces and torques move it over each fixed step; no collision solving), Collider,
// WheelCollider (a holder: its rpm and ground hit are set by the host), Collision and the physics structs.
using System;

namespace UnityEngine
{
	/// <summary>
	/// This holds just two of Unity's flags, at Unity's values.
	/// </summary>
	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionY = 4,
		FreezePositionZ = 8
	}

	public class Rigidbody : Component
	{
		Vector3 force;
		Vector3 torque;

		public Vector3 velocity { get; set; }
		/// <summary>
		/// The setter is internal in this stub; Unity lets scripts set angularVelocity and mass.
		/// </summary>
		public Vector3 angularVelocity { get; internal set; }
		public float drag { get; set; }
		public float angularDrag { internal get; set; }
		public Vector3 centerOfMass { internal get; set; }
		public float mass { get; internal set; }
		public RigidbodyConstraints constraints { get; set; }

		public Rigidbody()
		{
			angularDrag = 0.05f;
			mass = 1f;
		}

		public void AddForce(Vector3 force) { this.force = this.force + force; }

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force);
			AddTorque(Vector3.Cross(position - (transform.position + transform.rotation * centerOfMass), force));
		}

		public void AddTorque(Vector3 torque) { this.torque = this.torque + torque; }

		// One fixed step: the forces change the velocities, drag slows them, and they move and turn the body.
		internal void Step(float dt)
		{
			Vector3 v = (velocity + force * (dt / mass)) * Mathf.Clamp01(1f - drag * dt);
			// Torque is divided by the mass, where Unity uses the inertia tensor, so the body's
			// shape has no effect on how it turns.
			Vector3 w = (angularVelocity + torque * (dt / mass)) * Mathf.Clamp01(1f - angularDrag * dt);
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0)
				v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0)
				v.z = 0;
			velocity = v;
			angularVelocity = w;
			force = new Vector3(0, 0, 0);
			torque = new Vector3(0, 0, 0);
			transform.position = transform.position + v * dt;
			if (w.sqrMagnitude > 0)
				transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * transform.rotation;
		}
	}

	public static class Physics
	{
		public static int defaultSolverIterations { internal get; set; }
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		internal bool grounded;
		internal WheelHit hit;

		public float motorTorque { internal get; set; }
		public float brakeTorque { internal get; set; }
		public JointSpring suspensionSpring { internal get; set; }
		public float steerAngle { get; set; }
		public float suspensionDistance { get; set; }
		public WheelFrictionCurve forwardFriction { get; set; }
		public WheelFrictionCurve sidewaysFriction { get; set; }
		public float radius { get; internal set; }
		public float rpm { get; internal set; }

		public WheelCollider() { radius = 0.5f; }

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = this.hit;
			return grounded;
		}
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip { get; set; }
		public float extremumValue { get; set; }
		public float asymptoteSlip { get; set; }
		public float asymptoteValue { get; set; }
		public float stiffness { get; set; }
	}

	public struct JointSpring
	{
		public float spring;
		public float damper;
		public float targetPosition;
	}

	public struct WheelHit
	{
		public Vector3 point { get; internal set; }
		public float forwardSlip { get; internal set; }
		public float sidewaysSlip { get; internal set; }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	public class Collision
	{
		internal Collision(Transform other, Vector3 relativeVelocity, Vector3 point, Vector3 normal)
		{
			transform = other;
			this.relativeVelocity = relativeVelocity;
			contacts = new ContactPoint[] { new ContactPoint { point = point, normal = normal } };
		}

		public Vector3 relativeVelocity { get; private set; }
		public Transform transform { get; private set; }
		public ContactPoint[] contacts { get; private set; }
	}
}
