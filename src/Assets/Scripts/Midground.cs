/*
 * Eases this layer toward a point fOnXAxis units to the side of the target that
 * ChipMovement.fMovement points to, keeping its own z. This happens only while fMovement is beyond
 * ±0.1 and fSpeed is positive.
 */
using UnityEngine;

public class Midground : MonoBehaviour {
	
	//lerp to camera

	public Transform tTarget;
	
	public float fOnXAxis = 4;
	
	public float fTimetoMove = 0.2f;
	
	void Start () {
	
	}
	
	void Update () {
			
		Vector3 vMoveRight;
		Vector3 vMoveLeft;
			if (ChipMovement.fMovement > 0.1f && ChipMovement.fSpeed > 0) {
			
			vMoveRight = new Vector3(tTarget.position.x + fOnXAxis,tTarget.position.y,transform.position.z);
			// Each frame it closes deltaTime × fTimetoMove of the gap: at 60 fps and 0.2, that is
			// about 0.33% per frame.
			transform.position = Vector3.Lerp(transform.position, vMoveRight, Time.deltaTime * fTimetoMove);
			
		}
		
			else if (ChipMovement.fMovement < -0.1f && ChipMovement.fSpeed > 0) {
			
			vMoveLeft = new Vector3(tTarget.position.x - fOnXAxis,tTarget.position.y,transform.position.z);
			transform.position = Vector3.Lerp(transform.position, vMoveLeft, Time.deltaTime * fTimetoMove);
		}
		
	}
}
