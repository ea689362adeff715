// Cameras, effects and shooting, run through the frame loop with the host's triggers, collisions and touches.
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	static T Collided<T>(string name) where T : Component
	{
		GameObject go = UnityHost.Create(name, null, name);
		UnityHost.Add<Collider>(go);
		return UnityHost.Add<T>(go);
	}

	// The saved camera is on after the 3 s spectator view, the Camera button cycles 3, 4, 1 and saves it, and the
	// player car's wreck brings back the spectator camera and flashes the wrecked message.
	[Fact]
	public void SwapCamerasCyclesAndShowsWreck()
	{
		PlayerPrefs.SetFloat("camera", 3);
		PlayerPrefs.SetFloat("damage", 1);
		CarControllerTest car = UnityHost.Make<CarControllerTest>("car");
		UnityHost.Add<Rigidbody>(car.gameObject).mass = 1000;
		UnityHost.Fill(car, car.transform);
		car.damagelevel1 = 100;
		car.damagelevel2 = 200;
		car.damagelevel3 = 300;
		car.damagelevel4 = 400;
		swapCameras swap = UnityHost.Make<swapCameras>("swapCameras");
		swap.playercar = car.gameObject;
		swap.bangers = swap.message = true;
		UnityHost.Fill(swap).wreckedmessage.SetActive(false);
		UnityHost.Run(3.1f);
		Assert.True(swap.Camera3.enabled && !swap.Camera1.enabled && !swap.Camera2.enabled && !swap.Camera4.enabled);
		Assert.False(swap.spectatorcamera.enabled);
		Assert.True(swap.buttons.activeSelf && swap.driver.activeSelf);

		swap.Camera();
		UnityHost.Frame();
		Assert.True(swap.Camera4.enabled && !swap.Camera3.enabled);
		swap.Camera();
		UnityHost.Frames(2);
		Assert.True(swap.Camera1.enabled && !swap.Camera4.enabled && !swap.driver.activeSelf);
		Assert.Equal(1f, PlayerPrefs.GetFloat("camera"));

		UnityHost.Collide(car.gameObject, UnityHost.Create("wall"), new Vector3(0, 0, 500), new Vector3(), Vector3.forward);
		UnityHost.Frames(2);
		Assert.True(car.wrecked && swap.spectatorcamera.enabled && swap.wreckedmessage.activeSelf);
		Assert.False(swap.buttons.activeSelf);
		UnityHost.Run(1f);
		Assert.False(swap.wreckedmessage.activeSelf);
		UnityHost.Run(1f);
		Assert.True(swap.wreckedmessage.activeSelf);
	}

	// CameraLookAt faces its target, shadowfollow keeps the shadow under the car with its heading, steeringfix
	// sets the car collection's rotation at the start, and spincube turns at turnSpeed degrees a second.
	[Fact]
	public void CameraAndObjectHelpersFollow()
	{
		CameraLookAt look = UnityHost.Fill(UnityHost.Make<CameraLookAt>("camera"));
		look.target.position = new Vector3(10, 0, 0);
		shadowfollow follow = UnityHost.Fill(UnityHost.Make<shadowfollow>("shadowfollow"));
		follow.transform.localPosition = new Vector3(0, 0, 2);
		follow.objecttofollow.localPosition = new Vector3(3, 1, 8);
		follow.objecttofollow.localEulerAngles = new Vector3(0, 30, 0);
		follow.shadow.localPosition = new Vector3(0, 0.1f, 0);
		steeringfix fix = UnityHost.Fill(UnityHost.Make<steeringfix>("steeringfix"));
		fix.carcollectionposition.rotation = Quaternion.Euler(0, 90, 0);
		spincube cube = UnityHost.Make<spincube>("cube");
		UnityHost.Run(1f);
		Near(Vector3.right, look.transform.forward);
		Near(new Vector3(3, 0.1f, 8 - 6 * 0.02f), follow.shadow.position);
		Assert.Equal(30f, follow.shadow.localEulerAngles.y, 2);
		Near(Vector3.right, fix.carcollection.forward);
		Assert.Equal(260f, cube.transform.localEulerAngles.y, 1);
	}

	// dustscript fades the corner dust with the Velrotia car's sideways slide and the straight dust with its speed
	// in mph.
	[Fact]
	public void DustFadesWithCarSlideAndSpeed()
	{
		CarControllerVelrotia car = UnityHost.Make<CarControllerVelrotia>("car");
		Rigidbody body = UnityHost.Add<Rigidbody>(car.gameObject);
		body.mass = 1000;
		UnityHost.Fill(car, car.transform);
		car.wheelCollider.grounded = true;
		car.wheelCollider.hit = new WheelHit { sidewaysSlip = -0.2f };
		dustscript corner = Dust(car, true);
		dustscript straight = Dust(car, false);
		body.velocity = new Vector3(0, 0, 10);
		UnityHost.Frames(2);
		Assert.Equal(0.6f, corner.GetComponent<Renderer>().material.color.a, 3);
		Assert.Equal(0.2f, corner.slideSpeed, 3);
		Assert.Equal(10 * 2.237f / 25, straight.GetComponent<Renderer>().material.color.a, 3);
	}

	static dustscript Dust(CarControllerVelrotia car, bool corner)
	{
		dustscript dust = UnityHost.Make<dustscript>("dust");
		UnityHost.Add<Renderer>(dust.gameObject).sharedMaterial = new Material("dust");
		dust.humancar = car.gameObject;
		dust.wheelCollider = car.wheelCollider;
		dust.cornerdirt = corner;
		dust.straightdirt = !corner;
		return dust;
	}

	// Each water spray stops while its trigger stays on the "ground" (not on other ground) and starts again on leaving.
	[Fact]
	public void WaterSpraysStopOnGround()
	{
		GameObject ground = Collided<Collider>("ground").gameObject;
		GameObject[] wheels = { Spray<WaterSprayOnOff>(""), Spray<WaterSprayOnOff1>("1"), Spray<WaterSprayOnOff2>("2"), Spray<WaterSprayOnOff3>("3") };
		UnityHost.TriggerEnter(wheels[0], Collided<Collider>("grass").gameObject);
		UnityHost.Frames(2);
		Assert.True(GameObject.Find("spray").GetComponent<ParticleEmitter>().emit);
		foreach (GameObject wheel in wheels)
			UnityHost.TriggerEnter(wheel, ground);
		UnityHost.Frames(2);
		foreach (string n in new[] { "", "1", "2", "3" })
			Assert.False(GameObject.Find("spray" + n).GetComponent<ParticleEmitter>().emit);
		foreach (GameObject wheel in wheels)
			UnityHost.TriggerExit(wheel, ground);
		UnityHost.Frames(2);
		foreach (string n in new[] { "", "1", "2", "3" })
			Assert.True(GameObject.Find("spray" + n).GetComponent<ParticleEmitter>().emit);
	}

	static GameObject Spray<T>(string n) where T : Component
	{
		UnityHost.Add<ParticleEmitter>(UnityHost.Create("spray" + n)).emit = true;
		return Collided<T>("wheel" + n).gameObject;
	}

	// A level-1 LODer shows its renderer inside the nested LOD1-LOD5 zones and hides it on leaving the LOD1 zone.
	[Fact]
	public void LoderShowsInsideItsZone()
	{
		LODer lod = Collided<LODer>("tree");
		Renderer rend = UnityHost.Add<Renderer>(lod.gameObject);
		lod.level1 = true;
		UnityHost.Frame();
		Assert.False(rend.enabled);
		GameObject[] zones = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			zones[i] = Collided<Collider>("LOD" + (i + 1)).gameObject;
			UnityHost.TriggerEnter(lod.gameObject, zones[i]);
		}
		UnityHost.Frames(2);
		Assert.True(rend.enabled);
		UnityHost.TriggerExit(lod.gameObject, zones[0]);
		UnityHost.Frames(2);
		Assert.False(rend.enabled);
	}

	// carcrashes plays the crash sound for a hit harder than 2 only; TireToWheel puts the wheel model on the
	// ground hit at the steer angle, smokes while the tyre slips past its grip and drops the wheel in the air.
	[Fact]
	public void CrashSoundAndTyreOnGround()
	{
		carcrashes crash = UnityHost.Fill(UnityHost.Make<carcrashes>("car"));
		GameObject other = UnityHost.Create("other");
		TireToWheel tire = UnityHost.Fill(UnityHost.Make<TireToWheel>("wheelmodel"));
		WheelCollider wheel = tire.wheelCollider;
		ParticleSystem smoke = UnityHost.Add<ParticleSystem>(wheel.gameObject);
		wheel.forwardFriction = new WheelFrictionCurve { extremumSlip = 0.4f };
		wheel.sidewaysFriction = new WheelFrictionCurve { extremumSlip = 0.2f };
		wheel.transform.position = new Vector3(0, 1, 0);
		wheel.suspensionDistance = 0.3f;
		wheel.steerAngle = 15;
		wheel.grounded = true;
		wheel.hit = new WheelHit { point = new Vector3(0, 0.6f, 0), sidewaysSlip = 0.3f };
		UnityHost.Collide(crash.gameObject, other, new Vector3(1.5f, 0, 0), new Vector3(), Vector3.up);
		UnityHost.Frame();
		Assert.False(crash.audio2.isPlaying);
		Assert.Equal(100f, smoke.emissionRate);
		Assert.True(smoke.enableEmission);
		Near(new Vector3(0, 0.1f, 0), tire.transform.localPosition);
		Assert.Equal(15f, tire.transform.localEulerAngles.y, 2);
		Assert.Equal(90f, tire.transform.localEulerAngles.z, 2);

		UnityHost.Collide(crash.gameObject, other, new Vector3(0, 0, 3), new Vector3(), Vector3.up);
		wheel.hit = new WheelHit { point = new Vector3(0, 0.6f, 0), sidewaysSlip = 0.1f };
		UnityHost.Frame();
		Assert.True(crash.audio2.isPlaying);
		Assert.False(smoke.enableEmission);
		wheel.hit = new WheelHit { point = new Vector3(0, 0.6f, 0), forwardSlip = -0.5f };
		UnityHost.Frame();
		Assert.True(smoke.enableEmission);
		wheel.grounded = false;
		UnityHost.Frame();
		Assert.False(smoke.enableEmission);
		Assert.Equal(0.1f - 0.4f * 0.05f, tire.transform.localPosition.y, 4);
	}

	// ReverseNormals turns the mesh inside out at the start: normals negated, each triangle's winding swapped.
	[Fact]
	public void ReverseNormalsFlipsMesh()
	{
		Mesh mesh = new Mesh();
		mesh.normals = new[] { Vector3.up, Vector3.right };
		mesh.subMeshes.Add(new[] { 0, 1, 2, 3, 4, 5 });
		mesh.subMeshes.Add(new[] { 2, 1, 0 });
		MeshFilter filter = UnityHost.Make<MeshFilter>("dome");
		filter.mesh = mesh;
		UnityHost.Add<ReverseNormals>(filter.gameObject);
		UnityHost.Frame();
		Near(-Vector3.up, mesh.normals[0]);
		Near(-Vector3.right, mesh.normals[1]);
		Assert.Equal(new[] { 1, 0, 2, 4, 3, 5 }, mesh.GetTriangles(0));
		Assert.Equal(new[] { 1, 2, 0 }, mesh.GetTriangles(1));
	}

	// Touches that begin on GUIShoot4 fire bullets forward, three to a magazine, then the gun reloads and fires again,
	// also on a frame that runs no physics step.
	[Fact]
	public void ShipFiresThreeThenReloads()
	{
		UnityHost.Make<GUITexture>("GUIShoot4").screenRect = new Rect(0, 0, 100, 100);
		MobileShip4 ship = UnityHost.Make<MobileShip4>("ship");
		ship.bullet = UnityHost.Prefab("bullet");
		UnityHost.Add<Rigidbody>(ship.bullet);
		UnityHost.Fill(ship).reloadbool = true;
		UnityHost.Run(0.2f);
		Tap(500);
		Assert.Equal(0, Bullets());
		Tap(50);
		Assert.Equal(1, Bullets());
		Near(new Vector3(0, 0, 20), GameObject.Find("bullet(Clone)").GetComponent<Rigidbody>().velocity);
		Assert.False(ship.loadbullet1.activeSelf);
		Tap(50);
		Tap(50);
		Assert.Equal(3, Bullets());
		Assert.False(ship.loadbullet3.activeSelf);
		Assert.True(ship.nobullets.enabled);
		Tap(50);
		Assert.Equal(3, Bullets());
		UnityHost.Run(5f);
		Assert.True(ship.loadbullet1.activeSelf && ship.loadbullet2.activeSelf && ship.loadbullet3.activeSelf);
		Assert.False(ship.nobullets.enabled);
		Tap(50);
		Assert.Equal(4, Bullets());
		Tap(50, 0.01f);
		Assert.Equal(5, Bullets());
	}

	// A touch begun at (x, x) for one frame of dt seconds, then 0.2 s for the gun to be ready again.
	static void Tap(float x, float dt = 0.02f)
	{
		Input.touchList = new[] { new Touch(x, x, TouchPhase.Began) };
		UnityHost.Frame(dt);
		Input.touchList = new Touch[0];
		UnityHost.Run(0.2f);
	}

	static int Bullets() { return Loop.Objects().FindAll(go => go.name == "bullet(Clone)").Count; }
}
