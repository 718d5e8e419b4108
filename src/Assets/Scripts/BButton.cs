/*
 * Blinking button prompt shown while an explosive ball is thrown and the player is alive; input
 * picks which of two materials it uses.
 */
using UnityEngine;

public class BButton : MonoBehaviour
{
	int iFrame;
	public Material[] mButtons = new Material[2];
	
	void Start ()
	{
		renderer.enabled = false;
	}
	
	void Update ()
	{
		if(Mathf.Abs(Input.GetAxis("Horizontal")) > 0.3f)
		{
			renderer.material = mButtons[0];
		}
		else if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.Space))
		{
			renderer.material = mButtons[1];
		}
		
		iFrame++;
		
		if(ChipBallLaunch.bExplosiveBallThrown && Chip.bPlayerDeath == false)
		{
			// Cycles 20 frames on and 20 off: on at multiples of 40, off at the other multiples of
			// 20.
			if(iFrame%40 == 0)renderer.enabled = true;
			else if(iFrame%20 == 0)renderer.enabled = false;
		}
		if(ChipBallLaunch.bExplosiveBallThrown == false || Chip.bPlayerDeath == true)
		{
			renderer.enabled = false;
		}
	}
}
