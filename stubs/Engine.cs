// Stand-in for the game engine's core (namespace UnityEngine): objects and components, the player loop
// that calls Start/FixedUpdate/Update/OnGUI and runs coroutines, and the services the scripts call.
// It renders, plays and simulates nothing: the host delivers contacts, animation events and clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object o) => o != null;
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal bool unloaded;
		readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			scene.Add (this);
			transform = AddComponent<Transform> ();
		}

		/// <summary>
		/// False once unloaded, or while it or any parent is inactive.
		/// </summary>
		public bool activeInHierarchy => !unloaded && activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			if (component is MonoBehaviour behaviour)
				PlayerLoop.behaviours.Add (behaviour);
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string methodName, object value = null)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ())
				PlayerLoop.Call (behaviour, methodName, value);
		}

		public static GameObject Find (string name) => scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag (string tag) => scene.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
		public static GameObject FindWithTag (string tag) => FindGameObjectWithTag (tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) => PlayerLoop.Resume (this, routine);

		public static void print (object message) => Console.WriteLine (message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	/// <summary>
	/// The engine's frame: the host calls Frame once for each frame it plays.
	/// </summary>
	public static class PlayerLoop
	{
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, float time)> routines = new List<(MonoBehaviour, IEnumerator, int, float)> ();

		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			// A behaviour that another's Start enables starts in the same frame, before the updates.
			while (behaviours.Any (b => !b.started && Live (b)))
				Each ("Start");
			Each ("FixedUpdate");
			Each ("Update");
			foreach (var r in routines.ToList ())
			{
				// As in the engine, a coroutine ends with its object's deactivation.
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (r.frame <= Time.frameCount && r.time <= Time.time)
				{
					routines.Remove (r);
					Resume (r.owner, r.routine);
				}
			}
			GUI.drawn.Clear ();
			Each ("OnGUI");
			Input.released.Clear ();
		}

		static bool Live (MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

		static void Each (string method)
		{
			foreach (var b in behaviours.ToList ())
			{
				if (Live (b) && b.started != (method == "Start"))
				{
					b.started = true;
					Call (b, method);
				}
			}
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((owner, routine, Time.frameCount + 1, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Call (MonoBehaviour b, string method, object value = null)
		{
			var m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}

		internal static void Unload ()
		{
			GameObject.scene.ForEach (g => g.unloaded = true);
			GameObject.scene.Clear ();
			behaviours.Clear ();
			routines.Clear ();
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
		public static int frameCount;
	}

	/// <summary>
	/// Held in memory for the process.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) => ints.TryGetValue (key, out var value) ? value : defaultValue;
		public static void SetInt (string key, int value) => ints[key] = value;
		public static void Save () { }
		public static void DeleteAll () => ints.Clear ();
	}

	/// <summary>
	/// No scene files exist: loading a level unloads the scene's objects, and the host builds the new one.
	/// </summary>
	public static class Application
	{
		public static int loadedLevel { get; private set; }

		public static void LoadLevel (int index)
		{
			loadedLevel = index;
			PlayerLoop.Unload ();
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode> ();

		/// <summary>
		/// The host releases a key for the coming frame.
		/// </summary>
		public static void ReleaseKey (KeyCode key) => released.Add (key);
		public static bool GetKeyUp (KeyCode key) => released.Contains (key);
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	/// <summary>
	/// Draws nothing: drawn keeps what the last frame's OnGUI calls drew.
	/// </summary>
	public static class GUI
	{
		public static Color color;
		public static readonly List<(Rect position, Color color, string text, GUIStyle style, Texture2D image)> drawn = new List<(Rect, Color, string, GUIStyle, Texture2D)> ();

		public static void Label (Rect position, string text, GUIStyle style) => drawn.Add ((position, color, text, style, null));
		public static void DrawTexture (Rect position, Texture2D image) => drawn.Add ((position, color, null, null, image));
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public static class RenderSettings
	{
		public static float ambientIntensity = 1;
		public static bool fog;
	}

	/// <summary>
	/// Stand-in for the device: it only says what it was asked.
	/// </summary>
	public static class Handheld
	{
		public static void Vibrate () => Console.WriteLine ("(device) vibrate");
	}

	/// <summary>
	/// Loads a file under Resources/ beside the program, its type by extension; null when missing.
	/// </summary>
	public static class Resources
	{
		public static Object Load (string path, Type systemTypeInstance = null)
		{
			var folder = Path.GetDirectoryName (Path.Combine (AppContext.BaseDirectory, "Resources", path));
			var file = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			Object loaded = Path.GetExtension (file) switch { ".mat" => new Material (), ".ttf" => new Font (), _ => null };
			if (loaded == null || systemTypeInstance?.IsInstanceOfType (loaded) == false)
				return null;
			loaded.name = Path.GetFileName (path);
			return loaded;
		}
	}
}
