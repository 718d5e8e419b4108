using UnityEngine;

public class ModeBox : MonoBehaviour 
{
	//origin of the level clock (set when the start signs finish)
	public static float fSignLoadTime;
	//the run's time split for the best time "m:ss"
	public static int iFinalMinutes, iFinalSeconds;
	
	GameObject gLevelManager;
	LevelManager levelManager;
	float fTime;
	
	void Start () 
	{
		gLevelManager = GameObject.FindWithTag("levelManager");
		levelManager = gLevelManager.gameObject.GetComponent("LevelManager") as LevelManager;
		fTime = 0f;
		iFinalMinutes = 0;
		iFinalSeconds = 0;
	}
	
	void Update () 
	{
		//clock runs from the signs to the goal, rounded as Goal does
		if (StartLevelSigns.bShowHUDTime && !levelManager.bGoalReached)
			fTime = Mathf.Round((Time.timeSinceLevelLoad - fSignLoadTime) * 100f) / 100f;
		//frozen on the goal's level time
		else if (levelManager.bGoalReached && levelManager.fLevelTime > 0f)
			fTime = levelManager.fLevelTime;
		
		iFinalMinutes = (int)(fTime / 60f);
		iFinalSeconds = (int)(fTime % 60f);
	}
	
	//time or balls used on screen
	void OnGUI ()
	{
		if (StartLevelSigns.bShowHUDTime && !levelManager.bGoalReached && !DeathWipe.bShowDeathScreen)
		{
			if (GameManager.iMode == 1)
			{
				GUI.Label(new Rect(20, 20, 150, 25), "TIME: ");
				if (iFinalSeconds < 10)
					GUI.Label(new Rect(20, 45, 150, 25), iFinalMinutes + ":0" + iFinalSeconds);
				else
					GUI.Label(new Rect(20, 45, 150, 25), iFinalMinutes + ":" + iFinalSeconds);
			}
			else if (GameManager.iMode == 2)
			{
				GUI.Label(new Rect(20, 20, 150, 25), "BALLS USED: ");
				GUI.Label(new Rect(20, 45, 150, 25), ChipBallLaunch.iBallsUsed + string.Empty);
			}
		}
	}
}
