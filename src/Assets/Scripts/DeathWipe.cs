/*
 * Slides a death-screen object diagonally across the view when Chip.bPlayerDeath turns on. While
 * the player is alive, the object is parked 80 left of and 80 above the player. The static
 * bShowDeathScreen starts the wipe and hides the HUD camera; ChipMovement reads it to disable
 * movement. The counter a counts the frames of the wipe.
 */
using UnityEngine;

public class DeathWipe : MonoBehaviour 
{
	public GameObject gDeathScreen;
	public GameObject gChip;
	public static bool bShowDeathScreen;
	private int a;
	private int b;
	public GUISkin guiSignFontSkin;
	private GameObject gHUDCamera;
	
	void Start () 
	{
		gDeathScreen.renderer.enabled = false;
		gHUDCamera = GameObject.FindWithTag("HUDCamera");
		if (gChip == null)
		{
			gChip = GameObject.FindWithTag("chip");
		}
	}
	
	void Update () 
	{
		if(!Chip.bPlayerDeath)
		{
			transform.position = new Vector3(gChip.transform.position.x - 80, gChip.transform.position.y + 80, -8);
		}


			//start death process
			if (Chip.bPlayerDeath && b == 0)
			{
				bShowDeathScreen = true;
				b++;
			}
			
			
			//reset
			if (bShowDeathScreen)
			{
				a++;
				gDeathScreen.renderer.enabled = true;
				gHUDCamera.gameObject.active = false;
			}
			
			//move it down
			//80 = 120 frames
			if (a >= 0 && a <= 120)
			{
				// Moves at 80 units per second on each axis while a is at most 120.
				transform.Translate(new Vector3(80, -80, 0) * Time.deltaTime);
			}
			// Resets only after the count passes 120 and the player is no longer dead, so the
			// screen stays up through a long death.
			if (a > 120 && !Chip.bPlayerDeath)
			{
				gDeathScreen.renderer.enabled = false;
				a = 0;
				b = 0;
				bShowDeathScreen = false;
				gHUDCamera.gameObject.active = true;
			}

			
	}
}
