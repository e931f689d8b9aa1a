/*
 * When the scene starts, switches on the level object that matches the saved level number. On
 * mobile builds without ad removal, it also hides the banner and preloads an interstitial.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour
{
	public GameObject[] LevelPositions;
		public GameObject[] AllTrucks;
	public GameObject[] LevelObjects;
	void Awake ()
	{		
		ActivateCurrentLevel ();

		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android )
		{
			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
			{
				MoPubAds.hideBanner(true);
				MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
			}
			
		}
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	void ActivateCurrentLevel ()
	{
		int level = PlayerPrefs.GetInt ("level");
		// Only levels 1, 4 and 7 have an object here, mapped to LevelObjects 0, 1 and 2. Any other
		// level activates nothing.
		switch (level) {
		case 1:
			
			LevelObjects [0].gameObject.SetActive (true);
			break;
		case 4:
			LevelObjects [1].gameObject.SetActive (true);
			break;
		case 7:
			LevelObjects [2].gameObject.SetActive (true);
			break;
		}
	}


}
