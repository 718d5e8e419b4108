// Test helpers: a fresh engine and the scripts' statics as a new process has them, then typed
// input through the host, as a player would.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static Dictionary<FieldInfo, object> statics;

	// the scripts' statics back to their first values, and an empty engine
	public static void Fresh()
	{
		// First values are captured only once, on the first call, before any test has changed
		// them; const and readonly fields are left out.
		if (statics == null)
		{
			statics = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(GameManager).Assembly.GetTypes())
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) statics[f] = Copy(f.GetValue(null));
		}
		// Arrays are cloned on capture and on restore, so a test writing into one never changes
		// the stored first values; other reference values are shared.
		foreach (var pair in statics) pair.Key.SetValue(null, Copy(pair.Value));
		Engine.Reset();
		Engine.SceneLoader = Scenes.Build;
	}

	static object Copy(object o) { return o is Array ? ((Array)o).Clone() : o; }

	// a new game at the main menu
	public static void Boot()
	{
		Fresh();
		Host.Boot();
	}

	// typed lines; what the host printed
	public static string Type(params string[] lines)
	{
		string sOut = "";
		foreach (string sLine in lines) sOut += Host.Run(sLine);
		return sOut;
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	// a new game straight into a level, as the map's mode panel would start it
	public static LevelManager Level(int iMode, int iScene = 5)
	{
		Fresh();
		Engine.LoadNow(0);
		Frames(1);
		// Set after the boot frame and before the level loads, as the mode panel would leave it.
		GameManager.iMode = iMode;
		Engine.LoadNow(iScene);
		return GameObject.FindWithTag("levelManager").GetComponent<LevelManager>();
	}

	// the start signs done, play open
	public static void Open() { Frames(152); }

	// where Chip stands on the level's floor
	public const float STAND = 25.5f;

	public static Transform tChip { get { return Find("Chip").transform; } }

	// Chip put at a place, facing the way he last stepped
	public static void Stand(float x, float y, bool bLeft)
	{
		// Put 0.2 behind x, so the tap turns him to face that way.
		tChip.position = new Vector3(x + (bLeft ? 0.2f : -0.2f), y, 0);
		Type(bLeft ? "tap A" : "tap D", "frames 3");
	}

	public static string Material(string sName) { return Find(sName).renderer.material.name; }
	public static bool Shows(string sName) { return Find(sName).renderer.enabled; }
	public static Vector3 At(string sName) { return Find(sName).transform.position; }

	public static GameObject Find(string sName)
	{
		foreach (GameObject go in Engine.Objects)
			if (go.name == sName) return go;
		// Null when no object has that name; Material, Shows and At then throw.
		return null;
	}
}
