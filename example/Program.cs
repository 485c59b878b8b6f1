// The start: it does the engine's part for the game's scripts. It builds each scene's objects as the
// scenes would hold them, and turns each typed line into a key press, a click, a button press, a scene
// load or a wait, followed by one frame.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	static void Main ()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Setup();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Execute(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	/// <summary>Starts the game anew, with empty PlayerPrefs, and loads its first scene.</summary>
	public static void Setup ()
	{
		Engine.Reset(new[] { "MenuInit", "menu", "level" }, Build);
		SceneManager.LoadScene("MenuInit");
		Engine.Frame();
	}

	public static void Execute (string line)
	{
		var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "load":
				SceneManager.LoadScene(words[1]);
				break;
			case "key":
				Engine.Press(Enum.Parse<KeyCode>(words[1]));
				break;
			case "click":
				Find(words[1]).SendMessage("OnMouseUpAsButton");
				break;
			case "wait":
				for (int frame = 1; frame < Math.Round(float.Parse(words[1]) / Engine.FrameTime); frame++)
					Engine.Frame();
				break;
			case "offline":
				Application.internetReachability = NetworkReachability.NotReachable;
				break;
			case "online":
				Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			default:
				string value = words.ElementAtOrDefault(2);
				Find(words[0]).SendMessage(words[1], int.TryParse(value, out int number) ? number : bool.TryParse(value, out bool flag) ? flag : value);
				break;
		}
		Engine.Frame();
	}

	static GameObject Find (string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

	/// <summary>What every scene holds: the objects that the scripts find or reference, by the names they use.</summary>
	static void Build (string scene)
	{
		var camera = new GameObject("Main Camera");
		Set(camera.AddComponent<CurrentScreenStatus>(), "RegularScreen", new GameObject("MenuScreen"));
		if (scene == "level")
		{
			camera.AddComponent<BackButtonMenu>();
			new GameObject("Restart").AddComponent<Restart>();
		}
		else
			camera.AddComponent<BackButtonQuit>();

		var canvas = new GameObject("ShareCanvas");
		Set(Set(canvas.AddComponent<Reminder>(), "ReminderPanel", Hidden("ReminderPanel")), "ReminderText", new GameObject("ReminderText").AddComponent<Text>());
		canvas.AddComponent<Share>();
		Set(canvas.AddComponent<CharacterIAP>(), "CharacterPanel", Hidden("CharacterPanel"));
		Set(canvas.AddComponent<OpenGrassCounterPanel>(), "GrassCounterPanel", Hidden("GrassPanel"));
		new GameObject("SharePanel");
		new GameObject("ShopPanel");
		new GameObject("GrassCount").AddComponent<Text>();

		var watchAds = new GameObject("WatchAds");
		watchAds.AddComponent<ShowVideoAd>();
		var buyButtons = Enumerable.Range(1, 6).Select(i => new GameObject("BuyButton" + i).AddComponent<Button>()).ToArray();
		Set(Set(new GameObject("Shop").AddComponent<ShopScreen>(), "watchAdsObject", watchAds), "BuyButtons", buyButtons);
		new GameObject("Ads").AddComponent<UnityAd>();
	}

	static GameObject Hidden (string name)
	{
		var hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	// Sets a serialized field, as the scene file would.
	static T Set<T> (T component, string field, object value)
	{
		typeof(T).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(component, value);
		return component;
	}
}
