using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine, empty prefs and cleared stand-in records; it builds its
/// scenes as the editor would and plays them through the stand-in engine.
/// </summary>
public abstract class GameTest
{
	protected readonly List<string> errors = new List<string>();

	protected GameTest()
	{
		Engine.Reset();
		Application.platform = RuntimePlatform.Android;
		Application.logMessageReceived += (message, stack, type) =>
		{
			if (type == LogType.Exception || type == LogType.Error) errors.Add(message);
		};
		MoPubAds.loaded.Clear();
		MoPubAds.shown.Clear();
		MoPubAds.bannerUnit = null;
		MoPubAds.bannerHidden = false;
		GameConstants.gamePlayCount = 1;
	}

	/// <summary>Registers scenes that only need to exist, so a load by their name succeeds.</summary>
	protected static void Scenes(params string[] names)
	{
		foreach (string name in names) Engine.AddScene(name, null);
	}

	/// <summary>Registers a scene built by the given code and loads it as the host's start.</summary>
	protected static void Play(string name, Action build)
	{
		Engine.AddScene(name, build);
		Engine.LoadScene(name);
	}

	protected static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	protected static GameObject Child(string name, GameObject parent, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	protected static GameObject Inactive(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>Presses and releases the mouse over a point of the world seen by the camera.</summary>
	protected static void Click(Camera cam, Vector3 world, bool releaseOver = true)
	{
		Input.mousePosition = cam.WorldToScreenPoint(world);
		Input.PressMouse();
		Engine.Frame();
		if (!releaseOver) Input.mousePosition = new Vector3(0f, 0f, 0f);
		Input.ReleaseMouse();
		Engine.Frame();
	}

	protected void NoErrors()
	{
		Assert.Empty(errors);
	}
}
