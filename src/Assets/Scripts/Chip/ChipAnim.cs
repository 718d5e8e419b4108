/*
 * Picks, every frame, which of Chip's sprites are drawn: the plain body, arm and head, or the
 * walk, jump, throw, chin-hang, death or victory animations. It reads input and shared static
 * state from ChipMovement, Chip, LevelManager, Goal, StartLevelSigns and PauseMenu. ChipBallLaunch
 * starts the throw state by setting bThrowing and bThrowAnimCounter. The state sections run first
 * and switch renderers on or off. The closing "hide/show" section then restores the plain parts
 * once states end. Because renderer.enabled is written many times per frame, the last write in
 * Update decides what is drawn. Counters i and j time the throw and the switch to a static death
 * frame.
 */
using UnityEngine;

public class ChipAnim : MonoBehaviour {
	public PackedSprite pChipWalkArm;
	public PackedSprite pChipWalkBody;
	public PackedSprite pChipJumpArm;
	public PackedSprite pChipJumpBody;
	public PackedSprite pChipThrowArm;
	public PackedSprite pChipDeath;
	public PackedSprite pChipHangArm;
	public PackedSprite pChipHangBody;
	public PackedSprite pVictoryDance;
	
	public GameObject gChipWalkArm;
	public GameObject gChipWalkBody;
	public GameObject gChipJumpArm;
	public GameObject gChipJumpBody;
	public GameObject gChipThrowArm;
	public GameObject gChipDeath;
	public GameObject gChipStaticDeath;
	public GameObject gChipHangArm;
	public GameObject gChipHangBody;
	public GameObject gVictoryDance;
	public GameObject gChipBody;
	public GameObject gChipArm;
	public GameObject gChipHead;
	
	/// <summary>
	/// Index 1 holds the left-facing material and index 0 the right-facing one; mDeath uses the
	/// same order.
	/// </summary>
	public Material[] mBody = new Material[2];
	public Material[] mDeath = new Material[2];
	
	/// <summary>
	/// i counts throw frames and is reset to 0 whenever bThrowing is false. j counts frames since
	/// the death animation started.
	/// </summary>
	int i = 0;
	int j = 0;
	
	/// <summary>
	/// Latches so that PlayAnim(0) runs once per death or win rather than every frame.
	/// DeathLeft/Right and VictoryDanceLeft/Right clear them, and the alive and no-goal branches
	/// near the end of Update set them again.
	/// </summary>
	bool bAnimUpdateDeath = true;
	bool bAnimUpdateVictory = true;
	bool bJumpButton = false;
	bool bJumpButtonDown = false;
	bool bFire1ButtonDown = false;
	bool bFire3ButtonDown = false;
	bool bFire4ButtonDown = false;
	/// <summary>
	/// These static flags are written from outside this class as well (ChipBallLaunch sets the
	/// throw pair), so their state carries across instances.
	/// </summary>
	public static bool bThrowAnimCounter = false;
	public static bool bDeathAnimCounter = false;
	bool bThrowBall = false;
	public static bool bWalking = false;
	public static bool bJumping = false;
	public static bool bThrowing = false;
	public static bool bHanging = false;
	public static bool bDying = false;
	bool bWinning = false;
	Vector3 vArmStart;
	
	GameObject gLevelManager;
	LevelManager levelManager;
	GameObject gGoal;
	Goal goal;

	void Start(){
		// The throw arm stays paused until ThrowLeft or ThrowRight unpauses it. It is paused again
		// every frame while not throwing.
		pChipThrowArm.PauseAnim();
		gLevelManager = GameObject.FindWithTag("levelManager"); levelManager = gLevelManager.gameObject.GetComponent("LevelManager") as LevelManager;
		gGoal = GameObject.FindWithTag("goal"); goal = (Goal) gGoal.gameObject.GetComponent("Goal");
	}
		
