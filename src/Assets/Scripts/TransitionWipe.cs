using UnityEngine;

public class TransitionWipe : MonoBehaviour 
{
	//0 when a goal begins the wipe, 1 once it has gone back to the map
	public static int i;
	//1 while a level plays, 0 once it ends (goal or quit)
	public static int a;
	
	public bool isInTransition;
	//archived mode panel starts the wipe with this
	public bool bTimer;
	
	float fWipeTime = 1.0f;
	float fEndScreenDelayTime = 2.0f;
	float fStartTime;
	int iLevel = -1;
	bool bLoaded;
	
	GameObject gLevelManager;
	LevelManager levelManager;
	GameObject gChip;
	bool bLevel;
	
	void Start () 
	{
		if (renderer)
			renderer.enabled = false;
		
		gLevelManager = GameObject.FindWithTag("levelManager");
		if (gLevelManager)
			levelManager = gLevelManager.gameObject.GetComponent("LevelManager") as LevelManager;
		bLevel = levelManager != null && levelManager.iLevelIndex >= 0;
		if (bLevel)
			gChip = GameObject.FindWithTag("chip");
	}
	
	//map: wipe, then load ModeSelect.iLevelToLoad
	public void StartTransition ()
	{
		if (!isInTransition)
			Begin(ModeSelect.iLevelToLoad);
	}
	
	void Begin (int iLevelToLoad)
	{
		iLevel = iLevelToLoad;
		isInTransition = true;
		fStartTime = Time.time;
		if (renderer)
			renderer.enabled = true;
	}
	
	void Update () 
	{
		if (bTimer && !isInTransition)
			Begin(ModeSelectArchive.iLevelToLoad);
		
		//map to level
		if (isInTransition && !bLoaded)
		{
			transform.Translate(new Vector3(50, -50, 0) * Time.deltaTime);
			if (Time.time >= fStartTime + fWipeTime)
			{
				bLoaded = true;
				//bonus scene
				if (iLevel == 11)
					Application.LoadLevel(11);
				else
					GameManager.LoadLevel(iLevel);
			}
		}
		
		//level to map's end screen, after the goal's stall
		if (bLevel && levelManager.bGoalReached && i == 0)
		{
			if (Time.time > Goal.fGoalReachedTime + fEndScreenDelayTime)
			{
				if (renderer)
					renderer.enabled = true;
				transform.Translate(new Vector3(60, -60, 0) * Time.deltaTime);
			}
			if (Time.time > Goal.fGoalReachedTime + fEndScreenDelayTime + fWipeTime)
			{
				i++;
				GameManager.bEndScreenWipe = true;
				Application.LoadLevel(1);
			}
		}
		//wait off screen by chip until the wipe
		else if (bLevel && !levelManager.bGoalReached)
		{
			transform.position = new Vector3(gChip.transform.position.x - 60, gChip.transform.position.y + 60, -9);
		}
	}
}
