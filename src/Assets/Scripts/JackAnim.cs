/*
 * Keeps Jack's sprites two units above the JackBehavior object and picks which one shows. The
 * sleep sprite shows until the behaviour's bTriggerOn turns on, and the walk sprite shows after
 * that. The walk sprite is turned 180 degrees about Y while bPatrolRight is set, and the sleep
 * sprite always stays at identity. While the player is dead, the behaviour object is reactivated
 * every frame.
 */
using UnityEngine;

public class JackAnim : MonoBehaviour {
	
	public PackedSprite pJackSleep;
	public GameObject gJackSleep;
	
	public PackedSprite pJackWalk;
	public GameObject gJackWalk;

	public GameObject gJackBody;
	
	
	public GameObject gJackBehavior;
	JackBehavior jackBehavior;

	void Start () {
	
		
		jackBehavior = (JackBehavior)gJackBehavior.gameObject.GetComponent("JackBehavior");		
		gJackBody.renderer.enabled = false;

	}
	void Update () {
		if (Chip.bPlayerDeath){
			gJackBehavior.gameObject.active = true;	
		}
		transform.position = new Vector3(gJackBehavior.transform.position.x, gJackBehavior.transform.position.y + 2, gJackBehavior.transform.position.z );
		
		if (!jackBehavior.bTriggerOn){
			gJackWalk.renderer.enabled = false;
			gJackSleep.renderer.enabled = true;	
		}
		
		else if (jackBehavior.bTriggerOn){
			gJackWalk.renderer.enabled = true;
			gJackSleep.renderer.enabled = false;	
		}
		if (jackBehavior.bPatrolRight){
			pJackWalk.transform.rotation = Quaternion.Euler(0f,180f,0f);
			pJackSleep.transform.rotation = Quaternion.identity;
		}
		else if (!jackBehavior.bPatrolRight){
			pJackWalk.transform.rotation = Quaternion.identity;
			pJackSleep.transform.rotation = Quaternion.identity;
		}
		
	}
}
