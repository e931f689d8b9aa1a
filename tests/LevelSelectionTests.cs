/*
 * Tests the level selection screen. A scene is built with ten level buttons, lock icons and two
 * preview sprites per level. The arrow, select, play, lock and back actions are then checked
 * against the saved level, the loaded scene and the images shown. Tests that depend on locks set
 * UnlockedLevel before building the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	SelectLevel select;

	/// <summary>
	/// Every sprite, button and lock is a distinct object, so Same checks reveal which index the
	/// screen used.
	/// </summary>
	void LevelSelection()
	{
		Scenes("MainMenu", "TruckScene", "GarbageScene", "Construction");
		Play("LevelSelection", () =>
		{
			select = Add<SelectLevel>("LevelSelection");
			select.gameObject.AddComponent<AudioSource>();
			select.asCLick = select.GetComponent<AudioSource>();
			select.LevelImages = new Sprite[10];
			select.images2 = new Sprite[10];
			select.levelButtons = new Image[10];
			select.locksPerLevelButton = new Image[10];
			for (int i = 0; i < 10; i++)
			{
				select.LevelImages[i] = new Sprite();
				select.images2[i] = new Sprite();
				select.levelButtons[i] = Add<Image>("Level" + (i + 1));
				select.locksPerLevelButton[i] = Add<Image>("Lock" + (i + 1));
			}
			select.mainImage = Add<Image>("MainImage");
			select.lockImage = Add<Image>("LockImage");
			select.levelNumber = Add<Image>("LevelNumber");
			select.objectiveText = Add<Text>("Objective");
			select.lockDialouge = Inactive("LockDialog");
			select.loading = Inactive("Loading");
		});
		Engine.Frame();
	}

	[Fact]
	public void PlayOnLevelThreeSavesItAndLoadsConstruction()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 3);
		LevelSelection();

		// From the first level, two right presses reach level 3, the highest unlocked, which
		// counts as playable.
		select.RightButton();
		select.RightButton();
		select.PlayButtonAction();
		Engine.Frame();

		Assert.Equal(3, PlayerPrefs.GetInt("level"));
		Assert.Equal("Construction", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void ArrowsShowTheChosenLevelsImageNumberObjectiveAndLocks()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 2);
		LevelSelection();

		// Selecting 4 and going left shows level 3 at index 2. Its button turns gray while level
		// 4's returns to white. With 2 unlocked, level 3's lock shows and level 2's stays hidden.
		select.SelectGameLevel(4);
		select.LeftButton();

		Assert.Same(select.LevelImages[2], select.mainImage.sprite);
		Assert.Same(select.images2[2], select.levelNumber.sprite);
		Assert.Equal("-Park Crusher \n-Drill 3 Stone", select.objectiveText.text);
		Assert.Equal(Color.gray, select.levelButtons[2].color);
		Assert.Equal(Color.white, select.levelButtons[3].color);
		Assert.False(select.locksPerLevelButton[1].gameObject.activeSelf);
		Assert.True(select.locksPerLevelButton[2].gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void LockDialogShowsAboveTheHighestUnlockedLevelOnly()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 4);
		LevelSelection();

		// Level 5 is above the 4 unlocked, so play only opens the lock dialog and saves no level.
		// Going left to level 4 then plays TruckScene.
		select.SelectGameLevel(5);
		select.PlayButtonAction();
		Engine.Frame();
		Assert.True(select.lockDialouge.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("level"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		select.LockedOkButton();
		Assert.False(select.lockDialouge.activeSelf);

		select.LeftButton();
		select.PlayButtonAction();
		Engine.Frame();
		Assert.Equal("TruckScene", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void BackLoadsMainMenu()
	{
		LevelSelection();

		select.backButtonAction();
		Engine.Frame();

		Assert.Equal("MainMenu", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void EachLevelLoadsTheSceneOfItsKind()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 10);
		LevelSelection();
		string[] kinds = { "TruckScene", "GarbageScene", "Construction" };
		// Scenes cycle truck, garbage, construction by (level - 1) % 3; level 8 gives 7 % 3 = 1,
		// GarbageScene. Level 10 breaks the cycle and is expected to load GarbageScene, not
		// TruckScene.
		for (int level = 1; level <= 10; level++)
		{
			Engine.LoadScene("LevelSelection");
			Engine.Frame();
			select.SelectGameLevel(level);
			select.PlayButtonAction();
			Engine.Frame();
			Assert.Equal(level == 10 ? "GarbageScene" : kinds[(level - 1) % 3], Application.loadedLevelName);
		}
		NoErrors();
	}
}
