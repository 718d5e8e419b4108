// The front-end scenes: 2 options, 3 achievements, 4 credits, 12 the main menu.
using UnityEngine;

public static partial class Scenes
{
	static void FrontEnd(int iIndex)
	{
	}
}
