/*
 * Moves the player's rigidbody each frame. It applies its own gravity force, reads keyboard or
 * joystick input into static movement and jump flags, translates horizontally, raycasts downward
 * for foot and chin support, and starts single and double jumps by setting vertical velocity. Many
 * fields are public statics shared with other scripts; ChipBody, for example, overwrites fSpeed on
 * each physics step. The order of calls in Update matters. When input is paused, only the pause
 * menu axis is read; otherwise, if play is not active, speed is zeroed. Mode 4 skips everything.
 */
using UnityEngine;

public class ChipMovement : MonoBehaviour 
{
	private GameObject gLevelManager;
	private LevelManager levelManager;
	private GameObject gSounds;
	private Sounds sounds;
	public GameObject gChip;
	private Chip chip;
	public GameObject gChipHeadPlane;
	/// <summary>
	/// bGrounded comes from the foot raycasts and bChinGrounded from the chin raycasts; either one
	/// counts as standing when jumps are re-armed.
	/// </summary>
	public static bool bGrounded;
	public static bool bChinGrounded;	
	private Vector3 vTargetVelocity;
	public Vector3 vRaycastDir;
	public Vector3 vRaycastDir1;
	public Vector3 vRaycastDir2;
	public static Vector3 vVelocity;
	private Vector3 vVelocityChange;
	public static Vector3 vCurrentPosition;
	public float fSingleJumpHeight = 5;
	public float fDoubleJumpHeight = 10;
	public float fGravity = 10;
	private float fMaxVelocityChange = 10;
	[System.NonSerialized]
	public Vector3 jumpDir = Vector3.up;
	//general speed
	public static float fSpeed = 10;
	//movement direction
	public static float fMovement;
	private bool bMoveR;
	private bool bMoveL;
	//movement controls
	public static bool bCanMove = true;
	public static bool bEnableMove = true;
	public static bool bPauseInput;
	public static bool bIsPaused;
	public static bool bInputJump;
	public static bool bInputJumpDown;
	public static bool bInputJumpRelease;
	public static bool bCanJump = true;
	private bool bCanDoubleJump;
	public static bool bIsJumping;
	public static bool bIsDoubleJumping;
	private bool bFall;
	/// <summary>
	/// Scales both jump speeds and sets how far above the jump base fMaxHeight lies.
	/// </summary>
	public static float fJumpHeight = 2;
	public float fJumpBase;
	public float fMaxHeight;
	public int iDoubleJumpCount;
	private bool bJumpMaterial;
	/// <summary>
	/// Makes the first GetInputs call with the HUD shown enable ball throwing once.
	/// </summary>
	private int t;
	public AudioSource Jump;
	public Transform tTarget;
	public GameObject gChipHead;
	/// <summary>
	/// Latches the chin-hang sound so it plays once per contact; it is reset when the chin rays
	/// miss.
	/// </summary>
	private int i;
	
	void Start () 
	{
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
		chip = gChip.gameObject.GetComponent("Chip") as Chip;
		
		// LevelManager is looked up only when iMode is 1, 2 or 3.
		if (GameManager.iMode > 0 && GameManager.iMode < 4)
		{
			gLevelManager = GameObject.FindWithTag("levelManager");
			levelManager = gLevelManager.gameObject.GetComponent("LevelManager") as LevelManager;
		}
		
		// Built-in gravity is off; Update adds the gravity force itself.
		rigidbody.freezeRotation = true;
		rigidbody.useGravity = false;
		vRaycastDir = new Vector3(0, -3, 0);
		vRaycastDir1 = new Vector3(3, 0, 0);
		vRaycastDir2 = new Vector3(-3, 0, 0);
	}
	
