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
		if (statics == null)
		{
			statics = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(GameManager).Assembly.GetTypes())
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) statics[f] = Copy(f.GetValue(null));
		}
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

	public static GameObject Find(string sName)
	{
		foreach (GameObject go in Engine.Objects)
			if (go.name == sName) return go;
		return null;
	}
}
