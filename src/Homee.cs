/*
 * Drives the main menu: buttons load the level selection scene or start the remove-ads purchase,
 * and a store callback records that ads are removed. Awake resets the time scale and subscribes to
 * the store's purchase event, and OnDisable unsubscribes.
 */
using UnityEngine;
using System.Collections;

public class Homee : MonoBehaviour
{
    public InAppStore storeScript;
    public GameObject removeAds;
    public GameObject restore;
    public AudioClip ClickSound;

    void Awake()
    {
        // Restores normal speed in case a previous scene left time scaled or paused.
        Time.timeScale = 1;
        registerEvents();
    }

    private IEnumerator Delay()
    {
        yield return new WaitForSeconds(5);
    }

    void Start()
    {
        StartCoroutine(Delay());
        PlayerPrefs.SetString("endAd", "cb");
        // A stored 1 means ads were already removed, so the button is hidden.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 1)
        {
            removeAds.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
    }

    public void playButtonAction()
    {
        Debug.Log("Play Button Hit");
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
        // A missing key reads as 0, so the purchase can start until the flag is set.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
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

    void registerEvents()
    {
        storeScript.purchaseSucceededEvent += StoreSuccessfullEventListener;
    }

    void removeEvents()
    {
        storeScript.purchaseSucceededEvent -= StoreSuccessfullEventListener;
    }

    public void restore_OnClickListener(GameObject sender)
    {
    }

    /// <summary>
    /// Any successful purchase, whatever its sku_Id, sets and saves the remove-ads flag, then hides
    /// the banner and the button.
    /// </summary>
    public void StoreSuccessfullEventListener(string sku_Id)
    {
        Debug.Log("StoreSuccessfullEventListener"+PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
        PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag, 1);
        PlayerPrefs.Save();
        MoPubAds.hideBanner(true);
        removeAds.gameObject.SetActive(false);

    }
}
