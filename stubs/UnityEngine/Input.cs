// Stand-in for the Unity engine: Input. The host sets the mouse, touches, keys and axes; a button's
// down and up, a key's down and the touches last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27, Space = 32 }

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>
		/// Only three buttons are kept, so button 3 or higher throws IndexOutOfRangeException here,
		/// while Unity also reports further mouse buttons.
		/// </summary>
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<string> keysHeld = new HashSet<string>(), keysDown = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(string name) { return keysHeld.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(KeyName(key)); }
		/// <summary>
		/// An axis that was never set reads 0 here, unlike Unity, which throws an ArgumentException
		/// for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }

		static string KeyName(KeyCode key) { return key.ToString().ToLowerInvariant(); }

		// The host's part.

		public static void PressMouse(int button = 0)
		{
			held[button] = true;
			down[button] = true;
		}

		public static void ReleaseMouse(int button = 0)
		{
			held[button] = false;
			up[button] = true;
		}

		/// <summary>Sets the touches of the next frame.</summary>
		public static void SetTouches(params Touch[] frameTouches)
		{
			touches.Clear();
			touches.AddRange(frameTouches);
		}

		/// <summary>Presses a key: down for one frame, held until ReleaseKey.</summary>
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(KeyName(key));
			keysHeld.Add(KeyName(key));
		}

		public static void ReleaseKey(KeyCode key) { keysHeld.Remove(KeyName(key)); }

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) down[i] = up[i] = false;
			keysDown.Clear();
			touches.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			for (int i = 0; i < 3; i++) held[i] = false;
			keysHeld.Clear();
			axes.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
