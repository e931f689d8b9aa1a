/*
 * Sets up an in-scene end dialog from PlayerPrefs. Start first hides the controls and panels and
 * alternates the "endAd" value. It then shows the completed or failed text and lays out the
 * buttons, and a completed run unlocks the next level by the same rule as FinalSceneScript.
 * OnEnable wires DialogButton touch events to handlers that load scenes by name.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class GameOverDialouge : MonoBehaviour {
		
		public GameObject next;
		public GameObject restart;
		public GameObject mainMenu;
		public GameObject levelCompleteText;
		public GameObject levelFailText;
		public GameObject normalControls;
		public GameObject craneControls;
		public GameObject common2d;

		public GameObject gameOver;
		public GameObject rateUsDilouge;
		public static event Action resetGameEvent;
		public static event Action MainMenuEvent;
		
		
		
		void OnApplicationQuit() {
			Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		}
		
		void OnApplicationPause(bool pauseStatus) {
			if (pauseStatus == true) {
				
				
			} else {
				// Game resumed. Reflect this in our game logic
				
				AGameUtils.initAnalytics();
				
				
			}
		}


	
	// Use this for initialization
	void Start () {

			if(PlayerPrefs.GetInt("level") == GameConfigurations.TotalLevels)
			{
				next.SetActive(false);
			}
			else
			{
				next.SetActive(true);
			}

			// "endAd" flips between "cb" and "mo" on each visit. Any other value, including an
			// unset key, is left unchanged.
			if(PlayerPrefs.GetString("endAd") == "cb")
			{
				PlayerPrefs.SetString("endAd","mo");
				
				if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
				{
					

				}
			}
			else if(PlayerPrefs.GetString("endAd") == "mo")
			{
				PlayerPrefs.SetString("endAd","cb");
			}

			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
			{
			MoPubAds.hideBanner(false);
			}

			// Everything is hidden first, so only objects turned on by the matching state branch
			// end up visible.
			normalControls.SetActive(false);
			craneControls.SetActive(false);

			gameOver.SetActive(false);

			rateUsDilouge.SetActive(false);
			
			levelCompleteText.SetActive(false);
			levelFailText.SetActive(false);
			
			if(PlayerPrefs.GetString("levelState") == "completed")
			{
								Debug.Log("compleeeeeeeeeeeee");
				
				int levelI =  PlayerPrefs.GetInt("level");
				
				int newLevel = levelI+1;
				
				// Finishing the last level wraps to 1, so only an unlocked count of 1 is
				// rewritten, and it is set to 1.
				if(levelI == GameConfigurations.TotalLevels)
				{
					levelI = 1;
					newLevel = 1;
				}

				Debug.Log("incremented level:"+newLevel+" Totoal Unlocked Levels:"+PlayerPrefs.GetInt("UnlockedLevel")+" current Level:"+levelI);
				Debug.Log("Setting Level number:"+newLevel);

				if(levelI == PlayerPrefs.GetInt("UnlockedLevel"))
				{
					PlayerPrefs.SetInt("UnlockedLevel",newLevel);
				}
				PlayerPrefs.Save();
				
				
				levelCompleteText.SetActive(true);

				next.GetComponent<SpriteRenderer>().enabled = false;
				
				
				
				
			}

			if(PlayerPrefs.GetString("levelState") == "falied")
			{
				Debug.Log("gameonver dlg failed");
				gameOver.SetActive(true);

				levelCompleteText.SetActive(false);


				// Centring the local x here is followed by placing restart at next's world
				// position, which sets the final spot.
				restart.transform.localPosition = new Vector3(0, restart.transform.localPosition.y,restart.transform.localPosition.z);
				
				levelFailText.SetActive(true);
				
				next.SetActive(false);
				next.GetComponent<SpriteRenderer>().enabled = false;

				restart.transform.position = next.transform.position;
			}
	

	}
	/// <summary>
	/// Each of these three objects must carry a DialogButton. The handlers receive the touched
	/// GameObject.
	/// </summary>
	void OnEnable() {
		
		next.GetComponent<DialogButton>().TouchDown_Click_Event += nextButtonAction;
		mainMenu.GetComponent<DialogButton>().TouchDown_Click_Event += mainmeuButtonAction;
		restart.GetComponent<DialogButton>().TouchDown_Click_Event += reloadAction;
		
	}

	void Update()
	{

	}

	void nextButtonAction(GameObject obj)
	{
		
		// The GamePlay scene reads the incremented "level" on load.
		PlayerPrefs.SetInt("level",PlayerPrefs.GetInt("level")+1);

		PlayerPrefs.Save();

		Application.LoadLevel("GamePlay");
		
	}

	void reloadAction(GameObject obj)
	{
		
		
		
		// The level is not touched, so the same level is replayed.
		Application.LoadLevel("GamePlay");
		
	}
	void restartButtonAction(GameObject obj)
	{
		
		
		
		Application.LoadLevel("GamePlay");
		

	}
	
	
	void mainmeuButtonAction(GameObject obj)
	{
		
		
		Application.LoadLevel("Main");
		

	}

		void levelComplete(GameObject obj)
		{
				
				

		}

	void OnDisable() {
		
	}
	
}
