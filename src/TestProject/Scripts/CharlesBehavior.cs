/*
 * Moves Charles each physics step and holds the state flags the other Charles scripts read and
 * write. FixedUpdate syncs sound with the HUD flag and picks the facing material and back-collider
 * position. It casts rays down to test for ground and to turn at ledges. It then applies gravity,
 * the charge step, the patrol step or the stun knockback. Other scripts set bSwitchOn to start a
 * charge and set bStun and fMoveContinue when a charge hits a wall; this script clears bStun 1.5
 * seconds later.
 */
using UnityEngine;

public class CharlesBehavior : MonoBehaviour 
{
	public bool bSwitchOn;

	public bool bStun;

	/// <summary>
	/// Time a stun started; the stun phases in FixedUpdate are measured from it.
	/// </summary>
	public float fMoveContinue;

	public bool bPatrolRight = true;

	public GameObject gCharlesMaterial;
	public Material[] mCharlesMaterial; 

	public GameObject gBackCollider;

	public Vector3 vCharlesLocation;

	public BoxCollider bMainCollider;
	public bool bMainColliderPosition;

	public int iForceDirection = 1;

	public bool bGrounded = true;

	public int iLookingLeft = 1;

	public Vector3 vRaycastDir;

	public bool bNoCharge = false;

	public bool bStationary = false;

	public float fNormalSpeed = 8f;
	public float fChargeSpeed = 16f;

	public AudioSource CharlesMovement;
	public AudioSource CharlesBackHit;
	public AudioSource CharlesCharge;
	public AudioSource CharlesAccelerate;

	/// <summary>
	/// i makes the movement sound start once, and CharlesMain resets it after a wall hit.
	/// CharlesMain also checks c so that fMoveContinue is stamped only once per stun.
	/// </summary>
	public int i = 0;
	int j = 0;

	public int c = 0;
	int d = 0;
	int e = 0;

	// Use this for initialization
	void Start () 
	{
		vRaycastDir = new Vector3 (0, -3, 0);

		if (Sounds.bGlobalSoundOn) 
		{
			CharlesMovement.audio.volume = 0.5f;
			CharlesMovement.audio.loop = true;
		}
	}

	void SetCharlesSounds(bool bGlobalSoundOn)
	{
		CharlesMovement.audio.mute = !bGlobalSoundOn;
		CharlesBackHit.audio.mute = !bGlobalSoundOn;
		CharlesCharge.audio.mute = !bGlobalSoundOn;
		CharlesAccelerate.audio.mute = !bGlobalSoundOn;

	}
	
