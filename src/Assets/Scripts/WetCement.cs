/*
 * Tracks feet inside the cement with a per-instance flag, and halves ChipMovement.fSpeed every
 * frame while that flag is set. A ball entering sets the static bWetCement, which only Start
 * resets here.
 */
using UnityEngine;

public class WetCement : MonoBehaviour {
	
	public static bool bWetCement;
	public bool bWetCementSlowMovement;
	
	void Start () {
		bWetCement = false;
		bWetCementSlowMovement = false;
	}
	void OnTriggerEnter(Collider collision) {
		if (collision.gameObject.tag == "feet") {	
			bWetCementSlowMovement = true;
		}
		if (collision.gameObject.tag == "ball") {	
			bWetCement = true;
		}
	}
	
	void OnTriggerExit(Collider collision) {
		if (collision.gameObject.tag == "feet") {	
			bWetCementSlowMovement = false;
		}
	}

	void Update () {
		
		if (bWetCementSlowMovement){
			
			// Divides the shared speed once per frame, so 8 becomes 4, then 2, if nothing restores
			// it.
			ChipMovement.fSpeed /= 2;
		}
		
		else if (ChipMovement.fJumpHeight < 2){
		
		}
		
	}
}
