/*
 * Chooses which Charles sprites and button sprites render each frame, based on the flags
 * CharlesBehavior holds. A stationary Charles shows his body and the stationary button on the side
 * he faces. A Charles that cannot charge shows only the patrol sprite, tilted 30 degrees when
 * bRotated is set. Otherwise, a ball entering this trigger shows and plays the animated button.
 * Update counts frames from that press: at 30 it swaps back to the stationary button, and at 35 it
 * pauses the animation and re-arms the press.
 */
using UnityEngine;

public class CharlesAnim : MonoBehaviour 
{
	public PackedSprite pButtonAnimLeft;
	public GameObject gButtonAnimLeft;

	public PackedSprite pButtonAnimRight;
	public GameObject gButtonAnimRight;

	public PackedSprite pCharlesPatrol;
	public GameObject gCharlesPatrol;
	public GameObject gCharlesBody;

	public GameObject gButtonLeftStationary;
	public GameObject gButtonRightStationary;

	public GameObject gCharlesBehavior;
	CharlesBehavior charlesBehavior;

	Ball ball;

	int iFrame = 0;

	public bool bRotated = false;

	private bool bAnimUpdateButton = true;
	private bool bAnimUpdateReverseButton = true;

	// Use this for initialization
	void Start () 
	{
		charlesBehavior = (CharlesBehavior)gCharlesBehavior.gameObject.GetComponent ("CharlesBehavior");

		// The body sprite starts hidden, so the patrol sprite shows until Update decides
		// otherwise.
		gCharlesBody.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (charlesBehavior.bStationary == true) 
		{
			gCharlesPatrol.renderer.enabled = false;
			gCharlesBody.renderer.enabled = true;

			gButtonAnimLeft.renderer.enabled = false;
			gButtonAnimRight.renderer.enabled = false;

			if (charlesBehavior.bPatrolRight == true) 
			{
				gButtonLeftStationary.renderer.enabled = false;
				gButtonRightStationary.renderer.enabled = true;
			} 
			else if (charlesBehavior.bPatrolRight == false) 
			{
				gButtonLeftStationary.renderer.enabled = true;
				gButtonRightStationary.renderer.enabled = false;
			}
		}
		else if (charlesBehavior.bStationary == false) 
		{
			if (charlesBehavior.bNoCharge == true) 
			{
				gCharlesPatrol.renderer.enabled = true;
				gCharlesBody.renderer.enabled = false;

				gButtonLeftStationary.renderer.enabled = false;
				gButtonRightStationary.renderer.enabled = false;

				gButtonAnimLeft.renderer.enabled = false;
				gButtonAnimRight.renderer.enabled = false;

				if (charlesBehavior.bPatrolRight == true && bRotated == false) 
				{
					// The patrol sprite faces right when turned about the y axis and faces left
					// with the identity rotation.
					pCharlesPatrol.transform.rotation = new Quaternion (0, 180, 0, 1);
				} 
				else if (charlesBehavior.bPatrolRight == false && bRotated == false) 
				{
					pCharlesPatrol.transform.rotation = Quaternion.identity;
				}

				if (charlesBehavior.bPatrolRight == true && bRotated == true) 
				{
					pCharlesPatrol.transform.rotation = Quaternion.Euler (0, 180, 30);
				} 
				else if (charlesBehavior.bPatrolRight == false && bRotated == true) 
				{
					pCharlesPatrol.transform.rotation = Quaternion.Euler (0, 0, 30);
				}
			}
			else if (charlesBehavior.bNoCharge == false) 
			{
				// Keeps the animated buttons placed over the stationary ones, so swapping
				// renderers does not move the button.
				gButtonAnimLeft.transform.position = gButtonLeftStationary.transform.position;
				gButtonAnimRight.transform.position = gButtonRightStationary.transform.position;

				// Until a charge starts, iFrame is held at 0 and only the stationary button on the
				// facing side shows.
				if (charlesBehavior.bSwitchOn == false) 
				{
					iFrame = 0;

					gButtonAnimLeft.renderer.enabled = false;
					gButtonAnimRight.renderer.enabled = false;

					if (charlesBehavior.bPatrolRight == true) 
					{
						gButtonLeftStationary.renderer.enabled = false;
						gButtonRightStationary.renderer.enabled = true;
					} 
					else if (charlesBehavior.bPatrolRight == false) 
					{
						gButtonLeftStationary.renderer.enabled = true;
						gButtonRightStationary.renderer.enabled = false;
					}
				}

				if (charlesBehavior.bStun == false) 
				{
					gCharlesBody.renderer.enabled = false;
					gCharlesPatrol.renderer.enabled = true;

					bAnimUpdateReverseButton = true;

					if (charlesBehavior.bPatrolRight == true) 
					{
						pCharlesPatrol.transform.rotation = new Quaternion (0, 180, 0, 1);
					} 
					else if (charlesBehavior.bPatrolRight == false) 
					{
						pCharlesPatrol.transform.rotation = Quaternion.identity;
					}
				}

				if (charlesBehavior.bStun == true) 
				{
					gButtonLeftStationary.renderer.enabled = false;
					gButtonRightStationary.renderer.enabled = false;

					// While stunned, the facing side is read from the sprite's current rotation,
					// and any non-identity rotation counts as facing right.
					if (pCharlesPatrol.transform.rotation != Quaternion.identity) 
					{
						gButtonAnimLeft.renderer.enabled = false;
						gButtonAnimRight.renderer.enabled = true;
					} 
					else if (pCharlesPatrol.transform.rotation == Quaternion.identity) 
					{
						gButtonAnimLeft.renderer.enabled = true;
						gButtonAnimRight.renderer.enabled = false;
					}
				}

				// iFrame counts only after ButtonPress clears bAnimUpdateButton. For example, with
				// a press at frame 0, the stationary button returns at 30, and at 35 the animation
				// pauses and a new press is allowed.
				if (bAnimUpdateButton == false) 
				{
					iFrame++;
				}

				if (iFrame >= 30) 
				{
					if (charlesBehavior.bPatrolRight == true) 
					{
						gButtonAnimRight.renderer.enabled = false;
						gButtonRightStationary.renderer.enabled = true;
					} 
					else if (charlesBehavior.bPatrolRight == false) 
					{
						gButtonAnimLeft.renderer.enabled = false;
						gButtonLeftStationary.renderer.enabled = true;
					}
				}

				if (iFrame >= 35) 
				{
					PauseButtonAnim ();
					iFrame = 0;
					bAnimUpdateButton = true;
				}
			}
		}
	}

