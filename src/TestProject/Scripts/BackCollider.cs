/*
 * When a ball enters this trigger while Charles can still charge, plays the back-hit sound and
 * sets bSwitchOn, the flag CharlesBehavior reads to start a charge.
 */
using UnityEngine;

public class BackCollider : MonoBehaviour 
{
	public GameObject gCharles;
	CharlesBehavior charlesbehavior;

	public AudioSource CharlesBackHit;

	// Use this for initialization
	void Start () 
	{
		charlesbehavior = (CharlesBehavior)gCharles.gameObject.GetComponent ("CharlesBehavior");
	}

	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag == "ball" && charlesbehavior.bNoCharge == false)
		{
			CharlesBackHit.audio.Play();

			charlesbehavior.bSwitchOn = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
