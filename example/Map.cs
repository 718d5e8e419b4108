// Scene 1: the level-select map with its stopping points, rafts, mode panel and wipes.
using UnityEngine;

public static partial class Scenes
{
	static void Map()
	{
	}
}
