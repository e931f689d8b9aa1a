using UnityEngine;

/// <summary>
/// Store, mail and analytics helpers shared by the menus and result screens.
/// </summary>
public static class AGameUtils {

	public static void SendFeedbackMail()
	{
		string subject = System.Uri.EscapeDataString(GameConstants.EMAIL_SUBJECT + " " + GameConstants.EMAIL_VERSION);
		Application.OpenURL("mailto:" + GameConstants.EMAIL_ID + "?subject=" + subject);
	}

	public static void moreAppsLink()
	{
		Application.OpenURL(GameConstants.MORE_APPS_URL);
	}

	public static void rateUsLink()
	{
		Application.OpenURL("market://details?id=" + GameConstants.PACKAGE_NAME);
	}

	/// <summary>
	/// Touching the singleton brings the analytics object up, which starts its session.
	/// </summary>
	public static void initAnalytics()
	{
		Debug.Log("Analytics running: " + (GoogleAnalytics.instance != null));
	}
}
