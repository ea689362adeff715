// Player and button cars: each car built as the editor holds it and driven through the frame loop with
// keys, touches, UI buttons, wheel rpm, velocities, triggers and collisions from the host.
using UnityEngine;
using Xunit;

public class CarTests : GameTest
{
	// A car as the editor holds it: the body with a Rigidbody on the ground and an AudioSource, the controller with
	// its wheels, centre of mass and other fields filled as children of the body.
	static T Car<T>() where T : Component
	{
		GameObject car = UnityHost.Create("car");
		Rigidbody body = UnityHost.Add<Rigidbody>(car);
		body.mass = 1000;
		body.constraints = RigidbodyConstraints.FreezePositionY;
		UnityHost.Add<AudioSource>(car);
		return UnityHost.Fill(UnityHost.Add<T>(car), car.transform);
	}

	// The player car with the inspector's numbers; damage is switched on in the options.
	static CarControllerTest Player()
	{
		PlayerPrefs.SetFloat("damage", 1);
		CarControllerTest c = Car<CarControllerTest>();
		c.originalpower = 600;
		c.damagelevel1 = 100;
		c.damagelevel2 = 200;
		c.damagelevel3 = 300;
		c.damagelevel4 = 400;
		return c;
	}

	static void Hit(Component car, float speed)
	{
		UnityHost.Collide(car.gameObject, UnityHost.Create("wall"), new Vector3(speed, 0, 0), new Vector3(), new Vector3());
		UnityHost.Frame();
	}

	// The player car rolls to the start on rollingpower behind the yellow flag, then gets originalpower and the
	// green flag sound; "w" drives the front wheels, the arrow keys steer (down: right +1, left -1; up: 0) as a
	// touch does (left half +1, right half -1; lifted: 0), at 40 degrees at rest and 20 at speed, the steering wheel
	// easing to 60 degrees; the speed shows in mph; a hard hit scrapes and shows the damaged body, and the engine
	// keeps the damaged body's lower torque after the contact ends.
	[Fact]
	public void PlayerCarDrivesSteersAndTakesDamage()
	{
		CarControllerTest c = Player();
		UnityHost.Frame();
		Assert.True(c.yellowflag.activeSelf && c.day.activeSelf && !c.night.activeSelf);
		Assert.Equal(51f, c.engineTorque);
		UnityHost.TriggerEnter(c.gameObject, Zone("startrace"));
		UnityHost.Press("w");
		UnityHost.Frames(3);
		Assert.True(!c.yellowflag.activeSelf && c.greensound.activeSelf && c.damage0.activeSelf);
		Assert.Equal(6000f, c.frontLeftWheel.motorTorque);
		Assert.Equal(6000f, c.frontRightWheel.motorTorque);

		System.Action[] inputs =
		{
			() => UnityHost.Press("right"), () => UnityHost.Release("right"), () => UnityHost.Press("left"),
			() => UnityHost.Release("left"), () => Input.touchList = new[] { new Touch(100, 300, TouchPhase.Began) },
			() => Input.touchList = new[] { new Touch(1200, 300, TouchPhase.Began) }
		};
		float[] steer = { 40, 0, -40, 0, 40, -40 };
		for (int i = 0; i < steer.Length; i++)
		{
			inputs[i]();
			UnityHost.Frames(40);
			Assert.Equal(steer[i], c.frontLeftWheel.steerAngle);
			Assert.Equal(steer[i], c.frontRightWheel.steerAngle);
			float wheel = c.steerWheel.localEulerAngles.y;
			Assert.Equal(steer[i] * 1.5f, wheel > 180 ? wheel - 360 : wheel, 1);
		}
		c.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
		UnityHost.Frames(2);
		Assert.Equal(-20f, c.frontLeftWheel.steerAngle);
		Assert.Equal("22 MPH", c.mphText.text);
		Input.touchList = new[] { new Touch(1200, 300, TouchPhase.Ended) };
		UnityHost.Frame();
		Input.touchList = new Touch[0];
		UnityHost.Frame();
		Assert.Equal(0f, c.frontLeftWheel.steerAngle);

		Hit(c, 150);
		Assert.True(c.damage1.activeSelf && !c.damage0.activeSelf && c.scrapeAudio.isPlaying);
		UnityHost.Separate(c.gameObject, UnityHost.Create("wall"));
		UnityHost.Frame();
		Assert.False(c.scrapeAudio.isPlaying);
		UnityHost.Frame();
		Assert.Equal(1250f, c.frontLeftWheel.motorTorque);
	}