	void OnTriggerEnter(Collider collision)
	{
		// A ball entering while Charles can charge sets that ball's iBallHits to its iBallLives
		// and shows the animated button on the facing side. It plays the button only if no press
		// is already in progress.
		if (collision.gameObject.tag == "ball" && charlesBehavior.bNoCharge == false) 
		{
			ball = (Ball)collision.gameObject.GetComponent ("Ball");
			ball.iBallHits = ball.iBallLives;

			gButtonLeftStationary.renderer.enabled = false;
			gButtonRightStationary.renderer.enabled = false;

			if (charlesBehavior.bPatrolRight == true) 
			{
				gButtonAnimRight.renderer.enabled = true;
				pCharlesPatrol.transform.rotation = new Quaternion (0, 180, 0, 1); 
			}
			else if (charlesBehavior.bPatrolRight == false) 
			{
				gButtonAnimLeft.renderer.enabled = true;
				pCharlesPatrol.transform.rotation = Quaternion.identity;
			}

			if (bAnimUpdateButton == true) 
			{
				ButtonPress ();
			}
		}
	}

	void ButtonPress()
	{
		pButtonAnimLeft.PlayAnim (0);
		pButtonAnimRight.PlayAnim (0);

		bAnimUpdateButton = false;
	}

	void PauseButtonAnim()
	{
		pButtonAnimLeft.PauseAnim ();
		pButtonAnimRight.PauseAnim ();
	}
}
