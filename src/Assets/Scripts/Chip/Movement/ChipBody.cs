/*
 * Stops horizontal movement when a short sideways raycast from the player hits blocking geometry.
 * On each physics step it derives probe heights from ChipMovement.vCurrentPosition and picks ray
 * direction and length from facing and from Chip.qRotation.z. It then casts up to five rays in a
 * fixed order, and the first ray that hits decides the outcome. A blocking tag sets
 * ChipMovement.fSpeed to 0, while no hit at all restores fNormalSpeed. The transform position is
 * also recorded into static fields in FixedUpdate and LateUpdate.
 */
using UnityEngine;

public class ChipBody : MonoBehaviour 
{	
	public Vector3 vRaycastDir1;
	public Vector3 vRaycastDir2;
	public float fRaycastLength;
	public float fRaycastLength2;
	public Vector3 vRayCastFootToHeadRight;
	public float fRayCastFootToHeadRight;
	public Vector3 vRayCastFootToHead;
	public float fRayCastFootToHead;
	public Vector3 vRayCastLeftLowerHeadToHead;
	public float fRayCastLeftLowerHeadToHead;
	public Vector3 vRayCastRightLowerHeadToHead;
	public float fRayCastRightLowerHeadToHead;
	public Vector3 vRayCastBodyTouchPlat;
	public float fRayCastBodyTouchPlat;
	public static Vector3 vColliderPosition;
	public static Vector3 vColliderNewPosition;
	public float fNormalSpeed;
	/// <summary>
	/// Filled by each Physics.Raycast in CheckForCollisions and read by bStopMovement, so
	/// bStopMovement is called only right after a cast that hit.
	/// </summary>
	public RaycastHit hit; 
	public static bool bJumpThrough;
	private bool bNoPlatformCollisionHead;
	private bool bNoPlatformCollisionLeft;
	private bool bNoPlatformCollisionRight;
	//chip coordinates
	private float fChipCenterX;
	private float fChipY1;
	private float fChipY2;
	private float fChipY3;
	private float fChipY4;
	private float fChipY5;
	private float fChipZ;

	
	void Start () 
	{
		vRayCastFootToHeadRight = new Vector3 (0, 1, 0);
		fRayCastFootToHeadRight = 8f;

		vRayCastFootToHead = new Vector3(0, 6, 0);
		fRayCastFootToHead = 7f;

		vRayCastLeftLowerHeadToHead  = new Vector3(0, 3.9f, 0);
		fRayCastLeftLowerHeadToHead = 3.9f;

		vRayCastRightLowerHeadToHead  = new Vector3(0, 1, 0);
		fRayCastRightLowerHeadToHead = 3.9f;
	}
	

	//returns true if the object hit is one you want to stop chip in his tracks
	private bool bStopMovement()
	{
		bool bHitSomething = false;
		
		// Objects tagged PlatformEnd, trigger, autodoor or coin let the player pass; any other
		// tag, including Untagged, blocks.
		if (hit.collider.gameObject.tag != "PlatformEnd" 
			&& hit.collider.gameObject.tag != "trigger" 
			&& hit.collider.gameObject.tag != "autodoor" 
			&& hit.collider.gameObject.tag != "coin")
		{
			bHitSomething = true;
		}
		
		return bHitSomething;
	}
	
	void FixedUpdate ()
	{
		SetChipCoordinates();
		vColliderPosition = transform.position;
		
		//environment collision detection
		SetRaycasts();

		if (Chip.bLookingLeft)
		{
			RaycastsOnLeft();
		}
		
		else if (!Chip.bLookingLeft)
		{
			RaycastsOnRight();
		}
		
		CheckForCollisions();

		//chip lines
		Debug.DrawRay(new Vector3(ChipMovement.vCurrentPosition.x + 1.7f, ChipMovement.vCurrentPosition.y - 4.5f, ChipMovement.vCurrentPosition.z - 6), vRayCastFootToHead, Color.green);
		Debug.DrawRay(new Vector3(ChipMovement.vCurrentPosition.x - 1.5f, ChipMovement.vCurrentPosition.y - 2.8f, ChipMovement.vCurrentPosition.z - 6), vRayCastLeftLowerHeadToHead, Color.blue);
		Debug.DrawRay(new Vector3(ChipMovement.vCurrentPosition.x - 5, ChipMovement.vCurrentPosition.y - 4.5f, ChipMovement.vCurrentPosition.z - 6), vRayCastBodyTouchPlat, Color.yellow);
	}
	
	void LateUpdate()
	{
		// Holds the position after the frame's Update calls, while vColliderPosition holds it at
		// the physics step.
		vColliderNewPosition = transform.position;
	}
	
