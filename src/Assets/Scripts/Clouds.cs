/*
 * Moves the object right each physics step at fSpeed units per second.
 */
using UnityEngine;

public class Clouds : MonoBehaviour {

	public float fSpeed = 1;
	
	void Start () {
	
	}
	
	void FixedUpdate () {
		transform.Translate(Vector3.right * Time.fixedDeltaTime * fSpeed);
	}
}
