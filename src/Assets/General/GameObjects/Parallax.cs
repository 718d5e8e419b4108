using UnityEngine;

public class Parallax : MonoBehaviour {
	public GameObject gChip;
	private Rigidbody rChip;
	private GameObject gMainCamera;
	private CameraScroll cameraScroll;

	public float fHorizontalParallaxSpeed = 3f;		// Make sure it moves at a different rate than the normal space
	public float fVerticalParallaxSpeed = 1f;

	private void Start() {
		gMainCamera = GameObject.FindWithTag("MainCamera");
		cameraScroll = (CameraScroll)gMainCamera.gameObject.GetComponent("CameraScroll");

		if (gChip == null) {
			gChip = GameObject.FindWithTag("chip");
		}

		rChip = (Rigidbody)gChip.gameObject.GetComponent("Rigidbody");
	}

	void FixedUpdate () {
		// Update when not showing the level end sequence
		if (cameraScroll.bFollowChip == true) {
			// Moving right
			if (rChip.velocity.x > +0.05f && ChipMovement.fMovement < -0.3f) {	// Start moving when press
				// The shift has the same sign as the chip's travel. With fMovement -1, speed 3 and
				// a 0.02 s step, the layer shifts 0.06 units right.
				transform.Translate(Vector3.right * Time.fixedDeltaTime*fHorizontalParallaxSpeed * -ChipMovement.fMovement);		// Parallax effect relative to velocity
			}		
			// Moving left
			if (rChip.velocity.x < -0.10f && ChipMovement.fMovement > 0.3f) {	// Start moving when press
				transform.Translate(Vector3.right * -Time.fixedDeltaTime*fHorizontalParallaxSpeed * ChipMovement.fMovement);		// Parallax effect relative to velocity
			}

			// Going up
			if (rChip.velocity.y > +10f) {
				transform.Translate(Vector3.up * Time.fixedDeltaTime * -fVerticalParallaxSpeed);	
			}
			// Going down
			if (rChip.velocity.y < -10f) {
				transform.Translate(Vector3.up * Time.fixedDeltaTime * fVerticalParallaxSpeed);	
			}
		}
	}
}
