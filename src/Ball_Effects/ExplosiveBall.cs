using UnityEngine;

/// <summary>
/// A one-shot projectile. Its first collision deals with whatever it hit, then it destroys itself
/// and resets the launch flags.
/// </summary>
public class ExplosiveBall : MonoBehaviour 
{
	private Particles particles;
	private GameObject gParticles;
	
	private Sounds sounds;
	private GameObject gSounds;
	
	
	public Transform tBlockHit;
	
	
	void Start () 
	{
		gParticles = GameObject.FindWithTag("Particles");
		particles = (Particles)gParticles.gameObject.GetComponent("Particles");
		
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
				
	}
	
	
	private void OnCollisionEnter (Collision collision)
	{
		
		//if the ball hasn't exploded yet
		if(!ChipBallLaunch.bBallExplode)
		{
		 
		
				//If it hits a block then play particle and destorys block
				if(collision.gameObject.tag == "block") 
				{
					
					sounds.BlockBreak();
					
					particles.ShowParticle(tBlockHit, collision.gameObject, .3f);
					
					Destroy(collision.gameObject);
				}
				
				
				
				//If hit explosive crate trigger explosion;
				if(collision.gameObject.tag == "explosiveCrate")
				{
					sounds.ExplosiveBlockHit2();
					
					EplosiveCrate eplosiveCrate = (EplosiveCrate)collision.gameObject.GetComponent("EplosiveCrate");
					eplosiveCrate.doExplosion();
				}
					
				
				
				//If the explodable ball hits a strongblock then play strongblock break baritone effect
				//and destroy it.
				if(collision.gameObject.tag == "strongBlock")
				{
					// A strong block is destroyed outright here, whatever lives it has left.
					sounds.StrongBlockHit2();
					
					particles.ShowParticle(tBlockHit, collision.gameObject, .3f);
					
					Destroy(collision.gameObject);
				}
				
				
				if(collision.gameObject.tag == "multiBallBlock")
				{
					sounds.MultiBallHit2();
					
					collision.collider.isTrigger = true;
					
					MultiBallBlock multiBallBlock = (MultiBallBlock)collision.gameObject.GetComponent("MultiBallBlock");
					multiBallBlock.bMultiBallGo = true;
					
				}
					
					
					
			// Destroy is deferred, so the flag resets below still run on this call.
			Destroy(gameObject);
		}
		
		else
		{
			
			Destroy(gameObject);
		}
			
			
		//These apply no matter what
			ChipBallLaunch.bCanThrowBall = true;
			// These resets happen on every collision, whichever branch was taken.
			ChipBallLaunch.bThrowBall = false;
			ChipBallLaunch.bThrowAimBall = false;
			ChipBallLaunch.bBallExplode = false;
	}
	
}