	void SetChipCoordinates()
	{
		// Probe origins sit 0.5 left of the position, at 0.5, 1, 2, 3.5 and 5 below it.
		fChipCenterX = ChipMovement.vCurrentPosition.x - 0.5f;
		fChipY1 = ChipMovement.vCurrentPosition.y - 0.5f;
		fChipY2 = ChipMovement.vCurrentPosition.y - 1;
		fChipY3 = ChipMovement.vCurrentPosition.y - 2f;
		fChipY4 = ChipMovement.vCurrentPosition.y - 3.5f;
		fChipY5 = ChipMovement.vCurrentPosition.y - 5;
		fChipZ = ChipMovement.vCurrentPosition.z;
	}
	
	void SetRaycasts()
	{
		// The sign of Chip.iLookingLeft flips the low rays; the magnitude only sets direction, and
		// the distance comes from fRaycastLength2.
		vRaycastDir1 = new Vector3(1.5f, 0, 0) * Chip.iLookingLeft;
		
		vRayCastBodyTouchPlat = new Vector3 (5, 0, 0) * Chip.iLookingLeft;
		fRayCastBodyTouchPlat = 4;
	}
	
	void RaycastsOnLeft()
	{
		// When tilted, the ray angles by 0.5 in 4 (about 7°). Facing left, the 3.5 reach applies
		// when z > 0; facing right, it applies when z < 0.
		if (Chip.qRotation.z > 0)
		{
			vRaycastDir2 = new Vector3 (-4, 0.5f, 0);
			
			fRaycastLength = 3.5f;
			fRaycastLength2 = 1.5f;
		}
		
		else if (Chip.qRotation.z < 0)
		{
			vRaycastDir2 = new Vector3 (-4, -0.5f, 0);
			
			fRaycastLength = 2.5f;
			fRaycastLength2 = 1.5f;
		}
		
		else 
		{
			vRaycastDir2 = new Vector3 (-2.5f, 0, 0);
			
			fRaycastLength = 2.5f;
			fRaycastLength2 = 1.5f;
		}	
	}
	
	void RaycastsOnRight()
	{
		if (Chip.qRotation.z < 0)
		{
			vRaycastDir2 = new Vector3 (4, -0.5f, 0);
			
			fRaycastLength = 3.5f;
			fRaycastLength2 = 1.5f;
		}
		
		else if (Chip.qRotation.z > 0)
		{
			vRaycastDir2 = new Vector3 (4, 0.5f, 0);
			
			fRaycastLength = 2.5f;
			fRaycastLength2 = 1.5f;
		}
		
		else 
		{
			vRaycastDir2 = new Vector3 (2.5f, 0, 0);
			
			fRaycastLength = 2.5f;
			fRaycastLength2 = 1.5f;
		}
	}
	
	void SetSpeedToZero()
	{
		ChipMovement.fSpeed = 0;
	}
	
	void CheckForCollisions()
	{
		// Order is y1, y3, y2 along vRaycastDir2, then y4 and y5 along vRaycastDir1 at z + 5. If
		// the first hit is a pass-through tag, fSpeed is left unchanged and later rays are
		// skipped.
		if (Physics.Raycast(new Vector3 (fChipCenterX, fChipY1, fChipZ), vRaycastDir2, out hit, fRaycastLength))
		{
			if (bStopMovement())
			{
				SetSpeedToZero();
				Debug.DrawRay(new Vector3 (fChipCenterX, fChipY1, fChipZ), vRaycastDir2, Color.white);
			}
		}
		
		else if (Physics.Raycast(new Vector3 (fChipCenterX, fChipY3, fChipZ), vRaycastDir2, out hit, fRaycastLength))
		{
			if (bStopMovement())
			{
				SetSpeedToZero();
				Debug.DrawRay(new Vector3 (fChipCenterX, fChipY3, fChipZ), vRaycastDir2, Color.white);
			}
		}
		
		else if (Physics.Raycast(new Vector3 (fChipCenterX, fChipY2, fChipZ), vRaycastDir2, out hit, fRaycastLength))
		{
			if (bStopMovement())
			{
				SetSpeedToZero();
				Debug.DrawRay(new Vector3 (fChipCenterX, fChipY2, fChipZ), vRaycastDir2, Color.white);
			}
			
		}
		
		else if (Physics.Raycast(new Vector3 (fChipCenterX, fChipY4, fChipZ  + 5), vRaycastDir1, out hit, fRaycastLength2))
		{
			if (bStopMovement())
			{
				SetSpeedToZero();
				Debug.DrawRay(new Vector3 (fChipCenterX, fChipY4, fChipZ), vRaycastDir1, Color.white);
			}
		}
		
		else if (Physics.Raycast(new Vector3 (fChipCenterX, fChipY5, fChipZ  + 5), vRaycastDir1, out hit, fRaycastLength2))
		{
			if (bStopMovement())
			{
				SetSpeedToZero();
				Debug.DrawRay(new Vector3 (fChipCenterX, fChipY5, fChipZ), vRaycastDir1, Color.white);
			}
		}
		
		else 
		{
			// Reached only when every ray misses.
			ChipMovement.fSpeed = fNormalSpeed;
		}
	}
}
