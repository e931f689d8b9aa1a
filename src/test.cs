/*
 * On mobile, unless remove-ads is stored as 1, shows a bottom banner and preloads an interstitial
 * when awake. Pressing Escape opens the exit dialog, whose yes button quits and whose no button
 * hides it.
 */
using UnityEngine;

public class test : MonoBehaviour {
	public GameObject ExitD;
	
	
	private void Awake()
	{
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
            {
                MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.BottomCenter);
                MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);


            }
        }
	}
	private void Update()
	{
		Debug.Log ("Updateeeeee---");
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			ExitD.SetActive (true);
			Debug.Log ("Exitttt---");
			if(ExitD.activeInHierarchy)
			{
				Debug.Log("Active----");
			}
		}
	}
	

	public void ExitDialogueYes()
	{
		// Application.Quit has no effect when running inside the editor.
		Application.Quit();
	}
	
	public void ExitDialogueNo()
	{
		ExitD.SetActive (false);
	}
}
