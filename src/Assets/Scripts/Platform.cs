/*
 * Each frame, makes the collider a trigger while ChipBody.bJumpThrough is set, and solid
 * otherwise.
 */
using UnityEngine;

public class Platform : MonoBehaviour {

	public Sprite sprite;
	
	public bool bTrigger;
	void Start () {
	
	}
	
	void Update () {
		
		if (!ChipBody.bJumpThrough) {
		collider.isTrigger = false;	
		}
		if (ChipBody.bJumpThrough) {
		collider.isTrigger = true;	
		}
	}
	void OnCollisionEnter(Collision collision) {
	}
}
