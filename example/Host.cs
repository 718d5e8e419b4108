// The host example: plays the Unity engine's part for Blokhead. It registers the scene builder as
// the stand-in engine's level loader, boots scene 0 (then the main menu, 12), and takes typed
// input, one command a line: hold/release/tap NAME, axis NAME VALUE, frames N, look.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
	public static void Boot()
	{
		Engine.SceneLoader = Scenes.Build;
		Engine.LoadNow(0);
		Engine.Frame();
		Engine.LoadNow(12);
	}

	// one typed command; what it prints
	public static string Run(string sLine)
	{
		string[] sWords = sLine.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (sWords.Length == 0) return "";
		int iFrames;
		float fValue;
		switch (sWords[0])
		{
			case "hold":
				if (sWords.Length != 2) break;
				Input.Hold(sWords[1]);
				return "";
			case "release":
				if (sWords.Length != 2) break;
				Input.Release(sWords[1]);
				return "";
			case "tap":
				if (sWords.Length != 2) break;
				Input.Tap(sWords[1]);
				return "";
			case "axis":
				// an axis name may have a space ("Mouse Y"): the value is the last word
				if (sWords.Length < 3 || !float.TryParse(sWords[sWords.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out fValue)) break;
				Input.SetAxis(string.Join(" ", sWords, 1, sWords.Length - 2), fValue);
				return "";
			case "frames":
				if (sWords.Length != 2 || !int.TryParse(sWords[1], out iFrames) || iFrames < 0) break;
				return Frames(iFrames);
			case "look":
				if (sWords.Length != 1) break;
				return Look();
		}
		return "cannot read: " + sLine.Trim() + "\n";
	}

	// runs the frames, then says what they did (and what came before them, boot's events the first
	// time): each event once, in order, with its count
	static string Frames(int iFrames)
	{
		for (int f = 0; f < iFrames && !Engine.QuitRequested; f++)
		{
			Engine.Frame();
			foreach (string sLabel in Engine.Labels) Engine.Note("label " + sLabel);
		}
		var counts = new Dictionary<string, int>();
		var order = new List<string>();
		foreach (string sEvent in Engine.Log)
		{
			if (!counts.ContainsKey(sEvent)) { counts[sEvent] = 0; order.Add(sEvent); }
			counts[sEvent]++;
		}
		var sb = new StringBuilder();
		sb.AppendLine("scene " + Application.loadedLevel + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (string sEvent in order)
			sb.AppendLine("  " + sEvent + (counts[sEvent] > 1 ? " x" + counts[sEvent] : ""));
		Engine.Log.Clear();
		return sb.ToString();
	}

	// what the screen shows: the enabled cameras, the visible objects and the last frame's labels
	public static string Look()
	{
		var sb = new StringBuilder();
		sb.AppendLine("scene " + Application.loadedLevel);
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.active) continue;
			Camera cam = go.camera;
			if (cam != null && cam.enabled)
				sb.AppendLine("  " + go.name + " camera at " + go.transform.position + " size " + cam.orthographicSize.ToString(CultureInfo.InvariantCulture));
			Renderer r = go.renderer;
			if (r == null || !r.enabled) continue;
			LineRenderer line = r as LineRenderer;
			sb.AppendLine("  " + go.name + " at " + go.transform.position + (r.material != null ? " " + r.material.name : "")
				+ (line != null ? " line " + string.Join(" ", line.positions) : ""));
		}
		foreach (string sLabel in Engine.Labels) sb.AppendLine("  label " + sLabel);
		return sb.ToString();
	}
}

public static class Program
{
	public static int Main()
	{
		Host.Boot();
		string sLine;
		while (!Engine.QuitRequested && (sLine = Console.ReadLine()) != null)
			Console.Write(Host.Run(sLine));
		return 0;
	}
}
