// The host's part: what the engine and the editor's scenes do for these scripts, and no more. It
// registers the scenes in build order, builds their objects with the fields the editor would set,
// plays frames and gives the input a player would: a UI button press calls the public method the
// button is wired to; the truck reaching the target is the physics message the engine delivers.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Counts errors and exceptions logged during the run, including any a script throws inside a
	/// message, which the engine logs and then carries on from; any count makes Main return 1.
	/// </summary>
	static int problems;

	static int Main()
	{
		Application.platform = RuntimePlatform.Android;
		Application.logMessageReceived += (message, stack, type) =>
		{
			if (type == LogType.Error || type == LogType.Exception) problems++;
		};
		Engine.SceneLoaded += name => Console.WriteLine("== scene " + name);

		// Registration order is build order: Splash is index 0 and GarbageScene is index 5. The
		// Scene_Views set in Splash has one entry per scene, in this same order.
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("LevelSelection", LevelSelection);
		Engine.AddScene("TruckScene", TruckScene);
		Engine.AddScene("GameOver", GameOver);
		Engine.AddScene("GarbageScene", GarbageScene);

		// Only this load happens at once; every later one is a script's request, carried out at
		// the end of a frame.
		Engine.LoadScene("Splash");
		// This plays about 120 frames of 1/60 s. The splash must have handed over to MainMenu by
		// then, because the next line calls the menu script directly.
		Engine.Run(2f);

		UnityEngine.Object.FindObjectOfType<MainMenuScript>().playButtonAction();
		Engine.Run(0.5f);

		SelectLevel selection = UnityEngine.Object.FindObjectOfType<SelectLevel>();
		// A level is chosen before Play is pressed.
		selection.SelectGameLevel(1);
		selection.PlayButtonAction();
		Engine.Run(0.5f);

		Drive();
		Engine.Run(1f);

		UnityEngine.Object.FindObjectOfType<FinalSceneScript>().nextButtonAction();
		Engine.Run(0.5f);
		return problems == 0 ? 0 : 1;
	}

	/// <summary>Holds the accelerator until the truck, moved by the wheels' torque, is inside the target.</summary>
	static void Drive()
	{
		TruckControls controls = UnityEngine.Object.FindObjectOfType<TruckControls>();
		GameObject truck = GameObject.FindWithTag("SnowTruck");
		GameObject target = GameObject.Find("Target");
		controls.CarAccelForward(1f);
		// 3600 frames of 1/30 s cap the drive at 120 s of game time. It ends sooner once a
		// requested load has replaced TruckScene.
		for (int frame = 0; frame < 3600 && Application.loadedLevelName == "TruckScene"; frame++)
		{
			Engine.Frame(1f / 30f);
			Rigidbody body = truck.GetComponent<Rigidbody>();
			if (body.isKinematic) continue;
			float torque = truck.GetComponentInChildren<WheelCollider>().motorTorque;
			// Nothing else moves the truck: its speed is a wheel's motor torque divided by 40, so
			// a torque of 400 gives 10 units a second along its forward axis.
			body.velocity = truck.transform.forward * (torque / 40f);
			// deltaTime is 1/30 s times timeScale, so a timeScale of 0 holds the truck still. At
			// 10 units a second from the origin, facing z, it comes within 5 units of the target
			// at z 60 after about 165 frames.
			truck.transform.position += body.velocity * Time.deltaTime;
			// Contact sends nothing unless both objects are active with an enabled collider, so
			// the target under the inactive Level1 counts only once that level is switched on.
			// While the truck stays in range, the message is sent again each frame.
			if (Vector3.Distance(truck.transform.position, target.transform.position) < 5f)
				Engine.Contact("OnTriggerEnter", target, truck);
		}
		controls.CarAccelForward(0f);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static void Splash()
	{
		// Prefab takes the tracker out of the scene list, so Load neither wakes nor updates it,
		// and no scene load destroys it.
		GameObject tracker = Engine.Prefab(Make("GAv3"));
		tracker.AddComponent<GoogleAnalyticsV4>();
		GoogleAnalytics analytics = Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		analytics.GAv3_Prefab = tracker;
		analytics.Scene_Views = new[] { GameAnalytics_Views.Main_Menu, GameAnalytics_Views.Main_Menu, GameAnalytics_Views.Level_Selection,
			GameAnalytics_Views.Game_Play, GameAnalytics_Views.Game_Over, GameAnalytics_Views.Game_Play };
		Make("Splash").AddComponent<SplashScreenScript>();
	}

	static void MainMenu()
	{
		MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
		menu.storeScript = Make("Store").AddComponent<InAppStore>();
		menu.removeAds = Make("RemoveAds");
		menu.restore = Make("Restore");
		menu.exitDialougel = Make("ExitDialog", null, false);
		menu.MainCam = Make("MainCamera").AddComponent<Camera>();
	}

	static void LevelSelection()
	{
		SelectLevel select = Make("LevelSelection").AddComponent<SelectLevel>();
		select.asCLick = select.gameObject.AddComponent<AudioSource>();
		// Each array has ten entries, one per level button: index 0 for Level1 up to index 9 for
		// Level10.
		select.LevelImages = new Sprite[10];
		select.images2 = new Sprite[10];
		select.levelButtons = new Image[10];
		select.locksPerLevelButton = new Image[10];
		for (int i = 0; i < 10; i++)
		{
			select.LevelImages[i] = new Sprite();
			select.images2[i] = new Sprite();
			select.levelButtons[i] = Make("Level" + (i + 1)).AddComponent<Image>();
			select.locksPerLevelButton[i] = Make("Lock" + (i + 1)).AddComponent<Image>();
		}
		select.mainImage = Make("MainImage").AddComponent<Image>();
		select.lockImage = Make("LockImage").AddComponent<Image>();
		select.levelNumber = Make("LevelNumber").AddComponent<Image>();
		select.objectiveText = Make("ObjectiveText").AddComponent<Text>();
		select.lockDialouge = Make("LockDialog", null, false);
		select.loading = Make("Loading", null, false);
	}

	static void TruckScene()
	{
		LevelsManager levels = Make("LevelsManager").AddComponent<LevelsManager>();
		levels.LevelObjects = new[] { Make("Level1", null, false), Make("Level4", null, false), Make("Level7", null, false) };
		TargetObjectivePoint target = Make("Target", levels.LevelObjects[0]).AddComponent<TargetObjectivePoint>();
		// Drive counts the target as reached within 5 units of this point.
		target.transform.position = new Vector3(0f, 0f, 60f);
		target.gameObject.AddComponent<BoxCollider>().size = new Vector3(10f, 5f, 10f);
		target.ObjectTag = "SnowTruck";
		target.isLAst = true;
		Make("TargetMarker", target.gameObject);

		GameObject truck = Make("Truck1");
		truck.tag = "SnowTruck";
		// Drive needs this Rigidbody and reads the motor torque of a WheelCollider under the
		// truck.
		truck.AddComponent<Rigidbody>().mass = 5000f;
		truck.AddComponent<BoxCollider>();
		truck.AddComponent<Renderer>();
		truck.AddComponent<VehicleControl>();
		Make("CockpitCamera", truck, false).AddComponent<Camera>();
		foreach (string wheel in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" })
			Make(wheel, truck).AddComponent<WheelCollider>();
		Make("LogTruckTrailer1").AddComponent<Rigidbody>();

		GameObject hud = Make("TruckControls");
		hud.AddComponent<AudioSource>();
		// Matches the truck's tag, as the target's ObjectTag does.
		hud.AddComponent<TruckControls>().TAg = "SnowTruck";
		VehicleManager vehicles = hud.AddComponent<VehicleManager>();
		vehicles.Camera_External = Make("ExternalCamera");
		vehicles.All_trucks = new[] { truck };
		vehicles.SteeringCamm = Make("SteeringCamera", null, false);
		vehicles.RightSteer = Make("RightSteer");
		vehicles.LeftSteer = Make("LeftSteer");
		vehicles.SteeringObject = Make("Steering");
		vehicles.SteeringObject.AddComponent<Rotation>();
	}

	static void GameOver()
	{
		FinalSceneScript result = Make("FinalScene").AddComponent<FinalSceneScript>();
		result.CompleteText = Make("LevelCompleted", null, false);
		result.overText = Make("LevelFailed", null, false);
		result.next = Make("Next");
		result.restart = Make("Restart");
		result.mainMenu = Make("MainMenuButton");
		result.RateUs = Make("RateUs", null, false);
		result.GameOver = Make("ResultPanel", null, false);
		result.storeScript = Make("Store").AddComponent<InAppStore>();
	}

	static void GarbageScene()
	{
		GarbageLevels levels = Make("GarbageLevels").AddComponent<GarbageLevels>();
		levels.LevelObjects = new[] { Make("Level2", null, false), Make("Level5", null, false), Make("Level8", null, false) };
	}
}