	void Update() {
		// The death and victory sprites are moved onto the body and head before any branch shows
		// them, so they appear in place.
		gChipDeath.transform.position = gChipBody.transform.position;
		gVictoryDance.transform.position = gChipHead.transform.position;
		// Taken from the static arm each frame so ArmWalkRight and ArmWalkLeft can place the walk
		// arm relative to it.
		vArmStart = gChipArm.transform.position;
		
		bJumpButton = Input.GetButton("Jump");
		bJumpButtonDown = Input.GetButtonDown("Jump");
		bFire1ButtonDown = Input.GetButton("Fire1");
		bFire3ButtonDown = Input.GetButtonDown("Fire3");
		bFire4ButtonDown = Input.GetButtonDown("Fire4");
		
		// Both thresholds act on magnitude. Example: movement 0.5, speed 0.5, grounded, but jump
		// held: neither branch matches, so bWalking keeps last frame's value. A value of exactly
		// 0.1 also leaves it unchanged.
		if(Mathf.Abs(ChipMovement.fMovement) > 0.1f && Mathf.Abs(ChipMovement.fSpeed) > 0.1f 
		&& ChipMovement.bGrounded && !bJumpButton){
			bWalking = true;
		}
		
		else if(Mathf.Abs(ChipMovement.fMovement) < 0.1f || Mathf.Abs(ChipMovement.fSpeed) < 0.1f
		|| !ChipMovement.bGrounded){
			bWalking = false;
		}
		
		// While the HUD timer is hidden or the game is paused, no renderer is touched and the last
		// frame's visibility stays.
		if(StartLevelSigns.bShowHUDTime && !PauseMenu.bPause){
			
			/*****walking******/
			if (bWalking && !bJumping && !bHanging && !bDying){
				if(Chip.bLookingLeft){
					ShowAnim(gChipWalkBody);
					BodyWalkLeft();
				}
				else if(!Chip.bLookingLeft){
					ShowAnim(gChipWalkBody);
					BodyWalkRight ();
				}
				if (Chip.bLookingLeft){
					if (!bThrowing){
						ShowAnim(gChipWalkArm);
						ArmWalkLeft();
					}
					else{
						HideAnim(gChipWalkArm);
					}
				}
				else if (!Chip.bLookingLeft){
					if (!bThrowing){
						ShowAnim(gChipWalkArm);
						ArmWalkRight();
					}
					else{
						HideAnim(gChipWalkArm);
					}
				}			
			}
			// Runs even when the walk sprites were not shown because of jumping, hanging or dying.
			if (bWalking){
				HideBody();
				HideArm();
			}
			
			/*******Jump*******/
			if (bJumpButton || bJumpButtonDown){
				// bJumping is cleared only further down, when either contact flag is set. So a
				// press while still grounded is undone later in the same frame.
				if (!bDying){
					bJumping = true;
				}
			}
			if (bJumping){
				if (Chip.bLookingLeft){
					ShowAnim(gChipJumpBody);
					BodyJumpLeft();
				}
				else if(!Chip.bLookingLeft){
					ShowAnim(gChipJumpBody);
					BodyJumpRight ();
				}
				if (Chip.bLookingLeft){
					if (!bThrowing){
						ShowAnim(gChipJumpArm);
						ArmJumpLeft(); 
					}
					else{
						HideAnim(gChipJumpArm);
					}
				}
				else if (!Chip.bLookingLeft){
					if (!bThrowing){
						ShowAnim(gChipJumpArm);
						ArmJumpRight(); 
					}
					else{
						HideAnim(gChipJumpArm);
					}
				}		
			}
			if (bJumping){
				HideBody();
				HideArm();
			}
			
			/******throw*******/
			if (bThrowing){
				HideArm();
				HideAnim(gChipJumpArm);
				HideAnim(gChipWalkArm);	
				HideAnim(gChipHangArm);
			}
			// Trace: i starts at 0 and shows the throw arm while i is 0..10. On the eleventh frame
			// i reaches 11, the throw ends, and the later !bThrowing block puts i back to 0.
			if (bThrowing && i <= 10 && !bDying){
				if (Chip.bLookingLeft){
					HideArm();
					ShowAnim(gChipThrowArm);
					ThrowLeft();
				}
				else if(!Chip.bLookingLeft){
					HideArm();
					ShowAnim(gChipThrowArm);
					ThrowRight();
				}
			}
			if (bThrowAnimCounter){
				i = i + 1;
			}
			if (i > 10){
				bThrowAnimCounter = false;
				bThrowing = false;
			}
			
			/******chin hang******/
			if (ChipMovement.bChinGrounded && !ChipMovement.bGrounded && !bDying){
				bHanging = true;
				if (Chip.bLookingLeft){
					HideBody();
					HideArm();
					ShowAnim(gChipHangBody);
					BodyChinHangLeft();
					if (!bThrowing){
						ShowAnim(gChipHangArm);
						ArmChinHangLeft();
					}
				}
				else if(!Chip.bLookingLeft){
					HideBody();
					HideArm();
					ShowAnim(gChipHangBody);
					BodyChinHangRight ();
					if (!bThrowing){
						ShowAnim(gChipHangArm);
						ArmChinHangRight(); 
					}
				}
			}
			
			/*****death-related******/
			if(!bDying){pChipDeath.PauseAnim();}
			// On a bonus level this line never clears bDying, so the dying state stays after
			// Chip.bPlayerDeath drops.
			if(!Chip.bPlayerDeath && !levelManager.bBonusLevel){	bDying = false;	}
			// Runs every frame while the player is dead, so bDeathAnimCounter is set again each
			// frame and j keeps counting past 50.
			if(Chip.bPlayerDeath){	bDying = true; 	bDeathAnimCounter = true;}
			if (bDying && bAnimUpdateDeath){
				if (Chip.bLookingLeft){
					HideBody();
					HideHead();
					HideArm();
					ShowAnim(gChipDeath);
					DeathLeft();
				}
				else if(!Chip.bLookingLeft){
					HideBody();
					HideHead();
					HideArm();
					ShowAnim(gChipDeath);
					DeathRight();
				}		
			}
			if (bDeathAnimCounter){	j++;}
			// After 50 death frames the animated death sprite gives way to a still sprite with the
			// material for the current facing. Because j keeps growing, this block repeats every
			// later frame until j is reset.
			if(j>= 50){
				HideAnim(gChipDeath);
				bDeathAnimCounter = false;
				bDying = true;
				if (Chip.bLookingLeft){
					gChipStaticDeath.renderer.material = mDeath[1];
				}
				else if(!Chip.bLookingLeft){
					gChipStaticDeath.renderer.material = mDeath[0];
				}
				ShowAnim(gChipStaticDeath);
			}

			
			
			/****victory dance!*****/
			if (!levelManager.bGoalReached){
				bWinning = false;
			}
			if (levelManager.bGoalReached && !levelManager.bBonusLevel){
				bWinning = true;
			}
			if (levelManager.bGoalReached && levelManager.bBonusLevel && Goal.bGoalReached){
				bWinning = true;
			}
			
			if(bWinning && bAnimUpdateVictory){
				if (Chip.bLookingLeft){
					HideBody();
					HideHead();
					HideArm();
					ShowAnim(gVictoryDance);
					VictoryDanceLeft();
				}
				else if(!Chip.bLookingLeft){
					HideBody();
					HideHead();
					HideArm();
					ShowAnim(gVictoryDance);
					VictoryDanceRight();
				}		
			}
			// Hides every other visual each frame while winning, overriding what the sections
			// above switched on.
			if(bWinning){
				HideBody();
				HideHead();
				HideArm();
				HideAnim(gChipWalkArm);
				HideAnim(gChipWalkBody);
				HideAnim(gChipJumpArm);
				HideAnim(gChipJumpBody);
				HideAnim(gChipThrowArm);
				HideAnim(gChipDeath);
				HideAnim(gChipStaticDeath);
				HideAnim(gChipHangArm);
				HideAnim(gChipHangBody);
			}
			
			/*****hide/show of animations depending on circumstances/states*****/
			if (!bWalking){
				HideAnim(gChipWalkBody);
				HideAnim(gChipWalkArm);
				if (!bJumping && !bHanging && !bDying && !bWinning){
					ShowBody();
					if (!bThrowing){
						ShowArm();
					}
				}
			}
			
			if (!bThrowing){ 
				HideAnim(gChipThrowArm);
				pChipThrowArm.PauseAnim();
				// Uses the raw chin contact flag rather than bHanging, so the arm stays hidden on
				// any chin contact.
				if (!bJumping && !ChipMovement.bChinGrounded && !bDying && !bWalking && !bWinning){
					ShowArm();
				}
				i = 0;
			}
			
			// Any contact ends the jump, including the frame a jump press was seen while still
			// grounded.
			if (ChipMovement.bGrounded || ChipMovement.bChinGrounded){
				bJumping = false;
				HideAnim(gChipJumpBody);
				HideAnim(gChipJumpArm);
				if (!ChipMovement.bChinGrounded && !bDying && !bWalking && !bWinning){
					ShowBody();
					if (!bThrowing){
						ShowArm();
					}
				}
			}
			
			if (!ChipMovement.bChinGrounded){
				bHanging = false;
				HideAnim(gChipHangBody);
				HideAnim(gChipHangArm);
				if (!bJumping && !bDying && !bWalking && !bWinning){
					ShowBody();
					if (!bThrowing){
						ShowArm();
					}
				}
			}

			// Resets the death timer and hides both death sprites. The death latch is set again
			// only inside the inner condition, so it waits until Chip is also not jumping,
			// hanging, walking or winning.
			if (!Chip.bPlayerDeath && !levelManager.bBonusDeath){
				j = 0;
				HideAnim(gChipDeath);
				HideAnim(gChipStaticDeath);
				if (!bJumping && !ChipMovement.bChinGrounded && !bWalking && !bWinning){
					ShowBody();
					ShowHead();
					bAnimUpdateDeath = true;
					if (!bThrowing){
						ShowArm();
					}
				}
			}
			
			if(!levelManager.bGoalReached){
				HideAnim(gVictoryDance);
				if (!bJumping && !ChipMovement.bChinGrounded && !bWalking && !bDying){
					ShowBody();
					ShowHead();
					bAnimUpdateVictory = true;	
					if (!bThrowing){
						ShowArm();
					}
				}
			}
			
			// With both contacts set, bHanging is false (cleared only without chin contact... set
			// only when not grounded), so body and arm return unless hanging carried over.
			if (ChipMovement.bChinGrounded && ChipMovement.bGrounded){
				if (!bHanging){
					ShowBody();
				}
				if (!bThrowing && !bHanging){
					ShowArm();
				}
			}
			
			// Fallback when no state is active, so the body is never left hidden after all states
			// end.
			if (!bWalking && !bJumping && !bHanging && !bDying && !bWinning){
				ShowBody();
			}
		}
	}
		
