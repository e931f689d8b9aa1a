// Stand-in for the Unity engine: Application, Time, Screen, Debug, PlayerPrefs and the small static
// services (Handheld, Cursor, RenderSettings, GUI). What the host sets (platform, screen size,
// reachability) are plain settings; what scripts ask of the device is kept for the host to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		/// <summary>
		/// This is settable so the host can choose a platform, and this stub defaults it to
		/// LinuxEditor; Unity's platform is read-only and reports the real device.
		/// </summary>
		public static RuntimePlatform platform { get; set; }
		public static NetworkReachability internetReachability { get; set; }
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>What Application.OpenURL was asked, in order, and how often Quit was asked.</summary>
		public static readonly List<string> openedURLs = new List<string>();
		public static int quitRequests;

		static Application() { Reset(); }

		internal static void Reset()
		{
			logMessageReceived = null;
			platform = RuntimePlatform.LinuxEditor;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			loadedLevel = -1;
			loadedLevelName = "";
			openedURLs.Clear();
			quitRequests = 0;
		}

		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else Engine.RequestLoad(index);
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.SceneCount) Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
			else Engine.RequestLoad(index);
		}

		public static void OpenURL(string url)
		{
			// Only records and prints the URL; Unity hands it to the system to open.
			openedURLs.Add(url);
			Console.WriteLine("[OpenURL] " + url);
		}

		/// <summary>
		/// Only counts the request; Unity's Quit ends the player.
		/// </summary>
		public static void Quit() { quitRequests++; }

		internal static void Raise(string message, string stackTrace, LogType type)
		{
			try { logMessageReceived?.Invoke(message, stackTrace, type); }
			catch (Exception e) { Console.Error.WriteLine("Exception in a log handler: " + e); }
		}
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime { get; set; }
		public static float time { get; private set; }
		public static float timeScale { get; set; }
		public static int frameCount { get; private set; }

		static Time() { Reset(); }

		internal static void Reset()
		{
			deltaTime = 0f;
			time = 0f;
			timeScale = 1f;
			frameCount = 0;
		}

		internal static void Advance(float realSeconds)
		{
			frameCount++;
			deltaTime = realSeconds * timeScale;
			time += deltaTime;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed, settable fields here; Unity's Screen.width and height are read-only and
		/// give the real screen size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) { Write(Convert.ToString(message), LogType.Log); }
		public static void LogError(object message) { Write(Convert.ToString(message), LogType.Error); }
		public static void LogException(Exception exception) { Write(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace); }

		static void Write(string message, LogType type, string stackTrace = "")
		{
			Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
			Application.Raise(message, stackTrace ?? "", type);
		}

		/// <summary>
		/// Draws nothing, unlike Unity, which shows the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	/// <summary>Saved values. Save writes them to the file at path, which the next run reads; a null path keeps them in memory.</summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		static string filePath = DefaultPath();

		static string DefaultPath()
		{
			return System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
				?? System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "unity-standin", "playerprefs.json");
		}

		/// <summary>The file that Save writes and the first read loads.</summary>
		public static string path
		{
			get { return filePath; }
			set { Reset(value); }
		}

		internal static void Reset(string file)
		{
			filePath = file;
			store = null;
		}

		static Store Values
		{
			get
			{
				if (store == null)
					store = filePath != null && File.Exists(filePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(filePath)) : new Store();
				return store;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.strings.TryGetValue(key, out string value) ? value : defaultValue; }

		public static void SetInt(string key, int value)
		{
			Values.strings.Remove(key);
			Values.ints[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Values.ints.Remove(key);
			Values.strings[key] = value;
		}

		/// <summary>
		/// Writes JSON to the file at path, or nothing when path is null; Unity keeps prefs in its
		/// own per-platform storage.
		/// </summary>
		public static void Save()
		{
			if (filePath == null) return;
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filePath)));
			File.WriteAllText(filePath, JsonSerializer.Serialize(Values));
		}
	}

	public static class Handheld
	{
		/// <summary>How often Vibrate was asked.</summary>
		public static int vibrations;

		public static void Vibrate() { vibrations++; }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public static class GUI
	{
		/// <summary>The labels drawn in the last OnGUI pass.</summary>
		public static readonly List<KeyValuePair<Rect, string>> labels = new List<KeyValuePair<Rect, string>>();

		public static void Label(Rect position, string text) { labels.Add(new KeyValuePair<Rect, string>(position, text)); }
	}

	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
