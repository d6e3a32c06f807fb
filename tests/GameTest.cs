using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

// The game keeps its state in statics and the engine's stand-in has one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as the game starts: nothing saved, the game's statics at their first values, the example's
/// scenes and prefabs, and the given scene loaded. What the game prints is kept in the log.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest(string scene)
	{
		Console.SetOut(log);
		File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Restart();
		foreach (Type t in new[] { typeof(PlayPref), typeof(SmoothFollow), typeof(Steer), typeof(ReverseSoundManager), typeof(Time) }) Reset(t);
		Input.axes.Clear();
		Layout.Register();
		Load(scene);
	}

	// The next start of the game: what was saved is read back.
	protected static void Restart()
	{
		Reset(typeof(PlayerPrefs));
		Reset(typeof(UserPrefs));
	}

	// Sets the class's statics back to their first values: its static initializer is run again.
	static void Reset(Type type)
	{
		foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsInitOnly && !f.IsLiteral))
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		if (type.TypeInitializer == null) return;
		var rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, type.Module, true);
		ILGenerator il = rerun.GetILGenerator();
		il.Emit(OpCodes.Call, type.TypeInitializer);
		il.Emit(OpCodes.Ret);
		((Action)rerun.CreateDelegate(typeof(Action)))();
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Frames(2);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Application.Frame();
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	// Clicks, in the next frame, the nth IMGUI button of the current frame whose owner and style begin so.
	protected static void Press(string button, int nth = 0)
	{
		Frames(1);
		GUILayout.click = Enumerable.Range(0, GUILayout.drawn.Count).Where(i => GUILayout.drawn[i].StartsWith(button)).ElementAt(nth);
		Frames(1);
	}

	protected int Count(string line) { return log.ToString().Split('\n').Count(l => l.TrimEnd() == line); }

	protected static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}
}
