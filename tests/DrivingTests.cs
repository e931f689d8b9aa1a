/*
 * Checks the truck-level driving, camera, pause, traffic and sensor scripts. Each test builds a
 * small scene, feeds it axes, keys, clicks and contacts, and reads back wheel values, active
 * flags, time scale, loaded scene and shown ads. Builders fill the shared fields: TruckScene fills
 * controls, garbage and wheel; DriveScene fills drive, front and rear; VehicleScene fills
 * vehicles; HingeScene fills caster and, through Hud, hud. A test must call its builder before
 * reading those fields. Wheel values come from VehicleControl, whose FixedUpdate turns MainSpeed,
 * MainSteer and MainHandBrake into motor torque, steer angle and brake torque.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	/// <summary>
	/// Placement name expected in MoPubAds.shown when an interstitial is shown at game over.
	/// </summary>
	const string Interstitial = "interstitial_on_gameplay_end@game_over";
	TruckControls controls;
	TruckControlsGarbage garbage;
	WheelCollider wheel, front, rear;
	DriveScript drive;
	VehicleManager vehicles;
	MyRayCaster caster;
	Camera hud;

	/// <summary>
	/// A box at a world position with a tag and a collider, for rays, clicks and contacts to hit.
	/// </summary>
	static GameObject Box(string name, Vector3 at, string tag = "Untagged")
	{
		var box = new GameObject(name);
		box.transform.position = at;
		box.tag = tag;
		box.AddComponent<BoxCollider>();
		return box;
	}

	/// <summary>
	/// Active-self flags in argument order, so one assertion can compare a whole set of objects.
	/// </summary>
	static bool[] Shown(params GameObject[] objects)
	{
		return objects.Select(o => o.activeSelf).ToArray();
	}

	/// <summary>
	/// Passes when t faces the point within about 2.6 degrees, since 0.999 is the cosine of roughly
	/// that angle.
	/// </summary>
	static void Aims(Transform t, Vector3 at)
	{
		Assert.True(Vector3.Dot(t.forward, (at - t.position).normalized) > 0.999f);
	}

	/// <summary>
	/// Runs half a second and reports whether c's object moved. At hoMove's default speed of 5, a
	/// free car covers about 2.5 units in that time.
	/// </summary>
	static bool Moves(Component c)
	{
		Vector3 from = c.transform.position;
		Engine.Run(0.5f);
		return c.transform.position != from;
	}

	/// <summary>
	/// Sets the editor platform and an orthographic HUD camera at z -10 tagged HUDCamera; tests
	/// pass it to Click to aim at buttons.
	/// </summary>
	void Hud()
	{
		Application.platform = RuntimePlatform.WindowsEditor;
		hud = Add<Camera>("HUDCamera");
		hud.tag = "HUDCamera";
		hud.orthographic = true;
		hud.transform.position = new Vector3(0f, 0f, -10f);
	}

	/// <summary>
	/// Gives the object a collider, a sprite and a DialogButton with MultiresPosition off.
	/// </summary>
	static GameObject Button(GameObject button)
	{
		button.AddComponent<BoxCollider>();
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<DialogButton>().MultiresPosition = false;
		return button;
	}

	/// <summary>
	/// A VehicleControl truck tagged SnowTruck with one wheel, plus TruckControls and
	/// TruckControlsGarbage whose TAg names the same tag.
	/// </summary>
	void TruckScene()
	{
		Play("TruckScene", () =>
		{
			var truck = Add<VehicleControl>("Truck");
			truck.tag = "SnowTruck";
			wheel = Add<WheelCollider>("Wheel", truck.gameObject);
			controls = Add<TruckControls>("Controls");
			controls.TAg = "SnowTruck";
			garbage = controls.gameObject.AddComponent<TruckControlsGarbage>();
			garbage.TAg = "SnowTruck";
		});
		Engine.Frame();
	}

	/// <summary>
	/// Runs one frame so that VehicleControl's FixedUpdate writes the wheel, then checks motor
	/// torque, brake torque and steer angle to three decimals.
	/// </summary>
	void Wheel(float motor, float brake, float steer)
	{
		Engine.Frame();
		Assert.Equal(motor, wheel.motorTorque, 3);
		Assert.Equal(brake, wheel.brakeTorque, 3);
		Assert.Equal(steer, wheel.steerAngle, 3);
	}

	[Fact]
	public void TruckControlsAccelerateSteerBrakeAndReverseTheWheels()
	{
		TruckScene();

		// With VehicleControl's limits, an input of 1 gives 1 × 400 = 400 torque, and a steer of
		// -0.5 gives -0.5 × 30 = -15 degrees.
		controls.CarAccelForward(1f);
		controls.CarSteer(-0.5f);
		Wheel(400f, 0f, -15f);
		// With the hand brake on, VehicleControl sets motor torque to 0 and brake torque to
		// handBrakeTorque 2000, leaving steer at -15.
		controls.CarHandBrake(true);
		Wheel(0f, 2000f, -15f);
		controls.CarHandBrake(false);
		// Once the brake is off, reverse -1 gives -1 × 400 = -400 torque.
		controls.CarAccelBack(-1f);
		Wheel(-400f, 0f, -15f);
		NoErrors();
	}

	[Fact]
	public void GarbageTruckForwardReleasesTheHandBrakeButReverseDoesNot()
	{
		TruckScene();

		// Reverse leaves the brake on, so the wheel still shows 0 torque and 2000 brake. Forward
		// clears the brake and drives at 400. Steer stays 0 because it was never set.
		garbage.CarHandBrake(true);
		garbage.CarAccelBack(-1f);
		Wheel(0f, 2000f, 0f);
		garbage.CarAccelForward(1f);
		Wheel(400f, 0f, 0f);
	}

	/// <summary>
	/// A DriveScript truck of mass 5000 with one front steering wheel and one rear power wheel. It
	/// also has an inactive tail-light child and a front wheel mesh. The platform is set before
	/// play.
	/// </summary>
	void DriveScene(RuntimePlatform platform)
	{
		Application.platform = platform;
		Play("TruckScene", () =>
		{
			drive = Add<DriveScript>("Truck");
			GameObject go = drive.gameObject;
			go.AddComponent<Rigidbody>().mass = 5000f;
			go.AddComponent<AudioSource>();
			go.AddComponent<BoxCollider>();
			drive.tailLights = Child("TailLights", go, false);
			front = Add<WheelCollider>("FrontWheel", go);
			rear = Add<WheelCollider>("RearWheel", go);
			drive.frontWheels = new[] { front.transform };
			drive.powerWheels = new[] { rear.transform };
			drive.wheels = new[] { front.transform, rear.transform };
			drive.visibleWheels = new Transform[0];
			drive.visibleFrontWheels = new[] { Child("FrontMesh", go).transform };
			drive.Main2dCamera = Add<AudioSource>("Main2dCamera").gameObject.AddComponent<Camera>();
		});
	}

	[Fact]
	public void DriveScriptInTheEditorDrivesBrakesSoundsAndCrashes()
	{
		PlayerPrefs.SetInt("Truck", 2);
		DriveScene(RuntimePlatform.WindowsEditor);
		// A rear wheel at 100 rpm, full throttle and -0.4 steer are expected to give 40 torque and
		// -10 steer. The front mesh should turn to 350, which is -10 wrapped into 0 to 360, and
		// engine pitch should be 1.5.
		rear.rpm = 100f;
		Input.SetAxis("Vertical", 1f);
		Input.SetAxis("Horizontal", -0.4f);
		Engine.Frame();

		Assert.Equal(40f, rear.motorTorque, 3);
		Assert.Equal(-10f, front.steerAngle, 3);
		Assert.Equal(350f, drive.visibleFrontWheels[0].localEulerAngles.y, 2);
		Assert.Equal(1.5f, drive.GetComponent<AudioSource>().pitch, 3);
		// Space brakes with 125 on the front wheel and 250 on the rear, and keeps the tail lights
		// on until it is released.
		Input.PressKey(KeyCode.Space);
		Engine.Frame();
		Assert.True(drive.tailLights.activeSelf);
		Assert.Equal(125f, front.brakeTorque, 3);
		Assert.Equal(250f, rear.brakeTorque, 3);
		Input.ReleaseKey(KeyCode.Space);
		Engine.Frame();
		Assert.False(drive.tailLights.activeSelf);

		// Hitting an object tagged buildings vibrates once, and the levelComplete message makes
		// the body kinematic.
		Engine.Contact("OnCollisionEnter", drive.gameObject, Box("House", Vector3.zero, "buildings"));
		Assert.Equal(1, Handheld.vibrations);
		drive.SendMessage("levelComplete", drive.gameObject);
		Assert.True(drive.GetComponent<Rigidbody>().isKinematic);
		NoErrors();
	}

	[Fact]
	public void OnThePhoneTheKeyboardIsIgnoredAndTheAcceleratorDrives()
	{
		// On Android the Vertical axis and Space are expected to have no effect. Torque comes from
		// accelerator and engineStart, giving 30 with both at 1, and the tail lights stay off.
		DriveScene(RuntimePlatform.Android);
		drive.accelerator = 1f;
		drive.engineStart = 1f;
		Input.SetAxis("Vertical", -1f);
		Input.PressKey(KeyCode.Space);
		Engine.Frame();

		Assert.Equal(30f, rear.motorTorque, 3);
		Assert.False(drive.tailLights.activeSelf);
	}

	[Fact]
	public void SteerAnglePlaysTheClipOfItsSide()
	{
		BikeAnimationController bike = null;
		Play("TruckScene", () =>
		{
			bike = Add<BikeAnimationController>("Bike");
			bike.animationComponent = bike.gameObject.AddComponent<Animation>();
		});
		Engine.Frame();

		// A steer of +10 out of 30 enables DriveRight but not DriveLeft; -10 enables DriveLeft.
		bike.animateSteer(10f, 30f);
		Assert.True(bike.animationComponent["DriveRight"].enabled && !bike.animationComponent["DriveLeft"].enabled);
		bike.animateSteer(-10f, 30f);
		Assert.True(bike.animationComponent["DriveLeft"].enabled);
		NoErrors();
	}

	[Fact]
	public void TruckSoundLoadingTyresCrashAndSpeedCheckPoint()
	{
		Rigidbody truck = null;
		CarLoadingAnimation loading = null;
		TyreRotation tyres = null;
		GameObject go = null, checkPoint = null;
		// The truck starts at 10 units per second along z. After a frame the engine pitch should
		// be 1, the wheel should get enginePower 300 as motor torque, and the body should take the
		// given centre of mass.
		Play("TruckScene", () =>
		{
			truck = Add<Rigidbody>("Truck");
			go = truck.gameObject;
			truck.tag = "car";
			truck.velocity = new Vector3(0f, 0f, 10f);
			go.AddComponent<BoxCollider>();
			Add<TruckSound>("EngineSound", go).gameObject.AddComponent<AudioSource>();
			CrashSound crash = go.AddComponent<CrashSound>();
			crash.Main2dCamera = Add<AudioSource>("Main2dCamera").gameObject.AddComponent<Camera>();
			loading = go.AddComponent<CarLoadingAnimation>();
			loading.colliders = new[] { Add<WheelCollider>("Wheel", go).transform };
			loading.enginePower = 300f;
			loading.centerOfMass = new Vector3(0f, -1f, 0f);
			tyres = go.AddComponent<TyreRotation>();
			tyres.Ref_Tyre = Child("RefTyre", go);
			tyres.Ref_Tyre.transform.localEulerAngles = new Vector3(30f, 0f, 0f);
			tyres.TyreArray = new[] { Child("Tyre", go) };
			tyres.TyreArray[0].transform.localEulerAngles = new Vector3(0f, 20f, 0f);
			checkPoint = Box("CheckPoint", Vector3.zero);
			checkPoint.AddComponent<SpeedCheckPoints>();
		});
		Engine.Frame();

		Assert.Equal(1f, truck.GetComponentInChildren<TruckSound>().GetComponent<AudioSource>().pitch, 3);
		Assert.Equal(300f, truck.GetComponentInChildren<WheelCollider>().motorTorque);
		Assert.True(truck.centerOfMass == loading.centerOfMass);
		// Each tyre takes the reference tyre's x angle and keeps its own y, so 30 and 20 give (30,
		// 20, 0).
		Assert.True(tyres.TyreArray[0].transform.localEulerAngles == new Vector3(30f, 20f, 0f));
		tyres.Ref_Tyre.transform.localEulerAngles = new Vector3(120f, 0f, 0f);
		Engine.Frame();
		Engine.Frame();
		// At x 120, the same rotation reads back as different Euler angles, (60, 200, 180), so
		// this check compares up vectors instead.
		Assert.True(Vector3.Distance(tyres.TyreArray[0].transform.up, Quaternion.Euler(120f, 20f, 0f) * Vector3.up) < 0.01f);
		// Touching the checkpoint does not vibrate; the barrier tagged Hardle does, once.
		Engine.Contact("OnCollisionEnter", go, checkPoint);
		Engine.Contact("OnCollisionEnter", go, Box("Barrier", Vector3.zero, "Hardle"));
		Assert.Equal(1, Handheld.vibrations);
		// Staying inside the checkpoint sets the static SpeedIncreaser, and leaving clears it.
		Engine.Contact("OnTriggerStay", checkPoint, go);
		Assert.True(SpeedCheckPoints.SpeedIncreaser);
		Engine.Contact("OnTriggerExit", checkPoint, go);
		Assert.False(SpeedCheckPoints.SpeedIncreaser);
		NoErrors();
	}

	/// <summary>
	/// Registers MainMenu and builds a VehicleManager with three trucks, only the first of them
	/// active and rendered. That truck gets inactive CockpitCamera and SideCamera children, in that
	/// order. The scene also has an external camera, steering cameras, a Rotation steering object,
	/// a pause dialog and a UI canvas.
	/// </summary>
	void VehicleScene()
	{
		Scenes("MainMenu");
		Play("TruckScene", () =>
		{
			vehicles = Add<VehicleManager>("VehicleManager");
			vehicles.gameObject.AddComponent<AudioSource>();
			vehicles.Camera_External = new GameObject("ExternalCamera");
			vehicles.All_trucks = new[] { new GameObject("Truck1"), Inactive("Truck2"), Inactive("Truck3") };
			vehicles.All_trucks[0].AddComponent<Renderer>();
			Child("CockpitCamera", vehicles.All_trucks[0], false);
			Child("SideCamera", vehicles.All_trucks[0], false);
			vehicles.PauseDialogue = Inactive("PauseDialog");
			vehicles.SteeringCamm = Inactive("SteeringCamera");
			vehicles.RightSteer = new GameObject("RightSteer");
			vehicles.LeftSteer = new GameObject("LeftSteer");
			vehicles.SteeringObject = Add<Rotation>("Steering").gameObject;
			vehicles.SideMirror_Bg = Inactive("SideMirrorBg");
			vehicles.UICanvas = new GameObject("UICanvas");
		});
		Engine.Frame();
	}

	[Fact]
	public void CameraButtonsSwitchCockpitSideMirrorsAndCraneView()
	{
		VehicleScene();
		GameObject truck = vehicles.All_trucks[0], side = truck.transform.GetChild(1).gameObject;
		// Order: external camera, cockpit, steering camera, right steer, left steer.
		var views = new[] { vehicles.Camera_External, truck.transform.GetChild(0).gameObject, vehicles.SteeringCamm, vehicles.RightSteer, vehicles.LeftSteer };

		// CamSwitchBtn moves to the cockpit: cockpit and steering camera on, the rest off, and the
		// truck renderer hidden. The crane-activity change brings back the outside view.
		vehicles.CamSwitchBtn();
		Assert.Equal(new[] { false, true, true, false, false }, Shown(views));
		Assert.False(truck.GetComponent<Renderer>().enabled);
		vehicles.CameChangeOnCraneActivity();
		Assert.Equal(new[] { true, false, false, true, true }, Shown(views));
		Assert.True(truck.GetComponent<Renderer>().enabled);
		// The side-mirror switch toggles the side camera and its background together.
		vehicles.SwitchCam_SideMirrors();
		Assert.Equal(new[] { true, true }, Shown(side, vehicles.SideMirror_Bg));
		vehicles.SwitchCam_SideMirrors();
		Assert.Equal(new[] { false, false }, Shown(side, vehicles.SideMirror_Bg));
		NoErrors();
	}

	/// <summary>
	/// Three cameras with only the first active.
	/// </summary>
	static GameObject[] Cameras()
	{
		return new[] { new GameObject("Camera1"), Inactive("Camera2"), Inactive("Camera3") };
	}

	[Fact]
	public void CameraSwitchersStepThroughTheCamerasAndWrap()
	{
		CameraSwitcher switcher = null;
		CameraSwitcher1 switcher1 = null;
		Play("TruckScene", () =>
		{
			Hud();
			switcher = Button(new GameObject("CameraButton")).AddComponent<CameraSwitcher>();
			switcher.cameras = Cameras();
			switcher1 = Add<CameraSwitcher1>("CameraSwitcher1");
			switcher1.cameras = Cameras();
		});
		Engine.Frame();

		// The camera button box sits at the world origin, so a HUD click there presses it. One
		// press moves to the second camera, and two more wrap back to the first.
		Click(hud, Vector3.zero);
		Assert.Equal(new[] { false, true, false }, Shown(switcher.cameras));
		Click(hud, Vector3.zero);
		Click(hud, Vector3.zero);
		Assert.Equal(new[] { true, false, false }, Shown(switcher.cameras));
		// CameraSwitch steps through the cameras and wraps the same way without a click.
		switcher1.CameraSwitch();
		Assert.Equal(new[] { false, true, false }, Shown(switcher1.cameras));
		switcher1.CameraSwitch();
		switcher1.CameraSwitch();
		Assert.Equal(new[] { true, false, false }, Shown(switcher1.cameras));
		NoErrors();
	}

	[Fact]
	public void FollowAndLookAtScriptsAimAtTheirTargets()
	{
		SmoothFollowCSharp follow = null;
		Transform target = null, objective = null, path = null;
		GameObject paths = null;
		Component[] lookers = null;
		Play("TruckScene", () =>
		{
			target = new GameObject("CamTarget").transform;
			target.tag = "Garbage_Cam";
			target.position = new Vector3(10f, 0f, 10f);
			target.rotation = Quaternion.Euler(0f, 90f, 0f);
			objective = new GameObject("Objective").transform;
			objective.tag = "ObjectivePoint";
			objective.position = new Vector3(-5f, 0f, 5f);
			// LV starts inactive and is switched on only after the first frame. The arrow and the
			// ray camera are expected to face LoadingPath2.
			paths = Inactive("LV");
			new GameObject("LoadingPath1").transform.position = new Vector3(0f, 0f, 5f);
			path = new GameObject("LoadingPath2").transform;
			path.position = new Vector3(5f, 0f, -5f);
			follow = Add<SmoothFollowCSharp>("MainCamera");
			var rotation = Add<CameraRotation>("RotatingCamera");
			rotation.cameraTarget = target;
			var rayTest = Add<RayCastTest>("RayCamera");
			rayTest.cameraTarget = path;
			lookers = new Component[] { follow, rotation, rayTest, Add<LookAtScript>("LookAt"), Add<Arrow>("Arrow") };
		});
		Engine.Frame();
		paths.SetActive(true);
		// After 5 s the follow camera should settle at x 4, z 10. The target at (10, 0, 10) faces
		// +x, so that point is 6 units behind it.
		Engine.Run(5f);

		Assert.Equal(4f, follow.transform.position.x, 2);
		Assert.Equal(10f, follow.transform.position.z, 2);
		// Expected aim of each looker, in the same order as lookers.
		Vector3[] aims = { target.position, target.position, path.position, objective.position, path.position };
		for (int i = 0; i < 5; i++) Aims(lookers[i].transform, aims[i]);
		NoErrors();
	}

	[Fact]
	public void CameraTargetTurnsOverANamedSurfaceAndBackOffIt()
	{
		RotateCameraTarget rotate = null;
		Play("TruckScene", () =>
		{
			// The truck is 5 units above the Bridge box, and only that name is listed. Over the
			// bridge the camera target turns 90 degrees to face +x; over the Road it faces +z
			// again.
			Box("Bridge", Vector3.zero);
			Box("Road", new Vector3(10f, 0f, 0f));
			rotate = Add<RotateCameraTarget>("Truck");
			rotate.transform.position = new Vector3(0f, 5f, 0f);
			rotate.names = new[] { "Bridge" };
			rotate.tags = new string[0];
			rotate.cameraTarget = new GameObject("CameraTarget").transform;
			rotate.rotateAngle = 90f;
		});
		Engine.Run(0.1f);
		Aims(rotate.cameraTarget, Vector3.right);
		rotate.transform.position = new Vector3(10f, 5f, 0f);
		Engine.Frame();
		Aims(rotate.cameraTarget, Vector3.forward);
		NoErrors();
	}

	[Fact]
	public void PauseStopsTimeAndHidesControlsAndResumeRestoresThem()
	{
		VehicleScene();
		Rotation steering = vehicles.SteeringObject.GetComponent<Rotation>();

		// Pause sets time scale 0, shows the dialog, hides the canvas and disables steering.
		// Resume undoes each of these.
		vehicles.PauseBtn();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new[] { true, false }, Shown(vehicles.PauseDialogue, vehicles.UICanvas));
		Assert.False(steering.enabled);
		vehicles.ResumeBtn();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { false, true }, Shown(vehicles.PauseDialogue, vehicles.UICanvas));
		Assert.True(steering.enabled);
		NoErrors();
	}

	[Fact]
	public void RestartFromPauseReloadsTheLevelAfterAnInterstitial()
	{
		VehicleScene();
		VehicleManager old = vehicles;
		vehicles.PauseBtn();

		// Restarting from pause reloads the scene, so a new VehicleManager exists after a frame.
		// Time is back at 1 and exactly one interstitial has been shown.
		vehicles.PauseBtn_To_Restart();
		Engine.Frame();

		Assert.NotSame(old, vehicles);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { Interstitial }, MoPubAds.shown);
		NoErrors();
	}

	/// <summary>
	/// Going home from pause loads MainMenu. With showAds 0 one interstitial is shown; with 1,
	/// none.
	/// </summary>
	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 0)]
	public void HomeFromPauseShowsAnInterstitialUnlessAdsWereRemoved(int adsRemoved, int ads)
	{
		PlayerPrefs.SetInt("showAds", adsRemoved);
		VehicleScene();
		vehicles.PauseBtn();

		vehicles.PauseBtn_To_Home();
		Engine.Frame();

		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(ads, MoPubAds.shown.Count(s => s == Interstitial));
		NoErrors();
	}

	[Fact]
	public void PauseScriptHidesTheDrivingButtonsAndResumeShowsThemAll()
	{
		// The button names double as PauseScipt field names, and reflection fills each field with
		// an object of that name. GetField returns null for a name with no matching public field,
		// so SetValue would then throw.
		string[] names = { "Race", "Break", "Slide", "Water", "CameraBtn", "helpBtn" };
		PauseScipt pause = null;
		Rotation steering = null;
		Play("GarbageScene", () =>
		{
			pause = Add<PauseScipt>("Pause");
			pause.pauseDialouge = Inactive("PauseDialog");
			foreach (string name in names) typeof(PauseScipt).GetField(name).SetValue(pause, new GameObject(name));
			steering = Add<Rotation>("Steering");
		});
		Engine.Frame();
		GameObject[] buttons = names.Select(GameObject.Find).ToArray();

		// Pausing stops time, shows the dialog, hides all six buttons and disables steering.
		// Resuming reverses each of these.
		pause.PauseButtonAction();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pause.pauseDialouge.activeSelf);
		Assert.DoesNotContain(true, Shown(buttons));
		Assert.False(steering.enabled);
		pause.ResumeGame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pause.pauseDialouge.activeSelf);
		Assert.DoesNotContain(false, Shown(buttons));
		Assert.True(steering.enabled);
		NoErrors();
	}

	[Fact]
	public void PauseDialogResumesAndGoesHomeWithoutAdsOnceRemoved()
	{
		// With showAds 1 and the banner hidden, going home should show the banner again and no
		// interstitial.
		PlayerPrefs.SetInt("showAds", 1);
		MoPubAds.bannerHidden = true;
		PauseDialouge pause = null;
		Scenes("MainMenu");
		Play("TruckScene", () =>
		{
			pause = Add<PauseDialouge>("Pause");
			pause.PauseDialogue = Inactive("PauseDialog");
		});
		Engine.Frame();

		pause.Pause();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pause.PauseDialogue.activeSelf);
		pause.resumeButtonAction();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pause.PauseDialogue.activeSelf);
		pause.Pause();
		pause.mainmeuButtonAction();
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(MoPubAds.bannerHidden);
		Assert.Empty(MoPubAds.shown);
		NoErrors();
	}

	/// <summary>
	/// The ray caster sits at height 50 and looks for a collider named Plane. A box named name is
	/// placed at x at the same height, next to an inactive hinge button that the HUD camera can
	/// click.
	/// </summary>
	void HingeScene(string name, float x)
	{
		Play("Construction", () =>
		{
			Hud();
			caster = Add<MyRayCaster>("RayCaster");
			caster.transform.position = new Vector3(0f, 50f, 0f);
			caster.colliderNameToBeHit = "Plane";
			Box(name, new Vector3(x, 50f, 0f));
			caster.HingeButton = Button(Inactive("HingeButton")).AddComponent<Animation>().gameObject;
			caster.attachHingeOnPlane = Add<AttachHingeJoint>("HingeAttacher");
			caster.attachHingeOnPlane.joint = Inactive("Hinge");
			caster.bodyToBeAttached = Add<Rigidbody>("Car");
			caster.bodyToBeAttached.isKinematic = true;
			caster.smoothFollow = Add<SmoothFollowCSharp>("MainCamera");
			new GameObject("CamTarget").tag = "Garbage_Cam";
			caster.camArrow = new GameObject("CamArrow");
			caster.arrow = new GameObject("Arrow");
			caster.arrow1 = new GameObject("Arrow1");
			caster.list = new GameObject("List");
			caster.camView = new GameObject("CamView").transform;
		});
		Engine.Frame();
	}

	[Fact]
	public void RayOnThePlaneShowsTheHingeButtonAndPressingItLifts()
	{
		// A Plane 1.5 units away shows the button after the first frame. Clicking it activates the
		// joint, frees the car and sets follow height 20 and distance 50. It also hides both
		// arrows and shows the cam arrow and the list.
		HingeScene("Plane", 1.5f);
		Assert.True(caster.HingeButton.activeSelf);

		Click(hud, caster.HingeButton.transform.position);

		Assert.True(caster.attachHingeOnPlane.joint.activeSelf);
		Assert.False(caster.bodyToBeAttached.isKinematic);
		Assert.Equal(20f, caster.smoothFollow.height);
		Assert.Equal(50f, caster.smoothFollow.distance);
		Assert.Equal(new[] { false, false, true, true }, Shown(caster.arrow, caster.arrow1, caster.camArrow, caster.list));
		// A second click leaves the re-shown arrow on.
		caster.arrow.SetActive(true);
		Click(hud, caster.HingeButton.transform.position);
		Assert.True(caster.arrow.activeSelf);
		NoErrors();
	}

	/// <summary>
	/// A Wall at the same distance, or a Plane 3.5 units away, keeps the button, the cam arrow and
	/// the list hidden.
	/// </summary>
	[Theory]
	[InlineData("Wall", 1.5f)]
	[InlineData("Plane", 3.5f)]
	public void HingeButtonStaysHiddenForAnotherOrFarCollider(string name, float x)
	{
		HingeScene(name, x);

		Assert.False(caster.HingeButton.activeSelf);
		Assert.Equal(new[] { false, false }, Shown(caster.camArrow, caster.list));
	}

	[Fact]
	public void TrafficCarStopsWhileTouchingTheSnowTruck()
	{
		hoMove car = null;
		GameObject snowTruck = null, other = null;
		Play("GarbageScene", () =>
		{
			car = Add<hoMove>("TrafficCar");
			car.gameObject.AddComponent<BoxCollider>();
			car.gameObject.AddComponent<TraficRay>();
			car.waypoints = new[] { new GameObject("Waypoint").transform };
			car.waypoints[0].position = new Vector3(0f, 0f, 100f);
			snowTruck = Box("SnowTruck", new Vector3(50f, 0f, 0f), "SnowTruck");
			other = Box("Bus", new Vector3(-50f, 0f, 0f));
		});
		Engine.Frame();

		// Contact with the bus does not stop the car. Touching the SnowTruck-tagged box stops it
		// until that contact ends.
		Engine.Contact("OnCollisionEnter", car.gameObject, other);
		Assert.True(Moves(car));
		Engine.Contact("OnCollisionEnter", car.gameObject, snowTruck);
		Assert.False(Moves(car));
		Engine.Contact("OnCollisionExit", car.gameObject, snowTruck);
		Assert.True(Moves(car));
		NoErrors();
	}

	[Fact]
	public void TrainStartsAtItsCustomNodeWaitsOnANewPathLoopsAndHoldsAtAnOpenEnd()
	{
		TrainWayPointFollow train = null, plain = null;
		PathWay path = null;
		Play("TruckScene", () =>
		{
			path = Add<PathWay>("Path");
			path.isCircular = true;
			// Node 0 lies far off at (20, 0, 0), and nodes 1 and 2 lie along z. The path starts
			// circular.
			Vector3[] nodes = { new Vector3(20f, 0f, 0f), new Vector3(0f, 0f, 5f), new Vector3(0f, 0f, 10f) };
			for (int i = 0; i < nodes.Length; i++) Child("Node" + i, path.gameObject).transform.position = nodes[i];
			train = Add<TrainWayPointFollow>("Train");
			train.path = path;
			train.objectToMoveTowards = path.transform.GetChild(1);
			train.isCustomStart = true;
			train.speed = 60f;
			train.turnSpeed = 60f;
			// plain begins 1 unit from node 0, heading for it. Within one frame it should move on
			// to index 1, as should the custom-start train aimed at node 1.
			plain = Add<TrainWayPointFollow>("PlainTrain");
			plain.transform.position = new Vector3(20f, 0f, -1f);
			plain.path = path;
			plain.objectToMoveTowards = path.transform.GetChild(0);
			plain.speed = 60f;
			plain.turnSpeed = 60f;
		});
		Engine.Frame();
		Assert.Equal(1, train.currentNodeIndex);
		Assert.Equal(1, plain.currentNodeIndex);

		// A new path halts the train until a start node is set. Started from node 1, it then heads
		// for node 0.
		train.setNewPath(path);
		Assert.False(Moves(train));
		train.setCustomStartNode(path.nodes[1].gameObject);
		Engine.Run(0.1f);
		Assert.Equal(0, train.currentNodeIndex);
		Assert.Same(path.nodes[0], train.objectToMoveTowards);

		// With the path open and the train already on the last node, it holds at index 2.
		path.isCircular = false;
		train.transform.position = path.nodes[2].position;
		train.setCustomStartNode(path.nodes[2].gameObject);
		Engine.Frame();
		Assert.Equal(2, train.currentNodeIndex);
		NoErrors();
	}

	/// <summary>
	/// Puts a T at x with a tagged box 4 units ahead along +z. The test gives each sensor its own
	/// x, 10 apart, so one sensor's box does not sit in front of another.
	/// </summary>
	static T Sensor<T>(float x, string tag) where T : Component
	{
		T sensor = Add<T>(typeof(T).Name);
		sensor.transform.position = new Vector3(x, 0f, 0f);
		Box("Ahead" + x, new Vector3(x, 0f, 4f), tag);
		return sensor;
	}

	[Fact]
	public void RaysFindTaggedObjectsAndTheAgentGetsItsDestination()
	{
		string logs = "";
		// Collects log messages so that the planer's hit report can be checked.
		Application.logMessageReceived += (m, st, t) => logs += m + "\n";
		CheckForTrafficCollision ahead = null;
		RayCast rayCast = null;
		TrafficCollision traffic = null;
		TraficRay trafic = null, untagged = null;
		Animator player = null;
		Nav_Mov nav = null;
		Play("TruckScene", () =>
		{
			ahead = Sensor<CheckForTrafficCollision>(0f, "Untagged");
			rayCast = Sensor<RayCast>(10f, "trali");
			traffic = Sensor<TrafficCollision>(20f, "ObjectivePoint");
			trafic = Sensor<TraficRay>(30f, "SnowTruck");
			untagged = Sensor<TraficRay>(40f, "Untagged");
			// PlainerDetection sits 5 units above the box at x 40, and its log names Ahead40.
			Add<PlainerDetection>("Planer").transform.position = new Vector3(40f, 5f, 4f);
			player = Add<Animator>("Player");
			nav = Add<Nav_Mov>("Agent");
			nav.gameObject.AddComponent<NavMeshAgent>();
			nav.Desti = new GameObject("Destination").transform;
			nav.Desti.position = new Vector3(5f, 0f, 5f);
		});
		Engine.Frame();

		// Of the sensors, only the untagged TraficRay is expected to find nothing; the others see
		// their tagged boxes.
		Assert.True(ahead.rayHitting);
		Assert.True(rayCast.CheckRaycasting());
		Assert.True(trafic.CheckRaycasting());
		Assert.False(untagged.CheckRaycasting());
		Assert.Contains("Hit object: Ahead40", logs);
		Assert.True(nav.GetComponent<NavMeshAgent>().destination == nav.Desti.position);
		// TrafficCollision sees the ObjectivePoint box and disables the Player animator. After the
		// repeating check is cancelled, the animator is back on within 4.1 s.
		Assert.True(traffic.CheckRaycasting());
		Assert.False(player.enabled);
		rayCast.CancelInvokeRepeating();
		Engine.Run(4.1f);
		Assert.True(player.enabled);
		NoErrors();
	}
}
