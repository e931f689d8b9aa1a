/*
 * Starts the banner and loads an interstitial ad, then loads scene index 1 after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreenScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
        MoPubAds.loadAd(MoPubAds._interstitialOnStartId, MoPubAds._locMainMenuScene);

        Invoke("replaceScene", 1.5f);

    }

    void replaceScene()
    {
        Application.LoadLevel(1);
    }
}
