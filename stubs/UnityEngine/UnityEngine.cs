// Stand-in for the Unity engine (UnityEngine), which can't run here. It renders nothing: it keeps the
// loaded scene's objects, calls their lifecycle methods by name in virtual frames of 0.02 s, and in place
// of a screen prints each change that a player would see or that leaves the app.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// Components get lifecycle calls only by name through Send, and timed work, coroutine steps
	/// and scene loads all run inside Engine.Frame, so nothing advances between two calls to it;
	/// Engine.Reset resets PlayerPrefs, Input and the reachability setting, which are static.
	/// </summary>
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T> () => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) => Engine.Schedule(this, time, () => Engine.Send(this, methodName));

		public void StartCoroutine (IEnumerator routine) => Engine.Resume(this, routine);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			Engine.Objects.Add(this);
		}

		public static GameObject Find (string name) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);

		/// <summary>
		/// No Awake or OnEnable is called here; components get them only when Engine.Load builds a
		/// scene, unlike Unity, which calls them at once on an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			// Unity's serializer leaves the strings it serializes empty rather than null.
			foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				if (field.FieldType == typeof(string) && (field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.GetValue(component) == null)
					field.SetValue(component, "");
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// No OnEnable or OnDisable is called here, unlike Unity, which calls them on the object's
		/// components.
		/// </summary>
		public void SetActive (bool value)
		{
			if (value != activeSelf)
				Console.WriteLine((value ? "shown: " : "hidden: ") + name);
			activeSelf = value;
		}

		public void SendMessage (string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value == null ? new object[0] : new[] { value }))
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	/// <summary>
	/// Not Unity's: the engine's loop, which the start drives. Scene names come in build order, and the
	/// start's builder creates a scene's objects.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static string activeScene, nextScene;
		static readonly List<(MonoBehaviour Owner, float At, Action Run)> pending = new List<(MonoBehaviour, float, Action)>();
		static string[] buildList = new string[0];
		static Action<string> build;
		static float time;

		public static void Reset (string[] scenes, Action<string> buildScene)
		{
			Unload();
			pending.Clear();
			buildList = scenes;
			build = buildScene;
			time = 0;
			activeScene = nextScene = null;
			PlayerPrefs.values.Clear();
			Input.pressed = KeyCode.None;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		public static void Press (KeyCode key) => Input.pressed = key;

		public static void Frame ()
		{
			time += FrameTime;
			foreach (var o in Objects.Where(o => o.activeSelf).ToArray())
				Send(o, "Update");
			var due = pending.Where(p => p.At <= time + FrameTime / 2).ToList();
			pending.RemoveAll(due.Contains);
			foreach (var p in due)
				p.Run();
			if (nextScene != null)
				Load();
			Input.pressed = KeyCode.None;
		}

		static void Load ()
		{
			int level = Array.IndexOf(buildList, nextScene);
			if (level < 0)
				Debug.Log("Scene '" + nextScene + "' couldn't be loaded because it has not been added to the build settings");
			else
			{
				Unload();
				activeScene = nextScene;
				Console.WriteLine("scene loaded: " + activeScene);
				build(activeScene);
				var loaded = Objects.Where(o => o.activeSelf).ToArray();
				foreach (var c in loaded.SelectMany(o => o.components.ToArray()))
				{
					Send(c, "Awake");
					Send(c, "OnEnable");
				}
				foreach (var o in loaded)
					Send(o, "OnLevelWasLoaded", level);
				foreach (var o in loaded)
					Send(o, "Start");
			}
			nextScene = null;
		}

		static void Unload ()
		{
			foreach (var o in Objects.Where(o => o.activeSelf).ToArray())
				Send(o, "OnDisable");
			Objects.Clear();
			pending.RemoveAll(p => p.Owner != null);
		}

		internal static void Schedule (MonoBehaviour owner, float delay, Action run) => pending.Add((owner, time + delay, run));

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				Schedule(owner, routine.Current is WaitForSeconds wait ? wait.seconds : FrameTime, () => Resume(owner, routine));
		}

		internal static bool Send (GameObject target, string methodName, params object[] args)
		{
			bool found = false;
			foreach (var c in target.components.ToArray())
				found |= Send(c, methodName, args);
			return found;
		}

		internal static bool Send (Component target, string methodName, params object[] args)
		{
			var method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			try
			{
				method?.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Throw(e.InnerException);
			}
			return method != null;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode pressed;

		public static bool GetKeyDown (KeyCode key) => key == pressed;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// A settable field here, unlike Unity's read-only property, so a run can take the app
		/// offline.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static event Action quitting;

		public static void OpenURL (string url) => Console.WriteLine("opened URL: " + url);

		public static void Quit ()
		{
			Console.WriteLine("quit");
			quitting?.Invoke();
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt (string key) => values.TryGetValue(key, out var value) ? value : 0;

		public static void SetInt (string key, int value) => values[key] = value;

		/// <summary>
		/// Writes nothing, unlike Unity, which stores the prefs on disk; here they last only until
		/// Engine.Reset.
		/// </summary>
		public static void Save () { }
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine(message);
	}

	public class WWW
	{
		public static string EscapeURL (string s) => WebUtility.UrlEncode(s);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class SerializeField : Attribute { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute (string tooltip) { }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }
}
