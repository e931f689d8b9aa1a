/*
 * Holds game-wide state as static fields kept across scene loads: game-over, pause, crash and
 * timer flags, coin and cash totals, selected vehicle and level, game mode, and ad and purchase
 * settings. Reset clears the per-round flags and coins. The two methods read or write PlayerPrefs
 * for ad and purchase status.
 */
using System;

using UnityEngine;	

public static class GameConstants{
    public static bool isTimeUp = false;
    public static bool timeUp = false;

	public static bool isGameOver = false;
	public static bool isGamePaused = false;
	public static bool isMissionFailed = false;
	public static bool isCrashed = false;
	public static bool isShowingObjective = false;
	public static int totalCoins = 0;
	public static int missionNoToLoad;

	public static int totalCash = 0;
	public static bool purchasingWeapon = false;

	public static string EMAIL_SUBJECT = "Airport Cargo Driver Simulator";
	public static string PACKAGE_NAME = "com.northfield.airport.cargo.staff";
	public static string EMAIL_VERSION = "1.0.1";
	public static string EMAIL_ID = "support@northfield.example";
	public static string MORE_APPS_URL = "market://search?q=pub:Northfield+Games";
	public static string GameName = string.Empty;
	
	//Purchase Flags

	public static string remove_Ads_Preference_Tag = "showAds";

	public static string string_Tag_For_InApp_Remove_Ads_Preference = "com.dump.truck.removeads";

	public static bool isFirstRun = true;
	public static bool isFirstTime = true;

	public static bool isAdsEnabled = true;

	public static int gamePlayCount = 1;

	public static bool isRestoreButtonDisabled()
	{
		// Returns true only when both the removeads and unlocked keys hold 1; missing keys read as
		// 0 and give false.
		if (PlayerPrefs.GetInt ("removeads") == 1 && PlayerPrefs.GetInt ("unlocked") == 1) {
			return true;		
		} else {
			return false;
		}
	}

	public static void DisableAds()
	{
		// Persists the flag under the in-app remove-ads tag key and saves it at once.
		// isAdsEnabled, being a static field, only lasts for this run.
		PlayerPrefs.SetInt(string_Tag_For_InApp_Remove_Ads_Preference,1);
		PlayerPrefs.Save();
		isAdsEnabled = false;
	}
	
	
	/// <summary>
	/// Leaves totalCash, level, vehicle and ad settings untouched.
	/// </summary>
	public static void Reset()
	{
		isGameOver = false;
		isCrashed = false;
		isGamePaused = false;
		isMissionFailed = false;
		totalCoins = 0;
	}
	
	
	public static int vehicleSelected = 1;
	public static GameMode CurrentGameMode = GameMode.CareerMode;  
	
	public static int ss = 20;
	public static int levelNo = 1;
	public static int levelUnlockedNo = 10;
	public static int totalLevels  = 15;
}
