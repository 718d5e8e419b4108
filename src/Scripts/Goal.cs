using UnityEngine;

/// <summary>
/// On chip contact this stops the level clock, hides the chip, presses the plunger and starts the
/// wipe.
/// </summary>
public class Goal : MonoBehaviour{
	
	//sounds
	Sounds sounds;
	GameObject gSounds;

	public PackedSprite pGoal;
	
	/// <summary>
	/// Static, so Start resets it on each level load.
	/// </summary>
	public static bool bGoalReached = false;
	
	Vector3 vStart;
	public GameObject gHandle;
	public GameObject gChipHeadPlane;
	public GameObject gChipBody;
	public bool bAnimUpdate = true;
	
	[System.NonSerialized]
	public float fGoalTime;

	//the LevelManager script variable declarations to feed values
	GameObject gLevelManager;
	LevelManager levelManagerInstance;
	
	//for death animation with plunger release
	[System.NonSerialized]
	public static float fGoalReachedTime;
	int i;
	
	public GameObject gBall;
	public Transform tFirePos;
	
	float fEndScreenDelayTime = 2.0f;

	int c;
	
	// Use this for initialization
	void Start () 
	{
		gBall.gameObject.active = false;
		
		//grab sound controller in the scene
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
		
		// Update lowers the handle from here by up to 0.6 units.
		vStart = new Vector3(gHandle.transform.position.x,gHandle.transform.position.y,gHandle.transform.position.z);
		bGoalReached = false;
		
		//search for and store level manager script into placeholder variable
		gLevelManager = GameObject.FindWithTag("levelManager");
		levelManagerInstance = (LevelManager)gLevelManager.gameObject.GetComponent("LevelManager");		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( bGoalReached) 
		{
			// Sinks at one unit per second until 0.6 below the start.
			if(gHandle.transform.position.y > vStart.y - 0.6f)
				gHandle.transform.Translate(0, -Time.deltaTime, 0);
		}
		
		//for stall before next level
		if(bGoalReached && Time.timeSinceLevelLoad > fGoalTime + fEndScreenDelayTime && i == 0)
		{
			// i and c act as once-flags: the explosion plays once, 2 s after fGoalTime.
			sounds.GoalExplode();
			i++;
		}
		
		//get goal time for bonus level
		if(levelManagerInstance.bBonusLevel && levelManagerInstance.bBonusDeath && c == 0)
		{
			// Rounded to hundredths, e.g. 12.346 becomes 12.35.
			fGoalTime = Mathf.Round(Time.timeSinceLevelLoad * 100f) / 100f;
			fGoalReachedTime = Time.time;
			c++;
		}
	}
	
	//entrance of goal trigger box	
	void OnTriggerEnter(Collider collision) 
	{
		if(collision.gameObject.tag == "chip" || collision.gameObject.tag == "feet")
		{
			sounds.GoalPlunger();
			// Excludes time before the mode sign loaded, rounded to hundredths.
			levelManagerInstance.fLevelTime = Mathf.Round((Time.timeSinceLevelLoad - ModeBox.fSignLoadTime) * 100f) / 100f;
			levelManagerInstance.iBallsUsed = ChipBallLaunch.iBallsUsed;
			Goal.bGoalReached = true;
			gChipHeadPlane.renderer.enabled = false;
			gChipBody.renderer.enabled = false;
		}
		// bAnimUpdate makes the press run once even if another collider enters later.
		if(bGoalReached && bAnimUpdate)
		{
				PlungerPress();
				fGoalTime = Mathf.Round(Time.timeSinceLevelLoad * 100f) / 100f;
		}
	}
	
	public void PlungerPress()
	{
		pGoal.PlayAnim(0);
		bAnimUpdate = false;
		
		levelManagerInstance.bGoalReached = true;
		fGoalReachedTime = Time.time;
		
		gBall.gameObject.active = true;
		TransitionWipe.i = 0; //begin wipe
	}
}
