/*
 * Builds the end-of-level screen from PlayerPrefs. Start reads "levelState" as written by the
 * gameplay scripts. On a completed run it unlocks the next level and counts completions toward a
 * rate-us dialog, and in every case it arranges the next and restart buttons. Each button handler
 * first shows an interstitial ad unless ads were removed, then loads a scene. Next and reload
 * choose the scene that hosts the stored level, so levels 1 to 10 map onto three scenes.
 * removeadsButtonAction hands the purchase to InAppStore.
 */
using UnityEngine;

public class FinalSceneScript : MonoBehaviour {

	public GameObject CompleteText;
	public GameObject overText;
	public GameObject next;
	public GameObject restart;
	public GameObject mainMenu;

	public GameObject RateUs;

	public GameObject GameOver;
	public InAppStore storeScript;

	void OnApplicationQuit() {
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}
	
	void OnApplicationPause(bool pauseStatus) {
		// Analytics are set up again only when the app resumes, not when it pauses.
		if (pauseStatus == true) {
		} else {
			AGameUtils.initAnalytics();
		}
	}

	void OnEnable () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Start () {

		if(PlayerPrefs.GetString("levelState") == "completed")
		{
			Debug.Log("compleeeeeeeeeeeee");

			int levelI =  PlayerPrefs.GetInt("level");

			int newLevel = levelI+1;
			
			
			// Finishing the last level wraps both values to 1. For example, with 10 total levels,
			// finishing level 10 gives levelI = 1 and newLevel = 1.
			if(levelI == GameConfigurations.TotalLevels)
			{
				levelI = 1;
				newLevel = 1;
			}

			Debug.Log("incremented level:"+newLevel+" Totoal Unlocked Levels:"+PlayerPrefs.GetInt("UnlockedLevel")+" current Level:"+levelI);
			Debug.Log("Setting Level number:"+newLevel);

			// The unlock only advances when the finished level is the highest unlocked one.
			// Replaying level 3 with "UnlockedLevel" at 5 leaves it at 5.
			if(levelI == PlayerPrefs.GetInt("UnlockedLevel"))
			{
				PlayerPrefs.SetInt("UnlockedLevel",newLevel);
			}
			PlayerPrefs.Save();
		}

		
		Debug.Log(PlayerPrefs.GetString("levelState") + "pppppppppppppppppppppp");

		// With no next level, restart takes the place of the next button.
		if(PlayerPrefs.GetInt("level") == GameConfigurations.TotalLevels)
		{
			next.SetActive(false);
			restart.transform.position = next.transform.position;
		}
		else
		{
			next.SetActive(true);
		}

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
			{
				MoPubAds.hideBanner(false);
			}
		}

		if(PlayerPrefs.GetString("levelState") == "completed")
		{
				GameOver.SetActive(true);
				CompleteText.SetActive(true);

			// The stored count wins, and the static value is used only when the key is unset.
			GameConstants.gamePlayCount = PlayerPrefs.GetInt("gameCount",GameConstants.gamePlayCount);
			GameConstants.gamePlayCount++;
			
			PlayerPrefs.SetInt("gameCount",GameConstants.gamePlayCount);	

			PlayerPrefs.Save();

			if(PlayerPrefs.GetString("rateUsDialog") == "rated")
			{
				RateUs.SetActive(false);
			}
			else
			{

				// On the third count the rate dialog replaces the GameOver panel. The counter then
				// restarts at 1, so from then on it reaches 3 again after two more completions.
				if(GameConstants.gamePlayCount == 3)
				{


				GameOver.SetActive(false);
				RateUs.SetActive(true);
				
				GameConstants.gamePlayCount = 1;

				PlayerPrefs.SetInt("gameCount",GameConstants.gamePlayCount);	
				
				PlayerPrefs.Save();

				Debug.Log("Insid");

			
				}
			}
			
		}

		else if(PlayerPrefs.GetString("levelState") == "falied")
		{

			// Matches the exact "falied" string written by GameOverCollision, RocketScript and
			// TrafficCollision. On failure, restart is moved into next's place.
			GameOver.SetActive(true);
			overText.SetActive(true);
			restart.transform.position = next.transform.position;

			next.SetActive(false);
		}


	
		Debug.Log(GameConstants.gamePlayCount + "Consssssssssssss");


	}
	public void nextButtonAction()
	{

		// The level is incremented before the switch below, so the scene chosen is the one for the
		// new level. A level with no case loads nothing.
		PlayerPrefs.SetInt("level",PlayerPrefs.GetInt("level")+1);
		PlayerPrefs.Save();

		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		MoPubAds.hideBanner(false);
		}
		switch(PlayerPrefs.GetInt("level"))
		{
		case 1:
		case 4:
		case 7:
			Application.LoadLevel("TruckScene");
			break;
		case 2:
		case 5:
		case 8:
		case 10:
			Application.LoadLevel("GarbageScene");
			break;
		case 3:
		case 6:
		case 9:
			Application.LoadLevel("Construction");
			break;
		}

	}

	public void mainmeuButtonAction()
	{

		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		MoPubAds.hideBanner(false);
		}
		Application.LoadLevel("MainMenu");

	}

	public void reloadAction()
	{

		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		MoPubAds.hideBanner(false);
		}
		// Reload keeps the stored level and picks its scene with the same mapping as
		// nextButtonAction.
		switch(PlayerPrefs.GetInt("level"))
		{
		case 1:
		case 4:
		case 7:
			Application.LoadLevel("TruckScene");
			break;
		case 2:
		case 5:
		case 8:
		case 10:
			Application.LoadLevel("GarbageScene");
			break;
		case 3:
		case 6:
		case 9:
			Application.LoadLevel("Construction");
			break;
		}

	}

	public void removeadsButtonAction()
	{
		// GetInt returns 0 when the key is unset, so the purchase runs until the flag holds some
		// other value.
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0) {
			Debug.Log("Remove Ads called");
			storeScript.purchaseInApp(GameConstants.string_Tag_For_InApp_Remove_Ads_Preference);
		}
	}
}
