using UnityEngine;

/// <summary>
/// An extra ball. Each frame it follows the shared launch speed, and it dies on its first contact
/// with any kind of block.
/// </summary>
public class Multiball : MonoBehaviour 
{
	private Sounds sounds;
	private GameObject gSounds;
	
	private Particles particles;
	private GameObject gParticles;
	
	//this class is messy wnen accessing the physics with velocities...
	private Rigidbody  rBall;
	
	//Object Attachements
	public GameObject gTrail;
	
	//Ball particle variables
	public Transform tBallDeath;
	public Transform tBlockHit;
	
	public float fBallVelocity = 20f;

	
	//killball time
	private float fBallDeathTimer = 1f;
	
	
	void Start () 
	{
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
		
		gParticles = GameObject.FindWithTag("Particles");
		particles = (Particles)gParticles.gameObject.GetComponent("Particles");
		
		rBall = (Rigidbody )gameObject.GetComponent("Rigidbody");
	}
	
	
	void OnCollisionEnter (Collision collision)
	{
		
		//If it hits a block then play particle and destorys block
		if(collision.gameObject.tag == "block" || collision.gameObject.tag == "explosiveCrate" || collision.gameObject.tag == "strongBlock") 
		{
			
			if(collision.gameObject.tag == "block")
			{
				particles.ShowParticle(tBlockHit, collision.gameObject, .2f);
				
				Destroy(collision.gameObject);
			}
			
			
			//If it's an explosive crate, trigger explosion
			if(collision.gameObject.tag == "explosiveCrate")
			{
				EplosiveCrate eplosiveCrate = (EplosiveCrate)collision.gameObject.GetComponent("EplosiveCrate");
				eplosiveCrate.doExplosion();
			}
			
			
			//If it's a Strong Block
			if(collision.gameObject.tag == "strongBlock")
			{
				StrongBlock strongBlock = (StrongBlock)collision.gameObject.GetComponent("StrongBlock");
				// Each hit removes one life. The block gets no particle or removal until its lives
				// reach 0.
				strongBlock.iStrongBlockLives -= 1;
				
				
				if(strongBlock.iStrongBlockLives <= 0)
				{
					particles.ShowParticle(tBlockHit, collision.gameObject, .2f);	
					
					Destroy(collision.gameObject);
				}
			}
			
			
			// The ball's death particle is placed on the block it hit. Contacts with other tags
			// leave the ball alive.
			particles.ShowParticle(tBallDeath, collision.gameObject, .5f);
			
			Destroy(gameObject);
			
		}
		
		
	}
	
	
		
	
	void Update()
	{
		
		// The velocity is overwritten every frame from the shared launch speed with y doubled,
		// then rescaled below. Only the direction of vBallSpeed matters: (3,2,0) becomes (3,4,0),
		// magnitude 5, scale 4, giving (12,16,0).
		if(gameObject.active)
		{
		//Matching the velocities of the multiball to the orignal balls
		rBall.velocity = new Vector3 (ChipBallLaunch.vBallSpeed.x, ChipBallLaunch.vBallSpeed.y * 2, ChipBallLaunch.vBallSpeed.z);  
		
		//attaching the trail object
		gTrail.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);

		
		
		
		//ADJUSTING VELOCITY WHEN IT'S OUT OF CONTROL
		
		float fSpeed, fScale;
		
		fSpeed = rigidbody.velocity.magnitude;
	
	
		// A zero launch speed stays zero; the 1 only avoids dividing by zero.
		if(fSpeed == 0)
		{
		fSpeed = 1;
		}
	
		fScale = fBallVelocity / fSpeed;
	
		rBall.velocity *= fScale;
	
		rigidbody.angularVelocity = Vector3.zero;
	
		// Keeps the ball on the z = 0 plane.
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);
		}
		
	}
	
}
