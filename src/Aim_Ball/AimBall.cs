/*
 * Predicts a two-segment bounce path for the ball in the XY plane while the aim line is shown.
 * Each frame, Update builds a launch direction, and BallAim casts it from tFirePos. DrawAimLine
 * parks tFireCollision on the first hit and stores that segment's unit direction in
 * vDeflectionRayDirection. One of three deflection methods then bends that direction off the
 * struck surface, casts again and parks tFireCollision2 on the second hit. Because of this,
 * DrawAimLine must run before any deflection method, and AimLine draws the three transforms.
 */
using UnityEngine;

public class AimBall : MonoBehaviour
{	
	
	public Transform tFirePos;
	public Transform tFireCollision;
	public Transform tFireCollision2;
	public Transform tFireDeflection;
	

	
	private float fDeflectionAngle;
	private Vector3 vDeflectionRayDirection;
	
	private RaycastHit hit;
	private RaycastHit hit2;
	
	private Vector3 vVecReflect;
	private float fVecDot;
	private Vector3 vNormal;
	
	
	private void Update () 
	{
		if(AimLine.bShowLine)
		{
			// The y component is twice the z of Chip's rotation quaternion, so the path tilts with
			// Chip. When Chip looks left, both x and the tilt are negated to mirror the path.
			if(!Chip.bLookingLeft) //standard launch direction
			{				
				BallAim(new Vector3 (ChipBallLaunch.vBallSpeed.x , ChipBallLaunch.vBallSpeed.y * Chip.qRotation.z*2, 0));
			}
			
			else // flipped sign to show trajectory direction for launch intenionaly backwards.
			{
				BallAim(new Vector3 (- ChipBallLaunch.vBallSpeed.x , ChipBallLaunch.vBallSpeed.y * -Chip.qRotation.z*2, 0));
			}
		}
	}
	
	private void BallAim(Vector3 vAimDirection)
	{
		
		
		// If the first ray hits nothing, no marker moves and they keep last frame's positions. On
		// a hit, the normal picks the bounce rule: a normal that is exactly axis-aligned (x ±1
		// with y 0, or the reverse) uses a mirror method, and any other normal uses the general
		// reflection.
		if(Physics.Raycast(tFirePos.transform.position,  new Vector3 (vAimDirection.x, vAimDirection.y, 0), out hit, Mathf.Infinity))
		{
			DrawAimLine();
			
			//check for vertical surface
			if(Mathf.Abs(hit.normal.x) == 1 && hit.normal.y == 0) 
			{
				VerticalSurfaceDeflection();
			}
			
			//check for Horizontal surface
			else if (Mathf.Abs(hit.normal.y) == 1 && hit.normal.x == 0)
			{
				HorizontalSurfaceDeflection();
			}
			
			//check for angle surface
			else 
			{
				DiagonalSurfaceDeflection();
			}	
		}
	}
	
	
	private void DrawAimLine()
	{	
		
		tFireCollision.transform.position = new Vector3(hit.point.x, hit.point.y , 0 );
		Debug.DrawLine(tFirePos.transform.position, tFireCollision.transform.position, Color.blue);
		
		
		// Atan2 followed by cos and sin gives the unit vector from tFirePos toward the hit. For
		// example, a hit 3 right and 4 up gives (0.6, 0.8, 0).
		fDeflectionAngle = Mathf.Atan2(tFireCollision.transform.position.y - tFirePos.transform.position.y , tFireCollision.transform.position.x  - tFirePos.transform.position.x);
		vDeflectionRayDirection = new Vector3(Mathf.Cos(fDeflectionAngle), Mathf.Sin(fDeflectionAngle), 0);
	}
	
	
	
	
	//SURFACE TENSION ORIENTATIONS ******************
	private void VerticalSurfaceDeflection()
	{
		
		Debug.DrawRay(new Vector3(tFireCollision.transform.position.x+20, tFireCollision.transform.position.y, tFireCollision.transform.position.z), Vector3.left * 100, Color.yellow );
		// This is the launch point mirrored through the hit height, 2·hit.y − fire.y. For example,
		// fire y 1 and hit y 4 give y 7.
		tFireDeflection.transform.position = new Vector3 (tFirePos.transform.position.x , hit.point.y + (hit.point.y - tFirePos.transform.position.y), tFirePos.transform.position.z);

		
		// A wall flips only the x of the incoming direction.
		if(Physics.Raycast(tFireCollision.transform.position,  new Vector3 (-vDeflectionRayDirection.x, vDeflectionRayDirection.y, vDeflectionRayDirection.z) * 100 , out hit2, Mathf.Infinity))
		{
			tFireCollision2.transform.position = hit2.point;
			Debug.DrawLine(tFireCollision.transform.position, tFireCollision2.transform.position, Color.green);
		}
	}
	
	
	private void HorizontalSurfaceDeflection()
	{
		
		Debug.DrawRay(new Vector3(tFireCollision.transform.position.x, tFireCollision.transform.position.y-20 , tFireCollision.transform.position.z), Vector3.up * 100, Color.yellow );
		// Floors and ceilings mirror the launch point along x instead, 2·hit.x − fire.x, and the
		// ray below flips only y.
		tFireDeflection.transform.position = new Vector3 (hit.point.x + (hit.point.x - tFirePos.transform.position.x), tFirePos.transform.position.y , tFirePos.transform.position.z);
		
		
		if(Physics.Raycast(tFireCollision.transform.position,  new Vector3 (vDeflectionRayDirection.x, -vDeflectionRayDirection.y, vDeflectionRayDirection.z) * 100, out hit2, Mathf.Infinity))
		{
			tFireCollision2.transform.position = hit2.point;
			Debug.DrawLine(tFireCollision.transform.position, tFireCollision2.transform.position, Color.green);
		}
		
	}
	
	
	private void DiagonalSurfaceDeflection()
	{
		
		Debug.DrawRay(tFireCollision.transform.position, hit.normal, Color.yellow );
		
		vNormal = hit.normal;
		vNormal.Normalize(); //make it a unit vector.
		fVecDot = Vector3.Dot (vNormal, vDeflectionRayDirection);
		// This is the standard reflection d − 2(n·d)n. For example, d (1,0,0) off n
		// (0.707,0.707,0) gives a dot of 0.707 and a reflected direction of (0,−1,0).
		vVecReflect =vDeflectionRayDirection - 2 * vNormal * fVecDot;
		
		if(Physics.Raycast(tFireCollision.transform.position,  vVecReflect*100 , out hit2, Mathf.Infinity))
		{
			tFireCollision2.transform.position = hit2.point;
			Debug.DrawLine(tFireCollision.transform.position, tFireCollision2.transform.position, Color.green);
		}
		
	}
	
	
	
	
}
