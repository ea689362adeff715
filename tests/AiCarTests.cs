// AI drivers: every AiCarController* built as the editor holds it and driven through the frame loop with
// velocities, triggers and collisions from the host.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AiCarTests : GameTest
{
	static readonly Type[] Drivers =
	{
		typeof(AiCarControllerBanger), typeof(AiCarControllerBanger2), typeof(AiCarControllerBanger3),
		typeof(AiCarControllerBangerLessParameters), typeof(AiCarControllerBangertest), typeof(AiCarControllerDemolition),
		typeof(AiCarControllerFone2), typeof(AiCarControllerFone2shale), typeof(AiCarControllerFone3shale),
		typeof(AiCarControllerFone3tarmac), typeof(AiCarControllerG40), typeof(AiCarControllerLegend3),
		typeof(AiCarControllerRebeltarmac), typeof(AiCarControllerlegend), typeof(AiCarControllerlegend2)
	};

	static readonly Type[] FrontDriven =
	{
		typeof(AiCarControllerBanger), typeof(AiCarControllerBangerLessParameters), typeof(AiCarControllerBangertest),
		typeof(AiCarControllerDemolition), typeof(AiCarControllerRebeltarmac)
	};

	// An AI car as the editor holds it: a Rigidbody on the ground, the waypoint tracker with `target` on its one
	// waypoint, the stalled-car turn, the engine sound, the driver with its wheels and other fields as children and
	// the inspector's numbers; it starts at `speed` m/s straight ahead, inside `zone` if one is given.
	static Component Ai(Type type, float x, float z, float speed = 0, GameObject zone = null)
	{
		GameObject car = UnityHost.Create(type.Name);
		Rigidbody body = UnityHost.Add<Rigidbody>(car);
		body.mass = 1000;
		body.constraints = RigidbodyConstraints.FreezePositionY;
		body.velocity = new Vector3(0, 0, speed);
		Transform target = UnityHost.Create("target").transform;
		target.position = new Vector3(x, 0, z);
		WaypointProgressTrackerBanger track = UnityHost.Add<WaypointProgressTrackerBanger>(car);
		track.waypoints = new[] { target };
		track.target = target;
		if (type == typeof(AiCarControllerG40))
			UnityHost.Add<RespawnaidragforceRC>(car);
		else
			UnityHost.Add<RespawnaidragforceBanger>(car);
		UnityHost.Add<AudioSource>(car);
		UnityHost.Add<AudioController>(car);
		Component driver = (Component)typeof(UnityHost).GetMethod("Add").MakeGenericMethod(type).Invoke(null, new object[] { car });
		var inspector = new Dictionary<string, object>
		{
			{ "target", target }, { "Navigate", true }, { "middletarget", true }, { "originalpower", 600 },
			{ "randompower", 600 }, { "damagelevel1", 100 }, { "damagelevel2", 200 }, { "damagelevel3", 300 },
			{ "damagelevel4", 400 }, { "maxcrash", 2 }, { "understeer", 0.5f }, { "push", 0.5f }, { "crash", 20 },
			{ "bighitSounds", new[] { new AudioClip() } }, { "bighitloonSounds", new[] { new AudioClip() } }
		};
		foreach (KeyValuePair<string, object> pair in inspector)
		{
			var field = type.GetField(pair.Key);
			if (field != null)
				field.SetValue(driver, field.FieldType.IsPrimitive ? Convert.ChangeType(pair.Value, field.FieldType) : pair.Value);
		}
		UnityHost.Fill(driver, car.transform);
		if (zone != null)
			UnityHost.TriggerEnter(car, zone);
		return driver;
	}

	static object Field(Component c, string field) { return c.GetType().GetField(field).GetValue(c); }

	static WheelCollider Wheel(Component c, string wheel) { return (WheelCollider)Field(c, wheel + "Wheel"); }

	// The left wheel of the driven axle, or of the other one.
	static float Driven(Component c, bool driven)
	{
		return Wheel(c, Array.IndexOf(FrontDriven, c.GetType()) >= 0 == driven ? "frontLeft" : "rearLeft").motorTorque;
	}

	// Every AI driver steers toward a target to its right, then to its left, and drives its driven wheels.
	[Fact]
	public void EveryAiDriverSteersTowardSideTargetAndDrives()
	{
		List<Component> cars = new List<Component>();
		foreach (Type type in Drivers)
			cars.Add(Ai(type, 10, 30));
		UnityHost.Frames(5);
		foreach (Component c in cars)
		{
			Assert.True(Wheel(c, "frontLeft").steerAngle > 0 && Wheel(c, "frontRight").steerAngle == Wheel(c, "frontLeft").steerAngle, c.name);
			Assert.True(Driven(c, true) > 0 && Driven(c, false) == 0, c.name);
			((Transform)Field(c, "target")).position = new Vector3(-10, 0, 30);
		}
		UnityHost.Frames(5);
		foreach (Component c in cars)
			Assert.True(Wheel(c, "frontLeft").steerAngle < 0, c.name);
	}

	// In a Brake zone a driver above its corner speed turns its driven wheels backwards and one below it drives
	// on (AiCarControllerBanger's brake zones are overridden, Demolition has none); in a caution zone the drag goes
	// to 0.6, while G40 and the legend drivers retire there.
	[Fact]
	public void BrakeZonesSlowOnlyFastCarsAndCautionZonesSlowOrRetire()
	{
		GameObject brake = Zone("Brake"), caution = Zone("caution");
		List<Component> fast = new List<Component>(), slow = new List<Component>(), careful = new List<Component>();
		foreach (Type type in Drivers)
		{
			if (type != typeof(AiCarControllerBanger) && type != typeof(AiCarControllerDemolition))
				fast.Add(Ai(type, 0, 500, 40, brake));
			slow.Add(Ai(type, 0, 500, 5, brake));
			if (type.GetField("Navigate") != null)
				careful.Add(Ai(type, 0, 500, 5, caution));
		}
		UnityHost.Frames(5);
		foreach (Component c in fast)
			Assert.True(Driven(c, true) < 0, c.name);
		foreach (Component c in slow)
			Assert.True(Driven(c, true) > 0, c.name);
		foreach (Component c in careful)
		{
			bool retires = c is AiCarControllerG40 || c.name.ToLower().Contains("legend");
			Assert.Equal(!retires, (bool)Field(c, "Navigate"));
			Assert.Equal(!retires, c.GetComponent<WaypointProgressTrackerBanger>().enabled);
			if (!retires)
				Assert.Equal(0.6f, c.GetComponent<Rigidbody>().drag);
		}
	}

	// FixedUpdate keeps speed in mph as Update does, so however frames and physics steps interleave a driver in a
	// Brake zone at 14.5 m/s (32 mph: over its corner speed 30, under it in m/s) brakes its driven wheels on every
	// frame (not Banger, whose brake zones are overridden), and Demolition steering hard at 25 m/s (56 mph: over 50)
	// brakes its rear wheels on every frame; BangerLessParameters' label shows that speed, not the throttle.
	[Fact]
	public void BrakingHoldsAtMphSpeedsWhateverTheFrameTiming()
	{
		GameObject brake = Zone("Brake");
		List<Component> cars = new List<Component>();
		foreach (Type type in Drivers)
			if (type == typeof(AiCarControllerDemolition))
				cars.Add(Ai(type, 30, 5, 25));
			else if (type != typeof(AiCarControllerBanger))
				cars.Add(Ai(type, 0, 500, 14.5f, brake));
		UnityHost.Frames(2);
		foreach (float dt in new[] { 0.02f, 0.04f, 0.01f, 0.03f, 0.01f, 0.01f, 0.04f, 0.02f })
		{
			UnityHost.Frame(dt);
			foreach (Component c in cars)
				Assert.True(Driven(c, !(c is AiCarControllerDemolition)) < 0, c.name + " at " + dt);
		}
		Component lessParameters = cars.Find(c => c is AiCarControllerBangerLessParameters);
		Assert.Equal("32 MPH", ((UnityEngine.UI.Text)Field(lessParameters, "mphText")).text);
	}

	// Fone2 and Fone2shale lift off, no torque, for a sharp turn (target over 0.8 to the side) either way.
	[Fact]
	public void FoneDriversLiftOffForSharpTurnsEitherWay()
	{
		List<Component> cars = new List<Component>();
		foreach (float x in new float[] { 10, -10 })
		{
			cars.Add(Ai(typeof(AiCarControllerFone2), x, 5, 20));
			cars.Add(Ai(typeof(AiCarControllerFone2shale), x, 5, 20));
		}
		UnityHost.Frames(3);
		foreach (Component c in cars)
			Assert.True(Driven(c, true) == 0, c.name);
	}

	// With damage on, Bangertest and Demolition lose power at each damage level (125, 100, 75) and retire past
	// the last; Rebeltarmac counts hits over 17.5 with a bang and retires past maxcrash; Banger2 retires past 550,
	// switching off its tracker and stalled-car turn, steering -0.25, drag 0.6 and no torque.
	[Fact]
	public void DamageCutsPowerAndRetiresAiCars()
	{
		PlayerPrefs.SetFloat("damage", 1);
		GameObject wall = UnityHost.Create("wall");
		Component[] ladder = { Ai(typeof(AiCarControllerBangertest), 0, 30), Ai(typeof(AiCarControllerDemolition), 0, 30) };
		Component rebel = Ai(typeof(AiCarControllerRebeltarmac), 0, 30), banger = Ai(typeof(AiCarControllerBanger2), 0, 30);
		UnityHost.Frames(2);
		foreach (float power in new float[] { 125, 100, 75, 0 })
		{
			foreach (Component c in ladder)
				UnityHost.Collide(c.gameObject, wall, new Vector3(power == 125 ? 150 : 100, 0, 0), new Vector3(), new Vector3());
			UnityHost.Frames(2);
			foreach (Component c in ladder)
			{
				Assert.Equal(power * 10, Wheel(c, "frontLeft").motorTorque);
				Assert.Equal(power > 0, (bool)Field(c, "Navigate"));
			}
		}

		foreach (float hit in new float[] { 10, 20, 20, 20 })
		{
			Assert.True((bool)Field(rebel, "Navigate"));
			UnityHost.Collide(rebel.gameObject, wall, new Vector3(hit, 0, 0), new Vector3(), new Vector3());
			UnityHost.Frame();
		}
		UnityHost.Frame();
		Assert.False((bool)Field(rebel, "Navigate"));
		Assert.Equal(0, Wheel(rebel, "frontLeft").motorTorque);
		Assert.Equal(3, ((AudioSource)Field(rebel, "bighit")).oneShots.Count);

		UnityHost.Collide(banger.gameObject, wall, new Vector3(500, 0, 0), new Vector3(), new Vector3());
		UnityHost.Frames(2);
		Assert.True((bool)Field(banger, "Navigate"));
		UnityHost.Collide(banger.gameObject, wall, new Vector3(60, 0, 0), new Vector3(), new Vector3());
		UnityHost.Frames(2);
		Assert.False(banger.GetComponent<WaypointProgressTrackerBanger>().enabled || banger.GetComponent<RespawnaidragforceBanger>().enabled);
		Assert.Equal(-5f, Wheel(banger, "frontLeft").steerAngle);
		Assert.Equal(0.6f, banger.GetComponent<Rigidbody>().drag);
		Assert.Equal(0, Driven(banger, true));
	}

	// A car stuck below speed 3 backs out at full lock (Fone3shale straight) with its tracker off, Demolition
	// after 9 s, Bangertest, Rebeltarmac and Fone3shale after 20 s; once free each navigates and drives again.
	[Fact]
	public void StuckAiCarsReverseOutThenDriveOn()
	{
		Type[] types = { typeof(AiCarControllerDemolition), typeof(AiCarControllerBangertest), typeof(AiCarControllerRebeltarmac), typeof(AiCarControllerFone3shale) };
		Component[] cars = Array.ConvertAll(types, t => Ai(t, 10, 30));
		UnityHost.Run(8.9f);
		foreach (Component c in cars)
			Assert.False((bool)Field(c, "Reverseie"));
		for (int i = 0; i < cars.Length; i++)
		{
			UnityHost.Run(i == 0 ? 0.2f : i == 1 ? 11f : 0);
			Component c = cars[i];
			Assert.True((bool)Field(c, "Reverseie"), c.name);
			Assert.False(c.GetComponent<WaypointProgressTrackerBanger>().enabled);
			Assert.True(Driven(c, true) < 0);
			Assert.Equal(c is AiCarControllerFone3shale ? 0 : 1, Math.Abs((float)Field(c, "horizontalInput")));
			if (i == 0)
				Assert.False((bool)Field(cars[1], "Reverseie"));
		}
		// Freed at 11 mph, under the 15 at which a driver takes up full throttle again, so Demolition drives on even when its
		// random stuck wait has it backing out once more at this moment.
		foreach (Component c in cars)
			c.GetComponent<Rigidbody>().velocity = c.transform.forward * 5;
		UnityHost.Run(4f);
		foreach (Component c in cars)
		{
			Assert.False((bool)Field(c, "Reverseie"));
			Assert.True((bool)Field(c, "Navigate") && c.GetComponent<WaypointProgressTrackerBanger>().enabled, c.name);
			Assert.True(Driven(c, true) > 0, c.name);
		}
	}

	// A stuck car backs out once per stuck spell: no copy of its reverse starts while one runs, so its stuck timer
	// starts afresh when that reverse ends, 0.75 s on (Fone3shale, straight: at -1, 3.8 s on, after 2.75 s back and
	// 0.55 s forward), and it navigates again with its tracker, corner speed 30 and drag (Fone3shale's not left at a
	// stopped car's 0 and 0.6).
	[Fact]
	public void StuckAiCarsBackOutOnceThenCountAfresh()
	{
		Type[] types = { typeof(AiCarControllerDemolition), typeof(AiCarControllerBangertest), typeof(AiCarControllerRebeltarmac), typeof(AiCarControllerFone3shale) };
		Component[] cars = Array.ConvertAll(types, t => Ai(t, 10, 30));
		int[] start = new int[cars.Length];
		int checks = 0;
		for (int frame = 1; frame < 1250; frame++)
		{
			UnityHost.Frame();
			for (int i = 0; i < cars.Length; i++)
			{
				Component c = cars[i];
				bool fone = c is AiCarControllerFone3shale;
				if (start[i] == 0 && (bool)Field(c, "Reverseie"))
					start[i] = frame;
				if (start[i] > 0 && frame == start[i] + (fone ? 215 : 63))
				{
					Assert.InRange((float)Field(c, "stucktime"), fone ? -0.6f : 0.4f, fone ? -0.4f : 0.6f);
					Assert.True((bool)Field(c, "Navigate") && c.GetComponent<WaypointProgressTrackerBanger>().enabled, c.name);
					Assert.Equal(30f, (float)Field(c, "cornerspeed"));
					Assert.NotEqual(0.6f, c.GetComponent<Rigidbody>().drag);
					checks++;
				}
			}
		}
		Assert.Equal(cars.Length, checks);
	}
}
