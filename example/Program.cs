using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It lays out the scenes, opens MenuScene and reads the player's commands
/// from standard input, one a line; a frame runs after each.
/// </summary>
public static class Program
{
	const string Help = "Commands: frames N | click NAME | drag NAME DX | gui [N] | key KEY | axis NAME VALUE | collide NAME OTHER | set Class.field VALUE | load SCENE | show NAME|Class";

	public static void Main()
	{
		Layout.Register();
		Application.LoadLevel("MenuScene");
		Application.Frame();
		Console.WriteLine(Help);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			int frames = 1;
			try { frames = Run(words); }
			catch (Exception e) { Console.WriteLine(e.Message); }
			for (int i = 0; i < frames; i++) Application.Frame();
		}
	}

	// Carries out one command and gives the number of frames to run after it: a load's frame ends with the new
	// scene laid out, and the next starts its scripts.
	static int Run(string[] w)
	{
		string rest = string.Join(" ", w.Skip(1));
		switch ((w[0], w.Length))
		{
			case ("frames", 2): return int.Parse(w[1]);
			case ("click", > 1): Find(rest).SendMessage("OnClick"); break;
			case ("drag", 3): (Find(w[1]).GetComponent<UIDraggablePanel>() ?? throw new Exception(w[1] + " is not a draggable panel")).Drag(new Vector3(Number(w[2]), 0, 0)); break;
			case ("gui", 1):
				for (int i = 0; i < GUILayout.drawn.Count; i++) Console.WriteLine((i + 1) + ". " + GUILayout.drawn[i]);
				return 0;
			case ("gui", 2): GUILayout.click = int.Parse(w[1]) - 1; break;
			case ("key", 2): Input.keys.Add(Enum.Parse<KeyCode>(w[1], true)); break;
			case ("axis", 3): Input.axes[w[1]] = Number(w[2]); break;
			case ("collide", 3): Find(w[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Find(w[2]) }); break;
			case ("set", 3): Set(w[1], w[2]); break;
			case ("load", 2): Application.LoadLevel(w[1]); return 2;
			case ("show", > 1): Show(rest); return 0;
			default: Console.WriteLine("Unknown command: " + string.Join(" ", w) + ". " + Help); return 0;
		}
		return 1;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Find(string name) { return GameObject.Find(name) ?? throw new Exception("No active object named " + name); }

	static Type Class(string name)
	{
		return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
			.FirstOrDefault(t => t.Name == name && (t.Namespace == null || t.Namespace == "UnityEngine"));
	}

	// A static field of the game, as the screens that are not part of this project would set it.
	static void Set(string path, string text)
	{
		string[] parts = path.Split('.');
		FieldInfo f = parts.Length == 2 ? Class(parts[0])?.GetField(parts[1], BindingFlags.Public | BindingFlags.Static) : null;
		if (f == null) throw new Exception("No static field " + path);
		f.SetValue(null, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, text, true) : Convert.ChangeType(text, f.FieldType, CultureInfo.InvariantCulture));
		Console.WriteLine(path + " = " + Value(f.GetValue(null)));
	}

	static string Value(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }

	static bool Plain(Type t) { return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Color); }

	// An object as the Inspector shows it, or a class's static fields.
	static void Show(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			Type type = Class(name) ?? throw new Exception("No active object or class named " + name);
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Static)) Console.WriteLine("  " + f.Name + " = " + Value(f.GetValue(null)));
			return;
		}
		Transform t = go.transform;
		Console.WriteLine(go.name + " (tag " + go.tag + "): position " + t.localPosition + ", rotation " + t.localEulerAngles + ", scale " + t.localScale);
		if (t.childCount > 0)
			Console.WriteLine("  children: " + string.Join(", ", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject).Select(c => c.name + (c.activeSelf ? "" : " (inactive)"))));
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			Type type = c.GetType();
			var values = type.GetFields().Where(f => Plain(f.FieldType)).Select(f => f.Name + " " + Value(f.GetValue(c)))
				.Concat(type.GetProperties().Where(p => Plain(p.PropertyType) && p.DeclaringType != typeof(UnityEngine.Object) && p.DeclaringType != typeof(Component))
					.Select(p => p.Name + " " + Value(p.GetValue(c))));
			Console.WriteLine("  " + type.Name + ": " + string.Join(", ", values));
		}
	}
}
