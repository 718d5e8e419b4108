/*
 * Bobs this transform's local y around fMidpoint with a sine wave while the level HUD is shown and
 * ChipMovement.fSpeed is positive. The size of the bob scales with combined horizontal and
 * vertical input, clamped to 1. With no input and zero speed, the phase resets and the head sits
 * at the midpoint.
 */
using UnityEngine;

public class ChipHeadBob : MonoBehaviour 
{
	private float fTimer = 0.0f;
	public float fBobSpeed = 0.15f;
	public float fBobAmount = 0.1f;
	private float fMidpoint = -2.25f;
	private float fHorizontal;
	private float fVertical;
	private float fWaveSlice;
	private float fTranslateChange;
	private float fTotalAxes;

	void Start () 
	{
	
	}
	
	void Update () 
	{	
		if (StartLevelSigns.bShowHUDTime)
		{
			fWaveSlice = 0;
		
			fHorizontal = Input.GetAxis ("Horizontal");
			fVertical = Input.GetAxis ("Vertical");
			
			if (Mathf.Abs(fHorizontal) == 0 && Mathf.Abs(fVertical) == 0 && ChipMovement.fSpeed == 0)
			{
				fTimer = 0.0f;
			}
			
			else if (ChipMovement.fSpeed > 0)
			{
				fWaveSlice = Mathf.Sin(fTimer);
					
				fTimer = fTimer + fBobSpeed;
				// Wrapping by 2π keeps the phase small; at fBobSpeed 0.15 one full bob takes about
				// 42 frames.
				if (fTimer > Mathf.PI * 2)
				{
					fTimer = fTimer - (Mathf.PI * 2);
				}
			}
	
			if (fWaveSlice != 0)
			{
				fTranslateChange = fWaveSlice * fBobAmount;
				fTotalAxes = Mathf.Abs(fHorizontal) + Mathf.Abs(fVertical);
				fTotalAxes = Mathf.Clamp(fTotalAxes, 0.0f, 1.0f);
				// Example: input 0.5 on both axes gives a total of 1, so at sin = 1 with
				// fBobAmount 0.1 the head sits at -2.25 + 0.1 = -2.15.
				fTranslateChange = fTotalAxes * fTranslateChange;
				transform.localPosition = new Vector3(transform.localPosition.x, (fMidpoint) + fTranslateChange, transform.localPosition.z);
			}
		
			else 
			{
				transform.localPosition = new Vector3(transform.localPosition.x, (fMidpoint), transform.localPosition.z);
			}
		}
	}
}
