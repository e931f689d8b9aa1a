/*
 * Forwards UI calls to the MoPubAds wrapper: turning on logging, creating, hiding or destroying a
 * top-left banner, and loading or showing interstitials.
 */
using UnityEngine;

public class MopubTestingScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		MoPubAds.showLogs (true);
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void createBanner(){
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
	}
	
	public void destroyBanner(){
		MoPubAds.destroyBanner ();
	}
	
	public void hideBanner(bool hide){
		MoPubAds.hideBanner (hide);
	}
	
	public void loadInterstitial(string adUnit){
		// The location tag is chosen from the ad unit id. The selection id maps to the selection
		// scene, the game-over id to the game-over location, and any other id falls back to the
		// main menu.
		string location = MoPubAds._locMainMenuScene;
		if(adUnit.Equals(MoPubAds._interstitialOnSelectionId)){
			location =  MoPubAds._locSelectionScene;
		}else if(adUnit.Equals(MoPubAds._interstitialOnGpEndId)){
			location =  MoPubAds._locGameOver;
		}
		MoPubAds.loadAd (adUnit, location);

		
	}
	
	/// <summary>
	/// Uses the same id-to-location mapping as loadInterstitial.
	/// </summary>
	public void showInterstitial(string adUnit){
		string location = MoPubAds._locMainMenuScene;
		if(adUnit.Equals(MoPubAds._interstitialOnSelectionId)){
			location =  MoPubAds._locSelectionScene;
		}else if(adUnit.Equals(MoPubAds._interstitialOnGpEndId)){
			location =  MoPubAds._locGameOver;
		}
		MoPubAds.showAd (adUnit,location);
	}
}
