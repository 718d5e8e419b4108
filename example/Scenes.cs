// The host's scenes: what each scene index holds, built in code the way Unity would load it.
// The stand-in engine calls Build for each Application.LoadLevel.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static void Build(int iIndex)
	{
		// Any other index, 5 to 11 among them, builds a level.
		if (iIndex == 0) Boot();
		else if (iIndex == 1) Map();
		else if ((iIndex >= 2 && iIndex <= 4) || iIndex == 12) FrontEnd(iIndex);
		else Level(iIndex);
	}

	// 0: the persistent managers; LevelStatsManager starts before GameManager, which reads it
	static void Boot()
	{
		Put<LevelStatsManager>(Make("LevelStatsManager", null, 0, 0, 0, false));
		Put<GameManager>(Make("GameManager", null, 0, 0, 0, false));

		// each sound is an object of its own, named after the field without "as"
		GameObject gSounds = Make("Sounds", "soundsGO", 0, 0, 0, false);
		Sounds sounds = gSounds.AddComponent<Sounds>();
		// Only public AudioSource fields count. Substring(2) drops the first two letters, so
		// asJump becomes a child named Jump.
		foreach (FieldInfo f in typeof(Sounds).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(AudioSource))
				f.SetValue(sounds, Child(gSounds, f.Name.Substring(2), null, 0, 0, 0, false).AddComponent<AudioSource>());

		Put<Particles>(Make("Particles", "Particles", 0, 0, 0, false));
		Put<FrontEndMusic>(Make("FrontEndMusic", null, 0, 0, 0, false));
		Put<LevelSelectMusic>(Make("LevelSelectMusic", null, 0, 0, 0, false));

		// the project's script execution order: the wet cement halves Chip's speed before he moves on
		// it; the map music runs after a level's scripts, so it sees their load of the map
		Engine.ExecutionOrder[typeof(WetCement)] = -1;
		Engine.ExecutionOrder[typeof(LevelSelectMusic)] = 1;
	}
}
