/*
 * Drives the main menu. It sets up analytics and ads on mobile unless ad removal was bought,
 * handles the menu buttons and the exit dialog, and starts the ad-removal purchase. When the store
 * script reports a successful purchase, the purchase flag is stored and the banner and remove-ads
 * button are hidden.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour
{
	public InAppStore storeScript;
	public GameObject removeAds;
	public GameObject restore;

	public GameObject exitDialougel;
	public AudioClip ClickSound;

	public Camera MainCam;
	
	void OnApplicationQuit()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		}
	}
	
	/// <summary>
	/// On mobile, analytics are set up again each time the app resumes, because pauseStatus is
	/// false on resume.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			if (!pauseStatus) {
				AGameUtils.initAnalytics ();
			}
			
		}
		
		
	}
	
	
	void Awake()
	{
		
		registerEvents();
		
		
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
		
			// An unset preference reads as 0, so ads run until a purchase stores 1.
			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
			{
				//Analytics
				AGameUtils.initAnalytics();

				MoPubAds.initBanner(MoPubAds._bannerAdUnitId , MoPubAdPosition.BottomCenter);
				MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId,MoPubAds._locSelectionScene);
      
			}
		}
	}
	System.Collections.IEnumerator Delay()
	{
		yield return new WaitForSeconds(5f);
	}
	
	void Start()
	{
		StartCoroutine(Delay());
		PlayerPrefs.SetString("endAd","cb");
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 1)
		{
			removeAds.gameObject.SetActive(false);
			
		}
		
	}
	
	void OnEnable()
	{
		
	}
	
	
	
	void Update()
	{
		// Escape, which Unity also reports for the Android back button, opens the exit dialog.
		// ExitDialogueYes then quits and ExitDialogueNo hides the dialog again.
		if ( Input.GetKeyDown( KeyCode.Escape ) )
		{
			
			exitDialougel.SetActive (true); //show exit dialouge
			Debug.Log ("Exitttt");
			if (exitDialougel.activeInHierarchy) {
				Debug.Log ("Active");
						
			}
		}
	}
	
	public void playButtonAction()
	{
		Debug.Log ("Play Button Hit");
		Application.LoadLevel("LevelSelection");
	}
	
	public void feedbackButtonAction()
	{
		AGameUtils.SendFeedbackMail();
	}

	
	public void moreappsButtonAction()
	{
		
		AGameUtils.moreAppsLink();
	}
	
	public void removeadsButtonAction()
	{
		
		// A purchase is started only when no ad removal is stored. Its result arrives through
		// StoreSuccessfullEventListener.
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
		{
			Debug.Log("Remove Ads called");
			storeScript.purchaseInApp(GameConstants.string_Tag_For_InApp_Remove_Ads_Preference);
		}
		
	}
	
	public void restoreButtonAction()
	{
		
	}
	
	void OnDisable()
	{
		removeEvents();
	}

	
	private void registerEvents()
	{
		storeScript.purchaseSucceededEvent += StoreSuccessfullEventListener;
	}

	private void removeEvents()
	{
		storeScript.purchaseSucceededEvent -= StoreSuccessfullEventListener;
	}

	public void restore_OnClickListener (GameObject sender)
	{
		
	}

	public void StoreSuccessfullEventListener(string sku_Id)
	{
		Debug.Log("StoreSuccessfullEventListener" + PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
		
		// The sku_Id is ignored, so any successful purchase turns on ad removal. Saving at once
		// keeps the flag if the app closes.
		PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag,1);
		PlayerPrefs.Save();
		MoPubAds.hideBanner(true);
		removeAds.gameObject.SetActive(false);
	}

	public void ExitDialogueYes()
	{
		Application.Quit() ;
	}
	
	public void ExitDialogueNo()
	{
		exitDialougel.SetActive(false);
	}
	
}
