using UnityEngine;

public class ChipMenu : MonoBehaviour 
{
	[System.NonSerialized]
	public static Vector3 vStart;
	public GameObject[] gChipHead;
	public Material[] mChipHead;
	public static int iLookingLeft = 1;
	public static int iDeaths;
	public BoxCollider cChipHead;
	public static Quaternion qRotation;
	//chip looking left or right
	public static bool bLookingLeft;
	//chip's current position
	public Vector3 vCurrentPosition;
	public AudioSource Coinpickup;

	public float fHeadSnapSpeed = 10;

	void Start () 
	{
		// Spawn position, recorded once when the scene starts.
		vStart = transform.position;
	}
	
	void Restart()
	{
		ChipBallLaunch.bCanThrowBall = true;
		ChipBallLaunch.bThrowBall = false;
		
		transform.position = CheckPoint.vCheckPoint;
		GameManager.bRestartLevel = false;
		ChipBallLaunch.iBallsUsed = 0;
	}
	
	void FixedUpdate () 
	{
		//set chip position
		vCurrentPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		//orient chip to the right or the left
		if (!bLookingLeft)
		{
			// Sign multiplier for direction vectors: +1 facing right, -1 facing left.
			iLookingLeft = 1;
		}
		
		else
		{
			iLookingLeft = -1;
		}
		
		//chip restarting level
		if (!GameManager.bGoalReached && GameManager.bRestartLevel)
		{
			// Restart clears bRestartLevel, so it runs once per request.
			Restart();
		}
	}

}
