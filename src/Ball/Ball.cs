/*
 * Runs one ball from spawn to destruction: it holds the ball flat on z 0 at a fixed speed, counts
 * block hits against a lives budget, and swaps material and glow objects as hits build up. Start
 * picks the look from whichever ChipBallLaunch throw flag is set and sets the budget.
 * OnCollisionEnter routes each contact by tag to sounds, particles and the Hit methods, which
 * raise iBallHits or set it equal to iBallLives. Update does the killing once iBallHits reaches
 * iBallLives, so the ending paths go through KillBall, which clears the throw flags for
 * non-multiball balls.
 */
using UnityEngine;

public class Ball : MonoBehaviour 
{
	private Sounds sounds;
	private GameObject gSounds;
	
	private Particles particles;
	private GameObject gParticles;
	
	
	//The ball sphere prefab
	public GameObject gBallPlane;
	
	public GameObject gBlueBall1;
	public GameObject gBlueBall2;
	public GameObject gBlueBall3;
	
	
	public GameObject gYellowBall1;
	public GameObject gYellowBall2;
	public GameObject gYellowBall3;
	
	public GameObject gRedBall1;
	public GameObject gRedBall2;
	public GameObject gRedBall3;
	
	/// <summary>
	/// Start sets this to 1 for a multiball and to 3 when iMode is below 3. Otherwise it is 10000
	/// if the level manager reports a bonus level, or else the Inspector value stands.
	/// </summary>
	public int iBallLives;
	/// <summary>
	/// Block hits so far. Setting it equal to iBallLives requests destruction on the next Update.
	/// </summary>
	public int iBallHits;
	
	/// <summary>
	/// Set by ManualKillBall so that KillBall picks the manual-death particles.
	/// </summary>
	private bool bManualKillBall;
	
	
	public GameObject gBallExplode;
	/// <summary>
	/// Looked up by the ballExplosion tag every Update. KillBall moves it to vBallEnd when an
	/// explosive ball dies.
	/// </summary>
	private GameObject gBallBoom;
	
	public bool bMultiball;
	
	//negative direction value is to the left positive vlue is right
	public int iBallDirection;
	
	/// <summary>
	/// Indexed by ball type plus hit count: basic balls from 0, explosive from 4 and aim from 8.
	/// With three lives, the array needs entries up to index 10.
	/// </summary>
	public Material[] mBallMats;

	
	//Ball particle variables
	public Transform tBallDeath;
	public Transform tExplosiveBallDeath;
	public Transform tManualDeath;
	public Transform tBlockHit;
	public Transform tAimBallDeath;
	public Transform tManualDeathAimBall;
	public Transform tMultiballDeath;

	
	/// <summary>
	/// The ball's position pushed 2 units back on z, refreshed every Update.
	/// </summary>
	public Vector3 vBallEnd;
	
	
	private bool bEnableReboundSound;
	
	//Object to track the level manager
	private GameObject gLevelManager;
	private LevelManager levelManager;
	
	
	
	private bool bBonusLevel;
	private int iFrame;
	/// <summary>
	/// Frames counted after a bonus-level goal is reached.
	/// </summary>
	private int iBonusDelay;
	
	/// <summary>
	/// The speed AdjustBallVelocity holds the ball to every frame.
	/// </summary>
	public float fBallVelocity = 20f;
	
