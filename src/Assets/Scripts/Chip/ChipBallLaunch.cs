/*
 * Turns fire input into ball throws and keeps the fire point in front of Chip. Update runs
 * LaunchBall and then ExplosiveBall only while the level is active, while SetAimDirection runs
 * every frame. LaunchBall is an else-if chain over static flags: an input frame sets a request and
 * tells ChipAnim to play the throw. A basic or aim ball is spawned by the last branch on a later
 * frame, and any fire input then kills that ball. An explosive throw sets bThrowBall with
 * bBallExplode, which the last branch skips, so ExplosiveBall spawns it the same frame. A second
 * explosive press detonates it.
 */
using UnityEngine;

public class ChipBallLaunch : MonoBehaviour 
{
	Sounds sounds;
	GameObject gSounds;
	
	GameObject gLevelManager;
	LevelManager levelManager;
	
	public Rigidbody rBallOriginal;
	public Rigidbody rBallExplosionOriginal;
	
	/// <summary>
	/// Blocks basic and aim throws while set. Start is the only place in this class that clears it.
	/// </summary>
	public static bool bExplosiveBallThrown = false;
	
	[System.NonSerialized]
	public static int iExplosiveBalls = 20;
	[System.NonSerialized]
	public static int iBallsUsed;
	[System.NonSerialized]
	public static int iAimBalls;
	
	
	public float fFireRate = 1.0f;
	public Ball ball;
	public GameObject gBall;
	public static Vector3 vBallSpeed;
	public static bool bCanThrowBall;
	public static bool bThrowBall;
	public static bool bThrowAimBall = false;
	public static bool bBallExplode;
	public bool bRegBall;
	public bool bExpThrown;
	public static bool bAimBallThrown;
	public static bool bBasicBallThrown;
	public float fNextFire;
    public Transform tFirePos;
	
	public AudioSource Ballthrow;
	
	
	void Start()
	{
		gLevelManager = GameObject.FindWithTag("levelManager");levelManager = (LevelManager) gLevelManager.gameObject.GetComponent("LevelManager");
		// Start zeroes the per-level counters, including iExplosiveBalls, replacing its field
		// initializer.
		iBallsUsed = 0;
		gSounds = GameObject.FindWithTag("soundsGO"); sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
		bExplosiveBallThrown = false;
		// Base velocity that SetBallDirection scales by Chip's tilt.
		vBallSpeed = new Vector3(1, 1, 1);
		iAimBalls = 0;
		iExplosiveBalls = 0;
		
	}
	
