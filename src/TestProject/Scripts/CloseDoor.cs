/*
 * When the chip leaves this trigger after the linked Button's door has opened, closes that door
 * and sets bKillBalls. KillBalls reads bKillBalls to mark balls entering its own volume.
 */
using UnityEngine;

public class CloseDoor : MonoBehaviour 
{
	public GameObject gButtonCollider;

	Button button;

	[System.NonSerialized]
	public bool bKillBalls;

	// Use this for initialization
	void Start () 
	{
		button = (Button)gButtonCollider.gameObject.GetComponent ("Button");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerExit(Collider collision)
	{
		if (collision.gameObject.tag == "chip" && button.bAnimUpdateDoorClose == true) 
		{
			button.CloseDoor ();

			if (GameObject.FindGameObjectsWithTag ("ball") != null) 
			{
				bKillBalls = true;
			}
		}
	}
}
