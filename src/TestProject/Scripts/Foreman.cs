/*
 * Moves the Foreman only along y, pinning it each frame to its starting x and z. When bCanMove is
 * set, it copies the tagged ball's vertical velocity. Separately, when the ball's vertical speed
 * recorded by TriggerVolume is between 0 and 5, it steps toward the ball's height at 32 units per
 * second. It stays put when already within 5 units.
 */
using UnityEngine;

public class Foreman : MonoBehaviour 
{
	public GameObject gBall;

	public static bool bCanMove = false;

	public Vector3 vStartLocation;

	public AudioSource ForemanMovement;
	public AudioSource ForemanRebound;

	// Use this for initialization
	void Start () 
	{
		vStartLocation = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position = new Vector3 (vStartLocation.x, transform.position.y, vStartLocation.z);

		gBall = GameObject.FindWithTag ("ball");
	
		if (Foreman.bCanMove) 
		{
			rigidbody.velocity = new Vector3 (rigidbody.velocity.x, gBall.rigidbody.velocity.y, rigidbody.velocity.z);
		}

		// For example, with the ball at y 20, the Foreman at y 12 and a speed of 3, the gap of 8
		// exceeds 5, so the Foreman moves up. At a gap of 4, it stays.
		if (Mathf.Abs(TriggerVolume.vBallVelocity.y) <= 5 && Mathf.Abs(TriggerVolume.vBallVelocity.y) > 0)  
		{	
			if (TriggerVolume.vBallPosition.y > transform.position.y) 
			{
				if (TriggerVolume.vBallPosition.y - transform.position.y > 5) 
				{
					transform.Translate (Vector3.up * 32 * Time.deltaTime);
				}
			}
			else if (TriggerVolume.vBallPosition.y < transform.position.y) 
			{
				if (TriggerVolume.vBallPosition.y - transform.position.y < -5) 
				{
					transform.Translate (Vector3.down * 32 * Time.deltaTime);
				}
			}
		}
	}
}
