/*
 * On Awake, turns on the LevelObjects entry for the stored level. On mobile with ads not removed,
 * it also hides the banner and preloads the game-over interstitial.
 */
using UnityEngine;

public class GarbageLevels : MonoBehaviour {

	public GameObject[] LevelPositions;

	public GameObject[] AllTrucks;

	public GameObject[] LevelObjects;
	
	// Use this for initialization

	void Awake () 
	{
		ActivateCurrentLevel();
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0) {
					MoPubAds.hideBanner(true);
					MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
			}
		}
	}
	void Start () {

	}
	


	void ActivateCurrentLevel()
	{
		
		// Only levels 2, 5, 8 and 10 activate anything, and level 10 reuses the first entry.
		// LevelObjects needs at least three entries.
		switch(PlayerPrefs.GetInt("level"))
		{
			
		case 2 : LevelObjects[0].gameObject.SetActive(true);
			break;
			
			
				
		case 5 : LevelObjects[1].gameObject.SetActive(true);
			break;
			
			
		case 8 : LevelObjects[2].gameObject.SetActive(true);
			break;
		case 10 : LevelObjects[0].gameObject.SetActive(true);

			break;
			
		}
	}
}
