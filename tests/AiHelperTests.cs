// AI helpers: the waypoint tracker, the stalled-car turn and reset, lane changes, following, the speed limit,
// the stabilizer and the engine sound, run through the frame loop with velocities and triggers from the host.
using System;
using UnityEngine;
using Xunit;

public class AiHelperTests : GameTest
{
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	static Transform Point(float x, float z)
	{
		Transform t = UnityHost.Create("point").transform;
		t.position = new Vector3(x, 0, z);
		return t;
	}

	// The tracker leads the AI car round the circuit: its target moves on as the car reaches each waypoint,
	// wrapping after the last, and the car steers right into each corner; once stalled the car is turned toward the
	// target at 2.25 rad/s and, 3 s on, put back on the nearest safe point, once: creeping off it, it is let go.
	[Fact]
	public void TrackerLeadsAiCarRoundAndStalledCarRecovers()
	{
		GameObject go = UnityHost.Create("aicar");
		Rigidbody body = UnityHost.Add<Rigidbody>(go);
		body.mass = 1000;
		WaypointProgressTrackerBanger track = UnityHost.Add<WaypointProgressTrackerBanger>(go);
		track.waypoints = new[] { Point(0, 50), Point(50, 50), Point(50, 0), Point(0, 0) };
		UnityHost.Add<AudioSource>(go);
		UnityHost.Add<AudioController>(go);
		AiCarControllerBangertest car = UnityHost.Fill(UnityHost.Add<AiCarControllerBangertest>(go), go.transform);
		car.Navigate = true;
		car.damagelevel1 = 100;
		car.damagelevel2 = 200;
		car.damagelevel3 = 300;
		car.damagelevel4 = 400;
		track.target = car.target;
		UnityHost.Add<RespawnaidragforceBanger>(go);
		UnityHost.Add<ResetVehicle>(go).safePoints = new[] { Point(60, 0), Point(0, 20) };
		UnityHost.Frame();
		for (int leg = 0; leg < 5; leg++)
		{
			Vector3 aim = track.waypoints[leg % 4].position;
			Near(aim, car.target.position);
			for (int i = 0; i < 200 && Vector3.Distance(aim, car.target.position) < 0.01f; i++)
			{
				body.velocity = (aim - go.transform.position).normalized * 30;
				go.transform.rotation = Quaternion.LookRotation(body.velocity);
				UnityHost.Frame();
			}
			Assert.True(Vector3.Distance(aim, car.target.position) > 1 && Vector3.Distance(aim, go.transform.position) < track.reachDistance);
			UnityHost.Frame();
			Assert.True(car.frontLeftWheel.steerAngle > 5 && car.frontRightWheel.steerAngle > 5, "corner " + leg);
			Assert.True(car.frontLeftWheel.motorTorque > 0);
		}

		body.velocity = new Vector3(0, 0, 0);
		Vector3 stalledAt = go.transform.position;
		Vector3 heading = go.transform.forward;
		UnityHost.Frame();
		Assert.Equal(Math.Cos(2.25 * 0.02), Vector3.Dot(heading, go.transform.forward), 4);
		UnityHost.Run(1f);
		Near((car.target.position - stalledAt).normalized, go.transform.forward);
		UnityHost.Run(1.8f);
		Near(stalledAt, go.transform.position);
		UnityHost.Run(0.2f);
		Near(new Vector3(0, 0, 20), go.transform.position);
		body.velocity = new Vector3(0, 0, 0.4f);
		UnityHost.Run(1f);
		Assert.True(go.transform.position.z > 20.3f, "put back again at " + go.transform.position);
	}

	// RespawnaidragforceRC leaves a car moving faster than resetspeed alone and turns a slow one toward its
	// tracker's target at 2.25 rad/s.
	[Fact]
	public void RcCarTurnsTowardTargetOnlyWhenSlow()
	{
		GameObject go = UnityHost.Create("rccar");
		Rigidbody body = UnityHost.Add<Rigidbody>(go);
		WaypointProgressTrackerBanger track = UnityHost.Fill(UnityHost.Add<WaypointProgressTrackerBanger>(go));
		track.waypoints = new[] { Point(30, 0) };
		UnityHost.Add<RespawnaidragforceRC>(go);
		body.velocity = new Vector3(0, 0, 2);
		UnityHost.Frames(5);
		Near(Vector3.forward, go.transform.forward);
		body.velocity = new Vector3(0, 0, 0.5f);
		UnityHost.Frame();
		Assert.Equal(Math.Cos(2.25 * 0.02), go.transform.forward.z, 4);
		UnityHost.Run(1f);
		Near((track.target.position - go.transform.position).normalized, go.transform.forward);
	}

