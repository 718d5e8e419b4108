/*
 * Handles whatever Charles's trigger touches. A solid object, other than a ball, chip, feet or
 * explosion, turns him around, after which Update re-arms turning 30 frames later. During a
 * charge, a wall-type object ends the charge in a stun. Blocks and strong blocks are destroyed
 * with particles. An indestructible block destroys Charles and his button sprites and marks the
 * enemy trigger dead. Explosive crates are detonated. Counters a and b play the accelerate sound
 * and then the charge sound.
 */
using UnityEngine;

public class CharlesMain : MonoBehaviour 
{
	Sounds sounds;
	GameObject gSounds;

	public CharlesBehavior charlesBehavior;
	public GameObject gCharles;

	public AudioSource CharlesDestroyed;
	public AudioSource CharlesWallHit;

	public GameObject gButtonAnims;

	public Transform tIndestructibleBlockHit;

	Particles particles;
	GameObject gParticles;

	public Transform tBlockHit;

	bool bStartCounter;
	int i = 0;

	int a = 0;
	int b = 0;

	private bool bDirChange = true;

	public GameObject gEnemyTrigger;
	EnemyTrigger enemyTrigger;

	void SetCharlesSounds(bool bGlobalSoundOn)
	{
		CharlesDestroyed.audio.mute = !bGlobalSoundOn;
		CharlesWallHit.audio.mute = !bGlobalSoundOn;
	}

	// Use this for initialization
	void Start () 
	{
		enemyTrigger = (EnemyTrigger)gEnemyTrigger.gameObject.GetComponent ("EnemyTrigger");

		charlesBehavior = (CharlesBehavior)gCharles.gameObject.GetComponent ("CharlesBehavior");

		gParticles = GameObject.FindWithTag ("Particles");
		particles = (Particles)gParticles.gameObject.GetComponent ("Particles");

		gSounds = GameObject.FindWithTag ("soundsGO");
		sounds = gSounds.gameObject.GetComponent ("Sounds") as Sounds;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Mute state follows the global sound flag every frame.
		SetCharlesSounds (Sounds.bGlobalSoundOn);

		if (bStartCounter == true) 
		{	
			i++;
		}

		// bDirChange is re-armed 30 frames after a turn, and the counter then restarts.
		if (i >= 30) 
		{
			bDirChange = true;
			i = 0;
		}
	}

	void OnTriggerEnter(Collider collision)
	{	
		if (collision.gameObject.tag == "ball" && Sounds.bGlobalSoundOn) 
		{
			charlesBehavior.CharlesBackHit.audio.Play ();
		}

		// Turns Charles only on solid, non-trigger objects other than ball, chip, feet and
		// explosion. He must not be charging and not be in the turn cooldown.
		if (collision.gameObject.tag != "ball" 
		    && collision.gameObject.tag != "chip" 
		    && collision.gameObject.tag != "feet" 
		    && collision.gameObject.tag != "explosion" 
		    && charlesBehavior.bSwitchOn == false 
		    && bDirChange == true && collision.gameObject.collider.isTrigger == false) 
		{
			charlesBehavior.bPatrolRight = !charlesBehavior.bPatrolRight;	

			bDirChange = false;

			bStartCounter = true;
		}

		if (charlesBehavior.bPatrolRight == true) 
		{
			charlesBehavior.iLookingLeft = 1;
		}
		else 
		{
			charlesBehavior.iLookingLeft = -1;
		}

		// Wall-type tags, including Untagged, stop a charge and stun Charles. fMoveContinue is
		// stamped only if c is 0, charge sounds stop, and the movement and sound counters reset
		// for the next charge.
		if (collision.gameObject.tag == "Barrier" 
		    || collision.gameObject.tag == "beam" 
		    || collision.gameObject.tag == "switchdoor" 
		    || collision.gameObject.tag == "girder" 
		    || collision.gameObject.tag == "autodoor" 
		    || collision.gameObject.tag == "Untagged") 
		{
			if (charlesBehavior.bSwitchOn == true && collision.gameObject.collider.isTrigger == false) 
			{
				charlesBehavior.bSwitchOn = false;
				charlesBehavior.bStun = true;

				if (charlesBehavior.c == 0) 
				{
					charlesBehavior.fMoveContinue = Time.time;
					charlesBehavior.c++;
				}

				if (Sounds.bGlobalSoundOn) 
				{
					CharlesWallHit.audio.Play ();
					charlesBehavior.CharlesMovement.audio.loop = false;
					charlesBehavior.CharlesMovement.audio.mute = true;
					charlesBehavior.CharlesAccelerate.audio.Stop();
					charlesBehavior.CharlesCharge.audio.Stop();
				}

				charlesBehavior.i = 0;
				a = 0;
				b = 0;
			}
		}

		if (charlesBehavior.bSwitchOn == true) 
		{
			if (Sounds.bGlobalSoundOn) 
			{
				charlesBehavior.CharlesMovement.audio.loop = false;
				charlesBehavior.CharlesMovement.audio.mute = true;
			}

			// a starts the accelerate sound once per charge. b starts the charge sound once, on a
			// later trigger entry after the accelerate sound has finished.
			if (a == 0 && Sounds.bGlobalSoundOn) 
			{
				charlesBehavior.CharlesAccelerate.audio.Play ();
				a++;
			}

			if(a != 0 && charlesBehavior.CharlesAccelerate.audio.isPlaying == false && b == 0 && Sounds.bGlobalSoundOn)
			{
				charlesBehavior.CharlesCharge.audio.Play ();
				b++;
			}

			if (collision.gameObject.tag == "block" || collision.gameObject.tag == "IndestructibleBlock" || collision.gameObject.tag == "strongBlock")
			{
				if (collision.gameObject.tag == "block") 
				{
					if (Sounds.bGlobalSoundOn) 
					{
						sounds.BlockBreak2 ();
					}

					particles.ShowParticle (tBlockHit, collision.gameObject, 0.3f);

					Destroy (collision.gameObject);
				}

				if (collision.gameObject.tag == "strongBlock") 
				{
					if (Sounds.bGlobalSoundOn) 
					{
						sounds.StrongBlockHit2 ();
					}

					particles.ShowParticle (tBlockHit, collision.gameObject, 0.3f);

					Destroy (collision.gameObject);
				}
				
				// An indestructible block kills Charles. EnemyTrigger is flagged so it deactivates
				// itself, the sounds stop, and Charles and the button objects are destroyed along
				// with the block.
				if (collision.gameObject.tag == "IndestructibleBlock") 
				{
					enemyTrigger.bCharlesDead = true;

					particles.ShowParticle (tIndestructibleBlockHit, collision.gameObject, 0.5f);

					charlesBehavior.CharlesCharge.audio.Stop ();
					charlesBehavior.CharlesAccelerate.audio.Stop ();

					charlesBehavior.CharlesMovement.gameObject.active = false;

					if (Sounds.bGlobalSoundOn) 
					{
						CharlesDestroyed.audio.Play ();
					}

					Destroy (gCharles.gameObject);
					Destroy (gButtonAnims.gameObject);

					Destroy (collision.gameObject);
				}
			}
			else if (collision.gameObject.tag == "explosiveCrate") 
			{
				// A charging Charles sets off an explosive crate through its doExplosion.
				EplosiveCrate eplosiveCrate = (EplosiveCrate)collision.gameObject.GetComponent ("EplosiveCrate");

				eplosiveCrate.doExplosion ();
			}
		}
	}
}
