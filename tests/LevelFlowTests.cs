using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelFlowTests : GameTest
{
	/// <summary>
	/// Filled in by the Result or LevelScene build callbacks; each new scene overwrites them.
	/// </summary>
	FinalSceneScript final;
	RateUsScript rate;
	LevelsManager trucks;
	GarbageLevels garbage;
	Constructionlevels construction;
	ControlsShifter shifter;
	LevelManager manager;
	NewManager vehicles;
	TowObject tow;
	Carchoice choice;
	ObjectiveStrip strip;
	ShowObjectiveStrip show;

	/// <summary>
	/// Creates count objects named name plus their index. Without a parent they start inactive;
	/// with one they are active children. Each sits at x = index + 1 (index 1 is at (2,0,0)), so
	/// tests can tell their positions apart.
	/// </summary>
	static GameObject[] Many(string name, int count, GameObject parent = null)
	{
		var objects = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			objects[i] = parent == null ? Inactive(name + i) : Child(name + i, parent);
			objects[i].transform.position = new Vector3(i + 1f, 0f, 0f);
		}
		return objects;
	}

	/// <summary>
	/// Seeds the prefs the result screen reads: the outcome, the finished level and the highest
	/// unlocked level. It registers every scene its buttons may load and builds the GameOver scene.
	/// The next button is placed at (3,0,0) so a test can check that restart moved into its place.
	/// </summary>
	void Result(string levelState, int level, int unlocked)
	{
		PlayerPrefs.SetString("levelState", levelState);
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		Scenes("MainMenu", "TruckScene", "GarbageScene", "Construction");
		Play("GameOver", () =>
		{
			final = Add<FinalSceneScript>("FinalScene");
			final.CompleteText = Inactive("CompleteText");
			final.overText = Inactive("OverText");
			final.GameOver = Inactive("GameOver");
			final.next = Child("Next", final.gameObject);
			final.next.transform.position = new Vector3(3f, 0f, 0f);
			final.restart = Child("Restart", final.gameObject);
			final.mainMenu = Child("MainMenu", final.gameObject);
			rate = Add<RateUsScript>("RateUs");
			rate.gameObject.SetActive(false);
			rate.gameover = final.GameOver;
			// One inactive object serves as the rate dialog of both scripts, and both share the
			// same GameOver object, so either script can swap the two.
			rate.RateUsDialogue = final.RateUs = rate.gameObject;
		});
		Engine.Frame();
	}

	/// <summary>
	/// Builds a level's gameplay scene with the level saved and Tanker as the chosen truck, then
	/// checks what every level shares. The LevelManager child at level - 1 must be active and the
	/// one at level % 10 inactive; for level 5 that is child 4 on and child 5 off, and level 10
	/// checks the first child. The level text must match and only the Tanker car may be active.
	/// </summary>
	void LevelScene(int level)
	{
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetString("Truck", "Tanker");
		Play("Level" + level, () =>
		{
			trucks = Add<LevelsManager>("LevelsManager");
			trucks.LevelObjects = Many("TruckLevel", 3);
			garbage = Add<GarbageLevels>("GarbageLevels");
			garbage.LevelObjects = Many("GarbageLevel", 3);
			construction = Add<Constructionlevels>("Constructionlevels");
			construction.LevelObjects = Many("ConstructionLevel", 2);
			shifter = Add<ControlsShifter>("ControlsShifter");
			shifter.DumpTruck = new GameObject("DumpTruck");
			shifter.Crane = new GameObject("Crane");
			shifter.DumpTruckPositions = Many("DumpTruckPosition", 2);
			shifter.ExavatorPositions = Many("ExcavatorPosition", 2);
			manager = Add<LevelManager>("LevelManager");
			Many("Level", 10, manager.gameObject);
			vehicles = Add<NewManager>("NewManager");
			vehicles.level = Add<TextMesh>("LevelNumber");
			// Sets each of these NewManager fields by name to an inactive object of the same name;
			// GetField with no flags finds public fields only, so a name that matches none returns
			// null and SetValue then throws.
			foreach (string part in new[] { "TowTruck", "FlugTruck", "Plow_2dCamera", "Flug_2dCamera", "TowMainCam", "FlugMainCam", "FlugTowAnimation" })
				typeof(NewManager).GetField(part).SetValue(vehicles, Inactive(part));
			tow = Add<TowObject>("TowObject");
			// The level setup is expected to point this hinge's connectedBody at the rigidbody of
			// the object to be towed.
			tow.gameObject.AddComponent<HingeJoint>();
			// Each tow target gets its own rigidbody, so Same checks on the hinge show which
			// target the level picked.
			tow.car_rigid = (tow.car = Inactive("Car")).AddComponent<Rigidbody>();
			tow.Bus_rigid = (tow.Bus = Inactive("Bus")).AddComponent<Rigidbody>();
			tow.jeep_rigid = (tow.jeep = Inactive("Jeep")).AddComponent<Rigidbody>();
			choice = Add<Carchoice>("Carchoice");
			// Dumper is index 0 and Tanker index 1, matching the Truck pref saved above.
			choice.cars = new[] { Inactive("Dumper"), Inactive("Tanker") };
			// The strip is a child of the dialog handed to ShowObjectiveStrip and writes its
			// objective into its own TextMesh.
			GameObject dialog = new GameObject("ObjectiveStripDialog");
			strip = Add<ObjectiveStrip>("Strip", dialog);
			strip.gameObject.AddComponent<Animation>();
			strip.textMesh = strip.gameObject.AddComponent<TextMesh>();
			show = Add<ShowObjectiveStrip>("ShowObjectiveStrip");
			show.ObjectiveStrip_Dialogue = dialog;
		});
		Engine.Frame();
		Assert.True(manager.transform.GetChild(level - 1).gameObject.activeSelf);
		Assert.False(manager.transform.GetChild(level % 10).gameObject.activeSelf);
		Assert.Equal(level.ToString(), vehicles.level.text);
		Assert.True(choice.cars[1].activeSelf && !choice.cars[0].activeSelf);
	}

	/// <summary>
	/// Levels 1, 5 and 6 cover one of each kind: truck index 0 with the car, garbage index 1 with
	/// the bus, and construction index 1 with the aeroplane tow.
	/// </summary>
	[Fact]
	public void ActivatorsSetUpTheObjectsOfTheSavedLevel()
	{
		LevelScene(1);
		Assert.True(trucks.LevelObjects[0].activeSelf && vehicles.TowTruck.activeSelf && vehicles.TowMainCam.activeSelf);
		Assert.Same(tow.car_rigid, tow.GetComponent<HingeJoint>().connectedBody);
		Assert.Equal("Objective: Tow Car at Destination", strip.textMesh.text);
		// ShowObjectiveStripText is reached by name through SendMessage; afterwards the strip
		// reads Go.
		show.SendMessage("ShowObjectiveStripText");
		Assert.Equal("Go", strip.textMesh.text);

		LevelScene(5);
		Assert.True(garbage.LevelObjects[1].activeSelf && tow.Bus.activeSelf);
		Assert.Same(tow.Bus_rigid, tow.GetComponent<HingeJoint>().connectedBody);
		Assert.False(trucks.LevelObjects[1].activeSelf || construction.LevelObjects[1].activeSelf);

		LevelScene(6);
		Assert.True(construction.LevelObjects[1].activeSelf && vehicles.FlugTowAnimation.activeSelf && !vehicles.TowTruck.activeSelf);
		// Level 6 moves the dump truck and crane to their second positions, both at x = 2.
		Assert.Equal(shifter.DumpTruckPositions[1].transform.position, shifter.DumpTruck.transform.position);
		Assert.Equal(shifter.ExavatorPositions[1].transform.position, shifter.Crane.transform.position);
		Assert.Equal("Objective: Tow Aeroplane at Destination", strip.textMesh.text);
		NoErrors();
	}

	/// <summary>
	/// Menus switch by activation. LoadGamePlay replaces the GamePlay object with a fresh copy of
	/// the prefab, and the saved level picks the truck and the lighting.
	/// </summary>
	[Fact]
	public void SceneManagerSwitchesMenusAndPlaysAFreshCopyInTheLevelsEnvironment()
	{
		SceneManager scenes = null;
		GameObject lamp = null;
		Play("Game", () =>
		{
			scenes = Add<SceneManager>("SceneManager");
			scenes.MainMenu = new GameObject("MainMenu");
			scenes.LevelSelection = new GameObject("LevelSelection");
			scenes.GamePlay = new GameObject("GamePlay");
			scenes.GamePlayObject = Engine.Prefab(Inactive("GamePlayPrefab"));
			scenes.PlowTruck = Inactive("PlowTruck");
			scenes.OilTanker = Inactive("OilTanker");
			scenes.env = Add<Environment>("Environment");
			scenes.env.mainLight = new GameObject("Sun");
			scenes.env.skydome = new GameObject("Skydome");
			lamp = new GameObject("Lamp");
			Add<LightSwitcher>("LightSwitcher").LightsToTurnOn = new[] { lamp };
		});
		Engine.Frame();
		Assert.True(scenes.MainMenu.activeSelf && !scenes.LevelSelection.activeSelf && !scenes.GamePlay.activeSelf);
		Assert.False(lamp.activeSelf);
		scenes.LoadLevelSelection();
		Assert.True(scenes.LevelSelection.activeSelf && !scenes.MainMenu.activeSelf);

		PlayerPrefs.SetInt("level", 2);
		// Unity's == reports a destroyed object as null, so old == null after the frame shows the
		// previous GamePlay object was destroyed.
		GameObject old = scenes.GamePlay;
		scenes.LoadGamePlay();
		Engine.Frame();
		Assert.True(old == null && scenes.GamePlay.activeSelf && !scenes.LevelSelection.activeSelf);
		// Level 2 gets the oil tanker, the sun and fog with the lamp off; level 9 turns the sun
		// and skydome off and the lamp on.
		Assert.True(scenes.OilTanker.activeSelf && !scenes.PlowTruck.activeSelf);
		Assert.True(scenes.env.mainLight.activeSelf && RenderSettings.fog && !lamp.activeSelf);

		PlayerPrefs.SetInt("level", 9);
		scenes.LoadGamePlay();
		Assert.False(scenes.env.mainLight.activeSelf || scenes.env.skydome.activeSelf);
		Assert.True(RenderSettings.fog && lamp.activeSelf);

		// Once the manager is destroyed, the private static events of both dialogs, read here
		// through reflection, must be null, meaning no handler is left subscribed.
		Object.Destroy(scenes.gameObject);
		Engine.Frame();
		foreach (System.Type dialog in new[] { typeof(PauseDialouge), typeof(GameOverDialouge) })
			foreach (string name in new[] { "resetGameEvent", "MainMenuEvent" })
				Assert.Null(dialog.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
		NoErrors();
	}

	/// <summary>
	/// Builds a TruckScene holding only a timer text at level 1, registers GameOver for the timeout
	/// load, and runs one frame of 1 second.
	/// </summary>
	Text Timer()
	{
		PlayerPrefs.SetInt("level", 1);
		Scenes("GameOver");
		Text text = null;
		Play("TruckScene", () => (text = Add<Text>("Timer")).gameObject.AddComponent<LevelTime>());
		Engine.Frame(1f);
		return text;
	}

	[Fact]
	public void LevelTimerCountsDownFromTheLevelsTimeAsMinutesAndSeconds()
	{
		// Level 1 starts at 500 seconds. After the first 1-second frame 499 remain, shown as 8:19
		// (8 × 60 + 19). After 200 more, 299 remain, shown as 4:59.
		Text text = Timer();
		Assert.Equal(500, PlayerPrefs.GetInt("Time"));
		Assert.Equal("8:19", text.text);

		Engine.Frame(200f);

		Assert.Equal("4:59", text.text);
		NoErrors();
	}

	[Fact]
	public void TimeRunningOutFailsTheLevel()
	{
		Timer();
		// After 1 + 498.5 seconds, half a second is left, so TruckScene is still loaded. The next
		// half second reaches zero, saves "falied" as levelState and loads GameOver.
		Engine.Frame(498.5f);
		Assert.Equal("TruckScene", Application.loadedLevelName);

		Engine.Frame(0.5f);

		Assert.Equal("falied", PlayerPrefs.GetString("levelState"));
		Assert.Equal("GameOver", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void TutorialShowsOnFirstPlayForThreeSecondsAndHelpPausesTheGame()
	{
		Tutorial tutorial = null;
		Play("TruckScene", () =>
		{
			tutorial = Add<Tutorial>("Tutorial");
			Child("Controls", tutorial.gameObject);
			// These public Tutorial fields are filled by name, each with an active object, so the
			// test sees the tutorial turn them off.
			foreach (string part in new[] { "MainCanvas", "ObjectiveCanvas", "HudCam", "MapCam" })
				typeof(Tutorial).GetField(part).SetValue(tutorial, new GameObject(part));
			tutorial.Tutorial_Obj = Inactive("Tutorial_Obj");
		});
		Engine.Frame();
		Assert.True(tutorial.Tutorial_Obj.activeSelf);
		Assert.False(tutorial.MainCanvas.activeSelf || tutorial.HudCam.activeSelf || tutorial.transform.GetChild(0).gameObject.activeSelf);
		// Runs just past the three seconds the tutorial stays up on the first play.
		Engine.Run(3.1f);
		Assert.True(tutorial.MainCanvas.activeSelf && tutorial.ObjectiveCanvas.activeSelf && tutorial.MapCam.activeSelf);
		Assert.False(tutorial.Tutorial_Obj.activeSelf);

		// A second load of the scene is expected to skip the tutorial and show the Controls child
		// straight away.
		Engine.LoadScene("TruckScene");
		Engine.Frame();
		Assert.False(tutorial.Tutorial_Obj.activeSelf);
		Assert.True(tutorial.transform.GetChild(0).gameObject.activeSelf);

		tutorial.HelpBtn();
		Assert.True(tutorial.Tutorial_Obj.activeSelf && !tutorial.MainCanvas.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		tutorial.HelpBtnCross();
		Assert.True(tutorial.MainCanvas.activeSelf && tutorial.HudCam.activeSelf && !tutorial.Tutorial_Obj.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// Two HelpBtn presses in a row leave help closed, with the canvas and cameras shown and
		// time running at 1.
		tutorial.HelpBtn();
		tutorial.HelpBtn();
		Assert.True(tutorial.MainCanvas.activeSelf && tutorial.HudCam.activeSelf && !tutorial.Tutorial_Obj.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}

	/// <summary>
	/// Winning level 4 with 4 unlocked raises UnlockedLevel to 5. Reload loads TruckScene for level
	/// 4, next saves 5 and loads GarbageScene, and main menu loads MainMenu.
	/// </summary>
	[Fact]
	public void ResultScreenUnlocksTheNextLevelAndItsButtonsLoadTheirScenes()
	{
		Result("completed", 4, 4);
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.True(final.GameOver.activeSelf && final.CompleteText.activeSelf && final.next.activeSelf);
		final.reloadAction();
		Engine.Frame();
		Assert.Equal("TruckScene", Application.loadedLevelName);

		Result("completed", 4, 5);
		final.nextButtonAction();
		Engine.Frame();
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.Equal("GarbageScene", Application.loadedLevelName);

		Result("completed", 5, 5);
		final.mainmeuButtonAction();
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void OnlyTheHighestUnlockedLevelUnlocksAndLevelTenWraps()
	{
		// Only a win on the highest unlocked level unlocks another: level 4 with 6 unlocked keeps
		// 6. A win on level 10 keeps 10, hides next and moves restart to next's place.
		Result("completed", 4, 6);
		Assert.Equal(6, PlayerPrefs.GetInt("UnlockedLevel"));

		Result("completed", 10, 10);
		Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.False(final.next.activeSelf);
		Assert.Equal(final.next.transform.position, final.restart.transform.position);
		NoErrors();
	}

	[Fact]
	public void FailedLevelMovesRestartIntoNextsPlace()
	{
		Result("falied", 4, 4);

		Assert.True(final.GameOver.activeSelf && final.overText.activeSelf && !final.CompleteText.activeSelf);
		Assert.False(final.next.activeSelf);
		Assert.Equal(new Vector3(3f, 0f, 0f), final.restart.transform.position);
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
		NoErrors();
	}

	/// <summary>
	/// Prefs start empty, so the first result shows the result screen and the second shows the rate
	/// dialog in its place. After rating, later wins keep the result screen.
	/// </summary>
	[Fact]
	public void RateDialogReplacesTheResultOnTheThirdWinUntilRated()
	{
		Result("completed", 1, 9);
		Assert.True(final.GameOver.activeSelf && !rate.gameObject.activeSelf);

		Result("completed", 1, 9);
		Assert.True(rate.gameObject.activeSelf && !final.GameOver.activeSelf);
		rate.rateUsAction();
		Assert.Equal("rated", PlayerPrefs.GetString("rateUsDialog"));
		// Rating opens the store page for the package and saves "rated", which then keeps the
		// dialog hidden.
		Assert.Contains("market://details?id=" + GameConstants.PACKAGE_NAME, Application.openedURLs);
		Assert.True(final.GameOver.activeSelf && !rate.gameObject.activeSelf);

		Result("completed", 1, 9);
		Result("completed", 1, 9);
		Assert.True(final.GameOver.activeSelf && !rate.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void RateUsButtonSavesTheRatedFlagTheResultScreenReads()
	{
		// gameCount is set to 2 before both results, so the second result differs from the first
		// only in the flag that Rate_Us saved.
		PlayerPrefs.SetInt("gameCount", 2);
		Result("completed", 1, 9);
		new GameObject("Buttons").AddComponent<UIButtonHelper>().Rate_Us(rate.gameObject, final.GameOver);
		Assert.True(final.GameOver.activeSelf && !rate.gameObject.activeSelf);

		PlayerPrefs.SetInt("gameCount", 2);
		Result("completed", 1, 9);

		Assert.True(final.GameOver.activeSelf && !rate.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void LoadNextLevelAdvancesGameManagersLevelAndWrapsTen()
	{
		UIButtonHelper buttons = null;
		Scenes("TruckScene", "GarbageScene");
		Play("GameOver", () => buttons = Add<UIButtonHelper>("Buttons"));
		GameManager.instance.LevelNumber = 9;

		buttons.LoadNext_Level(1);
		Assert.Equal(10, GameManager.instance.LevelNumber);
		buttons.LoadNext_Level(1);
		Assert.Equal(1, GameManager.instance.LevelNumber);
		Engine.Frame();

		Assert.Equal("GarbageScene", Application.loadedLevelName);
		Assert.Equal(1, GameManager.instance.LevelNumber);
		NoErrors();
	}
}
