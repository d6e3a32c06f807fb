// Stand-in for the Unity engine: the frame loop, level loading, prefabs, input, screen, time, saved preferences
// and the log. The members marked "Host" are the stand-in's own: the program that plays the engine's part calls them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = "";
		// Host: lays out each scene by name.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string levelToLoad;

		public static void LoadLevel(string name) { levelToLoad = name; }
		public static void OpenURL(string url) { Console.WriteLine("[open] " + url); }

		// Host: one frame, as the engine runs it.
		public static void Frame()
		{
			foreach (Behaviour b in Scripts())
				if (!b.started) { b.started = true; b.Message("Start"); }
			foreach (string step in new[] { "FixedUpdate", "Update", "LateUpdate" })
				foreach (Behaviour b in Scripts()) b.Message(step);
			GUILayout.drawn.Clear();
			GUILayout.areas.Clear();
			foreach (Behaviour b in Scripts()) { GUILayout.owner = b; b.Message("OnGUI"); }
			GUILayout.click = -1;
			Input.keys.Clear();
			Object.Flush();
			if (levelToLoad == null) return;
			Object.doomed.AddRange(GameObject.roots);
			Object.Flush();
			loadedLevelName = levelToLoad;
			levelToLoad = null;
			Console.WriteLine("[load] " + loadedLevelName);
			if (scenes.TryGetValue(loadedLevelName, out Action layOut)) layOut();
			else Console.WriteLine("Level '" + loadedLevelName + "' is not in the build");
		}

		static List<Behaviour> Scripts() { return GameObject.All().SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled).ToList(); }
	}

	public static class Resources
	{
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		// Host: keeps the object out of the scene as the prefab at that path.
		public static void Add(string path, GameObject prefab)
		{
			GameObject.roots.Remove(prefab);
			prefabs[path] = prefab;
		}

		public static Object Load(string path) { return prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null; }
		public static void UnloadUnusedAssets() { }
	}

	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Input
	{
		// Host: the keys that go down in the next frame, and the axes held.
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	// Kept in a small file beside the program, so that saved values are there at the next start.
	public static class PlayerPrefs
	{
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
		public static void Save() { File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message ?? "Null"); }
		public static void LogWarning(object message, Object context) { Console.WriteLine("Warning: " + message); }
	}
}
