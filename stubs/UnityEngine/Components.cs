// Stand-in for the Unity engine: renderers, sprites, text meshes, animation, sound and navigation.
// Nothing is drawn, played or simulated: each keeps its state as plain fields.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Behaviour
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Rect rect;
		public Rect textureRect;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		/// <summary>Set by Play and CrossFade, cleared by Stop; the host clears it when a clip ends.</summary>
		public bool isPlaying;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state)) states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		public bool Play() { return isPlaying = true; }

		public bool Play(string animation)
		{
			this[animation].enabled = true;
			return isPlaying = true;
		}

		public void CrossFade(string animation) { Play(animation); }

		public void Stop()
		{
			foreach (AnimationState state in states.Values) state.enabled = false;
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		/// <summary>Set by Play and PlayOneShot, cleared by Stop.</summary>
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { isPlaying = true; }
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
	}
}