	void FixedUpdate () 
	{
		// While bShowHUDTime is false, the movement sound is silenced and stops looping. Once it
		// is true and sound is on, the sound returns to half volume and loops.
		if (StartLevelSigns.bShowHUDTime == false) 
		{
			SetCharlesSounds (Sounds.bGlobalSoundOn);

			CharlesMovement.audio.volume = 0;
			CharlesMovement.audio.loop = false;
		}
		else if (StartLevelSigns.bShowHUDTime == true && Sounds.bGlobalSoundOn == true) 
		{
			CharlesMovement.audio.volume = 0.5f;
			CharlesMovement.audio.loop = true;
		}

		vCharlesLocation = transform.position;

		MaterialSwap (); 

		if (bPatrolRight == true) 
		{
			iLookingLeft = 1;
		}
		else
		{
			iLookingLeft = -1;
		}

		Debug.DrawRay (new Vector3 (vCharlesLocation.x - 0.5f, vCharlesLocation.y - 3.5f , vCharlesLocation.z - 10), vRaycastDir, Color.red);

		// Ground test: a 5-unit ray cast down from 0.5 left of and 3.5 below Charles, offset by
		// -10 in z.
		if (Physics.Raycast (new Vector3 (vCharlesLocation.x - 0.5f, vCharlesLocation.y - 3.5f, vCharlesLocation.z - 10), vRaycastDir, 5))
		{
			bGrounded = true;		
		}
		else
		{
			bGrounded = false;
		}

		if (bGrounded == true) 
		{
			Debug.DrawRay (new Vector3 (vCharlesLocation.x + 1, vCharlesLocation.y - 3.5f , vCharlesLocation.z - 10), vRaycastDir, Color.white);
			Debug.DrawRay (new Vector3 (vCharlesLocation.x - 4, vCharlesLocation.y - 3.5f , vCharlesLocation.z - 10), vRaycastDir, Color.white);

			// Edge test: a ray is cast just ahead of the facing side, at x+1 when facing right or
			// x-4 when facing left. No hit means no floor ahead, so Charles turns around.
			if (bPatrolRight == true && Physics.Raycast (new Vector3 (vCharlesLocation.x + 1, vCharlesLocation.y - 3.5f, vCharlesLocation.z - 10), vRaycastDir, 5) == false)
			{
				bPatrolRight = !bPatrolRight;
			}
			else if (bPatrolRight == false && Physics.Raycast (new Vector3 (vCharlesLocation.x - 4, vCharlesLocation.y - 3.5f , vCharlesLocation.z - 10), vRaycastDir, 5) == false)
			{
				bPatrolRight = !bPatrolRight;
			}
		}

		if (bGrounded == false && bStun == false)
		{
			// Falls at 30 units per second while ungrounded, except when stunned, so the knockback
			// force can act.
			transform.Translate (0, -30 * Time.fixedDeltaTime, 0);
		}

		if (bSwitchOn == true && bGrounded == true) 
		{
			if (bStationary == true) 
			{
				bStationary = false;	
			}

			if(j ==0 && Sounds.bGlobalSoundOn)
			{
				CharlesMovement.audio.mute = true;
				CharlesMovement.audio.loop = false;
				
				CharlesAccelerate.audio.Play();
				j++;
			}

			// The patrol step below also runs during a charge. With the defaults, the total is
			// fChargeSpeed plus fNormalSpeed, 24 units per second.
			transform.Translate (Vector3.right * fChargeSpeed * Time.fixedDeltaTime * iLookingLeft);
		}

		if (bStun == false && bStationary == false) 
		{
			transform.Translate (Vector3.right * fNormalSpeed * Time.fixedDeltaTime * iLookingLeft);

			if(i ==0 && Sounds.bGlobalSoundOn)
			{
				CharlesMovement.audio.loop = true;
				CharlesMovement.audio.mute = false;
				CharlesMovement.audio.volume = 0.5f;

				CharlesMovement.audio.Play();
				i++;
			}
		}
		else if (bStun == true) 
		{
			// Stun phases run from fMoveContinue. For the first 0.1 s, a force of 30000 pushes
			// Charles away from his facing side, with 4000 upward. He then stays put until 1.5 s.
			// After that, bStun clears and c and d reset, so the next stun records a new start
			// time.
			if(Time.time < fMoveContinue + 0.1f)
			{
				if (bPatrolRight == true) 
				{
					iForceDirection = -1;
				} 
				else 
				{
					iForceDirection = 1;
				}
				
				rigidbody.AddForce (30000 * iForceDirection, 4000, 0);
			}
			else if(Time.time < fMoveContinue + 1.5f)
			{
				transform.Translate(0,0,0);	

				if(d == 0)
				{
					d++;
				}
			}
			else if( Time.time > fMoveContinue + 1.5f)
			{
				bStun = false;		
				c = 0;
				d = 0;
			}
		}

		if (bMainColliderPosition == true) 
		{
			// When MaterialSwap marks Charles as facing left, the main collider sits 0.9 left of
			// him; it is 0.5 up in both cases.
			bMainCollider.transform.position = new Vector3 (vCharlesLocation.x -0.9f, vCharlesLocation.y + 0.5f, vCharlesLocation.z);
		} 
		else if (bMainColliderPosition == false) 
		{
			bMainCollider.transform.position = new Vector3 (vCharlesLocation.x, vCharlesLocation.y + 0.5f, vCharlesLocation.z);
		}
	}

	/// <summary>
	/// Runs only while not stunned. It picks material 0 when facing right and material 1 when
	/// facing left. It places the back collider behind Charles, 4.5 to his left or 2 to his right.
	/// </summary>
	void MaterialSwap()
	{
		if (bPatrolRight == true && bStun == false) 
		{
			gCharlesMaterial.renderer.material = mCharlesMaterial [0];
			gBackCollider.transform.position = new Vector3 (vCharlesLocation.x - 4.5f, gBackCollider.transform.position.y, gBackCollider.transform.position.z);

			bMainColliderPosition = false;
		} 
		else if (bPatrolRight == false && bStun == false) 
		{
			gCharlesMaterial.renderer.material = mCharlesMaterial [1];
			gBackCollider.transform.position = new Vector3 (vCharlesLocation.x + 2f, gBackCollider.transform.position.y, gBackCollider.transform.position.z);

			bMainColliderPosition = true;
		}
	}
}
