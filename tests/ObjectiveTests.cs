/*
 * Drives the gameplay objective scripts by building each scene in code, sending trigger and
 * collision messages through Engine.Contact and advancing frames or run time. It covers the
 * garbage cut scene, brush slider, dust patches, pick, ice and crane steps, target points,
 * game-over zones, traffic and rocket damage, the log viewer, GameManager and screen layout. Level
 * outcome is read from the saved levelState string and the loaded level name through Failed and
 * Completed, each of which runs one frame before checking. Fields hold objects built inside Play
 * callbacks by helpers such as Garbage and LevelScene, so test bodies can reach them afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ObjectiveTests : GameTest
{
	/// <summary>
	/// Assigned inside Play callbacks and read by the test body. xUnit makes a new instance for
	/// each test, so nothing carries over between tests.
	/// </summary>
	Text strip;
	PlayAnimations_Garbage cutScene;
	VehicleControl truck;
	GameObject bucket, bottom;
	LevelManager manager;
	LinkedLevels level;
	ObjectiveStrip objectiveStrip;

	/// <summary>
	/// strip.text is what tests read for the objective currently shown. The Animation sits on the
	/// same object as the Text.
	/// </summary>
	static Text Strip(string name)
	{
		Text text = Add<Text>(name);
		text.gameObject.AddComponent<Animation>();
		return text;
	}

	/// <summary>
	/// The tag is what the objective scripts match in these tests: cargo, dust, road, logs,
	/// traffic, trali and so on. "Untagged" is used for objects that should match nothing.
	/// </summary>
	static GameObject Tagged(string name, string tag, GameObject parent = null)
	{
		GameObject go = Add<BoxCollider>(name, parent).gameObject;
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// The frame comes first so a load scheduled by the last contact can happen before the level
	/// name is read. The expected levelState string is compared exactly as saved.
	/// </summary>
	void Failed()
	{
		Engine.Frame();
		Assert.Equal("falied", PlayerPrefs.GetString("levelState"));
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	void Completed()
	{
		Engine.Frame();
		Assert.Equal("completed", PlayerPrefs.GetString("levelState"));
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds the garbage unload cut scene. With last false, the cut scene gets an inactive Dump as
	/// its next target and hands the truck back when it ends. With last true, NextTarget is null
	/// and the bucket reaching the bottom completes the level instead. The bucket is created under
	/// the inactive BucketGarbage and carries a Bucket component with its LoadCanvas.
	/// </summary>
	void Garbage(bool last)
	{
		Scenes("GameOver");
		Play("GarbageScene", () =>
		{
			strip = Strip("ObjectiveStrip");
			truck = Add<VehicleControl>("Garbage_Truck");
			truck.gameObject.AddComponent<Rigidbody>();
			cutScene = Add<PlayAnimations_Garbage>("PlayAnimationObject");
			cutScene.AnimationObject1 = Inactive("Arm");
			cutScene.AnimationObject2 = Inactive("Lifter");
			cutScene.AnimationObject2.AddComponent<Animation>();
			cutScene.BucketGarbage = Inactive("BucketGarbage");
			bucket = Tagged("Bucket", "Untagged", cutScene.BucketGarbage);
			bucket.AddComponent<Bucket>().Canvas_Obj = new GameObject("LoadCanvas");
			bottom = Tagged("Bottom", "bottom");
			cutScene.GarbageTruck = truck.gameObject;
			cutScene.NextTarget = last ? null : Inactive("Dump");
			cutScene.NextText = "Go to the dump";
			// Fields are set by name through reflection, each to a fresh object named after the
			// field. GetField returns null for a name that is not a public field, and the SetValue
			// call on it then throws during setup.
			foreach (string part in new[] { "AnimationCam", "BlackPartTruck", "HudCam", "PreviousObjective", "MainCanvas", "PauseCanvas", "MApCamera" })
				typeof(PlayAnimations_Garbage).GetField(part).SetValue(cutScene, new GameObject(part));
		});
		Engine.Frame();
	}

	[Fact]
	public void BucketAtTheBottomEndsTheCutSceneAndHandsTheTruckBack()
	{
		Garbage(false);
		// Straight after the scene starts, the cut scene has taken the truck: control disabled,
		// body kinematic, lifter animation playing and MainCanvas hidden.
		Assert.False(truck.enabled);
		Assert.True(truck.GetComponent<Rigidbody>().isKinematic);
		Assert.True(cutScene.AnimationObject2.GetComponent<Animation>().isPlaying);
		Assert.False(cutScene.MainCanvas.activeSelf);

		// The bucket entering the bottom trigger reverses all of that. It also parks the truck at
		// local y 0.5 with the hand brake on and shows NextText; the brake is released within 0.6
		// of run time.
		Engine.Contact("OnTriggerEnter", bucket, bottom);

		Assert.True(truck.enabled);
		Assert.True(truck.MainHandBrake);
		Assert.False(truck.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(0.5f, truck.transform.localPosition.y, 3);
		Assert.False(cutScene.gameObject.activeSelf);
		Assert.True(cutScene.MainCanvas.activeSelf);
		Assert.Equal("Go to the dump", strip.text);
		Engine.Run(0.6f);
		Assert.False(truck.MainHandBrake);
		NoErrors();
	}

	[Fact]
	public void BucketAtTheBottomOfTheLastLoadCompletesTheLevel()
	{
		Garbage(true);

		Engine.Contact("OnTriggerEnter", bucket, bottom);

		Completed();
		NoErrors();
	}

	[Fact]
	public void CutSceneHidesTheTruckShowsTheUnloadAndTheNextObjectiveHandsTheTruckBack()
	{
		MainPartgarbageAnimation mainPart = null;
		NextObjective next = null;
		PlayAnimations unload = null;
		// The saved level is 8 for this scene. With it, the second drop objective is the one shown
		// and the first stays hidden.
		PlayerPrefs.SetInt("level", 8);
		Play("GarbageScene", () =>
		{
			mainPart = Add<MainPartgarbageAnimation>("MainPart");
			mainPart.PlayerTruck = new GameObject("Truck");
			mainPart.CanvasObj = new GameObject("Canvas");
			mainPart.Came = new GameObject("Camera");
			next = Add<NextObjective>("NextObjective");
			next.NextObjective_After_Drop = new[] { Inactive("Drop1"), Inactive("Drop2") };
			next.PreviousObjective = new GameObject("Previous");
			next.PlayerTruck = Add<Rigidbody>("Garbage_Truck").gameObject;
			next.PlayerTruck.GetComponent<Rigidbody>().isKinematic = true;
			next.Canvas_Objects = Inactive("Controls");
			next.HudCam = Inactive("HudCam");
			unload = Add<PlayAnimations>("PlayAnimations");
			unload.Next_AnimationObjective = Inactive("Unload");
			unload.RenderingObject = Add<Renderer>("Bin").gameObject;
			Add<Renderer>("Lid", unload.RenderingObject);
			// Bin and Lid start disabled, so the later all-enabled check shows that PlayAnimations
			// turns on child renderers as well.
			foreach (Renderer part in unload.RenderingObject.GetComponentsInChildren<Renderer>()) part.enabled = false;
		});
		Engine.Frame();
		Assert.False(mainPart.PlayerTruck.activeSelf || mainPart.CanvasObj.activeSelf || mainPart.Came.activeSelf);
		Assert.True(unload.Next_AnimationObjective.activeSelf);
		Assert.All(unload.RenderingObject.GetComponentsInChildren<Renderer>(), part => Assert.True(part.enabled));
		Assert.False(next.NextObjective_After_Drop[0].activeSelf);
		Assert.True(next.NextObjective_After_Drop[1].activeSelf);

		// By 3.5 of run time NextObjective has handed the truck back: previous objective hidden,
		// body no longer kinematic, controls and HUD camera shown, and no scene load.
		Engine.Run(3.5f);
		Assert.False(next.PreviousObjective.activeSelf);
		Assert.False(next.PlayerTruck.GetComponent<Rigidbody>().isKinematic);
		Assert.True(next.Canvas_Objects.activeSelf && next.HudCam.activeSelf);
		Assert.Equal("GarbageScene", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void SliderLowersAndRaisesTheBrushesAndWaterTogglesTheSpray()
	{
		Slider slider = null;
		SliderScript brushes = null;
		Play("GarbageScene", () =>
		{
			slider = Add<Slider>("BrushSlider");
			// Slider values map to brush heights: 0.95 gives -0.117, 0.5 gives -0.12 and 0.05
			// gives -0.228. At 0.05 both brushes move together and the sound and the front brush
			// spin start. Back at 0.95 the brushes rise again and the sound stops.
			slider.value = 0.95f;
			brushes = slider.gameObject.AddComponent<SliderScript>();
			brushes.Brush1 = new GameObject("Brush1");
			brushes.Brush2 = new GameObject("Brush2");
			brushes.FrontBrush = new GameObject("FrontBrush");
			Add<Animation>("Spin", brushes.FrontBrush);
			brushes.WaterParticles = Inactive("Water");
			brushes.BrushesSound = Inactive("BrushSound");
		});
		Engine.Frame();
		Transform brush = brushes.Brush1.transform;
		Assert.Equal(-0.117f, brush.localPosition.y, 4);

		slider.value = 0.5f;
		Engine.Frame();
		Assert.Equal(-0.12f, brush.localPosition.y, 4);
		slider.value = 0.05f;
		Engine.Frame();
		Assert.Equal(-0.228f, brush.localPosition.y, 4);
		Assert.Equal(-0.228f, brushes.Brush2.transform.localPosition.y, 4);
		Assert.True(brushes.BrushesSound.activeSelf);
		Assert.True(brushes.FrontBrush.GetComponentInChildren<Animation>().isPlaying);
		slider.value = 0.95f;
		Engine.Frame();
		Assert.Equal(-0.117f, brush.localPosition.y, 4);
		Assert.False(brushes.BrushesSound.activeSelf);

		// Each call flips the water particles, so two calls return them to hidden.
		brushes.Water();
		Assert.True(brushes.WaterParticles.activeSelf);
		brushes.Water();
		Assert.False(brushes.WaterParticles.activeSelf);
		NoErrors();
	}

	/// <summary>
	/// Builds one stretch with count dust-tagged patches as children, each with a Renderer.
	/// ShowText is what the strip shows while this stretch is current.
	/// </summary>
	static CheckDustRemover Patches(string text, int count)
	{
		CheckDustRemover stretch = Add<CheckDustRemover>(text);
		stretch.ShowText = text;
		for (int i = 0; i < count; i++) Tagged("Plane", "dust", stretch.gameObject).AddComponent<Renderer>();
		return stretch;
	}

	[Fact]
	public void CleaningEveryPatchMovesToTheNextStretchAndTheLastCompletesTheLevel()
	{
		CheckDustRemover first = null, second = null;
		GameObject brush = null, road = null;
		Scenes("GameOver");
		Play("GarbageScene", () =>
		{
			strip = Strip("ObjectiveStrip");
			first = Patches("Clean the road", 2);
			second = Patches("Clean the bridge", 1);
			second.gameObject.SetActive(false);
			first.NextObject = second.gameObject;
			brush = Tagged("Brush", "Untagged");
			brush.AddComponent<RemoveDust>();
			brush.AddComponent<Animation>();
			brush.AddComponent<BrushesAnimation>().CleaningSound = Inactive("CleaningSound");
			road = Tagged("Road", "road");
		});
		Engine.Frame();
		Assert.Equal("Clean the road", strip.text);
		GameObject sound = brush.GetComponent<BrushesAnimation>().CleaningSound;
		// Staying on the road plays the brush animation and the cleaning sound; leaving it stops
		// both.
		Engine.Contact("OnTriggerStay", brush, road);
		Assert.True(brush.GetComponent<Animation>().isPlaying && sound.activeSelf);
		Engine.Contact("OnTriggerExit", brush, road);
		Assert.False(brush.GetComponent<Animation>().isPlaying || sound.activeSelf);

		GameObject patch = first.transform.GetChild(0).gameObject;
		// The same patch is entered twice, yet after a frame the next stretch is still inactive.
		// So the two hits on one patch did not count as both patches of a two-patch stretch.
		Engine.Contact("OnTriggerEnter", brush, patch);
		Engine.Contact("OnTriggerEnter", brush, patch);
		Engine.Frame();
		Assert.False(patch.GetComponent<Renderer>().enabled);
		Assert.False(second.gameObject.activeSelf);
		// The second patch finishes the first stretch. Two frames of 1/60 later, the first patch
		// is inactive, the next stretch is active and the strip shows its text.
		Engine.Contact("OnTriggerEnter", brush, first.transform.GetChild(1).gameObject);
		Engine.Run(2f / 60f);
		Assert.False(patch.activeSelf);
		Assert.True(second.gameObject.activeSelf);
		Assert.Equal("Clean the bridge", strip.text);

		// The bridge stretch has one patch, so a single hit completes the level.
		Engine.Contact("OnTriggerEnter", brush, second.transform.GetChild(0).gameObject);
		Completed();
		NoErrors();
	}

	/// <summary>
	/// Builds a TruckScene with a LevelManager, a DriveScript truck and one LinkedLevels child of
	/// the manager. The caller adds objectives under that level object before the first frame.
	/// Level 1 is saved, and GameOver is named as the scene to finish into.
	/// </summary>
	void LevelScene(Action<GameObject> objectives)
	{
		PlayerPrefs.SetInt("level", 1);
		Scenes("GameOver");
		Play("TruckScene", () =>
		{
			Text text = Strip("ObjectiveStrip");
			objectiveStrip = text.gameObject.AddComponent<ObjectiveStrip>();
			objectiveStrip.textMesh = text.gameObject.AddComponent<TextMesh>();
			manager = Add<LevelManager>("LevelManager");
			DriveScript drive = manager.driveScript = Add<DriveScript>("Truck");
			drive.gameObject.AddComponent<Rigidbody>();
			drive.gameObject.AddComponent<AudioSource>();
			Transform[] wheels = { Add<WheelCollider>("WheelL", drive.gameObject).transform, Add<WheelCollider>("WheelR", drive.gameObject).transform };
			// All five wheel fields refer to the same two wheel transforms.
			drive.frontWheels = drive.powerWheels = drive.wheels = drive.visibleWheels = drive.visibleFrontWheels = wheels;
			level = Add<LinkedLevels>("Level1", manager.gameObject);
			objectives(level.gameObject);
		});
		Engine.Frame();
	}

	/// <summary>
	/// A pick point with Marker/Arrow and Ring children that accepts cargo-tagged objects.
	/// ObjectiveText is the strip text expected after delivery.
	/// </summary>
	static PickPointObjective PickPoint(GameObject level, bool last)
	{
		GameObject point = Tagged("PickPoint", "Untagged", level);
		Child("Arrow", Child("Marker", point));
		Child("Ring", point);
		PickPointObjective pick = point.AddComponent<PickPointObjective>();
		pick.ObjectTag = "cargo";
		pick.isLastObjective = last;
		pick.ShowText = "Deliver the cargo";
		pick.ObjectiveText = "Cargo delivered";
		return pick;
	}

	static GameObject Cargo()
	{
		GameObject cargo = Tagged("Cargo", "cargo");
		cargo.AddComponent<Rigidbody>();
		return cargo;
	}

	[Fact]
	public void DeliveringTheLastObjectiveSavesCompletedStopsTheTruckAndLoadsGameOverASecondLater()
	{
		PickPointObjective pick = null;
		GameObject cargo = null, glow = null;
		LevelScene(l =>
		{
			pick = PickPoint(l, true);
			glow = Child("Glow", pick.gameObject);
			cargo = Cargo();
		});
		// Before delivery the strip shows this fixed text, not the pick point's ShowText.
		Assert.Equal("Objective: Tow Car at Destination", objectiveStrip.textMesh.text);

		// Cargo entering the last pick point freezes the cargo and the truck, and hides the point,
		// its arrow and Glow. It also saves completed and shows ObjectiveText.
		Engine.Contact("OnTriggerEnter", pick.gameObject, cargo);

		Assert.True(cargo.GetComponent<Rigidbody>().isKinematic);
		Assert.False(pick.gameObject.activeSelf);
		Assert.False(pick.transform.GetChild(0).GetChild(0).gameObject.activeSelf || glow.activeSelf);
		Assert.Equal("Cargo delivered", objectiveStrip.textMesh.text);
		Assert.Equal("completed", PlayerPrefs.GetString("levelState"));
		Assert.True(manager.driveScript.GetComponent<Rigidbody>().isKinematic);
		// GameOver loads between 0.9 and 1.1 of run time. By then the point's children have fallen
		// from three (Marker, Ring, Glow) to two.
		Engine.Run(0.9f);
		Assert.Equal(2, pick.transform.childCount);
		Assert.Equal("TruckScene", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("GameOver", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void ObjectivesAreTakenInOrderAndOnlyTheLastEndsTheLevel()
	{
		PickPointObjective pick = null;
		RemoveIceObjective ice = null;
		GameObject cargo = null, block = null;
		// The pick point is not last; its next step is an ice point that needs one block removed
		// and is marked last. getCurrentObjective moves from the pick point to the ice point on
		// delivery, then to null once the block goes.
		LevelScene(l =>
		{
			pick = PickPoint(l, false);
			pick.next = Tagged("IcePoint", "Untagged", l);
			Child("Ice", Child("Marker", pick.next));
			ice = pick.next.AddComponent<RemoveIceObjective>();
			ice.NumberOFBlockToRemove = 1;
			ice.isLastObjective = true;
			pick.next.SetActive(false);
			cargo = Cargo();
			block = Tagged("Block", "block");
		});
		Assert.Same(pick.gameObject, level.getCurrentObjective());

		Engine.Contact("OnTriggerEnter", pick.gameObject, cargo);
		Assert.Same(ice.gameObject, level.getCurrentObjective());
		Assert.True(ice.gameObject.activeSelf);
		// Delivering a non-last objective saves no completed state.
		Assert.Equal("", PlayerPrefs.GetString("levelState"));
		Assert.Equal("Cargo delivered", objectiveStrip.textMesh.text);

		Engine.Contact("OnTriggerEnter", ice.gameObject, block);
		Engine.Frame();
		// == is used rather than Assert.Null so that a destroyed object counts as null.
		Assert.True(block == null);
		Assert.Null(level.getCurrentObjective());
		Assert.Equal("completed", PlayerPrefs.GetString("levelState"));
		NoErrors();
	}

	[Fact]
	public void APickPointBeforeACraneStepShowsTheCraneHelpOnceTheStripHides()
	{
		PickPointObjective pick = null;
		GameObject cargo = null;
		LevelScene(l =>
		{
			pick = PickPoint(l, false);
			pick.next = Tagged("CranePoint", "Untagged", l);
			// The crane step starts inactive with its script disabled. After delivery, stipHidden
			// is expected to show craneHelp and hide iceHelp.
			pick.next.AddComponent<CraneObjective_1>().enabled = false;
			pick.next.SetActive(false);
			cargo = Cargo();
			objectiveStrip.iceHelp = new GameObject("IceHelp");
			objectiveStrip.craneHelp = Inactive("CraneHelp");
		});

		Engine.Contact("OnTriggerEnter", pick.gameObject, cargo);
		objectiveStrip.stipHidden();

		Assert.True(objectiveStrip.craneHelp.activeSelf);
		Assert.False(objectiveStrip.iceHelp.activeSelf);
		NoErrors();
	}

	static TargetObjectivePoint Target(string name)
	{
		TargetObjectivePoint point = Tagged(name, "Untagged").AddComponent<TargetObjectivePoint>();
		point.ObjectTag = "Player";
		return point;
	}

	[Fact]
	public void ReachingATargetFreezesTheTruckShowsTheNextAndTheLastCompletesTheLevel()
	{
		TargetObjectivePoint first = null, last = null;
		Scenes("GameOver");
		Play("TruckScene", () =>
		{
			strip = Strip("Strip");
			truck = Tagged("Truck", "Player").AddComponent<VehicleControl>();
			truck.gameObject.AddComponent<Rigidbody>();
			// Found by name later, to check that the trailer is frozen along with the truck.
			Add<Rigidbody>("LogTruckTrailer1");
			first = Target("First");
			last = Target("Last");
			last.gameObject.SetActive(false);
			last.isLAst = true;
			first.next = last.gameObject;
			first.ShowTextOnTrigger = true;
			first.TriggerText = "Park the trailer";
		});
		Engine.Frame();

		// Reaching the first target freezes and disables the truck and freezes the trailer. It
		// also shows the next target, disables its own collider and, because ShowTextOnTrigger is
		// set, puts TriggerText on the strip.
		Engine.Contact("OnTriggerEnter", first.gameObject, truck.gameObject);
		Assert.True(truck.GetComponent<Rigidbody>().isKinematic);
		Assert.False(truck.enabled);
		Assert.True(GameObject.Find("LogTruckTrailer1").GetComponent<Rigidbody>().isKinematic);
		Assert.True(last.gameObject.activeSelf);
		Assert.False(first.GetComponent<BoxCollider>().enabled);
		Assert.Equal("Park the trailer", strip.text);

		Engine.Contact("OnTriggerEnter", last.gameObject, truck.gameObject);
		Completed();
		NoErrors();
	}

	[Fact]
	public void EndOfAnAnimationShowsWhatComesNextAndHidesItsParent()
	{
		AnimationChecker tow = null;
		FlugAnimationChek flag = null;
		Play("TruckScene", () =>
		{
			// Each checker gets its own parent because the end of its animation hides that parent,
			// as checked below.
			tow = Add<AnimationChecker>("TowAnimation", new GameObject("TowSet"));
			tow.NextObjective = Inactive("NextObjective");
			flag = Add<FlugAnimationChek>("FlagAnimation", new GameObject("FlagSet"));
			flag.flug = Inactive("Flag");
			tow.gameObject.AddComponent<Animation>().Play();
			flag.gameObject.AddComponent<Animation>().Play();
		});
		Engine.Frame();
		Assert.False(tow.NextObjective.activeSelf || flag.flug.activeSelf);

		// Setting isPlaying to false ends both animations at once, and the next frame reacts to
		// it.
		tow.GetComponent<Animation>().isPlaying = flag.GetComponent<Animation>().isPlaying = false;
		Engine.Frame();

		Assert.True(tow.NextObjective.activeSelf && flag.flug.activeSelf);
		Assert.False(tow.transform.parent.gameObject.activeSelf || flag.transform.parent.gameObject.activeSelf);
		NoErrors();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void DrivingIntoDangerOrDroppingTheContainerShowsGameOverThenFailsTheLevel(bool container)
	{
		// With container false, the car enters a GameOverCollision trigger. With container true, a
		// container-tagged object collides with a CargoFallen_gameOver zone. Either way the car is
		// frozen and Game Over shown. The level is still TruckScene at 1.9 or 0.9 respectively and
		// fails after a further 0.1 plus Failed's frame.
		GameObject zone = null, car = null, hit = null;
		Scenes("GameOver");
		Play("TruckScene", () =>
		{
			strip = Strip("Strip");
			car = Tagged("Truck", "car");
			car.AddComponent<Rigidbody>();
			zone = Tagged("Zone", "Untagged");
			if (container) zone.AddComponent<CargoFallen_gameOver>();
			else zone.AddComponent<GameOverCollision>();
			hit = container ? Tagged("Container", "container") : car;
		});
		Engine.Frame();

		Engine.Contact(container ? "OnCollisionEnter" : "OnTriggerEnter", zone, hit);

		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal("Game Over", strip.text);
		Engine.Run(container ? 0.9f : 1.9f);
		Assert.Equal("TruckScene", Application.loadedLevelName);
		Engine.Run(0.1f);
		Failed();
		NoErrors();
	}

	[Fact]
	public void TheSixthFallenLogShowsGameOverThenFailsTheLevel()
	{
		GameObject zone = null;
		Scenes("GameOver");
		Play("TruckScene", () =>
		{
			strip = Strip("Strip");
			zone = Tagged("Zone", "Untagged");
			zone.AddComponent<CargoFallen_gameOver>();
		});
		Engine.Frame();

		// Six separate logs each collide once; after 1 of run time the level has failed.
		for (int i = 0; i < 6; i++) Engine.Contact("OnCollisionEnter", zone, Tagged("Log" + i, "logs"));

		Assert.Equal("Game Over", strip.text);
		Engine.Run(1f);
		Failed();
		NoErrors();
	}

	[Fact]
	public void EachTrafficHitShrinksTheBarAndTheTenthFailsTheLevel()
	{
		GameObject bar = null, player = null, traffic = null, wall = null;
		Scenes("GameOver");
		Play("TruckScene", () =>
		{
			bar = new GameObject("Bar");
			player = Tagged("Truck", "Player");
			player.AddComponent<TrafficCollision>().Bar = bar;
			traffic = Tagged("Car", "traffic");
			wall = Tagged("Wall", "Untagged");
		});
		Engine.Frame();

		// Nine traffic hits and one wall hit leave the bar at x scale 0.1 without failing. That
		// fits 0.1 taken per traffic hit from a bar of 1 (1 - 9 × 0.1 = 0.1), with the untagged
		// wall taking nothing. The tenth traffic hit fails the level.
		for (int i = 0; i < 9; i++) Engine.Contact("OnCollisionEnter", player, traffic);
		Engine.Contact("OnCollisionEnter", player, wall);
		Engine.Frame();
		Assert.Equal(0.1f, bar.transform.localScale.x, 4);
		Assert.Equal("TruckScene", Application.loadedLevelName);

		Engine.Contact("OnCollisionEnter", player, traffic);
		Failed();
		NoErrors();
	}

	[Fact]
	public void RocketsFireWhileTheTrolleyIsInRangeAndAHitOnAnEmptyBarFailsTheLevel()
	{
		GameObject bar = null, trolley = null, player = null;
		Car_Distances car = null;
		Scenes("GameOver");
		Play("TruckScene", () =>
		{
			bar = new GameObject("Bar");
			// The bar starts at 0.1, so a single rocket hit on the player empties it and fails the
			// level.
			bar.transform.localScale = new Vector3(0.1f, 1f, 1f);
			GameObject rocket = Tagged("Rocket", "Untagged");
			rocket.SetActive(false);
			RocketScript script = rocket.AddComponent<RocketScript>();
			script.enabled = false;
			script.Bar = bar;
			script.Explosionfires = Engine.Prefab(new GameObject("Fire"));
			RayCast launcher = Add<RayCast>("Launcher");
			// The rocket prefab is inactive with its script disabled; spawned copies are found by
			// the name Rocket(Clone).
			launcher.Rocket = Engine.Prefab(rocket);
			car = Tagged("EnemyCar", "Untagged").AddComponent<Car_Distances>();
			car.FireInitializer = launcher.gameObject;
			car.Wheels = new GameObject("Wheels");
			Add<Animation>("Wheel", car.Wheels);
			trolley = Tagged("Trolley", "trali");
			player = Tagged("Truck", "vehicle");
		});
		Engine.Frame();
		Animation wheel = car.Wheels.GetComponentInChildren<Animation>();
		// Staying in range spins the wheels and leaving stops them. With the trolley out of range
		// no rocket appears within 1 of run time, but entering range produces one within 0.55.
		Engine.Contact("OnTriggerStay", car.gameObject, trolley);
		Assert.True(wheel.isPlaying);
		Engine.Contact("OnTriggerExit", car.gameObject, trolley);
		Assert.False(wheel.isPlaying);
		Engine.Run(1f);
		Assert.Null(GameObject.Find("Rocket(Clone)"));

		Engine.Contact("OnTriggerEnter", car.gameObject, trolley);
		Engine.Run(0.55f);
		GameObject shot = GameObject.Find("Rocket(Clone)");
		// The hit spawns Fire(Clone), and the rocket is gone after the next frame.
		Engine.Contact("OnTriggerEnter", shot, player);

		Assert.NotNull(GameObject.Find("Fire(Clone)"));
		Engine.Frame();
		Assert.True(shot == null);
		Failed();
		NoErrors();
	}

	[Fact]
	public void LogViewerShowsLinesKeepsTheLast5000CharactersPausesAndClears()
	{
		UpdateLogInText viewer = null;
		Text label = null;
		Play("Logs", () =>
		{
			viewer = Add<UpdateLogInText>("LogViewer");
			viewer.textBox = viewer.gameObject.AddComponent<Text>();
			label = Add<Text>("PauseLabel");
		});
		Text box = viewer.textBox;

		// Each logged line ends with a newline. PauseLog flips the label between Resume and Pause,
		// and lines logged while paused are dropped. A 6000-character line is trimmed so the box
		// holds 5000 characters: 4999 x's plus the newline.
		viewer.LogSomehtig("first");
		Assert.Equal("first\n", box.text);
		viewer.PauseLog(label);
		Debug.Log("hidden");
		Assert.Equal("Resume", label.text);
		Assert.Equal("first\n", box.text);
		viewer.PauseLog(label);
		Assert.Equal("Pause", label.text);
		Debug.Log(new string('x', 6000));
		Assert.Equal(new string('x', 4999) + "\n", box.text);
		viewer.clearAllLog();
		Assert.Equal("", box.text);
		NoErrors();
	}

	[Fact]
	public void GameManagerCountsTheSessionOnceAndKeepsRatingAndLevelAcrossScenes()
	{
		// The scene adds nothing, yet GameManager.instance is read right after Play, so it must
		// already exist. The stored count starts at 2 and reads 3 after the first frame. Reloading
		// LevelSelection keeps the same instance and does not count again. After Rateus and
		// LevelCompleted, Rateuskey reads true and LevelNumber reads 2.
		PlayerPrefs.SetInt("gamecountkey", 2);
		Scenes("LevelSelection");
		Play("MainMenu", () => { });
		GameManager game = GameManager.instance;
		game.Rateus();
		game.LevelCompleted();
		Engine.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt("gamecountkey"));

		Application.LoadLevel("LevelSelection");
		Engine.Run(0.1f);

		Assert.Same(game, GameManager.instance);
		Assert.Equal(3, PlayerPrefs.GetInt("gamecountkey"));
		Assert.Equal(2, game.LevelNumber);
		Assert.Equal("true", PlayerPrefs.GetString("Rateuskey"));
		NoErrors();
	}

	[Fact]
	public void LayoutFitsTheScreenAndTheFooterIsDrawnWithoutACursor()
	{
		// On a 1600×900 screen, getX(480) and getY(320) land on the centre, 800 and 450. The
		// button's x scale of 1.0667 also scales its local x: 3 × 1.0667 = 3.2, while y stays at
		// 1.
		Screen.width = 1600;
		Screen.height = 900;
		Transform button = null;
		Play("MainMenu", () =>
		{
			Add<Camera>("HUDCamera").tag = "HUDCamera";
			button = Add<SpriteRenderer>("Play").transform;
			button.localPosition = new Vector3(3f, 1f, 0f);
			button.gameObject.AddComponent<BoxCollider>();
			button.gameObject.AddComponent<DialogButton>();
			Add<CameraTex>("Footer");
		});
		Engine.Frame();

		Assert.Equal(800f, Utils.getX(480f), 3);
		Assert.Equal(450f, Utils.getY(320f), 3);
		Assert.Equal(1.0667f, button.localScale.x, 3);
		Assert.Equal(1f, button.localScale.y, 3);
		Assert.Equal(3.2f, button.localPosition.x, 3);
		Assert.False(Cursor.visible);
		Assert.Equal(2, GUI.labels.Count);
		// CameraTex draws two labels: the first at y 880, 20 above the 900 bottom edge, and the
		// second at x 1400, 200 in from the 1600 right edge. The cursor is hidden.
		Assert.Equal(880f, GUI.labels[0].Key.y);
		Assert.Equal(1400f, GUI.labels[1].Key.x);
		NoErrors();
	}
}
