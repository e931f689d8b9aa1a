/*
 * Drives the construction-level crane, cargo and dump scripts with simulated touches, mouse drags,
 * contacts and button presses, then checks the transforms, flags and scene changes they leave.
 * Each test builds its objects inside a Play callback and then lets the engine run single frames
 * or whole seconds. Builders fill shared fields that later assertions read: CraneCamera fills cam
 * for Finger and Drag, MobileCrane fills boom, arm and turret, CargoScene fills cargo, part, hinge
 * and holder, and Level fills truck, crane and the control objects. A builder must run before any
 * helper that reads its fields.
 */
using System;
using UnityEngine;
using Xunit;

public class CraneTests : GameTest
{
	/// <summary>
	/// Orthographic camera from CraneCamera. Finger and Drag project world points through it, so it
	/// must exist before either is called.
	/// </summary>
	Camera cam;
	/// <summary>
	/// Boom, arm and turret of the mobile crane. MobileCrane sets them and the drag tests read them
	/// afterwards.
	/// </summary>
	Transform boom, arm, turret;
	HingeJoint hinge;
	/// <summary>
	/// Set by CargoScene or Level and null until one of them has run in the current test.
	/// </summary>
	GameObject cargo, part, truck, crane, craneControls, mainCam, drive, dumpArrow;
	JointHolder holder;

