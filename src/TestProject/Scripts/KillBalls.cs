/*
 * Once the linked CloseDoor has set bKillBalls, any ball entering this trigger has iBallHits set
 * to 10, the same value Button sets on a switch hit.
 */
using UnityEngine;

public class KillBalls : MonoBehaviour 
{
	public GameObject gDoorCloseVolume;
	CloseDoor closeDoor;

	Ball ball;

	// Use this for initialization
	void Start () 
	{
		closeDoor = (CloseDoor)gDoorCloseVolume.gameObject.GetComponent ("CloseDoor");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "ball" && closeDoor.bKillBalls == true && collision.gameObject != null) 
		{
			ball = (Ball)collision.gameObject.GetComponent ("Ball");
			ball.iBallHits = 10;
		}
	}
}