	public void HideBody(){
		gChipBody.renderer.enabled = false;
	}
	
	/// <summary>
	/// Visibility and facing material are set together, so the plain body always matches
	/// Chip.bLookingLeft when shown.
	/// </summary>
	public void ShowBody(){
		gChipBody.renderer.enabled = true;
		if(Chip.bLookingLeft){
			gChipBody.renderer.material = mBody[1];
		}
		else if(!Chip.bLookingLeft){
			gChipBody.renderer.material = mBody[0];
		}
	}
	
	public void HideArm(){
		gChipArm.renderer.enabled = false;
	}
	
	public void ShowArm(){
		gChipArm.renderer.enabled = true;
	}
	
	public void HideHead(){
		gChipHead.renderer.enabled = false;
	}
	
	public void ShowHead(){
		gChipHead.renderer.enabled = true;
	}
	
	public void HideAnim(GameObject gAnim){
		gAnim.renderer.enabled = (false);
	}
	
	public void ShowAnim(GameObject gAnim){
		gAnim.renderer.enabled = (true);
	}
	
	public void BodyWalkRight(){
		pChipWalkBody.transform.rotation = Quaternion.identity;
		HideBody();
	}
	public void BodyWalkLeft(){
		pChipWalkBody.transform.rotation = new Quaternion(0, 180, 0, 1);
		HideBody();
	}
	public void ArmWalkRight(){
		pChipWalkArm.transform.rotation = Quaternion.identity;
		// Right-facing walk arm sits exactly on the plain arm's position. The left-facing one is
		// shifted 0.3 along x.
		pChipWalkArm.transform.position = new Vector3(vArmStart.x, vArmStart.y, vArmStart.z);
		HideArm();
	}
	public void ArmWalkLeft(){
		pChipWalkArm.transform.rotation = new Quaternion(0, 180, 0, 1);
		pChipWalkArm.transform.position = new Vector3(vArmStart.x - 0.3f, vArmStart.y, vArmStart.z);
		HideArm();
	}
	public void BodyJumpLeft(){
		pChipJumpBody.transform.rotation = new Quaternion(0, 180, 0, 1);
		HideBody();
	}
	public void BodyJumpRight(){
		pChipJumpBody.transform.rotation = Quaternion.identity;
		HideBody();
	}
	public void ArmJumpLeft(){
		pChipJumpArm.transform.rotation = new Quaternion(0, 180, 0, 1);
		HideArm();
	}
	public void ArmJumpRight(){
		pChipJumpArm.transform.rotation = Quaternion.identity;
		HideArm();
	}
	public void ThrowLeft(){
		pChipThrowArm.transform.rotation = new Quaternion(0, 180, 0, 1);
		// Called on every frame of the throw, not only the first, so the throw arm keeps playing
		// while i ≤ 10.
		pChipThrowArm.UnpauseAnim();
		HideArm();
	}
	public void ThrowRight(){
		pChipThrowArm.transform.rotation = Quaternion.identity;
		pChipThrowArm.UnpauseAnim();
		HideArm();
	}
	public void DeathLeft(){
		// Cleared before PlayAnim so the next frame's death branch does not restart the animation
		// from frame 0.
		bAnimUpdateDeath = false;
		pChipDeath.transform.rotation = new Quaternion(0, 180, 0, 1);
		pChipDeath.PlayAnim(0);
		HideBody();
		HideHead();
		HideArm();
	}
	public void DeathRight(){
		bAnimUpdateDeath = false;
		pChipDeath.transform.rotation = Quaternion.identity;
		pChipDeath.PlayAnim(0);
		HideBody();
		HideHead();
		HideArm();
	}
	public void VictoryDanceLeft(){
		// Same latch pattern as the death helpers, so the dance starts once per win.
		bAnimUpdateVictory = false;
		pVictoryDance.transform.rotation = new Quaternion(0, 180, 0, 1);
		pVictoryDance.PlayAnim(0);
		HideBody();
		HideHead();
		HideArm();
	}
	public void VictoryDanceRight(){
		bAnimUpdateVictory = false;
		pVictoryDance.transform.rotation = Quaternion.identity;
		pVictoryDance.PlayAnim(0);
		HideBody();
		HideHead();
		HideArm();
	}
	public void BodyChinHangLeft(){
		pChipHangBody.transform.rotation = new Quaternion(0, 180, 0, 1);
		HideBody();
	}
	public void BodyChinHangRight(){
		pChipHangBody.transform.rotation = Quaternion.identity;
		HideBody();
	}
	public void ArmChinHangLeft(){
		pChipHangArm.transform.rotation = new Quaternion(0, 180, 0, 1);
		HideArm();
	}
	public void ArmChinHangRight(){
		pChipHangArm.transform.rotation = Quaternion.identity;
		HideArm();
	}
}
