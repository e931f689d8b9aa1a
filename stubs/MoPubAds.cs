// Stand-in for the ad service (MoPubAds, MoPubAdPosition). No ad is fetched or drawn: the banner's
// state and the ads loaded and shown, by unit and placement, are kept where a test can read them,
// and each call is logged.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { BottomCenter, TopLeft }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "interstitial_on_start";
	public static string _interstitialOnSelectionId = "interstitial_on_selection";
	public static string _interstitialOnGpEndId = "interstitial_on_gameplay_end";
	public static string _locMainMenuScene = "main_menu";
	public static string _locSelectionScene = "level_selection";
	public static string _locGameOver = "game_over";

	public static string bannerUnit;
	public static MoPubAdPosition bannerPosition;
	public static bool bannerHidden;
	public static bool logging;
	/// <summary>Loaded and not yet shown, and every ad shown, as "unit@placement".</summary>
	public static readonly List<string> loaded = new List<string>();
	public static readonly List<string> shown = new List<string>();

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		bannerUnit = adUnitId;
		bannerPosition = position;
		bannerHidden = false;
		Debug.Log("[MoPubAds] banner " + adUnitId + " at " + position);
	}

	public static void destroyBanner()
	{
		bannerUnit = null;
		Debug.Log("[MoPubAds] banner destroyed");
	}

	public static void hideBanner(bool hide)
	{
		bannerHidden = hide;
		Debug.Log("[MoPubAds] banner hidden: " + hide);
	}

	public static void loadAd(string adUnitId, string location)
	{
		loaded.Add(adUnitId + "@" + location);
		Debug.Log("[MoPubAds] loaded " + adUnitId + " for " + location);
	}

	public static void showAd(string adUnitId, string location)
	{
		bool ready = loaded.Remove(adUnitId + "@" + location);
		shown.Add(adUnitId + "@" + location);
		Debug.Log("[MoPubAds] shown " + adUnitId + " at " + location + (ready ? "" : " (not loaded before)"));
	}

	public static void showLogs(bool show)
	{
		logging = show;
		Debug.Log("[MoPubAds] logs: " + show);
	}
}