	void Update () 
	{
		if (GameManager.iMode != 4)
		{
			if (DeathWipe.bShowDeathScreen)
			{
				Chip.DisableMovement();
			}
			
			//get chip's position
			vCurrentPosition = transform.position;
			
			// Multiplying by mass makes the acceleration equal fGravity for any mass; no force is
			// added when Time.timeScale is anything other than 1.
			if (Time.timeScale == 1)
			{
				//add gravity
				rigidbody.AddForce(0, -fGravity * rigidbody.mass, 0);
			}
			
			//player not paused
			if (!levelManager.bGoalReached && !bPauseInput && StartLevelSigns.bShowHUDTime)
			{
				//get player's input
				GetInputs();
				//do calculations
				CalculateChipVelocity();
				// The foot check reads the previous frame's bChinGrounded, because the chin check
				// runs after it.
				CheckForGroundedness();
				CheckForChinGroundedness();

				//move according to the movement direction
				transform.Translate(fMovement * Time.deltaTime * fSpeed, 0, 0);
				
				//player grounded, check for jumping
				if (bGrounded == true || bChinGrounded == true)
				{
					// Jumps re-arm only once the button is no longer held, so holding jump through
					// a landing does not jump again. The double jump cap is also re-based from
					// this height.
					if (bInputJump == false)
					{
						EnableJump();
						CalculateDoubleJumpHeight();
					}
				}
				//run the general jumping method
				CheckForJump();

				//reached max jump height from a double jump...
				if (transform.position.y >= fMaxHeight)
				{
					//start falling down
					bFall = true;
				}
			}
			
			//player's paused, change input method
			else if (!Goal.bGoalReached && bPauseInput)
			{
				GetPauseInputs();
			}

			//player's dead or beat level, eliminate speed
			else 
			{
				// Only holds until ChipBody.CheckForCollisions writes fSpeed again.
				fSpeed = 0;
			}
			
			// bCanJump is forced true here, after CheckForJump. CheckForGroundedness clears it on
			// the next frame if the player is airborne, so in effect a first jump requires being
			// grounded.
			if (!bIsPaused)
			{
				bCanJump = true;
				if(!ChipBallLaunch.bBasicBallThrown)
				{
					ChipBallLaunch.bCanThrowBall = true;
				}
				else if (ChipBallLaunch.bBasicBallThrown)
				{
					ChipBallLaunch.bCanThrowBall = false;
				}

			}
		}
	}
	
	
	void GetInputs()
	{
		if (StartLevelSigns.bShowHUDTime)
		{
			if (t == 0)
			{
				ChipBallLaunch.bCanThrowBall = true;
				t++;
			}
			//player is using joystick
			if (Mathf.Abs (Input.GetAxis ("Horizontal")) >= 0.3f)
			{
				fMovement = Input.GetAxis ("Horizontal");
			}
			else
			{
				//player's pressing a movement button
				if (Input.GetKey(KeyCode.D))
				{
					fMovement = 1;
					bMoveR = true;
				}
				
				else 
				{
					bMoveR = false;
				}
				
				if (Input.GetKey(KeyCode.A))
				{
					fMovement = -1;
					bMoveL = true;
				}
				
				else 
				{
					bMoveL = false;
				}
				
				if (!bMoveL && !bMoveR)
				{
					fMovement = 0;
				}
			}
				//jump
				bInputJump = Input.GetButton("Jump");
				// Down and Up are true only on the press or release frame; CheckForJump starts
				// jumps on Down and arms the double jump on Up.
				bInputJumpDown = Input.GetButtonDown("Jump");
				bInputJumpRelease = Input.GetButtonUp("Jump");
		}
		
		//player at menu, can't move
		else
		{
			fMovement = 0;
			bInputJump = false;
			bInputJumpDown = false;
			bInputJumpRelease = false;
			ChipBallLaunch.bCanThrowBall = false;

		}
	}

	void GetPauseInputs()
	{
		if (StartLevelSigns.bShowHUDTime)
		{
			PauseMenu.fButtonMovement = Input.GetAxis ("VerticalMenu");
		}
		
		//player at menu, can't move
		else 
		{
			PauseMenu.fButtonMovement = 0;
		}
	}
	
	void CalculateChipVelocity ()
	{
		// Target x velocity is fMovement times fSpeed; for example, 1 × 10 = 10, and with a
		// current x velocity of 4 the change is 6. Only x is kept.
		vTargetVelocity = new Vector3(fMovement, 0, 0);
		vTargetVelocity *= fSpeed;
		
		vVelocity = rigidbody.velocity;
		vVelocityChange = (vTargetVelocity - vVelocity);
		vVelocityChange.y = 0;
		vVelocityChange.z = 0;
	}
	
	void CheckForGroundedness()
	{
		//raycast for platforms
		if (Physics.Raycast(new Vector3(vCurrentPosition.x + 0.625f, vCurrentPosition.y - 5f, vCurrentPosition.z - 2), vRaycastDir, 1.5f) || Physics.Raycast(new Vector3(vCurrentPosition.x - 1.125f, vCurrentPosition.y - 5f, vCurrentPosition.z - 2), vRaycastDir, 1.5f))
		{
			Debug.DrawRay(new Vector3(vCurrentPosition.x + 0.625f, vCurrentPosition.y - 4, vCurrentPosition.z - 2), vRaycastDir, Color.white);
			Debug.DrawRay(new Vector3(vCurrentPosition.x - 1.125f, vCurrentPosition.y - 4, vCurrentPosition.z - 2), vRaycastDir, Color.white);
			
			bGrounded = true;
			bJumpMaterial = false;
			bIsJumping = false;
			bIsDoubleJumping = false;
		}
		
		else
		{
			bGrounded = false;	
		}
		
		// Airborne with no chin support: no first jump until a landing re-arms it.
		if (!bGrounded && !bChinGrounded)
		{
			bCanJump = false;
		}
	}
	
