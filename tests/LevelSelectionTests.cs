using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	SelectLevel select;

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

		select.RightButton();
		select.RightButton();
		select.PlayButtonAction();
		Engine.Frame();

		Assert.Equal(3, PlayerPrefs.GetInt("level"));
		Assert.Equal("Construction", Application.loadedLevelName);
		NoErrors();
	}
}
