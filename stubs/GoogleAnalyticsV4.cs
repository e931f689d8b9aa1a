// Stand-in for the analytics service's tracker (GoogleAnalyticsV4). It sends nothing anywhere: it
// keeps what was sent (session started, screens, events) where a test can read it and logs each
// hit. The tracker lives across scene loads.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public bool sessionStarted;
	public readonly List<string> screens = new List<string>();
	public readonly List<string> events = new List<string>();

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void StartSession()
	{
		sessionStarted = true;
		Debug.Log("[GoogleAnalyticsV4] session started");
	}

	public void LogScreen(string title)
	{
		screens.Add(title);
		Debug.Log("[GoogleAnalyticsV4] screen " + title);
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		string hit = eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value;
		events.Add(hit);
		Debug.Log("[GoogleAnalyticsV4] event " + hit);
	}
}
