using UnityEngine;

public class WetCement : MonoBehaviour {
	
	public static bool bWetCement;
	public bool bWetCementSlowMovement;
	
	void Start () {
		bWetCement = false;
		bWetCementSlowMovement = false;
	}
	void OnTriggerEnter(Collider slow) {
		if (slow.gameObject.tag == "feet") {	
			bWetCementSlowMovement = true;
		}
		if (slow.gameObject.tag == "ball") {	
			bWetCement = true;
		}
	}
	
	void OnTriggerExit(Collider slow) {
		if (slow.gameObject.tag == "feet") {	
			bWetCementSlowMovement = false;
		}
	}

	void Update () {
		
		if (bWetCementSlowMovement){
			
			ChipMovement.fSpeed /= 2;
		}
		
		else if (ChipMovement.fJumpHeight < 2){
		
		}
		
	}
}
