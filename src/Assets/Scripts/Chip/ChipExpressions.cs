/*
 * Each frame, this picks the head material from static flags on Chip, ChipAnim and ChipMovement:
 * hit, jump, near enemy, hanging or default. The checks in Update run in sequence and can each
 * overwrite the material, so the last branch that matches in a frame wins. The counter i times the
 * hit face and then clears Chip.bGettingHit. SetHeadMaterial turns a face index into a left-facing
 * or right-facing material.
 */
using UnityEngine;

public class ChipExpressions : MonoBehaviour 
{
	public GameObject gChipHeadPlane;
	public Material[] mChipHead;
	/// <summary>
	/// Never assigned, so it stays 0 and the default face uses materials 0 and 1.
	/// </summary>
	private int iDefault;
	private int iHitDelay = 20;
	
	private int iJump = 2;
	private int iHit = 4;
	private int iEnemy = 6;
	private int iHang = 8;
	/// <summary>
	/// Frames spent showing the hit face; zero means no hit is being timed, which the jump and hang
	/// checks require.
	/// </summary>
	private int i;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if (Chip.bGettingHit)
		{
			i++;
			
			// With iHitDelay 20, the hit face is set on frames 1 to 20; on frame 21 the flag is
			// cleared and i returns to 0.
			if (i <= iHitDelay)
			{
				SetHeadMaterial(iHit);
			}
			
			else if (i > iHitDelay)
			{
				Chip.bGettingHit = false;
				i = 0;
			}
		}
		
		//jump
		if (ChipAnim.bJumping && Chip.bGettingHit == false && i == 0 && ChipMovement.vVelocity.y >= -20)
		{
			SetHeadMaterial(iJump);
		}
		
		if (ChipMovement.bIsDoubleJumping || ChipMovement.vVelocity.y <= -10)
		{
			if (Chip.bGettingHit == false && Chip.bNearEnemy == false && ChipAnim.bHanging == false)
			{
				SetHeadMaterial(iDefault);
			}
		}
		
		//enemy
		if (Chip.bNearEnemy == true && ChipAnim.bJumping == false && Chip.bGettingHit == false)
		{
			SetHeadMaterial(iEnemy);
		}
		
		else if (Chip.bNearEnemy == false && Chip.bGettingHit == false && i == 0 && ChipAnim.bJumping == false && ChipAnim.bHanging == false)
		{
			 SetHeadMaterial(iDefault);
		}
		
		//hanging
		if (ChipAnim.bHanging == true && Chip.bGettingHit == false && i == 0)
		{
			SetHeadMaterial(iHang);
		}
		
		else if (ChipAnim.bHanging == false && Chip.bGettingHit == false && Chip.bNearEnemy == false && ChipAnim.bJumping == false)
		{
			 SetHeadMaterial(iDefault);
		}
	}
	
	private void SetHeadMaterial(int iMaterial)
	{
		if (Chip.bLookingLeft)
		{
			//in left mode it's plane 1
			gChipHeadPlane.renderer.material = mChipHead[iMaterial];
		}
		
		else if (!Chip.bLookingLeft)
		{
			// Faces come in pairs: iMaterial when looking left, iMaterial + 1 when looking right,
			// so mChipHead needs at least iHang + 2 = 10 entries.
			gChipHeadPlane.renderer.material = mChipHead[iMaterial + 1];
		}
	}
}
