// Scenes 5-10, the six levels on one plain layout, and 11, the bonus level.
using UnityEngine;

public static partial class Scenes
{
	static void Level(int iIndex)
	{
	}
}
