using UnityEngine;

public class AimBallPickup : MonoBehaviour {
	private Sounds sounds;
	private GameObject gSounds;
	
	public float fBobSpeed = 0.1f;
	public float fBobAmount = 0.25f;
	
	private float fTimer = 0.0f;
	private float fMidpoint;
	private float fWaveSlice;
	private float fTranslateChange;
	private float fTotalAxes;			// How many axis we're bobbing
	
	private bool bPickup = true;
	
	private GameObject gYellowBallHUD;
	
	public GameObject gYellowBallParticle;
	public GameObject gYellowBallPickupImage;
	private bool bShowParticleImage = false;
	private int iFrameNumber = 0;

	public GameObject gBallPlane;
	
	private GameObject gMainCamera;
	private Camera camera;
	
	// Use this for initialization
	void Start () {
		fMidpoint = transform.position.y;	// Set the midpoint
		
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
		
		gYellowBallHUD = GameObject.FindWithTag("YellowBallHUD");
		gYellowBallPickupImage.renderer.enabled = false;		// Image pickup effect
		
		gMainCamera = GameObject.FindWithTag("MainCamera");
		camera = (Camera)gMainCamera.gameObject.GetComponent("Camera");
	}
	
	// Update is called once per frame
	void Update () {
		BobUpAndDown();
		
		// Show the magical particle effects
		if (bShowParticleImage == true) {
			iFrameNumber++;
			
			// Counted in frames, not seconds. The image shows for frames 1 to 29 and the object is
			// destroyed on frame 30, so the effect is shorter at higher frame rates.
			if (iFrameNumber < 30) {
				gYellowBallPickupImage.renderer.enabled = true;
				// Scaled by orthographicSize so the particle's on-screen travel stays the same at
				// any zoom.
				gYellowBallParticle.transform.Translate(new Vector3(-1.0f,0.65f,0.0f) * Time.deltaTime * camera.orthographicSize * 2.5f);
			}
			else {
				bShowParticleImage = false;
				iFrameNumber = 0;
				gYellowBallPickupImage.renderer.enabled = false;
				Destroy(gameObject);														// Destroy the specific ball picked up
			}
		}
	}
	
	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "chip" && bPickup == true) {

			sounds.BallCollect();																// Play sound
			ChipBallLaunch.iAimBalls++;															// Increase balls in UI
			
			gBallPlane.renderer.enabled = false;												// Hide the ball
			gameObject.particleEmitter.enabled = false;											// Trail renderer for regular ball does not respond
			
			bShowParticleImage = true;															// Show particles and image
			
			// Cleared so further trigger hits during the 30-frame effect add no more balls.
			bPickup = false;																	// No more pickups
		}
	}

	// Create a bobbing effect using Mathf.Sin
	void BobUpAndDown() {
		fWaveSlice = 0.0f;
		fWaveSlice = Mathf.Sin(fTimer);
		// The phase advances a fixed fBobSpeed per frame and wraps past 2π to stay small. With
		// 0.1, one cycle takes about 63 frames, and y swings within ±0.25 of fMidpoint.
		fTimer = fTimer + fBobSpeed;
		if (fTimer > (2*Mathf.PI)) {
			fTimer = fTimer - (2*Mathf.PI);
		}
		
		if (fWaveSlice != 0.0f) {
			fTranslateChange = fWaveSlice * fBobAmount;
			
			transform.localPosition = new Vector3(transform.localPosition.x,
			                                      fMidpoint + fTranslateChange,
			                                      transform.localPosition.z);
		}
		else {
			transform.localPosition = new Vector3(transform.localPosition.x,
			                                      fMidpoint,
			                                      transform.localPosition.z);
		}
	}
}
