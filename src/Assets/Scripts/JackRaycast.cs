/*
 * Probes below Jack with short downward rays each physics step and writes bTouchingSomething,
 * bFall and bGrounded into JackBehavior. It also breaks blocks under him. Three probes start half
 * a unit below him at x offsets −1.4, 0 and +1.4 and reach 2 units down, and five more decide
 * bGrounded. A block is deactivated, with sound and particles, when a probe hits it while Jack is
 * grounded or JackArms.bKillBlock is set. After the player dies, it reactivates the listed blocks
 * once 90 death steps have passed.
 */
using UnityEngine;

public class JackRaycast : MonoBehaviour {

	Sounds sounds;
	GameObject gSounds;
	
	SpriteManager spriteManager;
		
	/// <summary>
	/// Every ray origin is shifted by this much in z from Jack's position.
	/// </summary>
	public float fZOffset = 10;
	RaycastHit rHit;
	RaycastHit rHit2;
	RaycastHit rHit3;
	Vector3 vRayTouchBlock;
	Vector3 vCurrentPosition;
	float fRayLength;
	float fRayLength2;	
	Vector3 vRayTouchGroundedLeft;
	Vector3 vRayTouchGroundedRight;
	
	Vector3 vRayTouchGroundedLeft2;
	Vector3 vRayTouchGroundedRight2;
	
	
	public GameObject gJackBehavior;
	JackBehavior jackBehavior;
	
	public GameObject gJackArms;
	JackArms jackArms;
	
	/// <summary>
	/// Counts physics steps while the player is dead and returns to 0 once the player is alive.
	/// </summary>
	int iFrameNumber = 0;
	int i;
	
	public bool bAlexBurrows;
	
	/// <summary>
	/// These are the blocks to reactivate after a player death; the field may be left null.
	/// </summary>
	public GameObject[] gBlocks;
	
	private Particles particles;
	private GameObject gParticles;
	public Transform tBlockHit;
	