	// AudioController sets the engine sound's pitch from the car's speed, km/h over 30.
	[Fact]
	public void EnginePitchFollowsSpeed()
	{
		AudioSource engine = UnityHost.Make<AudioSource>("car");
		Rigidbody body = UnityHost.Add<Rigidbody>(engine.gameObject);
		UnityHost.Add<AudioController>(engine.gameObject);
		body.velocity = new Vector3(0, 0, 25);
		UnityHost.Frame();
		Assert.Equal(3f, engine.pitch, 3);
	}

	// changelanes moves the lane waypoint to green when Player1 touches it and to red when Player2 does.
	[Fact]
	public void ChangeLanesMovesWaypoint()
	{
		changelanes lanes = UnityHost.Fill(UnityHost.Make<changelanes>("lanes"));
		UnityHost.Add<Collider>(lanes.gameObject);
		lanes.green.position = new Vector3(5, 0, 0);
		lanes.red.position = new Vector3(-5, 0, 0);
		UnityHost.TriggerEnter(lanes.gameObject, Zone("Player1"));
		UnityHost.Frame();
		Near(lanes.green.position, lanes.waypoint.position);
		UnityHost.TriggerEnter(lanes.gameObject, Zone("Player2"));
		UnityHost.Frame();
		Near(lanes.red.position, lanes.waypoint.position);
	}

	// AIfollow turns toward the player by f_RotSpeed x deltaTime of the way each frame and stays where it is.
	[Fact]
	public void AiFollowTurnsToPlayer()
	{
		AIfollow ai = UnityHost.Make<AIfollow>("ai");
		UnityHost.Add<Rigidbody>(ai.gameObject).mass = 800;
		UnityHost.Fill(ai).tr_Player.position = new Vector3(10, 0, 0);
		UnityHost.Frame();
		Assert.Equal(Math.Sin(90 * 0.06 * Math.PI / 180), ai.transform.forward.x, 4);
		UnityHost.Run(3f);
		Near(Vector3.right, ai.transform.forward);
		Near(new Vector3(0, 0, 0), ai.transform.position);
	}

	// MaxSpeedLimit raises drag along the squared-speed ramp past dragStartVelocity, caps the speed at
	// maxVelocity and gives the original drag back below the start.
	[Fact]
	public void SpeedLimitRaisesDragAndCapsSpeed()
	{
		Rigidbody body = UnityHost.Make<Rigidbody>("car");
		body.drag = 0.1f;
		UnityHost.Add<MaxSpeedLimit>(body.gameObject).dragStartVelocity = 20;
		body.velocity = new Vector3(0, 0, 25);
		UnityHost.Frame();
		Assert.Equal(0.1f + 0.9f * 0.45f, body.drag, 4);
		body.velocity = new Vector3(0, 0, 50);
		UnityHost.Frame();
		Assert.Equal(1f, body.drag);
		Assert.Equal(35f * (1 - 0.02f), body.velocity.z, 3);
		body.velocity = new Vector3(0, 0, 10);
		UnityHost.Frame();
		Assert.Equal(0.1f, body.drag);
	}

	// Stabilizer pushes a rolled body back upright with torque predicted-up x world up times speed squared.
	[Fact]
	public void StabilizerRightsRolledBody()
	{
		Rigidbody body = UnityHost.Make<Rigidbody>("car");
		UnityHost.Add<Stabilizer>(body.gameObject);
		body.transform.rotation = Quaternion.Euler(0, 0, 30);
		UnityHost.Frame();
		Assert.Equal(-0.5f * 4 * 0.02f * (1 - 0.05f * 0.02f), body.angularVelocity.z, 4);
		UnityHost.Run(10f);
		Assert.True(body.transform.up.y > 0.99f);
	}
}
