/*
 * Wakes the linked Jack by setting bTriggerOn when an object tagged chip enters this trigger, and
 * nothing here clears the flag.
 */
using UnityEngine;

public class JackMovementTrigger : MonoBehaviour {
	public GameObject gJackBehavior;
	JackBehavior jackBehavior;
	
	void Start () {
		jackBehavior = (JackBehavior) gJackBehavior.gameObject.GetComponent("JackBehavior");	
	}
	void OnTriggerEnter(Collider collision) {
		
		if ( collision.gameObject.tag == "chip") {
			jackBehavior.bTriggerOn = true;
		}
		
	}
	void Update () {
	}
}