	public bool bBallDeath = true;
	
	
	
	
	//start method
	void Start () 
	{
		
		if(gameObject != null)
		{
			//BALLGLOW VARIABLES
			
			gBlueBall1.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gBlueBall2.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gBlueBall3.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			
			gYellowBall1.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gYellowBall2.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gYellowBall3.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			
			gRedBall1.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gRedBall2.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gRedBall3.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			
			
			// Each of the nine glow objects follows the ball half a unit behind it on z. Only the
			// first glow of the thrown type is enabled here, and ChangeBallMaterial steps through
			// the rest.
			if(ChipBallLaunch.bAimBallThrown)
			{
				gYellowBall1.renderer.enabled = true;
			}
			
			else if(ChipBallLaunch.bExplosiveBallThrown)
			{
				gBallPlane.renderer.material = mBallMats[4];
				
				gRedBall1.renderer.enabled = true;
			}
			
			else
			{
				gBlueBall1.renderer.enabled = true;
			}
			
			
			//get sounds ready
			gSounds = GameObject.FindWithTag("soundsGO");
			sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
			
			//get particles ready
			gParticles = GameObject.FindWithTag("Particles");
			particles = (Particles)gParticles.gameObject.GetComponent("Particles");
			
			
			//Figure out bonus level or not
			if(GameManager.iMode > 0)
			{
				gLevelManager = GameObject.FindWithTag("levelManager");
				levelManager = (LevelManager)gLevelManager.gameObject.GetComponent("LevelManager");
				
				if(GameManager.iMode == 3)
				{
					bBonusLevel = true;
				}
				
				// Bonus-level balls get 10000 lives so that block hits practically never end them.
				// Update ends them once the goal is reached instead.
				if(levelManager.bBonusLevel && !bMultiball)
				{
					
					iBallLives = 10000;
				}
			}
			
			
			// The explosive look was already set above and multiballs keep their prefab material,
			// so only basic and aim balls are assigned here.
			if(!ChipBallLaunch.bExplosiveBallThrown && !bMultiball)
			{
				
				if(ChipBallLaunch.bAimBallThrown)
				{
					gBallPlane.renderer.material = mBallMats[8];
				}
				
				else
				{
					gBallPlane.renderer.material = mBallMats[0];
				}
				
			}
			
			
			iBallHits = 0;
			
			
			//setup multiball lives
			if(bMultiball)
			{
				iBallLives = 1;
			}
			
			else if (!bMultiball && GameManager.iMode < 3)
			{
				// iMode 3 is left out, so a value set above or in the Inspector survives there.
				iBallLives = 3;
			}
			

		}
	}
	
	
	
	void Update()
	{
		
		if(levelManager != null)
		{	
		
			if(levelManager.bBonusLevel && levelManager.bGoalReached)
			{
				
				iBonusDelay++;
				
				
				// The kill waits until the 11th frame after the goal is reached.
				if(iBonusDelay > 10)
				{
					iBallHits = iBallLives;
				}
			}	
		}
		
		
		// Player death ends every ball, multiballs included.
		if(Chip.bPlayerDeath)
		{
			iBallHits = iBallLives;
		}
		
		
		//killball will be triggered from the collision method
		if(gameObject != null)
		{
			//BALLGLOW SYSTEM
			gBlueBall1.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gBlueBall2.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gBlueBall3.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			
			gYellowBall1.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gYellowBall2.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gYellowBall3.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			
			gRedBall1.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gRedBall2.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
			gRedBall3.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.5f);
						
			
			//This will be the destination of the explosion Center
			vBallEnd = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 2f); 
			//Get the explodable ball object
			gBallBoom = GameObject.FindWithTag("ballExplosion");
			
			
			//If the ball has been hit more than our limit for the ball, destroy it.
			if(iBallHits >= iBallLives)
			{
				// The kill check runs after the glow and vBallEnd updates, so KillBall sees this
				// frame's explosion centre.
				KillBall();
			}
			