	/// <summary>
	/// Makes a named object under parent at local x. Passing active false leaves it inactive from
	/// the start, for objects the scripts are expected to switch on.
	/// </summary>
	static GameObject Go(string name, GameObject parent = null, float x = 0f, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, 0f, 0f);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Go plus a tag and a BoxCollider, for scripts that react to what they touch by tag or hit by
	/// collider.
	/// </summary>
	static GameObject Box(string name, string tag = "Untagged", GameObject parent = null, float x = 0f, bool active = true)
	{
		GameObject go = Go(name, parent, x, active);
		go.tag = tag;
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// The camera is orthographic and sits at z -10, so a world point on the z 0 plane maps to the
	/// screen without perspective. A finger placed at world (x, y) therefore lands on objects at
	/// that x and y.
	/// </summary>
	void CraneCamera()
	{
		cam = Add<Camera>("CraneCamera");
		cam.orthographic = true;
		cam.transform.position = new Vector3(0f, 0f, -10f);
	}

	/// <summary>
	/// Builds a touch whose screen position is the world point (x, y, 0) as seen through cam.
	/// fingerId keeps one finger apart from another across frames.
	/// </summary>
	Touch Finger(int id, float x, float y, TouchPhase phase)
	{
		return new Touch { fingerId = id, position = cam.WorldToScreenPoint(new Vector3(x, y, 0f)), phase = phase };
	}

	[Fact]
	public void TouchDragsTheJoyStickToTurnTheCraneArmAndBaseAndTheScrollerKnob()
	{
		JoyStick stick = null;
		CraneMovement movement = null;
		Transform knob = null;
		Play("Construction", () =>
		{
			CraneCamera();
			stick = Box("JoyStick").AddComponent<JoyStick>();
			stick.cameraObject = cam.gameObject;
			stick.gameObject.AddComponent<AnimalController>().moveJoystickObject = stick.gameObject;
			movement = Add<CraneMovement>("Crane");
			movement.JoyStickk = stick.gameObject;
			movement.CraneArm = Go("Arm");
			movement.CraneBase = Go("Base");
			movement.CraneSound = Go("CraneSound");
			// The scroller parent sits at x 3. The knob collider is 4 units tall so that finger 2
			// stays on it while moving from y 0 to y 1.
			knob = Box("Knob", "Scroller", Go("Scroller", null, 3f)).transform;
			knob.GetComponent<BoxCollider>().size = new Vector3(1f, 4f, 1f);
			knob.gameObject.AddComponent<ScrollerDragScript>().cameraObject = cam.gameObject;
		});
		// Time is slowed before the drag, and the test expects it back at 1 afterwards.
		Time.timeScale = 0.4f;

		// Both fingers go down in one frame and move in the next. Finger 1 drags the stick from
		// the origin to (1, 1), and finger 2 drags the knob up by 1.
		Input.SetTouches(Finger(1, 0f, 0f, TouchPhase.Began), Finger(2, 3f, 0f, TouchPhase.Began));
		Engine.Frame();
		Input.SetTouches(Finger(1, 1f, 1f, TouchPhase.Moved), Finger(2, 3f, 1f, TouchPhase.Moved));
		Engine.Frame();
		// Holding both touches for half a second lets the crane turn. The base should end near 15
		// degrees, and the arm near 345, which is about -15 wrapped into 0 to 360.
		Engine.Run(0.5f);

		Assert.InRange(movement.CraneBase.transform.localEulerAngles.y, 14f, 16f);
		Assert.InRange(movement.CraneArm.transform.localEulerAngles.x, 344f, 346f);
		// The knob is expected at y 0.5 in its parent, half of the finger's 1-unit move.
		Assert.Equal(new Vector3(0f, 0.5f, 0f), knob.localPosition);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(movement.CraneSound.activeSelf);
		// Lifting finger 1 should return the stick to the origin at once, while the crane sound
		// stays on until the frame after.
		Input.SetTouches(Finger(1, 1f, 1f, TouchPhase.Ended));
		Engine.Frame();
		Assert.Equal(Vector3.zero, stick.transform.position);
		Engine.Frame();
		Assert.False(movement.CraneSound.activeSelf);
		NoErrors();
	}

	/// <summary>
	/// Builds a crane whose boom slides between -1 and 1 and whose arm and turret turn between 10
	/// and 50 degrees. Arm and turret start at 30, leaving room to move either way. The platform is
	/// set to the editor before play, and the tests then steer both sticks with the mouse.
	/// </summary>
	void MobileCrane()
	{
		Application.platform = RuntimePlatform.WindowsEditor;
		Play("Construction", () =>
		{
			CraneCamera();
			var manager = Add<MobileCraneControlsManager>("CraneControls");
			manager.baseJS = Stick("BaseStick", manager.gameObject);
			manager.baseJS.verticalMoveOnly = false;
			manager.inOUtJS = Stick("InOutStick", manager.gameObject);
			GameObject body = Go("MobileCrane");
			manager.craneInOut = body.AddComponent<CraneArmInOut>();
			// objectToBeTraslated is the boom under the crane body. Boom, arm and turret are kept
			// in fields for the assertions.
			manager.craneInOut.objectToBeTraslated = (boom = Go("Boom", body).transform).gameObject;
			manager.craneInOut.speedindex = 6f;
			manager.craneInOut.max = 1f;
			manager.craneInOut.min = -1f;
			manager.craneArmRotation = body.AddComponent<CraneArmRotation>();
			manager.craneArmRotation.objectToBeRotated = (arm = Go("Arm", body).transform).gameObject;
			manager.baseRotation = body.AddComponent<CraneBaseRotation>();
			manager.baseRotation.objectToBeRotated = (turret = Go("Turret", body).transform).gameObject;
			arm.localEulerAngles = new Vector3(0f, 0f, 30f);
			turret.localEulerAngles = new Vector3(0f, 30f, 0f);
			manager.craneArmRotation.speedIndex = manager.baseRotation.speedIndex = 60f;
			manager.craneArmRotation.min = manager.baseRotation.min = 10f;
			manager.craneArmRotation.max = manager.baseRotation.max = 50f;
		});
	}

	/// <summary>
	/// A JoyStickOld with an inactive CraneSound child, so a test can see the sound object switched
	/// on while the stick is held.
	/// </summary>
	JoyStickOld Stick(string name, GameObject parent)
	{
		var stick = Add<JoyStickOld>(name, parent);
		stick.cameraObject = cam.gameObject;
		stick.CraneSound = Go("CraneSound", stick.gameObject, 0f, false);
		return stick;
	}

	[Fact]
	public void ASecondFingerLiftingLeavesTheHeldKnobWhereItIs()
	{
		JoyStickOld stick = null;
		Play("Construction", () =>
		{
			CraneCamera();
			stick = Stick("Stick", null);
			stick.gameObject.AddComponent<BoxCollider>();
		});
		Input.SetTouches(Finger(1, 0f, 0f, TouchPhase.Began));
		Engine.Frame();
		// Finger 1 holds the stick at y 1 while finger 2 touches down away from it at (3, 3).
		Input.SetTouches(Finger(1, 0f, 1f, TouchPhase.Moved), Finger(2, 3f, 3f, TouchPhase.Began));
		Engine.Frame();
		// Finger 2 lifts. The stick must ignore that end and stay where finger 1 holds it.
		Input.SetTouches(Finger(1, 0f, 1f, TouchPhase.Stationary), Finger(2, 3f, 3f, TouchPhase.Ended));
		Engine.Frame();

		Assert.Equal(1f, stick.transform.position.y, 3);
		Assert.True(stick.CraneSound.activeSelf);
		Input.SetTouches(Finger(1, 0f, 1f, TouchPhase.Ended));
		Engine.Frame();
		Assert.Equal(Vector3.zero, stick.transform.position);
		NoErrors();
	}

	/// <summary>
	/// Presses the mouse on the origin for one frame, then moves it to (by, by) and holds it there
	/// for the given seconds. The mouse stays pressed, and the caller is left to release it.
	/// </summary>
	void Drag(float by, float seconds)
	{
		Input.mousePosition = cam.WorldToScreenPoint(Vector3.zero);
		Input.PressMouse();
		Engine.Frame();
		Input.mousePosition = cam.WorldToScreenPoint(new Vector3(by, by, 0f));
		Engine.Run(seconds);
	}

	[Fact]
	public void MouseDragOnTheSticksMovesTheBoomArmAndTurretUntilReleased()
	{
		MobileCrane();

		Drag(1f, 0.2f);
		Assert.True(GameObject.Find("CraneSound").activeSelf);
		Input.ReleaseMouse();
		// The parts should have stopped 0.2 s after the release. This snapshot is compared with
		// the values 0.5 s later.
		Engine.Run(0.2f);
		Vector3 stopped = new Vector3(boom.localPosition.x, arm.localEulerAngles.z, turret.localEulerAngles.y);
		Engine.Run(0.5f);

		// Each part has moved from its start (boom 0, arm and turret 30) toward its upper limit.
		// The windows also accept a part that stopped short of that limit.
		Assert.InRange(stopped.x, 0.5f, 1.1f);
		Assert.InRange(stopped.y, 38f, 50f);
		Assert.InRange(stopped.z, 38f, 50f);
		Assert.Equal(stopped, new Vector3(boom.localPosition.x, arm.localEulerAngles.z, turret.localEulerAngles.y));
		NoErrors();
	}

	[Fact]
	public void CranePartsHeldAgainstTheirLimitsStopThere()
	{
		MobileCrane();

		// Three seconds of holding gives every part time to reach its maximum. The upper bounds of
		// 1.1 and 51 leave a small margin past max.
		Drag(1f, 3f);
		Assert.InRange(boom.localPosition.x, 1f, 1.1f);
		Assert.InRange(arm.localEulerAngles.z, 50f, 51f);
		Assert.InRange(turret.localEulerAngles.y, 50f, 51f);
		// The mouse is released for one frame so that the next Drag begins with a fresh press.
		Input.ReleaseMouse();
		Engine.Frame();
		// Dragging the other way drives each part down to its minimum: -1 for the boom and 10
		// degrees for arm and turret. The windows extend just below min.
		Drag(-1f, 3f);
		Assert.InRange(boom.localPosition.x, -1.1f, -1f);
		Assert.InRange(arm.localEulerAngles.z, 9f, 10f);
		Assert.InRange(turret.localEulerAngles.y, 9f, 10f);
		NoErrors();
	}

	[Fact]
	public void LevelStartSelectsTheLifterAndHandsControlsToTruckOrCrane()
	{
		CraneObjective_1 objective = null;
		CraneArmInOut diggerArm = null;
		CraneBaseRotation lifterBase = null;
		VehicleControl truck1 = null;
		HandleObjective handle = null;
		LoadingActivity loading = null;
		Play("Construction", () =>
		{
			// With isdiggerCrane false, the lifter is the crane chosen. After the first frame the
			// lifter, its base rotation and the crane controls should be on, and the digger, its
			// arm, the snow truck and the old controls off.
			objective = Add<CraneObjective_1>("CraneObjective");
			objective.isdiggerCrane = false;
			objective.snowTruck = Go("SnowTruck");
			objective.oldControls = Go("OldControls");
			objective.craneControls = Go("CraneControls", null, 0f, false);
			objective.digger = Go("Digger");
			objective.lifter = Go("Lifter", null, 0f, false);
			diggerArm = Add<CraneArmInOut>("Arm", objective.digger);
			diggerArm.objectToBeTraslated = diggerArm.gameObject;
			lifterBase = Add<CraneBaseRotation>("Base", objective.lifter);
			lifterBase.objectToBeRotated = lifterBase.gameObject;
			lifterBase.enabled = false;
			objective.rcs = Add<RotationControlScript>("Rotation");
			objective.rcs.digger = objective.digger;
			// The truck starts disabled and kinematic. HandleObjective with truck controls is
			// expected to enable it with the hand brake on, make both it and the log trailer
			// non-kinematic, and show the truck controls and camera.
			truck1 = Add<VehicleControl>("Truck1");
			truck1.enabled = false;
			truck1.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			Add<Rigidbody>("LogTruckTrailer1").isKinematic = true;
			handle = Add<HandleObjective>("Objective");
			handle.IsOffkinematic = true;
			handle.ControlsValue = HandleObjective.EnableControls.truck;
			handle.TruckControls_ = Inactive("TruckControls");
			handle.TruckCam = Inactive("TruckCam");
			handle.CraneControls_ = Go("HandleCraneControls");
			// LoadingActivity is expected to switch to its crane controls and show the crane's
			// inactive Cabin child. It should also hide the normal controls and the main camera.
			loading = Add<LoadingActivity>("Loading");
			loading.IsLoadingActivity = true;
			loading.CraneControls = Inactive("LoadingCraneControls");
			loading.NormalControls = Go("NormalControls");
			loading.MainCam = Go("MainCam");
			loading.Crane = Go("LoadingCrane");
			Child("Cabin", loading.Crane, false);
		});
		Engine.Frame();

		Assert.True(objective.lifter.activeSelf && lifterBase.enabled && objective.craneControls.activeSelf);
		Assert.False(objective.digger.activeSelf || diggerArm.enabled || objective.snowTruck.activeSelf || objective.oldControls.activeSelf);
		Assert.True(truck1.enabled && truck1.MainHandBrake && handle.TruckControls_.activeSelf && handle.TruckCam.activeSelf);
		Assert.False(truck1.GetComponent<Rigidbody>().isKinematic || GameObject.Find("LogTruckTrailer1").GetComponent<Rigidbody>().isKinematic || handle.CraneControls_.activeSelf);
		Assert.True(loading.CraneControls.activeSelf && loading.Crane.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(loading.NormalControls.activeSelf || loading.MainCam.activeSelf);
		// The digger is switched back on and its arm armed. After 0.6 s the arm should still be at
		// x 0, and the truck's hand brake should be released by then.
		objective.digger.SetActive(true);
		diggerArm.enable = diggerArm.inOut = true;
		diggerArm.max = 1f;
		Engine.Run(0.6f);
		Assert.False(truck1.MainHandBrake);
		Assert.Equal(0f, diggerArm.transform.localPosition.x);
		NoErrors();
	}

	/// <summary>
	/// Builds the hook and container shared by the cargo tests, then runs more to add the level's
	/// own objects. After one frame it touches the hook to the container. The hook's
	/// CraneCollisionPoint is given the container tag and an inactive Hinge that holds the
	/// HingeJoint. GameOver is registered so that a finished level has a scene to load.
	/// </summary>
	CraneObjective CargoScene(Action more)
	{
		CraneObjective objective = null;
		Scenes("GameOver");
		Play("Construction", () =>
		{
			objective = Add<CraneObjective>("Crane");
			objective.JointHolder = Box("Hook", "Untagged", objective.gameObject);
			var point = objective.JointHolder.AddComponent<CraneCollisionPoint>();
			point.Tagg = "container";
			point.JointObj = Child("Hinge", objective.gameObject, false);
			hinge = point.JointObj.AddComponent<HingeJoint>();
			cargo = Box("Container", "container", objective.gameObject);
			// The container starts kinematic with its JointHolder disabled. Later assertions
			// expect hooking and dropping to change both.
			cargo.AddComponent<Rigidbody>().isKinematic = true;
			holder = cargo.AddComponent<JointHolder>();
			holder.enabled = false;
			holder.Holder = Child("Holder", cargo);
			holder.NextHAndler = Inactive("NextHandler");
			// part is the container's child tagged cargos. Drop points and the truck bed are
			// touched with part, not with the container itself.
			part = Box("Containor_to_Pick", "cargos", cargo);
			more();
		});
		Engine.Frame();
		Engine.Contact("OnTriggerEnter", objective.JointHolder, cargo);
		return objective;
	}

	/// <summary>
	/// A box at world x with a Renderer and the drop script T. Passing active false gives a point
	/// that an earlier point is expected to switch on.
	/// </summary>
	static T Drop<T>(string name, float x, bool active = true) where T : Component
	{
		GameObject go = Box(name, "Untagged", null, x, active);
		go.AddComponent<Renderer>();
		return go.AddComponent<T>();
	}

	/// <summary>
	/// The container must sit exactly on at, with the expected kinematic flag.
	/// </summary>
	void AssertPlaced(GameObject at, bool kinematic = true)
	{
		Assert.Equal(at.transform.position, cargo.transform.position);
		Assert.Equal(kinematic, cargo.GetComponent<Rigidbody>().isKinematic);
	}

	/// <summary>
	/// Checks that the level completes inside a window around seconds. At seconds - 0.2 it must
	/// still be in the construction scene; by seconds + 0.1 it must be marked completed and in
	/// GameOver. For 2, completion must fall between 1.8 and 2.1 s after the call.
	/// </summary>
	void AssertCompletes(float seconds)
	{
		Engine.Run(seconds - 0.2f);
		Assert.Equal("Construction", Application.loadedLevelName);
		Engine.Run(0.3f);
		Assert.Equal("completed", PlayerPrefs.GetString("levelState"));
		Assert.Equal("GameOver", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void CraneHooksTheCargoAndCargoManagerLoadsItOnTheTruck()
	{
		CargoManager manager = null;
		BoxLoading box = null;
		CargoScene(() =>
		{
			manager = Box("TruckBed", "Untagged", Go("Truck")).AddComponent<CargoManager>();
			manager.ContainerPlacement = Go("Placement", null, 4f);
			Go("LA");
			box = Box("Box").AddComponent<BoxLoading>();
			box.animals = Inactive("Animals");
		});

		// Hooking connects the hinge to the container's Rigidbody, shows the hinge, makes the
		// container non-kinematic and retags it cargoNext.
		Assert.Same(cargo.GetComponent<Rigidbody>(), hinge.connectedBody);
		Assert.True(hinge.gameObject.activeSelf);
		Assert.False(cargo.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal("cargoNext", cargo.tag);
		// The truck bed touching part should, after a frame, seat the container on the placement
		// and parent it to the truck. It should also hide the bed and the Holder and show the next
		// handler.
		Engine.Contact("OnTriggerEnter", manager.gameObject, part);
		Engine.Frame();
		AssertPlaced(manager.ContainerPlacement);
		Assert.Same(GameObject.Find("Truck").transform, cargo.transform.parent);
		Assert.False(manager.gameObject.activeSelf || holder.Holder.activeSelf);
		Assert.True(holder.NextHAndler.activeSelf);
		// A touch from an object named bogi is expected to set the static boxLoaded and show the
		// animals. It should also hide the box and parent it under the bogi.
		GameObject bogi = Box("bogi");
		Engine.Contact("OnTriggerEnter", box.gameObject, bogi);
		Assert.True(BoxLoading.boxLoaded && box.animals.activeSelf);
		Assert.False(box.gameObject.activeSelf);
		Assert.Same(bogi.transform, box.transform.parent);
		NoErrors();
	}

	[Fact]
	public void PickPointReleasesTheHookChainsTheLastDropAndThatCompletesTheLevel()
	{
		PlayerPrefs.SetInt("level", 3);
		CargoCollision pick = null, last = null;
		CargoScene(() =>
		{
			pick = Drop<CargoCollision>("PickPoint", 5f);
			pick.tag = "pick";
			pick.IsPick = true;
			pick.PlacementObject = Go("Slot", Go("Yard"), 6f);
			last = Drop<CargoCollision>("LastPoint", 9f, false);
			last.isLast = last.IsLAstCargoDelievery = true;
			pick.NextCargoCollision = last.gameObject;
		});

		// The pick point releases the hook and disables its own collider. It also seats the
		// container at its slot and switches on the next drop point.
		Engine.Contact("OnTriggerEnter", pick.gameObject, part);
		Assert.Null(hinge.connectedBody);
		Assert.False(hinge.gameObject.activeSelf || pick.GetComponent<BoxCollider>().enabled);
		AssertPlaced(pick.PlacementObject);
		Assert.True(last.gameObject.activeSelf);
		Engine.Frame();
		// The last point seats the container on itself and untags part, and the level completes
		// about 2 s later.
		Engine.Contact("OnTriggerEnter", last.gameObject, part);
		AssertPlaced(last.gameObject);
		Assert.Equal("Untagged", part.tag);
		AssertCompletes(2f);
	}

	[Fact]
	public void HideJointsDropsTheCargoAndDropPointsChainToTheLastThatCompletesTheLevel()
	{
		DropCargo first = null;
		DropCargoo last = null;
		CraneObjective objective = CargoScene(() =>
		{
			first = Drop<DropCargo>("DropPoint", 5f);
			first.ContainerPlacement = Go("Slot", null, 6f);
			last = Drop<DropCargoo>("FinalPoint", 9f, false);
			last.ContainerPlacement = Go("FinalSlot", null, 10f);
			last.ISLAst = true;
			last.ShowText = "";
			first.NExtObjective = last.gameObject;
		});

		// HideJoints frees the hook at once. The drop point then places the container,
		// non-kinematic, at its slot, rotated to 270 degrees about x, and enables its JointHolder.
		objective.HideJoints();
		Assert.Null(hinge.connectedBody);
		Assert.False(hinge.gameObject.activeSelf);
		Engine.Contact("OnTriggerEnter", first.gameObject, part);
		AssertPlaced(first.ContainerPlacement, false);
		Assert.Equal(new Vector3(270f, 0f, 0f), cargo.transform.localEulerAngles);
		Assert.True(last.gameObject.activeSelf && holder.enabled);
		Engine.Frame();
		// The final point keeps the container kinematic and unparents it, and the level completes
		// about 2 s later.
		Engine.Contact("OnTriggerEnter", last.gameObject, part);
		AssertPlaced(last.ContainerPlacement);
		Assert.Null(cargo.transform.parent);
		AssertCompletes(2f);
	}

	/// <summary>
	/// Builds a dump truck tagged SnowTruck, disabled and kinematic, and an excavator with an
	/// inactive Cabin. It adds inactive crane controls and dump arrow, plus an active main camera
	/// and drive controls. All of these go to a ControlsShifter. more adds the test's own pieces,
	/// and one frame runs before the shifter is returned.
	/// </summary>
	ControlsShifter Level(Action more)
	{
		ControlsShifter shifter = null;
		Scenes("GameOver");
		Play("Construction", () =>
		{
			shifter = Add<ControlsShifter>("Level");
			shifter.DumpTruck = truck = Go("DumpTruck");
			truck.tag = "SnowTruck";
			truck.AddComponent<VehicleControl>().enabled = false;
			truck.AddComponent<Rigidbody>().isKinematic = true;
			Child("Body", truck);
			shifter.Crane = crane = Go("Excavator");
			Child("Cabin", crane, false);
			shifter.CraneControls = craneControls = Inactive("CraneControls");
			shifter.Cam = mainCam = Go("MainCam");
			shifter.vehicleControls_ = new[] { drive = Go("Drive") };
			shifter.DumpArrow = dumpArrow = Inactive("DumpArrow");
			// TAg matches the truck's SnowTruck tag.
			shifter.ControlsInfo = Add<TruckControls>("ControlsInfo").gameObject;
			shifter.ControlsInfo.GetComponent<TruckControls>().TAg = "SnowTruck";
			more();
		});
		Engine.Frame();
		return shifter;
	}

	[Fact]
	public void BucketPicksTheStoneTheArmDumpsItAndTheTruckTakesOver()
	{
		ConstructionItemPicker picker = null;
		Dumper_Trigger dumper = null;
		GameObject stone = null, picked = null, arrow = null;
		Level(() =>
		{
			// The bucket is tagged arm and carries an inactive stone with its collider off, listed
			// in items_to_pick. The dumper gets that same array.
			picker = Box("Bucket", "arm", crane).AddComponent<ConstructionItemPicker>();
			picked = Box("Stone", "construction_item", picker.gameObject, 0f, false);
			picked.GetComponent<BoxCollider>().enabled = false;
			picked.AddComponent<Rigidbody>().isKinematic = true;
			picker.items_to_pick = new[] { picked };
			picker.Arrow_ = arrow = Inactive("ArrowToDumper");
			stone = Box("Stone", "construction_item", null, 5f);
			dumper = Box("DumperBack", "Untagged", truck).AddComponent<Dumper_Trigger>();
			dumper.items_ = picker.items_to_pick;
			dumper.Sender_ = GameObject.Find("Level");
			dumper.Dumper_Back_Stones = Child("Stones", truck);
			dumper.Dumper_Back_Mud = Child("Mud", truck);
			dumper.Arrow_ = arrow;
		});

		// A loose stone hitting the bucket is hidden, and the bucket's own stone and the arrow to
		// the dumper appear.
		Engine.Contact("OnCollisionEnter", picker.gameObject, stone);
		Assert.False(stone.activeSelf);
		Assert.True(picked.activeSelf && arrow.activeSelf);
		// When the bucket enters the dumper, the carried stone moves under Stones and gets a
		// working collider and a non-kinematic body. It also loses its tag, and the arrow hides.
		Engine.Contact("OnTriggerEnter", dumper.gameObject, picker.gameObject);
		Assert.Same(dumper.Dumper_Back_Stones.transform, picked.transform.parent);
		Assert.True(picked.GetComponent<BoxCollider>().enabled);
		Assert.False(picked.GetComponent<Rigidbody>().isKinematic || arrow.activeSelf);
		Assert.Equal("Untagged", picked.tag);
		// By 1.4 s the stone's Rigidbody is gone and the crane is still shown. By 1.6 s control
		// has passed to the truck: crane and controls are off, the truck is driven and
		// non-kinematic, and its Body child is tagged View.
		Engine.Run(1.4f);
		Assert.Null(picked.GetComponent<Rigidbody>());
		Assert.True(crane.activeSelf);
		Engine.Run(0.2f);
		Assert.False(crane.activeSelf || craneControls.activeSelf || truck.GetComponent<Rigidbody>().isKinematic);
		Assert.True(mainCam.activeSelf && drive.activeSelf && dumpArrow.activeSelf && truck.GetComponent<VehicleControl>().enabled);
		Assert.Equal("View", truck.transform.GetChild(0).tag);
		NoErrors();
	}

	[Fact]
	public void DumpStepHandsTheCraneItsControlsTipsTheStonesAndTheLastCompletesTheLevel()
	{
		ObjctiveAction step = null;
		GameObject stones = null;
		ControlsShifter shifter = Level(() =>
		{
			GameObject dumper = Go("Dumper");
			stones = Inactive("Stones");
			Child("Stone1", stones);
			Child("Stone2", stones);
			// The step uses crane controls, plays the dumper animation, tips stones and is the
			// last step. Objctive_Dump_Items gets the same stones.
			step = Add<ObjctiveAction>("DumpStep", GameObject.Find("Level"));
			step.Control_Value = ObjctiveAction.Enable_Control.crane;
			step.PlayDumperAnimation = step.isLast = true;
			step.Elements_Value = ObjctiveAction.ConstructionElements.Stone;
			step.Stones_ = stones;
			step.DumpPArt1 = Add<Animation>("Back01", dumper).gameObject;
			step.DumpPArt2 = Add<Animation>("Back02", step.DumpPArt1).gameObject;
			Child("Dust", dumper, false);
			var items = step.gameObject.AddComponent<Objctive_Dump_Items>();
			items.Elements_Value = Objctive_Dump_Items.ConstructionElements.Stone;
			items.Stones_ = stones;
		});

		// Level's first frame should already hand over the crane controls and cabin and start both
		// dumper clips. It should also show the stones and dust and give each stone a Rigidbody.
		Assert.True(craneControls.activeSelf && crane.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(mainCam.activeSelf || drive.activeSelf);
		Assert.True(step.DumpPArt1.GetComponent<Animation>().isPlaying && step.DumpPArt2.GetComponent<Animation>().isPlaying);
		Assert.True(stones.activeSelf && GameObject.Find("Dust").activeSelf);
		foreach (Transform stone in stones.transform) Assert.NotNull(stone.GetComponent<Rigidbody>());
		AssertCompletes(3f);
	}

	[Fact]
	public void HeldDumpAndBucketButtonsRunTheirClipsReleaseFreezesThemAndTheDumpCompletes()
	{
		DumpAnimation dump = null;
		GameUi bucketButton = null;
		Bucket bucket = null;
		Scenes("GameOver");
		Play("Construction", () =>
		{
			dump = Add<DumpAnimation>("DumpButton");
			// The dump button's main part carries both its Animation and its AudioSource. The
			// bucket's sound source is tagged bucketSound.
			dump.MainPartAnimation = Add<AudioSource>("back01").gameObject;
			dump.MainPartAnimation.AddComponent<Animation>();
			bucketButton = Add<GameUi>("BucketButton");
			bucketButton.BucketAnimation = Add<Animation>("BucketJack").gameObject;
			Add<AudioSource>("BucketSound").tag = "bucketSound";
			bucket = Box("Bucket").AddComponent<Bucket>();
			bucket.Canvas_Obj = Go("LoadCanvas");
		});
		Engine.Frame();
		Animation back = dump.MainPartAnimation.GetComponent<Animation>(), jack = bucketButton.BucketAnimation.GetComponent<Animation>();

		dump.PointerDown();
		bucketButton.PointerDown();
		Assert.True(back.isPlaying && jack.isPlaying && dump.MainPartAnimation.GetComponent<AudioSource>().isPlaying);
		Assert.True(GameObject.Find("BucketSound").GetComponent<AudioSource>().isPlaying);
		// Releasing leaves both clips at speed 0, so they hold their pose, and stops the dump
		// sound. Pressing again sets the speed back to 1.
		dump.PointerUp();
		bucketButton.PointerUp();
		Assert.Equal(0f, back["FinalMainPartGarbageAnimation"].speed);
		Assert.Equal(0f, jack["BucketJackAnimation"].speed);
		Assert.False(dump.MainPartAnimation.GetComponent<AudioSource>().isPlaying);
		dump.PointerDown();
		Assert.Equal(1f, back["FinalMainPartGarbageAnimation"].speed);
		Assert.False(bucket.Canvas_Obj.activeSelf);
		// The bucket's canvas is already hidden here. A touch from an object tagged dump completes
		// the level about 3 s later.
		Engine.Contact("OnTriggerEnter", bucket.gameObject, Box("DumpZone", "dump"));
		AssertCompletes(3f);
	}
}
