/*
 * While a ball stays inside, copies its velocity and position into static fields and sets
 * Foreman.bCanMove. Nothing here resets them on exit.
 */
using UnityEngine;

public class TriggerVolume : MonoBehaviour {

	public static Vector3 vBallVelocity;
	public static Vector3 vBallPosition;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnTriggerStay(Collider collision) {
		
		if ( collision.gameObject.tag == "ball") {
		vBallVelocity = collision.gameObject.rigidbody.velocity;
		vBallPosition = collision.gameObject.transform.position;
		Foreman.bCanMove = true;
		}
		
	}
}
