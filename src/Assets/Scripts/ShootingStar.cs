/*
 * Waits fTimeDelay seconds after Start, then moves right and down at fDirection units per second
 * on each axis. It destroys itself once fDeathDelay seconds have passed.
 */
using UnityEngine;

public class ShootingStar : MonoBehaviour {
	
	private float fStartTime;
	
	public float fTimeDelay = 1f;
	public float fDirection = 10;
	public float fDeathDelay = 3f;

	void Start () {
		
		fStartTime = Time.time;
	}
	void FixedUpdate () {
		if (Time.time > fStartTime + fTimeDelay && Time.time < fStartTime + fDeathDelay ) {
			transform.Translate(new Vector3(fDirection,-fDirection,0 )* Time.fixedDeltaTime);
		}
		if (Time.time > fStartTime + fDeathDelay ){
			Destroy(gameObject );	
		}
	}
}