	// A win rate of 37% (3 of 8) raises every damage level by 150: one hit past two levels steps straight to
	// the second body, and past the last the car is wrecked, the fail sound plays and "wrecked" is counted once; when
	// letting dad win the levels rise by 250 and no wreck is counted; a rebel car drives at 60 in the follow-in zone
	// until it leaves that zone (not another trigger), counts each hit over 17.5 and shows the next body at the 3rd,
	// 5th, 7th and 9th, which wrecks it and stops its engine.
	[Fact]
	public void DamageLevelsWreckTheCarAndCountWrecks()
	{
		PlayerPrefs.SetInt("rs", 8);
		PlayerPrefs.SetInt("rw", 3);
		CarControllerTest c = Player(), dad = Player(), rebel = Player();
		dad.letdadwin = true;
		rebel.bangers = false;
		rebel.rebel = true;
		foreach (CarControllerTest car in new[] { c, dad, rebel })
			UnityHost.TriggerEnter(car.gameObject, Zone("startrace"));
		UnityHost.Press("w");
		UnityHost.Frame();
		Assert.Equal(new[] { 250, 550, 350, 650 }, new[] { c.damagelevel1, c.damagelevel4, dad.damagelevel1, dad.damagelevel4 });
		Hit(c, 200);
		Assert.True(c.damage0.activeSelf);
		Hit(c, 200);
		Assert.True(c.damage2.activeSelf && !c.damage0.activeSelf && !c.damage1.activeSelf && !c.wrecked);
		Hit(c, 200);
		Hit(dad, 700);
		UnityHost.Frames(3);
		Assert.True(c.damage4.activeSelf && !c.damage2.activeSelf && c.wrecked && c.failAudio.isPlaying);
		Assert.True(dad.damage4.activeSelf && dad.wrecked && !dad.failAudio.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("wrecked"));

		GameObject followIn = Zone("FollowIn"), gate = Zone("gate");
		UnityHost.TriggerEnter(rebel.gameObject, followIn);
		UnityHost.TriggerEnter(rebel.gameObject, gate);
		UnityHost.Frame();
		UnityHost.TriggerExit(rebel.gameObject, gate);
		UnityHost.Frames(2);
		Assert.Equal(600f, rebel.frontLeftWheel.motorTorque);
		UnityHost.TriggerExit(rebel.gameObject, followIn);
		UnityHost.Frames(2);
		Assert.Equal(6000f, rebel.frontLeftWheel.motorTorque);

		GameObject[] bodies = { rebel.damage0, rebel.damage1, rebel.damage2, rebel.damage3, rebel.damage4 };
		for (int hits = 1; hits <= 9; hits++)
		{
			Hit(rebel, 10);
			Hit(rebel, 20);
			for (int b = 0; b < 5; b++)
				Assert.Equal(b == System.Math.Max(0, (hits - 1) / 2), bodies[b].activeSelf);
		}
		UnityHost.Frame();
		Assert.True(rebel.wrecked && rebel.failAudio.isPlaying);
		Assert.Equal(0f, rebel.frontLeftWheel.motorTorque);
	}