	void Start(){
			
		// This points two units straight down. Origins sit 0.5 below Jack, so with fRayLength 2
		// each probe reaches 2.5 units below his position.
		vRayTouchBlock = new Vector3(0,-2,0);
		fRayLength = 2;
		
		vRayTouchGroundedLeft = new Vector3(-3,-5,0);
		vRayTouchGroundedRight = new Vector3(3,-5,0);
		
		vRayTouchGroundedLeft2 = new Vector3(-5,-5,0);
		vRayTouchGroundedRight2 = new Vector3(5,-5,0);
		
		fRayLength2 = 6;
		
		jackBehavior = (JackBehavior)gJackBehavior.gameObject.GetComponent("JackBehavior");
		jackArms = (JackArms)gJackArms.gameObject.GetComponent("JackArms");

		gParticles = GameObject.FindWithTag("Particles");
		particles = (Particles) gParticles.gameObject.GetComponent("Particles");
		
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
		
		
		// Hides the arms object's renderer, while JackArms still casts its rays.
		gJackArms.renderer.enabled = false ;
	}
	void FixedUpdate() {
		
		if (Chip.bPlayerDeath) {
			// With iFrameNumber starting at 0, the test first passes on the 91st death step (1.8 s
			// at a 0.02 s timestep). The blocks are then set active on every step until the player
			// lives again.
			if (iFrameNumber >= 90 && gBlocks != null){
				foreach (GameObject gBlock in gBlocks) {
					gBlock.gameObject.active = true;
				}
			
			}
			iFrameNumber ++;	
		}
		if (!Chip.bPlayerDeath) {
			iFrameNumber = 0;	
		}
				
		vCurrentPosition = transform.position;
		
		// Debug rays show only in the editor's scene view and do not affect the probes.
		Debug.DrawRay(new Vector3((vCurrentPosition.x)-1.4f,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset), vRayTouchBlock, Color.green);
		Debug.DrawRay(new Vector3((vCurrentPosition.x),vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset), vRayTouchBlock, Color.green);
		Debug.DrawRay(new Vector3((vCurrentPosition.x)+1.4f,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset), vRayTouchBlock, Color.green);
		
		// Moving right, the left probe at x−1.4 does the block breaking; moving left, the right
		// probe at x+1.4 does.
		if (jackBehavior.bPatrolRight &&  Physics.Raycast(new Vector3(vCurrentPosition.x-1.4f,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit, fRayLength) ) {
		
			jackBehavior.bTouchingSomething = true;	
			// A break needs Jack grounded or bKillBlock set. A break made through bKillBlock also
			// clears that flag and bFall.
			if (rHit.collider.gameObject.tag == "block" ) {
				if (jackBehavior.bGrounded || jackArms.bKillBlock) {
					sounds.BlockBreak2();
					particles.ShowParticle(tBlockHit, rHit.collider.gameObject, 0.3f);
					rHit.collider.gameObject.active = false;
					
					if (jackArms.bKillBlock){
						jackBehavior.bFall = false;
						jackArms.bKillBlock = false;
										
					}
				}
			}
		}
		else if (!Physics.Raycast(new Vector3(vCurrentPosition.x-1.4f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit, fRayLength)
				&& !Physics.Raycast(new Vector3(vCurrentPosition.x+1.4f,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit2, fRayLength)
				&& !Physics.Raycast(new Vector3(vCurrentPosition.x,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit3, fRayLength)) {
			// Reached when the direction test or its probe failed. bTouchingSomething is cleared
			// only when all three probes miss, so a hit on any of them keeps it set.
			jackBehavior.bTouchingSomething = false;
		}
		
		if (!jackBehavior.bPatrolRight &&  Physics.Raycast(new Vector3(vCurrentPosition.x+1.4f,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit2, fRayLength) ) {
			jackBehavior.bTouchingSomething = true;
			if (rHit2.collider.gameObject.tag == "block" ) {
				if (jackBehavior.bGrounded || jackArms.bKillBlock) {
					sounds.BlockBreak2();
					particles.ShowParticle(tBlockHit, rHit2.collider.gameObject, 0.3f);
					particles.ShowParticle(tBlockHit, rHit2.collider.gameObject, 0.3f);
					rHit2.collider.gameObject.active = false;
					if (jackArms.bKillBlock){
						jackBehavior.bFall = false;
						jackArms.bKillBlock = false;
					}
				}
			}
		}
		else if (!Physics.Raycast(new Vector3(vCurrentPosition.x-1.4f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit, fRayLength) 
				&& !Physics.Raycast(new Vector3(vCurrentPosition.x+1.4f,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit2, fRayLength)
				&& !Physics.Raycast(new Vector3(vCurrentPosition.x,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit3, fRayLength)) {
			jackBehavior.bTouchingSomething = false;
		}
		
		
		
		// The centre probe breaks a block only through bKillBlock, never just because Jack is
		// grounded.
		if(Physics.Raycast(new Vector3(vCurrentPosition.x,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit3, fRayLength) ) {
			jackBehavior.bTouchingSomething = true;

			if ( jackArms.bKillBlock && rHit3.collider.gameObject.tag == "block") {
				sounds.BlockBreak2();
				particles.ShowParticle(tBlockHit, rHit3.collider.gameObject, 0.3f);
				particles.ShowParticle(tBlockHit, rHit3.collider.gameObject, 0.3f);
				rHit3.collider.gameObject.active = false;
				
				if (jackArms.bKillBlock){
						jackBehavior.bFall = false;
						jackArms.bKillBlock = false;
				}
			}
		}
		
		else if (!Physics.Raycast(new Vector3(vCurrentPosition.x-1.4f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit, fRayLength)
				&& !Physics.Raycast(new Vector3(vCurrentPosition.x+1.4f,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit2, fRayLength)
				&& !Physics.Raycast(new Vector3(vCurrentPosition.x,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit3, fRayLength)) {
			jackBehavior.bTouchingSomething = false;
		}
		
		
		
		// bFall is settled last; the right probe sits at +1.15 here. If all three probes miss,
		// bFall is set. A hit clears it when the public flag is on, or when the centre probe hits
		// something not tagged block. Otherwise bFall keeps its earlier value, so standing only on
		// blocks with the flag off leaves it unchanged.
		if (Physics.Raycast(new Vector3((vCurrentPosition.x)-1.4f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit, fRayLength) 
			|| Physics.Raycast(new Vector3((vCurrentPosition.x)+1.15f,vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit2, fRayLength)
			|| Physics.Raycast(new Vector3((vCurrentPosition.x),vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit3, fRayLength)) {
			if (!bAlexBurrows){
				if (Physics.Raycast(new Vector3((vCurrentPosition.x),vCurrentPosition.y-.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , out rHit3, fRayLength) && rHit3.collider.gameObject.tag != "block") {
					jackBehavior.bFall = false;
				}}
			else {
				jackBehavior.bFall = false;
			}
		}
		
		else {
			jackBehavior.bFall = true;
		}
		
		Debug.DrawRay(new Vector3((vCurrentPosition.x)-2f,vCurrentPosition.y + 2f,vCurrentPosition.z + fZOffset), vRayTouchBlock, Color.blue);
		Debug.DrawRay(new Vector3((vCurrentPosition.x)-1f,vCurrentPosition.y + 2f,vCurrentPosition.z + fZOffset), vRayTouchBlock, Color.blue);
		Debug.DrawRay(new Vector3((vCurrentPosition.x)+1f,vCurrentPosition.y + 2f,vCurrentPosition.z + fZOffset), vRayTouchBlock, Color.blue);
		Debug.DrawRay(new Vector3((vCurrentPosition.x)+2f,vCurrentPosition.y + 2f,vCurrentPosition.z + fZOffset), vRayTouchBlock, Color.blue);
		
		// bGrounded is true if any of five probes at x −2, −1, −0.15, +1 and +2 hits within 2
		// units. Both direction branches cast the same rays, so the result does not depend on
		// bPatrolRight.
		if (!jackBehavior.bPatrolRight) {
			if(Physics.Raycast(new Vector3((vCurrentPosition.x)-2f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , fRayLength) 
				|| Physics.Raycast(new Vector3((vCurrentPosition.x)-1f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , fRayLength)
				|| Physics.Raycast(new Vector3((vCurrentPosition.x)+1f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , fRayLength)
				|| Physics.Raycast(new Vector3((vCurrentPosition.x)+2f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , fRayLength)
				|| Physics.Raycast(new Vector3((vCurrentPosition.x)-.15f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , fRayLength)) {
				jackBehavior.bGrounded = true;
			
			}
			else {
				jackBehavior.bGrounded = false;
			}
		}
		
		if (jackBehavior.bPatrolRight) {
			if(Physics.Raycast(new Vector3((vCurrentPosition.x)-2f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , fRayLength) 
				|| Physics.Raycast(new Vector3((vCurrentPosition.x)-1f,vCurrentPosition.y - .5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , fRayLength)
				|| Physics.Raycast(new Vector3((vCurrentPosition.x)+1f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , fRayLength)
				|| Physics.Raycast(new Vector3((vCurrentPosition.x)+2f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , fRayLength)
				|| Physics.Raycast(new Vector3((vCurrentPosition.x)-.15f,vCurrentPosition.y -.5f,vCurrentPosition.z + fZOffset),vRayTouchBlock , fRayLength)) {
				jackBehavior.bGrounded = true;
				
			}
			
			else {
				jackBehavior.bGrounded = false;
			}
		}
	}
}
