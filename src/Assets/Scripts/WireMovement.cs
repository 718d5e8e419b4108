/*
 * Bobs the object's local y continuously around its starting y with a sine wave whose phase
 * advances fBobSpeed radians per frame.
 */
using UnityEngine;

public class WireMovement : MonoBehaviour 
{
	private float fTimer = 0.0f;
	public float fBobSpeed = 0.1f;
	public float fBobAmount = 0.25f;
	private float fMidpoint;
	
	private float fWaveSlice;
	private float fTranslateChange;
	private float fTotalAxes;

	void Start () 
	{
		fMidpoint = transform.position.y;
	}
	
	void Update () 
	{
		BobUpAndDown();
	}
	
	void BobUpAndDown()
	{
		fWaveSlice = 0;

		fWaveSlice = Mathf.Sin(fTimer);
			
		fTimer = fTimer + fBobSpeed;
		if (fTimer > Mathf.PI * 2)
		{
			fTimer = fTimer - (Mathf.PI * 2);
		}
	
		// The sine is exactly 0 at phase 0, for example on the first frame. With fBobAmount 0.25
		// the offset spans ±0.25, and one cycle at 0.1 takes about 63 frames.
		if (fWaveSlice != 0)
		{
			fTranslateChange = fWaveSlice * fBobAmount;

			transform.localPosition = new Vector3(transform.localPosition.x, (fMidpoint) + fTranslateChange, transform.localPosition.z);
		}
		
		else 
		{
			transform.localPosition = new Vector3(transform.localPosition.x, (fMidpoint), transform.localPosition.z);
		}
	}
}
