/*
 * Tests a game-over dialog's three buttons by driving them with simulated mouse and touch input
 * aimed through an orthographic HUD camera. GameOverScene stores a level state in PlayerPrefs and
 * registers the "GamePlay" and "Main" scenes. It then builds the camera, dialog, buttons and named
 * child parts inside "Game" and advances one frame so they are in place before input arrives. Each
 * test turns a button's world position into screen coordinates with that camera, presses, runs the
 * engine, and checks the button's scale, PlayerPrefs and the loaded level.
 */
using UnityEngine;
using Xunit;

public class SpriteButtonTests : GameTest
{
	GameOverDialouge dialog;
	Camera hud;

	static GameObject Button(string name, float x, GameObject parent)
	{
		GameObject button = Child(name, parent);
		button.transform.localPosition = new Vector3(x, 0f, 0f);
		button.AddComponent<BoxCollider>();
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<DialogButton>().MultiresPosition = false;
		return button;
	}

	void GameOverScene(string levelState)
	{
		PlayerPrefs.SetString("levelState", levelState);
		Scenes("GamePlay", "Main");
		Play("Game", () =>
		{
			hud = Add<Camera>("HUDCamera");
			hud.tag = "HUDCamera";
			hud.orthographic = true;
			hud.transform.position = new Vector3(0f, 0f, -10f);
			dialog = Add<GameOverDialouge>("GameOverDialog");
			dialog.next = Button("Next", 3f, dialog.gameObject);
			dialog.restart = Button("Restart", 0f, dialog.gameObject);
			dialog.mainMenu = Button("MainMenu", -3f, dialog.gameObject);
			// The fields are assigned by name through reflection, so each string must match a
			// public field of GameOverDialouge, or GetField returns null and SetValue throws.
			foreach (string part in new[] { "levelCompleteText", "levelFailText", "normalControls", "craneControls", "gameOver", "rateUsDilouge" })
				typeof(GameOverDialouge).GetField(part).SetValue(dialog, Child(part, dialog.gameObject));
		});
		Engine.Frame();
	}

	[Fact]
	public void MouseHeldOnNextShrinksItAndItsClickLoadsTheNextLevel()
	{
		Application.platform = RuntimePlatform.WindowsEditor;
		PlayerPrefs.SetInt("level", 4);
		GameOverScene("completed");
		Vector3 scale = dialog.next.transform.localScale;

		Input.mousePosition = hud.WorldToScreenPoint(dialog.next.transform.position);
		Input.PressMouse();
		Engine.Run(0.5f);
		// With the default x scale of 1, half a second of holding must leave it near 0.5, within
		// 0.01.
		Assert.Equal(scale.x - 0.5f, dialog.next.transform.localScale.x, 0.01f);
		Input.ReleaseMouse();
		Engine.Frame();

		// The level was set to 4 before the scene was built, so clicking Next must raise it to 5.
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.Equal("GamePlay", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void TouchOnMainMenuShrinksTheButtonWhileHeldDragsOffItAndLoadsMain()
	{
		GameOverScene("falied");
		Vector3 scale = dialog.mainMenu.transform.localScale;
		Vector2 point = hud.WorldToScreenPoint(dialog.mainMenu.transform.position);

		bool dragged = false;
		dialog.mainMenu.GetComponent<DialogButton>().TouchDrag_Click_Event += button => dragged = true;

		Input.SetTouches(new Touch { fingerId = 1, position = point, phase = TouchPhase.Began });
		Engine.Run(0.5f);
		Assert.True(dialog.mainMenu.transform.localScale.x < scale.x);
		// The finger moves to the screen origin, off the button, which must fire the drag event;
		// ending back on the button still loads Main.
		Input.SetTouches(new Touch { fingerId = 1, position = new Vector2(0f, 0f), phase = TouchPhase.Moved });
		Engine.Frame();
		Assert.True(dragged);
		Input.SetTouches(new Touch { fingerId = 1, position = point, phase = TouchPhase.Ended });
		Engine.Frame();

		Assert.Equal("Main", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void PressReleasedOffTheButtonRaisesNoClick()
	{
		Application.platform = RuntimePlatform.WindowsEditor;
		GameOverScene("falied");

		Click(hud, dialog.restart.transform.position, releaseOver: false);
		Engine.Frame();

		// Releasing away from Restart leaves the current scene loaded.
		Assert.Equal("Game", Application.loadedLevelName);
	}
}
