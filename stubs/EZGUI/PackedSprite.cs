// Stand-in for EZ GUI's / SpriteManager's sprite classes: a PackedSprite keeps which animation plays
// and whether it is paused or reversed; it draws nothing.
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
	public int iAnimPlaying = -1;
	public bool bPaused;
	public bool bReversed;

	public void PlayAnim(int index)
	{
		iAnimPlaying = index;
		bPaused = false;
		bReversed = false;
	}

	public void PlayAnimInReverse(int index)
	{
		PlayAnim(index);
		bReversed = true;
	}

	public void PauseAnim() { bPaused = true; }
	public void UnpauseAnim() { bPaused = false; }
}

public class Sprite : MonoBehaviour { }

public class SpriteManager : MonoBehaviour { }
