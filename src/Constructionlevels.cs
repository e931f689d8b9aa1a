/*
 * Awake shows the scenery for the saved level. On Android and iOS it also hides the banner and
 * loads an interstitial ad. Start resets the time scale to 1.
 */
using UnityEngine;

public class Constructionlevels : MonoBehaviour {


	
	void Start () {
		Time.timeScale = 1f;
	}
	
	public GameObject[] LevelPositions;

	public GameObject[] AllTrucks;
	
	public GameObject[] LevelObjects;
	
	
	void Awake(){

		ActivateCurrentLevel ();

		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			
			MoPubAds.hideBanner(true);
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		}
	}

	void ActivateCurrentLevel(){
		// Levels 3 and 9 share LevelObjects[0], and level 6 uses LevelObjects[1]. Any other level
		// activates nothing.
		switch (PlayerPrefs.GetInt("level")) {
		case 3: 
			LevelObjects[0].gameObject.SetActive(true);
			break;
		case 6: 
			LevelObjects[1].gameObject.SetActive(true);
			break;
		case 9: 
			LevelObjects[0].gameObject.SetActive(true);
			break;			
		} 
	}
}
