/*
 * Freezes and resumes the game through Time.timeScale while showing or hiding the pause dialogue;
 * the restart and main menu buttons may show an interstitial ad before loading a scene.
 */
using UnityEngine;

public class PauseDialouge : MonoBehaviour {
	public GameObject PauseDialogue;
	public GameObject resumeButton;
	public GameObject restart;
	public GameObject mainMenu;

	public static event System.Action resetGameEvent;
	public static event System.Action MainMenuEvent;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Pause()
	{
		Time.timeScale = 0;
		PauseDialogue.SetActive (true);
	}
	
	public void resumeButtonAction()
	{
		Time.timeScale = 1;
		PauseDialogue.SetActive (false);
	}
	public void restartButtonAction()
	{
		// timeScale is global and survives scene loads, so it is reset to 1 before reloading or
		// the new scene would start frozen.
		Time.timeScale = 1;

		// GetInt returns 0 for a missing key, so ads show unless the remove-ads preference holds a
		// non-zero value.
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag)==0)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		}

		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void mainmeuButtonAction()
	{
		Time.timeScale = 1;
		MoPubAds.hideBanner(false);
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag)==0)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		}
		Application.LoadLevel("MainMenu");
	}

	void OnDisable()
	{

	}
}