			AdjustBallVelocity();
		}
		
		
		
			
		
		
	}
	
	
	void OnCollisionEnter (Collision collision)
	{
		
		
		 
		
		//Prevents crashes if the ball is destroyed midair
		if(gameObject != null)
		{
			if(collision.gameObject != null)
			{
				// With iMode 0, Start fetched no level manager, so collisions are ignored
				// entirely.
				if(GameManager.iMode > 0)
				{
					
					
					//Play collision sound effects
					if(collision.gameObject.tag != "chip" && collision.gameObject.tag != "block" && collision.gameObject.tag != "explosiveCrate" && collision.gameObject.tag != "strongBlock" && !levelManager.bGoalReached)
					{
						
						// A generic bounce sound plays for anything that is not the chip or a
						// block type. Multiballs use the second variant.
						if(!bMultiball)
						{
							sounds.BallHitEverything();
						}
						
						else if (bMultiball)
						{
							sounds.BallHitEverything2();
						}
						
					}
					
					
					if(collision.gameObject.tag == "chip" && !levelManager.bGoalReached)
					{
						sounds.BodyHit();
					}
					
					if(collision.gameObject.tag == "chipBody" && !levelManager.bGoalReached)
					{
						sounds.BodyHit();
					}
					
					else if(collision.gameObject.tag == "chip" && bEnableReboundSound)
					{
						// A chip contact can also play BodyHit above, so both sounds may sound
						// together when bEnableReboundSound is set.
						HitChip();
					}
					
					
					
					//Play ball particle effects when colliding with a block object
					if(collision.gameObject.tag == "block" || collision.gameObject.tag == "explosiveCrate" || collision.gameObject.tag == "strongBlock") 
					{
						
						//Only change the ball material if it's a non Bonus Level
						if(!levelManager.bBonusLevel)
						{
							// This is called before iBallHits is incremented. The first block hit
							// therefore sees 0 and keeps material 0, while the third sees 2 and
							// shows the last stage.
							ChangeBallMaterial();
						}
						
						if(collision.gameObject.tag == "block" && collision.gameObject != null)
						{
							if(!levelManager.bGoalReached)
							{	
								if(!bMultiball && Sounds.bGlobalSoundOn)
								{		
									//Play sound if ball is still in the game.
									sounds.BlockBreak();
								}
								else if(bMultiball && Sounds.bGlobalSoundOn)
								{
									sounds.BlockBreak2();
								}
							}
							
							HitBlock(collision);
							
							// Each normal block costs one hit, so with 3 lives the third block
							// ends the ball.
							iBallHits++;
							
							if(levelManager.bBonusLevel)
							{
								// Counts blocks cleared on bonus levels.
								LevelManager.iBonusLevelBlocks++;
							}
							
						}
						
						else if (collision.gameObject.tag == "explosiveCrate")
						{
							HitExplosiveBlock(collision);
							
							if(!levelManager.bBonusLevel)
							{
								// An explosive crate ends a ball on a non-bonus level.
								iBallHits = iBallLives;
							}
							
							if(levelManager.bBonusLevel)
							{
								LevelManager.iBonusLevelBlocks++;
							}
						}
						
						else if (collision.gameObject.tag == "strongBlock") // multiple hits!
						{
							HitStrongBlock(collision);
							
							// A strong block costs the ball one hit whether or not it breaks.
							iBallHits++;
						}
						
						
						//Destroy the ball if it's a non bonus level
						else if (!levelManager.bBonusLevel) 
						{
							iBallHits = iBallLives;
						}
						
					}
					
					else if(collision.gameObject.tag == "multiBallBlock")
					{
						HitMultiBallBlock(collision);
						
						// Outside bonus levels, HitMultiBallBlock has already set hits equal to
						// lives. On bonus levels this increment is the only cost.
						iBallHits++;
					}
					
					
					
					//Destroys the ball when it falls down the pit
					else if (collision.gameObject.tag == "death") 
					{
						// Falling into the pit reopens throwing and queues the ball's destruction.
						FallDownPit();
					}
					
					else if(collision.gameObject.tag == "bonusDeath")
					{
						// The bonus pit ends the level: it sets the goal flag, records the goal
						// time and sets TransitionWipe.i to 0. The ball then dies on the next
						// Update.
						levelManager.bGoalReached = true;
						iBallHits = iBallLives;
						Goal.fGoalReachedTime = Time.time;
						
						TransitionWipe.i = 0;
					}
					
					
					
				}
				
			}
			
		}
		
	}
	
	

	
	
	
	private void HitChip()
	{
		sounds.Rebound();
	}
	
	 
	/// <summary>
	/// The block is deactivated rather than destroyed. The star flag is raised for every iMode
	/// above 0 except 4.
	/// </summary>
	private void HitBlock(Collision collision) 
	{
		if(GameManager.iMode != 4 && GameManager.iMode > 0)
		{
			GameManager.bBlokStar = true;
		}
		
		particles.ShowParticle(tBlockHit, collision.gameObject, 0.3f);
		
		collision.gameObject.active = false;
	}
	
	
	private void HitExplosiveBlock (Collision collision)
	{
		if(GameManager.iMode != 4 && GameManager.iMode > 0)
		{
			GameManager.bBlokStar = true;
		}
		
		if(!bMultiball && Sounds.bGlobalSoundOn)
		{
			sounds.ExplosiveBlockHit();
		}
		
		else if (bMultiball && Sounds.bGlobalSoundOn)
		{
			sounds.ExplosiveBlockHit2();
		}
		
		EplosiveCrate eplosiveCrate = (EplosiveCrate)collision.gameObject.GetComponent("EplosiveCrate");
		// The crate's own component performs the explosion.
		eplosiveCrate.doExplosion();
		
		if(!levelManager.bBonusLevel)
		{
			iBallHits = iBallLives;
		}
	}
	
	private void HitStrongBlock (Collision collision)
	{
		
		StrongBlock strongBlock = (StrongBlock)collision.gameObject.GetComponent("StrongBlock");
		// For example, a strong block with 2 lives plays StrongBlockHit and stays on the first
		// hit. On the second hit it drops to 0, plays the break sound and is deactivated.
		strongBlock.iStrongBlockLives -= 1;
		
		particles.ShowParticle(tBlockHit, collision.gameObject, 0.3f);
		
		
		//Only play sound if the block is damaged
		if(strongBlock.iStrongBlockLives > 0)
		{
			if(!bMultiball && Sounds.bGlobalSoundOn)
			{
				sounds.StrongBlockHit();
			}
			
			else if (bMultiball && Sounds.bGlobalSoundOn)
			{
				sounds.StrongBlockHit2();
			}
		}
		
		if(strongBlock.iStrongBlockLives <= 0)
		{
			
			if(!bMultiball && Sounds.bGlobalSoundOn)
			{
				//Play sound if ball is still in the game.
				sounds.BlockBreak();
			}
			else if(bMultiball && Sounds.bGlobalSoundOn)
			{
				sounds.BlockBreak2();
			}
			
			collision.gameObject.active = false;
			
			if(levelManager.bBonusLevel)
			{
				LevelManager.iBonusLevelBlocks++;
			}
		}
	}
	
	
	private void HitMultiBallBlock(Collision collision)
	{
		
		if(!bMultiball && Sounds.bGlobalSoundOn)
		{
			//Play sound if ball is still in the game.
			sounds.MultiBallHit2();
		}
		
		// Turning the block's collider into a trigger stops it from deflecting balls physically.
		collision.collider.isTrigger = true;
		
		if(!levelManager.bBonusLevel)
		{
			iBallHits = iBallLives;
		}
		
		
		MultiBallBlock multiBallBlock = (MultiBallBlock)collision.gameObject.GetComponent("MultiBallBlock");
		// Hands over to the block's MultiBallBlock component through its bMultiBallGo flag.
		multiBallBlock.bMultiBallGo = true;

		
	}
	
	private void FallDownPit()
	{
		
		// Clears the throw flags so that a new ball can be launched. Equalising hits and lives
		// then lets Update call KillBall.
		ChipBallLaunch.bCanThrowBall = true;
		ChipBallLaunch.bThrowBall = false;
		ChipBallLaunch.bThrowAimBall = false;
		ChipBallLaunch.bAimBallThrown = false;
		
		iBallHits = iBallLives;
		
		
	}
	
	
	private void ChangeBallMaterial()
	{
		
		
		// Multiballs never change their look.
		if(!bMultiball)
		{
			
			if(ChipBallLaunch.bAimBallThrown)
			{
				
				
				// Aim balls use materials 8 to 10 and the yellow glows.
				gBallPlane.renderer.material = mBallMats[iBallHits+8];
				
				if(iBallHits == 0)
				{
					gYellowBall1.renderer.enabled = true;
				}
				
				else if (iBallHits == 1)
				{
					gYellowBall1.renderer.enabled = false;
					
					gYellowBall2.renderer.enabled = true;
				}
				
				else if (iBallHits == 2)
				{
					gYellowBall2.renderer.enabled = false;
					
					gYellowBall3.renderer.enabled = true;
				}
				
			
			}
			
			else if(ChipBallLaunch.bExplosiveBallThrown)
			{
				
				// Explosive balls use materials 4 to 6 and the red glows.
				gBallPlane.renderer.material = mBallMats[iBallHits+4];
				
				if(iBallHits == 0)
				{
					gRedBall1.renderer.enabled = true;
				}
				
				else if (iBallHits == 1)
				{
					gRedBall1.renderer.enabled = false;
				
					gRedBall2.renderer.enabled = true;
				}
				
				else if (iBallHits == 2)
				{
					gRedBall2.renderer.enabled = false;
					
					gRedBall3.renderer.enabled = true;
				}
				
			}
			
			
			else //basic Ball
			{
				// Basic balls use materials 0 to 2 and the blue glows.
				gBallPlane.renderer.material = mBallMats[iBallHits];
				
				if(iBallHits == 0)
				{
					gBlueBall1.renderer.enabled = true;
				}
				
				else if (iBallHits == 1)
				{
					gBlueBall1.renderer.enabled = false;
				
					gBlueBall2.renderer.enabled = true;
				}
				
				else if (iBallHits == 2)
				{
					gBlueBall2.renderer.enabled = false;
					
					gBlueBall3.renderer.enabled = true;
				}
				
			}
				
			
			
		}
	}
	
	public void KillBall()
	{
		
		
		// When an explosive ball dies, the explosion object is made a non-kinematic, non-trigger
		// body at vBallEnd. bExplosiveBallThrown is cleared only if that object was found.
		if(ChipBallLaunch.bExplosiveBallThrown )
		{
			
			if(Sounds.bGlobalSoundOn)
			{
			sounds.ExplosiveBall();
			}
			
			particles.ShowParticle(tExplosiveBallDeath, gameObject, .1f);
			
			//If the explodable ball is in space then trigger explosion when destroyed.
			if(gBallBoom != null)
			{
				gBallBoom.rigidbody.isKinematic = false;
			
				//Place the explodable ball in the center of the divider ball sphere.
				gBallBoom.transform.position = vBallEnd;
				gBallBoom.collider.isTrigger = false;
			
				//Diable the ballexplode again.
				ChipBallLaunch.bExplosiveBallThrown = false;
			
			}
			
		}
		
		//the basic ball and ball when it's still alive
		else if(!bMultiball )
		{	
			if(Sounds.bGlobalSoundOn)
		{
			sounds.BallBreak();
		}
		
		
			// Natural deaths use tBallDeath for basic throws and tAimBallDeath otherwise. Manual
			// kills use the manual variants, and a manual kill with neither throw flag set shows
			// no particle.
			if(!bManualKillBall)
			{
				if(ChipBallLaunch.bBasicBallThrown)
				{
					particles.ShowParticle(tBallDeath, gameObject, .5f);
				}
				
				else
				{
					particles.ShowParticle(tAimBallDeath, gameObject, .5f);
				}
			}
			
			else if (bManualKillBall)
			{
				if(ChipBallLaunch.bBasicBallThrown)
				{
					particles.ShowParticle(tManualDeath, gameObject, .5f);
				}
				
				else if(ChipBallLaunch.bAimBallThrown)
				{
					particles.ShowParticle(tManualDeathAimBall, gameObject, .5f);
				}
			}
			
			
			// Resets the throw flags so that the player can launch the next ball.
			ChipBallLaunch.bBasicBallThrown = false;
			ChipBallLaunch.bCanThrowBall = true;
			ChipBallLaunch.bThrowBall = false;
			ChipBallLaunch.bThrowAimBall = false;
			ChipBallLaunch.bAimBallThrown = false;
			ChipBallLaunch.bBallExplode = false;
		}
		
		
		//The balls after destorying blocks with multiball block turned on
		else if(bMultiball)
		{
			// Multiball deaths leave the throw flags untouched.
			if(Sounds.bGlobalSoundOn)
			{
				sounds.BallBreak2();
			}
			
			if(tMultiballDeath != null)
			{
				particles.ShowParticle(tMultiballDeath, gameObject, .5f);
			}
		} 
		
		// Unity carries out Destroy at the end of the frame, so the rest of this Update still
		// runs.
		Destroy(gameObject);
	}
	
	
	
	public void ManualKillBall()
	{
		// Ignored on bonus levels. Elsewhere the ball dies on the next Update through the
		// hits-versus-lives check.
		if(!levelManager.bBonusLevel)
		{
			iBallHits = iBallLives; //to destroy the ball
		
			bManualKillBall = true;
		}
		
	}
	
	
	private void AdjustBallVelocity()
	{
		float fSpeed, fScale;
		
		fSpeed = rigidbody.velocity.magnitude;
		
		
		// A stopped ball would divide by zero. Substituting 1 leaves its zero velocity unchanged.
		if(fSpeed == 0)
		{
			fSpeed = 1;
		}
		
		// For example, a velocity of (3,4,0) has speed 5, giving a scale of 20/5 = 4 and a result
		// of (12,16,0).
		fScale = fBallVelocity / fSpeed;
		
		rigidbody.velocity *= fScale;
		
		// Spin is cleared and z is forced to 0 so that the ball stays in the play plane.
		rigidbody.angularVelocity = Vector3.zero;
		
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);
	}
	
}
