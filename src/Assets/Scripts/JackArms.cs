/*
 * Turns Jack around when a horizontal ray in his patrol direction hits something, and records in
 * bKillBlock whether he was falling at that moment. Each physics step it casts two 2.5-unit rays
 * from a point shifted fZOffset in z, one at his height and one fYOffset lower. A hit flips
 * JackBehavior.bPatrolRight, and JackBehavior and JackRaycast read and clear bKillBlock.
 */
using UnityEngine;

public class JackArms : MonoBehaviour {
	
	public GameObject gJackBehavior;
	JackBehavior jackBehavior;
	
	
	public bool bKillBlock;
	
	float fRayLength;
	Vector3 vLeft;
	Vector3 vRight;
	Vector3 vCurrentPosition;
	RaycastHit rHitRight;
	RaycastHit rHitRight2;
	RaycastHit rHitLeft;
	RaycastHit rHitLeft2;
	
	public float fZOffset = 15;
	public float fYOffset = 3;

	void Start () {
	
		jackBehavior = (JackBehavior)gJackBehavior.gameObject.GetComponent("JackBehavior");
			
		vLeft = new Vector3 (-2.5f,0,0);
		vRight = new Vector3 (2.5f,0,0);
		
		fRayLength = 2.5f;
		
	}
	void FixedUpdate () {
		vCurrentPosition = transform.position;
		Debug.DrawRay(new Vector3(vCurrentPosition.x,vCurrentPosition.y,vCurrentPosition.z), vLeft, Color.red);
		
		if (jackBehavior.bPatrolRight) {
			if (Physics.Raycast(new Vector3(vCurrentPosition.x,vCurrentPosition.y,vCurrentPosition.z + fZOffset),vRight , out rHitRight, fRayLength) ||
				Physics.Raycast(new Vector3(vCurrentPosition.x,vCurrentPosition.y -fYOffset,vCurrentPosition.z + fZOffset),vRight , out rHitRight2, fRayLength)) {
				jackBehavior.bPatrolRight = !jackBehavior.bPatrolRight;
				
				if (!jackBehavior.bFall){
					bKillBlock = true;
				}
				else {
					bKillBlock = false;
				}
			}
		}
		
		// This is not an else, so after the right-hand check flips the direction it runs in the
		// same step and casts left, and one step can flip twice.
		if (!jackBehavior.bPatrolRight) {
			if (Physics.Raycast(new Vector3(vCurrentPosition.x,vCurrentPosition.y,vCurrentPosition.z + fZOffset),vLeft , out rHitLeft, fRayLength) ||
				Physics.Raycast(new Vector3(vCurrentPosition.x,vCurrentPosition.y -fYOffset,vCurrentPosition.z + fZOffset),vLeft , out rHitLeft2, fRayLength)) {
				jackBehavior.bPatrolRight = !jackBehavior.bPatrolRight;
				
				if (!jackBehavior.bFall){
					bKillBlock = true;
				}
				else {
					bKillBlock = false;
				}
			}
		}	
	}
}
