/*
 * Exercises the menu-side scripts (splash, main menu, Homee and test menus, exit dialog,
 * remove-ads purchase, analytics and the ad test screen) by building each scene in code and
 * asserting on the MoPubAds, Application, PlayerPrefs and log state they leave behind. Helpers
 * such as MainMenu, Home and Result assemble the objects a script expects and keep them in fields,
 * so the test body can drive buttons and read results back. The constructor's handler copies every
 * Unity log message into log, so a test can look for lines such as the analytics status. Every
 * test finishes with NoErrors after its own assertions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Several tests expect this ad unit in MoPubAds.loaded once a menu or level-selection screen
	/// starts; one constant keeps the expected value identical across them.
	/// </summary>
	const string SelectionAd = "interstitial_on_selection@level_selection";
	/// <summary>
	/// Filled by the handler below. It is cleared before any assertion that must see only messages
	/// logged after a given call.
	/// </summary>
	readonly List<string> log = new List<string>();
	MainMenuScript menu;
	ExitDialouge exit;
	Camera hud;

	public MenuTests()
	{
		// xUnit builds a new instance for each test, so each test collects into its own list.
		Application.logMessageReceived += (message, stack, type) => log.Add(message);
	}

	/// <summary>
	/// Gives GoogleAnalytics a registered prefab that carries GoogleAnalyticsV4, and lists two
	/// views. The analytics test later expects exactly one tracker and screens recorded in this
	/// order: Main_Menu, then Level_Selection.
	/// </summary>
	static void Analytics()
	{
		GameObject tracker = Engine.Prefab(new GameObject("GAv3"));
		tracker.AddComponent<GoogleAnalyticsV4>();
		GoogleAnalytics analytics = Add<GoogleAnalytics>("GoogleAnalytics");
		analytics.GAv3_Prefab = tracker;
		analytics.Scene_Views = new[] { GameAnalytics_Views.Main_Menu, GameAnalytics_Views.Level_Selection };
	}

	/// <summary>
	/// The BoxCollider gives Click something to hit. Yes sits at x +2 and No at x -2, so a click at
	/// one button's position cannot land on the other.
	/// </summary>
	static GameObject Button(string name, float x, GameObject parent)
	{
		GameObject button = Child(name, parent);
		button.transform.localPosition = new Vector3(x, 0f, 0f);
		button.AddComponent<BoxCollider>();
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<DialogButton>();
		return button;
	}

	/// <summary>
	/// After one frame the start-up results can be asserted straight away, as the banner checks
	/// that follow MainMenu() show. The camera is tagged, orthographic and at z -10, facing the
	/// buttons at z 0 that Click aims at.
	/// </summary>
	void MainMenu()
	{
		Play("MainMenu", () =>
		{
			Analytics();
			hud = Add<Camera>("HUDCamera");
			hud.tag = "HUDCamera";
			hud.orthographic = true;
			hud.transform.position = new Vector3(0f, 0f, -10f);
			menu = Add<MainMenuScript>("MainMenu");
			menu.storeScript = Add<InAppStore>("Store");
			menu.removeAds = new GameObject("RemoveAds");
			exit = Add<ExitDialouge>("ExitDialog");
			exit.yes = Button("Yes", 2f, exit.gameObject);
			exit.no = Button("No", -2f, exit.gameObject);
			// The dialog starts hidden, so the escape test can show that Escape is what activates
			// it.
			exit.gameObject.SetActive(false);
			menu.exitDialougel = exit.gameObject;
		});
		Engine.Frame();
	}

	/// <summary>
	/// Homee gets the same store and remove-ads object as MainMenuScript, and the billing test
	/// reads both back through home.
	/// </summary>
	static Homee Home()
	{
		Homee home = Add<Homee>("Home");
		home.storeScript = Add<InAppStore>("Store");
		home.removeAds = new GameObject("RemoveAds");
		return home;
	}

	static FinalSceneScript Result()
	{
		FinalSceneScript result = Add<FinalSceneScript>("Result");
		result.next = new GameObject("Next");
		result.storeScript = Add<InAppStore>("Store");
		return result;
	}

	[Fact]
	public void SplashRequestsBannerAndStartAdThenLoadsSceneOne()
	{
		Play("Splash", () => Add<SplashScreenScript>("Splash"));
		// Names MainMenu as a scene the splash is able to load.
		Scenes("MainMenu");

		// Running 1.4 and then 0.2 brackets the splash delay. By 1.4 the banner and the start
		// interstitial are already requested but the level is still Splash; by 1.6 it is MainMenu.
		Engine.Run(1.4f);
		Assert.Equal("banner", MoPubAds.bannerUnit);
		Assert.Equal(MoPubAdPosition.TopLeft, MoPubAds.bannerPosition);
		Assert.Equal(new[] { "interstitial_on_start@main_menu" }, MoPubAds.loaded);
		Assert.Equal("Splash", Application.loadedLevelName);
		Engine.Run(0.2f);

		Assert.Equal("MainMenu", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void MainMenuStartsAdsAndAnalyticsAndItsButtonsOpenMailStoreAndLevelSelection()
	{
		MainMenu();
		Scenes("LevelSelection");
		// Built outside the scene only to reach RateUs, whose market URL is the third one opened.
		UIButtonHelper helper = new GameObject("Rate").AddComponent<UIButtonHelper>();

		Assert.Equal("banner", MoPubAds.bannerUnit);
		Assert.Equal(MoPubAdPosition.BottomCenter, MoPubAds.bannerPosition);
		Assert.Equal(new[] { SelectionAd }, MoPubAds.loaded);
		Assert.Contains("Analytics running: True", log);
		menu.feedbackButtonAction();
		menu.moreappsButtonAction();
		helper.RateUs();
		// openedURLs holds the calls in order: feedback, more apps, then rate.
		Assert.StartsWith("mailto:" + GameConstants.EMAIL_ID + "?subject=", Application.openedURLs[0]);
		Assert.Equal(GameConstants.MORE_APPS_URL, Application.openedURLs[1]);
		Assert.Equal("market://details?id=" + GameConstants.PACKAGE_NAME, Application.openedURLs[2]);
		menu.playButtonAction();
		Engine.Frame();

		Assert.Equal("LevelSelection", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void EscapeShowsExitDialogWhoseYesQuitsAndNoHidesIt()
	{
		// Set before the scene is built, so Escape is handled under WindowsEditor.
		Application.platform = RuntimePlatform.WindowsEditor;
		MainMenu();

		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.True(exit.gameObject.activeSelf);
		// Yes is checked only through the quit request count. The No click that follows is what
		// the final assertion sees hide the dialog.
		Click(hud, exit.yes.transform.position);
		Assert.Equal(1, Application.quitRequests);
		Click(hud, exit.no.transform.position);

		Assert.False(exit.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void HomeeAndTestMenusResetTimeStartBannerHandleEscapeAndLoadTheirScenes()
	{
		// Starting at 0 means the 1 read after the scene starts can only come from the scene
		// resetting it.
		Time.timeScale = 0f;
		Homee home = null;
		test back = null;
		Main main = null;
		Play("Home", () =>
		{
			home = Home();
			back = Add<test>("Back");
			back.ExitD = Inactive("ExitDialog");
		});
		// Main is assigned only when LevelSelection is played, which happens after
		// playButtonAction; Loadd then moves on to GamePlay.
		Engine.AddScene("LevelSelection", () => main = Add<Main>("Main"));
		Scenes("GamePlay");

		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(MoPubAdPosition.BottomCenter, MoPubAds.bannerPosition);
		Assert.Equal(new[] { SelectionAd }, MoPubAds.loaded);
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.True(back.ExitD.activeSelf);
		back.ExitDialogueNo();
		Assert.False(back.ExitD.activeSelf);
		back.ExitDialogueYes();
		Assert.Equal(1, Application.quitRequests);
		home.playButtonAction();
		Engine.Frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		main.Loadd();
		Engine.Frame();

		Assert.Equal("GamePlay", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void RemoveAdsPaidOnlyOnTheTestsCallThenSavesHidesBannerAndButtonForLaterScenes()
	{
		MainMenu();

		// The first attempt comes before the store is told the payment succeeded, so showAds stays
		// 0, the button stays and the banner stays visible. After AnswerPaidForTest the same call
		// saves 1, hides the banner and hides the button.
		menu.removeadsButtonAction();
		Assert.Equal(0, PlayerPrefs.GetInt("showAds"));
		Assert.True(menu.removeAds.activeSelf);
		Assert.False(MoPubAds.bannerHidden);
		menu.storeScript.AnswerPaidForTest();
		menu.removeadsButtonAction();
		Assert.Equal(1, PlayerPrefs.GetInt("showAds"));
		Assert.True(MoPubAds.bannerHidden);
		Assert.False(menu.removeAds.activeSelf);
		// Clearing loaded lets the empty check after the reload show that no interstitial is
		// requested once showAds is 1, while the banner and the button stay hidden.
		MoPubAds.loaded.Clear();
		Application.LoadLevel("MainMenu");
		Engine.Run(0.1f);

		Assert.True(MoPubAds.bannerHidden);
		Assert.Empty(MoPubAds.loaded);
		Assert.False(menu.removeAds.activeSelf);
		NoErrors();
	}

	[Fact]
	public void AnalyticsKeepsOneTrackerLogsEachSceneSendsDropdownEventsAndRunsOnResume()
	{
		EventGenerator generator = null;
		MainMenu();
		Engine.AddScene("LevelSelection", () =>
		{
			Analytics();
			generator = Add<EventGenerator>("Events");
			generator.dd = Add<Dropdown>("Dropdown");
		});

		// With log cleared, the running message can only come from OnApplicationPause(false), the
		// resume path.
		log.Clear();
		menu.SendMessage("OnApplicationPause", false);
		Assert.Contains("Analytics running: True", log);
		menu.playButtonAction();
		Engine.Frame();
		// LevelSelection places its own Analytics, yet only one GoogleAnalytics and one tracker
		// remain, and the tracker holds both screens in order.
		Assert.Single(Object.FindObjectsOfType<GoogleAnalytics>());
		GoogleAnalyticsV4 tracker = Assert.Single(Object.FindObjectsOfType<GoogleAnalyticsV4>());
		Assert.True(tracker.sessionStarted);
		Assert.Equal(new[] { "Main_Menu", "Level_Selection" }, tracker.screens);
		// Dropdown value 1 appears at the end of the single recorded event string.
		generator.dd.value = 1;
		generator.SelectedCurrentValue();

		Assert.Equal(new[] { "Event_TEST_CAT/Event_TEST_ACTION/LevelStarted/1" }, tracker.events);
		NoErrors();
	}

	[Fact]
	public void DropdownEventWithNoAnalyticsPlacedBuildsOneWithoutATracker()
	{
		EventGenerator generator = null;
		Play("LevelSelection", () =>
		{
			generator = Add<EventGenerator>("Events");
			generator.dd = Add<Dropdown>("Dropdown");
		});
		Engine.Frame();

		// No Analytics is placed in this scene. After the call, the GoogleAnalytics found in the
		// scene is the static instance, and no GoogleAnalyticsV4 tracker exists.
		generator.SelectedCurrentValue();

		Assert.Same(Object.FindObjectOfType<GoogleAnalytics>(), GoogleAnalytics.instance);
		Assert.Empty(Object.FindObjectsOfType<GoogleAnalyticsV4>());
		NoErrors();
	}

	[Fact]
	public void AdTestScreenPlacesEachInterstitialByItsUnit()
	{
		MopubTestingScript ads = null;
		// Starting false shows that MopubTestingScript turns logging on during its first frame.
		MoPubAds.logging = false;
		Play("MopubTest", () => ads = Add<MopubTestingScript>("Ads"));
		Engine.Frame();

		Assert.True(MoPubAds.logging);
		ads.createBanner();
		ads.hideBanner(true);
		Assert.Equal("banner", MoPubAds.bannerUnit);
		Assert.True(MoPubAds.bannerHidden);
		// Loads and shows go to separate lists, and loaded keeps the order of the calls.
		// destroyBanner leaves bannerUnit null.
		ads.loadInterstitial(MoPubAds._interstitialOnSelectionId);
		ads.loadInterstitial(MoPubAds._interstitialOnStartId);
		ads.showInterstitial(MoPubAds._interstitialOnGpEndId);
		ads.destroyBanner();

		Assert.Equal(new[] { SelectionAd, "interstitial_on_start@main_menu" }, MoPubAds.loaded);
		Assert.Equal(new[] { "interstitial_on_gameplay_end@game_over" }, MoPubAds.shown);
		Assert.Null(MoPubAds.bannerUnit);
		NoErrors();
	}

	[Fact]
	public void BillingAnswersUnpaidOnHomeUntilTheTestSaysPaid()
	{
		Homee home = null;
		Play("Home", () => home = Home());
		Engine.Frame();

		home.removeadsButtonAction();
		Assert.Equal(0, PlayerPrefs.GetInt("showAds"));
		Assert.True(home.removeAds.activeSelf);
		home.storeScript.AnswerPaidForTest();
		home.removeadsButtonAction();

		Assert.Equal(1, PlayerPrefs.GetInt("showAds"));
		Assert.True(MoPubAds.bannerHidden);
		Assert.False(home.removeAds.activeSelf);
		NoErrors();
	}

	[Fact]
	public void OnceAdsAreRemovedResultAndPauseScreensShowNoAds()
	{
		// Ads are already removed before the scene starts. The result and pause button actions
		// then must show no interstitial, and the banner stays hidden.
		PlayerPrefs.SetInt("showAds", 1);
		MoPubAds.bannerHidden = true;
		FinalSceneScript result = null;
		PauseDialouge pause = null;
		Play("GameOver", () =>
		{
			result = Result();
			pause = Add<PauseDialouge>("Pause");
		});
		Scenes("MainMenu");
		Engine.Frame();

		Assert.True(MoPubAds.bannerHidden);
		result.mainmeuButtonAction();
		pause.restartButtonAction();

		Assert.Empty(MoPubAds.shown);
		NoErrors();
	}
}
