/*
 * Drives Jack. He waits until JackMovementTrigger sets bTriggerOn, then walks at 16 units per
 * second in the patrol direction, and he drops at 42 units per second whenever bFall is set.
 * JackRaycast and JackArms write bGrounded, bFall, bPatrolRight and bKillBlock, and FixedUpdate
 * acts on them. Hitting an object tagged death deactivates Jack and his animations and returns
 * both to their start positions. The player's death reactivates and resets him instead, including
 * the enemy trigger's dead flag.
 */
using UnityEngine;

public class JackBehavior : MonoBehaviour {
 	
private	Sounds sounds;
private	GameObject gSounds;

private Particles particles;
private GameObject gParticles;
public Transform tJackDeath;



	public bool bPatrolRight = true;
	private bool bStartRight = true;
	
	public GameObject gJackMaterial;
	public Material[] mJackMaterial;
	
	public bool bTriggerOn = false;
	public bool bTouchingSomething;
	public bool bGrounded = true;
	
	public GameObject gJackAnims;
	public bool bFall;

	private Vector3 vStartPos;
	private Vector3 vJackAnimsStartPos;
	
	public AudioSource JackMovement;
	public AudioSource JackTrigger;
	public AudioSource JackHit;
	
	int i,j,k;
	
	float fTriggerTime;

	public GameObject gJackArms;
	JackArms jackArms;
	
	public GameObject gEnemyTrigger;
	EnemyTrigger enemyTrigger;
	
	
	/// <summary>
	/// Called every physics step, so toggling global sound mutes or unmutes all three sources at
	/// once.
	/// </summary>
	private void SetJackSounds(bool bGlobalSoundOn) {
		JackMovement.audio.mute = !bGlobalSoundOn;
		JackTrigger.audio.mute = !bGlobalSoundOn;
		JackHit.audio.mute = !bGlobalSoundOn;
	}

	void Start() {
	
		enemyTrigger = (EnemyTrigger)gEnemyTrigger.gameObject.GetComponent("EnemyTrigger");
		if (Sounds.bGlobalSoundOn){
			JackTrigger.audio.loop = true;
			JackTrigger.audio.mute = false;
		}
		// These start positions are where both the death collision and the player-death reset send
		// Jack and his animation object back.
		vStartPos = transform.position;
		vJackAnimsStartPos = gJackAnims.transform.position;
		
		jackArms = (JackArms) gJackArms.gameObject.GetComponent("JackArms");
		

		gParticles = GameObject.FindWithTag("Particles");
		particles = (Particles) gParticles.gameObject.GetComponent("Particles");
		// Remembered so that a player death restores the patrol direction set in the inspector.
		bStartRight= bPatrolRight;
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
	}
	void OnTriggerEnter(Collider collision) {
		if(collision.gameObject.tag != "ball" && !collision.collider.isTrigger){
		}
	}
	void OnCollisionEnter(Collision collision ){
		
		if (  collision.gameObject.tag == "ball") {
			if (Sounds.bGlobalSoundOn){
			JackHit.audio.Play();
			}	
		}
		if (collision.gameObject.tag == "death") {
			
			enemyTrigger.bCharlesDead = true;
			
			sounds.JackDeath();
			particles.ShowParticle(tJackDeath, gameObject, 0.5f);
			JackMovement.audio.loop = false;
			JackMovement.audio.mute = true;
			gameObject.SetActiveRecursively(false);
			gJackAnims.gameObject.SetActiveRecursively(false);
			
			transform.position = vStartPos;
			gJackAnims.gameObject.transform.position = vJackAnimsStartPos;
			
			// Zeroing the counters lets the movement sound start again the next time Jack walks in
			// either direction.
			i = 0;
			j = 0;
			k = 0;
		}
		
		
	}


	void FixedUpdate () {
		SetJackSounds(Sounds.bGlobalSoundOn);
		if(Chip.bPlayerDeath){
			JackMovement.audio.loop = false;
			JackMovement.audio.mute = true;
			transform.position = vStartPos;
			gJackAnims.gameObject.transform.position = vJackAnimsStartPos;
			i = 0;
			j = 0;
			k = 0;
			gameObject.SetActiveRecursively(true);
			bPatrolRight = bStartRight;
			gJackAnims.gameObject.SetActiveRecursively(true);
			enemyTrigger.bCharlesDead = false;
			bTriggerOn = false;
		}
		// Leaving the ground sets bKillBlock and bFall, and bFall stays set until JackRaycast
		// clears it.
		if (bGrounded){ 
			jackArms.bKillBlock = false;	
		}
		else { jackArms.bKillBlock = true;
			 bFall = true;
				
		}	
		if (bFall) {
			transform.Translate(0,-42 * Time.fixedDeltaTime, 0 );
		}
			
		// Pins z to 1 every step, whatever the translations did.
		transform.position = new Vector3(transform.position.x, transform.position.y, 1 );
		
		if (bPatrolRight  && bTriggerOn && !bFall) {
			// i and j make the looping movement sound start once per direction. They only count up
			// when global sound is on, so with sound off this check passes every step.
			if (i == 0){
				if (Sounds.bGlobalSoundOn){
				JackMovement.audio.mute = false;
				
				JackMovement.audio.loop = true;
				JackMovement.audio.Play();	
				i++;
				}
			}
			transform.Translate(Vector3.right * 16 *Time.fixedDeltaTime);
		}
		
		if (!bPatrolRight && bTriggerOn && !bFall  ) {
			if (j == 0){
				if (Sounds.bGlobalSoundOn){
					JackMovement.audio.mute = false;
				
					JackMovement.audio.loop = true;
					JackMovement.audio.Play();	
					j++;
				}
			}
			transform.Translate(-Vector3.right * 16 *Time.fixedDeltaTime);		
			
			
		}
	}
}
