// Stand-in for the UnityEngine members that the scripts use. Unity does not run here and is not
// rebuilt: this is a plain in-memory scene, and Engine does the host's part (the scene builder and
// a small frame loop). Nothing is drawn and no sound is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			if (obj is null)
				return;
			// Marks the object destroyed at once and takes it out of the scene straight away,
			// unlike Unity, which waits until the end of the current frame.
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				Engine.objects.Remove(go);
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
		}

		// As in Unity, a destroyed object compares equal to null and tests false.
		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object obj) { return !(obj is null) && !obj.destroyed; }
		public override bool Equals(object obj) { return base.Equals(obj); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			// Only activation sends a message here: deactivating sends no OnDisable, unlike Unity.
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if (enabling)
				Broadcast("OnEnable", null);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SendMessage(string methodName, object value = null)
		{
			if (!Broadcast(methodName, value))
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		internal bool Broadcast(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= Engine.Send(c, methodName, value);
			return received;
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: switching it sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(this, time, () => Engine.Send(this, methodName, null));
		}

		// Runs the routine up to its first yield; a WaitForSeconds resumes it that much scaled time later.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Engine.Schedule(this, routine.Current is WaitForSeconds wait ? wait.seconds : 0, () => StartCoroutine(routine));
		}
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		public void Play() { PlayOneShot(clip); }
		/// <summary>
		/// Only logs the clip's name and volume; no sound is played, unlike Unity.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Debug.Log(gameObject.name + " plays " + clip.name + " at volume " + volume); }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1, time, length;
	}

	public class Animation : Behaviour
	{
		public readonly List<AnimationState> states = new List<AnimationState>();
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		/// <summary>
		/// Empty in this stub: no state's time or speed changes, unlike Unity, which plays the
		/// named clip.
		/// </summary>
		public void Play(string name) { }
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory, so values are lost when the process ends, unlike Unity, which saves
		/// them to disk.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The host's part: the loaded scene's objects, the builder of named scenes, and the frame loop
	/// with its Invokes and coroutine waits on scaled time.
	/// </summary>
	public static class Engine
	{
		public static Action<string> BuildScene;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<(float at, MonoBehaviour owner, Action action)> timers = new List<(float, MonoBehaviour, Action)>();

		internal static void Schedule(MonoBehaviour owner, float delay, Action action) { timers.Add((Time.time + delay, owner, action)); }

		// Calls the named method, public or private, on one component; false if it has none.
		internal static bool Send(Component c, string methodName, object value)
		{
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null)
				return false;
			ParameterInfo[] p = m.GetParameters();
			if (p.Length == 0)
				m.Invoke(c, null);
			else
				m.Invoke(c, new[] { value is string s && p[0].ParameterType != typeof(string) ? Convert.ChangeType(s, p[0].ParameterType, CultureInfo.InvariantCulture) : value });
			return true;
		}

		/// <summary>Runs frames of the given length for that many seconds.</summary>
		public static void Run(float seconds, float frame = 0.02f)
		{
			for (int n = (int)Math.Round(seconds / frame); n > 0; n--)
			{
				Time.deltaTime = frame * Time.timeScale;
				Time.time += Time.deltaTime;
				List<MonoBehaviour> live = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
				foreach (MonoBehaviour b in live)
					if (b && started.Add(b))
						Send(b, "Start", null);
				foreach (MonoBehaviour b in live)
					if (b && b.enabled && b.gameObject.activeSelf)
						Send(b, "Update", null);
				foreach (var t in timers.Where(t => t.at <= Time.time).ToList())
				{
					timers.Remove(t);
					if (t.owner)
						t.action();
				}
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static string active = "";

		public static Scene GetActiveScene() { return new Scene { name = active }; }

		// Destroys the current scene, builds the named one (empty if nothing builds it), then sends
		// Awake and OnEnable to the behaviours of its active objects.
		public static void LoadScene(string sceneName)
		{
			// The old scene is torn down and the new one is built within this call, unlike Unity,
			// which finishes a single-mode load in the next frame.
			foreach (GameObject o in Engine.objects.ToArray())
				Object.Destroy(o);
			Engine.started.Clear();
			active = sceneName;
			if (Engine.BuildScene != null)
				Engine.BuildScene(sceneName);
			foreach (GameObject o in Engine.objects.Where(o => o.activeSelf).ToArray())
			{
				o.Broadcast("Awake", null);
				o.Broadcast("OnEnable", null);
			}
		}
	}
}
