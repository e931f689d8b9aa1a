// Stand-in for the Unity engine: the host's part. It registers scenes in build order and builds
// them, plays frames (Start, FixedUpdate, Update, LateUpdate and OnGUI on enabled scripts;
// coroutines, invokes), wakes objects, copies them, destroys them at the frame's end, and
// delivers physics messages. A host program or a test drives it; scripts only see the engine's
// own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Scene { public string name; public Action build; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float wakeAt; public int frame; }
		class Pending { public MonoBehaviour owner; public string method; public float dueAt; public float repeat; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Scene> scenes = new List<Scene>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<KeyValuePair<float, Object>> doomed = new List<KeyValuePair<float, Object>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int pendingLoad = -1;
		internal static bool building;

		/// <summary>Raised with the scene's name as a scene starts to load.</summary>
		public static event Action<string> SceneLoaded;

		/// <summary>Destroys everything, forgets the scenes and sets time, input, prefs and the settings back.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(go);
			objects.Clear();
			scenes.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			pendingLoad = -1;
			SceneLoaded = null;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reset(null);
			Application.Reset();
			Screen.width = 800;
			Screen.height = 480;
			RenderSettings.fog = false;
			Cursor.visible = true;
			GUI.labels.Clear();
			Handheld.vibrations = 0;
		}

		/// <summary>Registers a scene by name, in build order, with the code that builds its objects.</summary>
		public static void AddScene(string name, Action build) { scenes.Add(new Scene { name = name, build = build }); }

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }
		internal static int SceneCount { get { return scenes.Count; } }
		internal static void RequestLoad(int index) { pendingLoad = index; }

		/// <summary>Loads a scene now: the host's start.</summary>
		public static void LoadScene(string name) { Load(SceneIndex(name)); }

		static void Load(int index)
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList()) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			SceneLoaded?.Invoke(scenes[index].name);
			int first = objects.Count;
			building = true;
			try { scenes[index].build?.Invoke(); }
			finally { building = false; }
			foreach (GameObject go in objects.Skip(first).ToList()) WakeObject(go);
			foreach (MonoBehaviour script in Running()) Call(script, "OnLevelWasLoaded", index);
		}

		/// <summary>Takes a built object out of the scene, as a prefab that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject part in Tree(go))
			{
				part.inScene = false;
				objects.Remove(part);
			}
			return go;
		}

		/// <summary>Plays one frame of dt seconds of real time.</summary>
		public static void Frame(float dt = 1f / 60f)
		{
			Time.Advance(dt);
			RunStarts();
			if (Time.timeScale > 0f)
			{
				// FixedUpdate runs exactly once a frame, with fixedDeltaTime set to that frame's
				// deltaTime, and not at all while timeScale is 0. Unity instead steps it on its
				// own fixed timestep, zero or more times a frame.
				Time.fixedDeltaTime = Time.deltaTime;
				foreach (MonoBehaviour script in Running()) Call(script, "FixedUpdate");
			}
			RunStarts();
			foreach (MonoBehaviour script in Running()) Call(script, "Update");
			RunInvokes();
			RunRoutines();
			foreach (MonoBehaviour script in Running()) Call(script, "LateUpdate");
			GUI.labels.Clear();
			foreach (MonoBehaviour script in Running()) Call(script, "OnGUI");
			Input.EndFrame();
			if (pendingLoad >= 0)
			{
				int index = pendingLoad;
				pendingLoad = -1;
				Load(index);
			}
			foreach (var entry in doomed.Where(d => d.Key <= Time.time).ToList())
			{
				doomed.Remove(entry);
				if (entry.Value) DestroyNow(entry.Value);
			}
		}

		/// <summary>Plays frames of dt seconds until the given real time has passed.</summary>
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			for (float played = 0f; played < seconds - 1e-4f; played += dt) Frame(dt);
		}

		/// <summary>
		/// Delivers a physics message between two objects, as the physics engine would: OnTriggerEnter,
		/// OnTriggerStay, OnTriggerExit (with the other's Collider) or OnCollisionEnter, OnCollisionExit
		/// (with a Collision), to the scripts of both. Nothing is sent unless both objects are active
		/// with an enabled collider.
		/// </summary>
		public static void Contact(string message, GameObject a, GameObject b)
		{
			// No collisions are detected here; physics messages reach scripts only through this
			// call, unlike Unity, which raises them from its simulation.
			Collider colliderA = EnabledCollider(a), colliderB = EnabledCollider(b);
			if (colliderA == null || colliderB == null) return;
			bool trigger = message.StartsWith("OnTrigger");
			Send(a, message, trigger ? (object)colliderB : new Collision(colliderB));
			Send(b, message, trigger ? (object)colliderA : new Collision(colliderA));
		}

		static Collider EnabledCollider(GameObject go)
		{
			return go.activeInHierarchy ? go.components.OfType<Collider>().FirstOrDefault(c => c.enabled) : null;
		}

		static void Send(GameObject go, string message, object argument)
		{
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
				if (script.isActiveAndEnabled) Call(script, message, argument);
		}

		internal static void Register(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		internal static IEnumerable<GameObject> SceneObjects() { return objects.ToList(); }

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform)
				foreach (GameObject part in Tree(child.gameObject)) yield return part;
		}

		static List<MonoBehaviour> Running()
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(script => script.enabled).ToList();
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour script in Running())
			{
				if (script.started || !script.awoken || !script.isActiveAndEnabled) continue;
				script.started = true;
				Call(script, "Start");
			}
		}

		internal static void Wake(MonoBehaviour script)
		{
			if (!script.awoken)
			{
				script.awoken = true;
				Call(script, "Awake");
			}
			if (script.isActiveAndEnabled && !script.destroyed) Call(script, "OnEnable");
		}

		static void WakeObject(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
				if (!script.awoken && go.activeInHierarchy) Wake(script);
		}

		internal static void Activate(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (GameObject part in Tree(go).ToList())
			{
				if (!part.activeInHierarchy) continue;
				foreach (MonoBehaviour script in part.components.OfType<MonoBehaviour>().ToList())
				{
					if (!script.awoken) Wake(script);
					else if (script.enabled && part.activeInHierarchy) Call(script, "OnEnable");
				}
			}
		}

		internal static void Deactivate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (GameObject part in Tree(go).ToList())
			{
				if (!part.activeInHierarchy) continue;
				foreach (MonoBehaviour script in part.components.OfType<MonoBehaviour>().ToList())
				{
					routines.RemoveAll(r => r.owner == script);
					if (script.awoken && script.enabled) Call(script, "OnDisable");
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy && !building) Deactivate(go);
				foreach (GameObject part in Tree(go).ToList())
				{
					foreach (MonoBehaviour script in part.components.OfType<MonoBehaviour>().ToList())
						if (script.awoken) Call(script, "OnDestroy");
					objects.Remove(part);
					foreach (Component component in part.components) component.destroyed = true;
					part.destroyed = true;
				}
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			}
			else if (obj is Component component)
			{
				if (component is MonoBehaviour script && script.awoken)
				{
					routines.RemoveAll(r => r.owner == script);
					if (script.isActiveAndEnabled) Call(script, "OnDisable");
					Call(script, "OnDestroy");
				}
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
			else obj.destroyed = true;
		}

		internal static void DestroyLater(Object obj, float delay) { doomed.Add(new KeyValuePair<float, Object>(Time.time + delay, obj)); }

		/// <summary>
		/// Copies a hierarchy with its components; references inside the copy point at the copy.
		/// Scripts copy their public fields, engine components all their state.
		/// </summary>
		internal static GameObject Copy(GameObject source, Dictionary<Object, Object> map, Vector3? position = null, Quaternion? rotation = null)
		{
			bool wasBuilding = building;
			building = true;
			GameObject copy;
			try
			{
				copy = CopyTree(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (var pair in map.ToList())
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			finally { building = wasBuilding; }
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (!building) foreach (GameObject part in Tree(copy).ToList()) WakeObject(part);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, isActive = source.isActive };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			if (parent != null)
			{
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			foreach (Component component in source.components)
			{
				if (component is Transform) continue;
				var clone = (Component)Activator.CreateInstance(component.GetType());
				clone.owner = copy;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour behaviour) ((Behaviour)to).CopyEnabled(behaviour);
			for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
			{
				bool engineType = type.Namespace != null && type.Namespace.StartsWith("UnityEngine");
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Scripts copy only public fields, so private fields marked SerializeField
					// keep their defaults. Lists and arrays of non-Object elements are shared with
					// the source rather than duplicated. Unity's Instantiate copies serialized
					// data, including private SerializeField fields and separate copies of lists.
					if (field.IsDefined(typeof(NonSerializedAttribute)) || field.IsInitOnly || (!engineType && !field.IsPublic)) continue;
					field.SetValue(to, Remap(field.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		/// <summary>
		/// Calls a message on the most-derived method of that name, public or not. An exception is
		/// logged as the engine logs it and the caller goes on. Returns whether the script has it.
		/// </summary>
		internal static bool Call(MonoBehaviour script, string name, object argument = null)
		{
			if (script.destroyed) return false;
			MethodInfo method = FindMethod(script.GetType(), name);
			if (method == null) return false;
			int count = method.GetParameters().Length;
			object[] args = count == 0 ? null : new object[] { argument };
			if (count > 1) return true;
			try
			{
				object result = method.Invoke(script, args);
				if (result is IEnumerator routine) script.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return true;
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
				if (found != null) break;
			}
			methods[(type, name)] = found;
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			if (!owner.gameObject.activeInHierarchy)
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
			else if (Step(routine)) routines.Add(routine);
			return new Coroutine();
		}

		static bool Step(Routine routine)
		{
			bool more;
			try { more = routine.body.MoveNext(); }
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more) return false;
			// Every yield except WaitForSeconds resumes on the next frame. That includes a yielded
			// Coroutine, which does not wait for the inner routine to finish as it would in Unity.
			// A WaitForSeconds resumes on the first later frame whose Time.time has reached the
			// wake time.
			routine.wakeAt = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
			routine.frame = Time.frameCount;
			return true;
		}

		static void RunRoutines()
		{
			foreach (Routine routine in routines.ToList())
			{
				if (!routines.Contains(routine)) continue;
				if (routine.owner.destroyed) { routines.Remove(routine); continue; }
				if (Time.frameCount <= routine.frame || Time.time < routine.wakeAt) continue;
				if (!Step(routine)) routines.Remove(routine);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Pending { owner = owner, method = method, dueAt = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(p => p.owner == owner && p.method == method); }

		static void RunInvokes()
		{
			foreach (Pending pending in invokes.ToList())
			{
				if (pending.owner.destroyed) { invokes.Remove(pending); continue; }
				if (pending.dueAt > Time.time || !pending.owner.gameObject.activeInHierarchy) continue;
				if (pending.repeat > 0f) pending.dueAt += pending.repeat;
				else invokes.Remove(pending);
				Call(pending.owner, pending.method);
			}
		}
	}

	public sealed class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
