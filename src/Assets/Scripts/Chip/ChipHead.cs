/*
 * Collision callbacks on the head set the static bColliding flag and toggle ChipMovement.bCanMove,
 * and while contact lasts they push this rigidbody along +x on each physics step.
 */
using UnityEngine;

public class ChipHead : MonoBehaviour 
{
	public static bool bColliding = false;
	public Transform tTarget;
	public static Vector3 vHeadPosition;
	public Vector3 vRaycastDir2;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{

	}
	
	void OnCollisionEnter()
	{
		bColliding = true;
		ChipMovement.bCanMove = false;
	}
	
	void OnCollisionStay()
	{
		Debug.Log ("move");
		rigidbody.AddForce(10, 0, 0);
		ChipMovement.bCanMove = true;
	}
	
	void OnCollisionExit()
	{
		bColliding = false;
		ChipMovement.bCanMove = true;
	}
}
