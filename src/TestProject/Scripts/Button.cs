/*
 * Runs a ball-operated switch that opens one or two doors. A ball collision sets bSwitchOn. Update
 * then plays the button animation on one frame and the door animation on the next. It also nudges
 * the button collider and slides the door colliders apart, turning them into triggers so they no
 * longer block. CloseDoor is called from the CloseDoor trigger while bAnimUpdateDoorClose is set.
 * It reverses the door animation and flags the colliders to become solid and return to their
 * recorded start positions on the next Update.
 */
using UnityEngine;

public class Button : MonoBehaviour 
{
	Sounds sounds;
	public GameObject gSounds;

	[System.NonSerialized]
	public bool bAnimUpdateDoorClose;

	private bool bSwitchOn;

	public GameObject gDoor;

	private int i = 0;
	private int j = 0;
	private int k = 0;
	private int m = 0;

	private bool bAnimUpdateDoor = true;
	private bool bAnimUpdateButton = true;

	public PackedSprite[] pDoorAnim;
	public PackedSprite pButtonAnim;

	public GameObject[] gCollider1;
	public GameObject[] gCollider2;

	/// <summary>
	/// Start records these so the return step can put the colliders back. They hold 2 entries with
	/// bDoubleDoor and 1 otherwise, so gCollider1 and gCollider2 need at least that many.
	/// </summary>
	private Vector3[] vCollider1StartPos;
	private Vector3[] vCollider2StartPos;

	private bool bMoveButtonCollider = false;
	private bool bMoveColliders;
	private bool bReturnColliders;

	Ball ball;

	public GameObject gButtonOff;
	public GameObject gButtonAnim;
	int a = 0;

	public bool bDoubleDoor;

	void Start () 
	{
		gSounds = GameObject.FindWithTag ("soundsGO");
		sounds = gSounds.gameObject.GetComponent ("Sounds") as Sounds;

		bSwitchOn = false;

		gButtonOff.renderer.enabled = false;

		if (bDoubleDoor == true) 
		{
			vCollider1StartPos = new Vector3[2];
			vCollider2StartPos = new Vector3[2];

			vCollider1StartPos [0] = gCollider1 [0].transform.position;
			vCollider2StartPos [0] = gCollider2 [0].transform.position;
			vCollider1StartPos [1] = gCollider1 [1].transform.position;
			vCollider2StartPos [1] = gCollider2 [1].transform.position;
		}
		else if (bDoubleDoor == false) 
		{
			vCollider1StartPos = new Vector3[1];
			vCollider2StartPos = new Vector3[1];

			vCollider1StartPos [0] = gCollider1 [0].transform.position;
			vCollider2StartPos [0] = gCollider2 [0].transform.position;
		}
	}
	
	void Update () 
	{
		if (bSwitchOn == true) 
		{
			// a counts switched-on frames. Every 10 frames it hides the animated button, shows the
			// off sprite and restarts the count.
			a++;

			// The first switched-on frame presses the button. Because ButtonPress clears
			// bAnimUpdateButton, the next frame opens the door.
			if (bAnimUpdateButton == true) {
				ButtonPress ();

			} else if (bAnimUpdateButton == false && bAnimUpdateDoor == true) {
				OpenDoor ();

				bMoveColliders = true;
			}

			if (a >= 10) 
			{
				gButtonAnim.renderer.enabled = false;
				gButtonOff.renderer.enabled = true;

				a = 0;
			}
		}

		// Moves the button collider right at 15 units per second on at most 6 frames, while k runs
		// from 0 to 5.
		if (bMoveButtonCollider == true && k <= 5) 
		{
			transform.Translate (Vector3.right * Time.deltaTime * 15);
			k++;
		}

		if (bMoveColliders == true) 
		{
			// For 11 frames, while j runs from 0 to 10, each collider moves up or down at 20 units
			// per second. Each is also pushed to z 1000 and made a trigger, so it stops blocking.
			if (j <= 10) 
			{
				foreach (GameObject collider1 in gCollider1) 
				{
					collider1.transform.Translate (Vector3.up * Time.deltaTime * 20);	
					collider1.transform.position = new Vector3 (collider1.transform.position.x, collider1.transform.position.y, 1000);
					collider1.collider.isTrigger = true;
				}

				foreach (GameObject collider2 in gCollider2) 
				{
					collider2.transform.Translate (-Vector3.up * Time.deltaTime * 20);
					collider2.transform.position = new Vector3 (collider2.transform.position.x, collider2.transform.position.y, 1000);
					collider2.collider.isTrigger = true;
				}

				j++;
			}

			if (j > 30) 
			{
				bMoveColliders = false;

				foreach (GameObject collider1 in gCollider1) 
				{
					collider1.collider.isTrigger = true;
				}

				foreach (GameObject collider2 in gCollider2) 
				{
					collider2.collider.isTrigger = true;
				}
			}
		}

		// Runs once after CloseDoor. The colliders become solid again and snap to their start
		// positions; index 1 is restored only for a double door.
		if (bReturnColliders == true) 
		{
			foreach (GameObject collider1 in gCollider1) 
			{
				collider1.collider.isTrigger = false;

			}

			foreach (GameObject collider2 in gCollider2) 
			{
				collider2.collider.isTrigger = false;
			}

			gCollider1 [0].transform.position = vCollider1StartPos [0];
			gCollider2 [0].transform.position = vCollider2StartPos [0];

			if (bDoubleDoor == true) 
			{
				gCollider1 [1].transform.position = vCollider1StartPos [1];
				gCollider2 [1].transform.position = vCollider2StartPos [1];
			}

			bReturnColliders = false;
		}
	}

	/// <summary>
	/// A ball hit plays the switch sound, starts the switch sequence and sets that ball's iBallHits
	/// to 10.
	/// </summary>
	void OnCollisionEnter(Collision other)
    {
		if (other.gameObject.tag == "ball") 
		{
			sounds.SwitchHit ();

			bSwitchOn = true;

			ball = (Ball)other.gameObject.GetComponent ("Ball");
			ball.iBallHits = 10;
		}
	}

	void ButtonPress()
	{
		pButtonAnim.PlayAnim (0);

		bAnimUpdateButton = false;
		bMoveButtonCollider = true;
	}

	void OpenDoor()
	{
		// i keeps the door-start sound to one play per opening; CloseDoor resets it to 0.
		if (i == 0) 
		{
			sounds.SwitchDoorStart ();
			i++;
		}

		foreach (PackedSprite doorAnim in pDoorAnim) 
		{
			doorAnim.PlayAnim (0);	
		}

		bAnimUpdateDoor = false;
		bAnimUpdateDoorClose = true;
	}

	public void CloseDoor()
	{
		foreach (PackedSprite doorAnim in pDoorAnim) 
		{
			doorAnim.PlayAnimInReverse (0);

			// m keeps the door-end sound to one play even when several door sprites reverse.
			if (m == 0) 
			{
				sounds.SwitchDoorEnd ();
				m++;
			}
		}

		i = 0;
		m = 0;

		bAnimUpdateDoorClose = false;
		bReturnColliders = true;
	}
}