	void Update()
	{
		if (!levelManager.bGoalReached && StartLevelSigns.bShowHUDTime && !Chip.bPlayerDeath){
			LaunchBall();
			ExplosiveBall();
		}
		
		SetAimDirection();
	}
	
	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "death"){
			// Acts on the most recently spawned ball, making its hit count equal its lives.
			ball.iBallHits = ball.iBallLives;
		}
	}

	
	void SetAimDirection(){
		if(!Chip.bLookingLeft){
			// Example: facing right with Chip.qRotation.z = 0.1, the fire point is 2.5 ahead and y
			// = position.y - 1 + 0.5. The tilt term flips sign when facing left.
			tFirePos.transform.position = new Vector3(transform.position.x + 2.5f, transform.position.y - 1.0f + (5 * Chip.qRotation.z), 0);
		}
		else {
			tFirePos.transform.position = new Vector3(transform.position.x - 3.5f, transform.position.y - 1.0f - (5 * Chip.qRotation.z), 0); 
		}
	}
	void BallThrowAudio(){
		Ballthrow.audio.Play();
	}
	
	public void LaunchBall()
	{
		// A basic throw needs no aim line and no ball of any kind out. It only records the
		// request; the spawn happens in the last branch on a later frame.
		if((Input.GetButtonDown("Fire1") || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.J)) && bCanThrowBall && !AimLine.bShowLine && !bAimBallThrown && !bExplosiveBallThrown ) {
			ChipAnim.bThrowing = true;
			ChipAnim.bThrowAnimCounter = true;
			BallThrowAudio();
			bCanThrowBall = false;
			bThrowBall = true;
		}
		
		else if ((Input.GetButtonDown("Fire4") || Input.GetMouseButtonDown(2) || Input.GetKeyDown(KeyCode.K)) && bCanThrowBall && !AimLine.bShowLine && iAimBalls > 0 && !bBasicBallThrown
		&& !bExplosiveBallThrown && !bAimBallThrown) {
			
			// The first aim press only shows the line. Because the branches are else-if, the
			// second aim branch cannot fire on the same frame.
			AimLine.bShowLine = true;
			bCanThrowBall = false;
			
		}
		
		else if ((Input.GetButtonDown("Fire4") || Input.GetMouseButtonDown(2) || Input.GetKeyDown(KeyCode.K)) && AimLine.bShowLine && iAimBalls > 0 && !bBasicBallThrown
		&& !bExplosiveBallThrown) {
			
			ChipAnim.bThrowing = true;
			ChipAnim.bThrowAnimCounter = true;
			BallThrowAudio();
			// bCanThrowBall was already cleared when the aim line opened. This press only requests
			// the spawn and spends one aim ball.
			bThrowAimBall = true;
			iAimBalls--;
			AimLine.bShowLine = false;
			
		}
		
		else if((Input.GetButtonDown("Fire3") || Input.GetMouseButtonDown(1) || Input.GetKeyDown(KeyCode.L)) && !Input.GetMouseButton(2) && !AimLine.bShowLine && 
		bCanThrowBall && !bBallExplode	&& iExplosiveBalls > 0 && !bBasicBallThrown && !bAimBallThrown) {
			ChipAnim.bThrowing = true;
			ChipAnim.bThrowAnimCounter = true;
			BallThrowAudio();
			bCanThrowBall = false;
			bThrowBall = true;
			// With bBallExplode set, the spawn branch below is skipped and ExplosiveBall creates
			// the ball later in the same Update.
			bBallExplode = true;
			bExplosiveBallThrown = true;
			iExplosiveBalls--;
		}
		
		else if ((Input.GetButtonDown("Fire3") || Input.GetMouseButtonDown(1) || Input.GetKeyDown(KeyCode.L)) && bBallExplode)
		{
			// Detonates by making the ball's hits reach its lives, then allows throwing again.
			ball.iBallHits = ball.iBallLives;
			bCanThrowBall = true;
			bThrowBall = false;
			bBallExplode = false;
		}
		
		else if (bThrowBall && !bBallExplode || bThrowAimBall){
			Rigidbody rBallInstance = (Rigidbody)Instantiate(rBallOriginal, tFirePos.transform.position, Quaternion.identity);	
				
			ball = rBallInstance.gameObject.GetComponent("Ball") as Ball;
			
			iBallsUsed++;
			
			SetBallDirection(rBallInstance);
				
			if (bThrowAimBall) {
				// Aim balls are spawned at half scale.
				rBallInstance.transform.localScale *= 0.5f;
				bThrowAimBall = false;
				bAimBallThrown = true;
			}
						
			if (bThrowBall){
				bThrowBall = false;
				bBasicBallThrown = true;
			}
		}
		
		if (bBasicBallThrown || bAimBallThrown) {
			if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire4") || Input.GetButtonDown("Fire3") 
			|| Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)
			|| Input.GetMouseButtonDown(2) || Input.GetKeyDown(KeyCode.J) || Input.GetKeyDown(KeyCode.K) 
			|| Input.GetKeyDown(KeyCode.L)){
				// Uses the last spawned ball; any fire key, button or mouse press ends it.
				ball.ManualKillBall();
			}
		}
	}
	
	void SetBallDirection(Rigidbody rBallInstance){
		//left and slightly up
		if (Chip.bLookingLeft){
			if (Chip.qRotation.z < 0){
				// Vertical speed is vBallSpeed.y times the tilt size times 2. Example: facing
				// right, z = 0.2, speed (1,1,1) gives (1, 0.4, 1). Facing left, z = -0.2 also
				// gives an upward 0.4.
				rBallInstance.velocity = new Vector3((-vBallSpeed.x), (vBallSpeed.y * -Chip.qRotation.z * 2), vBallSpeed.z);
			}
			
		//left and slightly down
			else{
				rBallInstance.velocity = new Vector3((-vBallSpeed.x), (-vBallSpeed.y * Chip.qRotation.z * 2), vBallSpeed.z);
			}
		}
		
		//right and slightly up
		else if (!Chip.bLookingLeft){
			if (Chip.qRotation.z > 0){
				rBallInstance.velocity = new Vector3(vBallSpeed.x, (vBallSpeed.y * Chip.qRotation.z * 2), vBallSpeed.z);
			}
			
		//right and slightly down
			else{
				// Here z ≤ 0, so the product is zero or negative and the ball goes level or down.
				rBallInstance.velocity = new Vector3(vBallSpeed.x, (-vBallSpeed.y * -Chip.qRotation.z * 2), vBallSpeed.z);
			}
		}
	}
	
	void ExplosiveBall(){
		if (bThrowBall && bBallExplode){
			// Cleared first so the request spawns only one ball.
			bThrowBall = false;
			
			Rigidbody rBallInstance = (Rigidbody)Instantiate(rBallOriginal, tFirePos.transform.position, Quaternion.identity);
			Rigidbody rBallExplosionInstance = (Rigidbody)Instantiate(rBallExplosionOriginal, new Vector3(0, 0, 0), Quaternion.identity);
		
			// The explosion object is placed at the origin and made a trigger rather than a solid
			// collider.
			rBallExplosionInstance.collider.isTrigger = true;
			ball = rBallInstance.gameObject.GetComponent("Ball") as Ball;
			ball.bBallDeath = false;
			iBallsUsed++;
			
			SetBallDirection(rBallInstance);
		}
	}
}