	// In survival the clock starts once the car moves after 2 s; below 10 mph the trapped countdown shows its
	// last 3 s and driving faster refills it; when it runs out the game is over, the game-over camera replaces the
	// others, the score and a better best time are saved; leaving the play area (not another trigger) ends the game
	// at once, keeping a better stored best time.
	[Fact]
	public void SurvivalClockEndsTheGameAndKeepsBestTimes()
	{
		PlayerPrefs.SetFloat("besttimeki", 3);
		PlayerPrefs.SetFloat("besttimest", 100);
		GameObject playArea = Zone("inplay");
		CarControllerTest c = Player(), quitter = Player();
		c.ki = quitter.st = true;
		foreach (CarControllerTest car in new[] { c, quitter })
		{
			car.survivebool = car.inplay = true;
			car.gameoverC.enabled = false;
			car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 3);
			UnityHost.TriggerEnter(car.gameObject, playArea);
		}
		GameObject gate = Zone("startrace");
		UnityHost.TriggerEnter(c.gameObject, gate);
		UnityHost.Run(3f);
		Assert.Equal("3", c.totaltimetext.text);
		Assert.Equal("1", c.survivedtext.text);
		Assert.Equal("", c.trappedtext.text);
		UnityHost.TriggerExit(quitter.gameObject, playArea);
		UnityHost.TriggerExit(c.gameObject, gate);
		UnityHost.Run(2.7f);
		Assert.Equal("1", c.trappedtext.text);
		c.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 6);
		UnityHost.Frames(2);
		Assert.Equal("", c.trappedtext.text);
		c.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 3);
		UnityHost.Run(5.2f);
		Assert.True(c.gameover && c.gameoverC.enabled && !c.top.enabled && !c.chase.enabled && !c.cameraswap.activeSelf);
		Assert.True(c.restartsurvive.activeSelf && !c.menu.activeSelf);
		Assert.Equal("Game Over", c.trappedtext.text);
		Assert.InRange(c.survived, 8.6f, 9f);
		Assert.Equal(c.survived, PlayerPrefs.GetFloat("ScoreSurvival"));
		Assert.Equal(c.survived, PlayerPrefs.GetFloat("besttimeki"));

		Assert.True(quitter.gameover && !quitter.gameoverC.enabled && quitter.top.enabled && quitter.restartsurvive.activeSelf);
		Assert.Equal("Game Over", quitter.trappedtext.text);
		Assert.Equal(100, PlayerPrefs.GetFloat("besttimest"));
	}

	// In a world final (wf 1) the night scene shows and the rolling start ends by itself after 13 s; "s" turns
	// the front wheels backwards at 0.75, squealing above 20 mph, and held below 3 mph it reverses with ten times
	// the drag until full throttle; a finished car gets no torque.
	[Fact]
	public void WorldFinalStartBrakingReverseAndFinish()
	{
		PlayerPrefs.SetInt("wf", 1);
		CarControllerTest c = Player();
		Rigidbody body = c.GetComponent<Rigidbody>();
		UnityHost.Run(12.9f);
		Assert.True(c.night.activeSelf && !c.day.activeSelf && c.yellowflag.activeSelf);
		Assert.Equal(51f, c.engineTorque);
		body.velocity = new Vector3(0, 0, 10);
		UnityHost.Press("s");
		UnityHost.Run(0.2f);
		Assert.Equal(-4500f, c.frontLeftWheel.motorTorque);
		Assert.True(c.BrakeAudio.isPlaying && !c.reverse);
		body.velocity = new Vector3(0, 0, 2);
		UnityHost.Frames(2);
		Assert.False(c.reverse);
		body.velocity = new Vector3();
		UnityHost.Frames(2);
		Assert.True(c.reverse);
		Assert.Equal(0.5f, body.drag);
		UnityHost.Release("s");
		UnityHost.Press("w");
		UnityHost.Frames(3);
		Assert.True(!c.reverse && !c.BrakeAudio.isPlaying);
		Assert.Equal(0.05f, body.drag);
		Assert.Equal(6000f, c.frontLeftWheel.motorTorque);
		c.finished = true;
		UnityHost.Frames(2);
		Assert.Equal(0f, c.frontLeftWheel.motorTorque);
	}

	// The survival car shows the stored best time, starts on originalpower past the start trigger, drives and
	// steers by keys and its UI buttons (brake reverses the front wheels and, near standstill, raises the drag), hides
	// the green flag above 50 mph, plays on through other triggers than the play area, loses power at each damage
	// level, and past the last the game is over: the game-over camera and a better best time.
	[Fact]
	public void SurvivalCarDrivesUntilWreckedAndKeepsBestTime()
	{
		PlayerPrefs.SetFloat("damage", 1);
		PlayerPrefs.SetFloat("besttime", 1);
		CarControllerSurvivor c = Car<CarControllerSurvivor>();
		c.originalpower = 600;
		c.damagelevel1 = 100;
		c.damagelevel2 = 200;
		c.damagelevel3 = 300;
		c.damagelevel4 = 400;
		c.inplay = true;
		c.gameoverC.enabled = false;
		GameObject start = Zone("startrace");
		UnityHost.TriggerEnter(c.gameObject, Zone("inplay"));
		UnityHost.TriggerEnter(c.gameObject, start);
		UnityHost.Press("s");
		UnityHost.Press("left");
		UnityHost.Frames(3);
		Assert.Equal("1", c.totaltimetext.text);
		Assert.True(!c.yellowflag.activeSelf && c.greensound.activeSelf && c.damage0.activeSelf);
		Assert.Equal(-6000f, c.frontLeftWheel.motorTorque);
		Assert.Equal(-20f, c.frontRightWheel.steerAngle);
		Assert.Equal(0.5f, c.GetComponent<Rigidbody>().drag);
		UnityHost.Release("s");
		UnityHost.Release("left");
		c.accel();
		c.steerright();
		c.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
		UnityHost.Run(2f);
		Assert.Equal(6000f, c.frontLeftWheel.motorTorque);
		Assert.Equal(20f, c.frontLeftWheel.steerAngle);
		Assert.Equal(0.01f, c.GetComponent<Rigidbody>().drag);
		Assert.Equal("2", c.survivedtext.text);
		UnityHost.TriggerExit(c.gameObject, start);
		c.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 25);
		UnityHost.Frames(2);
		Assert.False(c.gameover);
		Assert.False(c.greenflag.activeSelf);

		Hit(c, 150);
		UnityHost.Frame();
		Assert.Equal(1250f, c.frontLeftWheel.motorTorque);
		Assert.True(c.damage1.activeSelf && !c.damage0.activeSelf);
		Hit(c, 300);
		UnityHost.Frame();
		Assert.True(c.gameover && c.damage4.activeSelf && c.gameoverC.enabled && !c.cock.enabled);
		Assert.Equal(0f, c.frontLeftWheel.motorTorque);
		Assert.Equal(c.survived, PlayerPrefs.GetFloat("besttime"));
	}

	// The touch-button car finds its four CheckInput buttons by name; gas drives the rear wheels, brake wins over
	// gas (front -1000, rear reversed) and reverses below 3 mph with raised drag, right wins over left, and
	// release stops; the rolling start holds rollingpower until the start trigger, and a wall named Node-20 cuts the
	// power back to it until the contact ends.
	[Fact]
	public void TouchButtonCarDrivesByItsFourButtons()
	{
		CheckInput gas = UnityHost.Make<CheckInput>("GasButton"), brake = UnityHost.Make<CheckInput>("BrakeButton");
		CheckInput left = UnityHost.Make<CheckInput>("LeftTurnButton"), right = UnityHost.Make<CheckInput>("RightTurnButton");
		CarControllerVelrotia c = Car<CarControllerVelrotia>();
		c.mobileInput = true;
		c.originalpower = 600;
		Rigidbody body = c.GetComponent<Rigidbody>();
		gas.ButtonPressed();
		right.ButtonPressed();
		UnityHost.Frames(2);
		Assert.Equal(500f, c.rearLeftWheel.motorTorque);
		Assert.True(c.yellowflag.activeSelf);
		UnityHost.TriggerEnter(c.gameObject, Zone("startrace"));
		UnityHost.Frames(3);
		Assert.Equal(new[] { 0f, 0f, 6000f, 6000f }, new[] { c.frontLeftWheel.motorTorque, c.frontRightWheel.motorTorque, c.rearLeftWheel.motorTorque, c.rearRightWheel.motorTorque });
		Assert.Equal(40f, c.frontLeftWheel.steerAngle);
		Assert.True(!c.yellowflag.activeSelf && c.greensound.activeSelf);

		body.velocity = new Vector3(0, 0, 2);
		brake.ButtonPressed();
		left.ButtonPressed();
		UnityHost.Frames(2);
		Assert.Equal(new[] { -1000f, -1000f, -6000f, -6000f }, new[] { c.frontLeftWheel.motorTorque, c.frontRightWheel.motorTorque, c.rearLeftWheel.motorTorque, c.rearRightWheel.motorTorque });
		Assert.Equal(40f, c.frontRightWheel.steerAngle);
		Assert.Equal(0.05f, body.drag);
		body.velocity = new Vector3();
		UnityHost.Frames(2);
		Assert.Equal(0.5f, body.drag);
		right.ButtonNotPressed();
		UnityHost.Frames(2);
		Assert.Equal(-40f, c.frontLeftWheel.steerAngle);
		foreach (CheckInput button in new[] { gas, brake, left })
			button.ButtonNotPressed();
		UnityHost.Frames(2);
		Assert.Equal(0f, c.rearLeftWheel.motorTorque);
		Assert.Equal(0f, c.frontLeftWheel.steerAngle);
		Assert.Equal(0.5f, body.drag);

		gas.ButtonPressed();
		UnityHost.Collide(c.gameObject, UnityHost.Create("Node-20"), new Vector3(0, 0, 12), new Vector3(), new Vector3());
		UnityHost.Frames(2);
		Assert.Equal(12f, c.carhealth);
		Assert.Equal(500f, c.rearLeftWheel.motorTorque);
		Assert.Equal(0.05f, body.drag);
		UnityHost.Separate(c.gameObject, UnityHost.Create("Node-20"));
		UnityHost.Frames(2);
		Assert.Equal(6000f, c.rearLeftWheel.motorTorque);
	}

	// inputbutton's buttons steer CarControllerBasic by turnRadius (showing the box) and set its gas; the rear
	// wheels get the torque ramped by the rear wheel's rpm (up from a tenth below idealRPM, down to none at maxRPM),
	// the speed text and engine pitch follow the wheel; AICarController steers by inputsteer and brakes, reverses and
	// drives forward again by its buttons; CarSteer steers by steerinput; restart reloads the scene.
	[Fact]
	public void ButtonCarsSteerAndDriveByWheelRpm()
	{
		CarControllerBasic c = null;
		inputbutton buttons = null;
		UnityHost.Scene(4, "carpark", () =>
		{
			c = Car<CarControllerBasic>();
			buttons = UnityHost.Fill(UnityHost.Make<inputbutton>("buttons"));
			buttons.car = c.gameObject;
		});
		UnityHost.Load("carpark");
		AICarController ai = Car<AICarController>();
		CarSteer steer = Car<CarSteer>();
		steer.steerinput = -1;
		ai.inputsteer = 2;
		c.wheelRL.rpm = c.wheelRR.rpm = ai.wheelRL.rpm = ai.wheelRR.rpm = 250;
		UnityHost.Frame();
		buttons.SteerRight();
		buttons.Acelerate();
		UnityHost.Frame();
		Assert.True(buttons.box.activeSelf);
		Assert.Equal(new[] { 6f, 6f, 0f, 0f, 68.75f, 68.75f }, new[] { c.wheelFR.steerAngle, c.wheelFL.steerAngle, c.wheelFR.motorTorque, c.wheelFL.motorTorque, c.wheelRR.motorTorque, c.wheelRL.motorTorque });
		Assert.Equal("Speed: 24 km/h", c.speedText.text);
		Assert.Equal(23.56194f / 30, c.GetComponent<AudioSource>().pitch, 4);
		Assert.Equal(new[] { -6f, 0f, 13.75f }, new[] { ai.wheelFL.steerAngle, ai.wheelFL.motorTorque, ai.wheelRL.motorTorque });
		Assert.Equal(-6f, steer.wheelFR.steerAngle);

		c.wheelRL.rpm = ai.wheelRL.rpm = 750;
		buttons.NoSteer();
		buttons.noAcelerate();
		ai.brake();
		UnityHost.Frame();
		Assert.False(buttons.box.activeSelf);
		Assert.Equal(new[] { 0f, -25f, 12.5f, 100f }, new[] { c.wheelFL.steerAngle, c.wheelRL.motorTorque, ai.wheelRR.motorTorque, ai.wheelRR.brakeTorque });
		ai.reverse();
		UnityHost.Frame();
		Assert.Equal(-12.5f, ai.wheelRR.motorTorque);
		ai.noreverse();
		UnityHost.Frame();
		Assert.Equal(12.5f, ai.wheelRR.motorTorque);
		buttons.restart();
		UnityHost.Frame();
		Assert.Equal(new[] { "carpark", "carpark" }, UnityHost.Loads);
	}
}