	void CheckForChinGroundedness()
	{
		//raycast for platforms
		if (Physics.Raycast (new Vector3(vCurrentPosition.x - 2.5f, vCurrentPosition.y - 2, vCurrentPosition.z - 3), new Vector3(0, -1, 0), 2) || Physics.Raycast(new Vector3(vCurrentPosition.x + 1.5f, vCurrentPosition.y - 2, vCurrentPosition.z - 3), new Vector3(0, -1, 0), 2))
		{
			Debug.DrawRay(new Vector3(vCurrentPosition.x - 2.5f, vCurrentPosition.y - 2, vCurrentPosition.z - 3), new Vector3(0, -2, 0), Color.black);
			Debug.DrawRay(new Vector3(vCurrentPosition.x + 1.5f, vCurrentPosition.y - 2, vCurrentPosition.z - 3), new Vector3(0, -2, 0), Color.black);
			
			//play sound
			if (i == 0)
			{
				if(ChipAnim.bHanging)
				{
					sounds.ChinHang();
					i++;
				}
			}
			
			bChinGrounded = true;
			bJumpMaterial = false;
			bIsJumping = false;
			bIsDoubleJumping = false;
		} 
		
		else
		{
			bChinGrounded = false;
			i = 0;
		}
	}
	
	void EnableJump()
	{
		bCanDoubleJump = false;
		bFall = false;
		iDoubleJumpCount = 0;
		bCanJump = true;
	}
	
	void CalculateDoubleJumpHeight()
	{
		// Example: standing at y 10 with fJumpHeight 2 gives fMaxHeight 12, which Update compares
		// against to set bFall.
		fJumpBase = vCurrentPosition.y;
		fMaxHeight = fJumpBase + fJumpHeight;
	}
	
	//method responsible for jumping
	void CheckForJump()
	{
		if (bInputJumpDown && bCanJump == true)
		{
			bIsJumping = true;
			bJumpMaterial = true;
			
			sounds.Jump();

			bCanJump = false;
			rigidbody.velocity = new Vector3 (vVelocity.x, CalculateJumpVerticalSpeed(), vVelocity.z);
		}

		else if (bInputJumpRelease == true && bGrounded == false && bChinGrounded == false)
		{
			bCanDoubleJump = true;
		}
		
		//he's falling, can't double jump...
		if (vVelocity.y < -20)
		{
			bCanDoubleJump = false;
			bJumpMaterial = false;
		}
		
		//attemting to double jump
		if (bCanDoubleJump == true)
		{
			// iDoubleJumpCount below 1 allows one double jump per landing; EnableJump resets the
			// count.
			if(bInputJumpDown == true && iDoubleJumpCount < 1)
			{
				sounds.DoubleJump();
				
				bIsDoubleJumping = true;

				bCanJump = false;
				bCanDoubleJump = false;
				iDoubleJumpCount++;
				rigidbody.velocity = new Vector3 (vVelocity.x, CalculateDoubleJumpSpeed(), vVelocity.z);
				bJumpMaterial = false;
			}
			
			else if (iDoubleJumpCount >= 1)
			{
				bFall = true;
			}
		}
	}
	
	float CalculateJumpVerticalSpeed()
	{
		// With the defaults, sqrt(5 × 2 × 10) = 10; the double jump gives sqrt(10 × 2 × 10) ≈
		// 14.14.
		return Mathf.Sqrt (fSingleJumpHeight * fJumpHeight * fGravity);
	}
	
	float CalculateDoubleJumpSpeed()
	{
		return Mathf.Sqrt (fDoubleJumpHeight * fJumpHeight * fGravity);
	}

	public void SetDefaultHeadMaterial()
	{
		// Uses the same pairing as ChipExpressions: the even index when looking left, the odd
		// index when looking right.
		if (Chip.bLookingLeft)
		{
			//in left mode it's plane 1
			gChipHeadPlane.renderer.material = chip.mChipHead[0];
		}
		
		else
		{
			gChipHeadPlane.renderer.material = chip.mChipHead[1];
		}
	}
	
	public void SetJumpHeadMaterial()
	{
		if (Chip.bLookingLeft)
		{
			//in left mode it's plane 1
			gChipHeadPlane.renderer.material = chip.mChipHead[2];
		}
		
		else
		{
			gChipHeadPlane.renderer.material = chip.mChipHead[3];
		}
	}
}
