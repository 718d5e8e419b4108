using UnityEngine;

public class StartLevelSigns : MonoBehaviour 
{
	//false while the start signs show, true once play may begin
	public static bool bShowHUDTime;
	
	//how long the signs show
	public float fSignTime = 3.0f;
	
	Sounds sounds;
	GameObject gSounds;
	GameObject gLevelManager;
	LevelManager levelManager;
	bool bLevel;
	bool bSignsDone;
	
	void Start () 
	{
		bShowHUDTime = false;
		
		//only a level shows its signs (the map carries this object too)
		gLevelManager = GameObject.FindWithTag("levelManager");
		if (gLevelManager)
			levelManager = gLevelManager.gameObject.GetComponent("LevelManager") as LevelManager;
		bLevel = levelManager != null && levelManager.iLevelIndex >= 0;
		
		if (renderer)
			renderer.enabled = bLevel;
		
		if (bLevel)
		{
			gSounds = GameObject.FindWithTag("soundsGO");
			sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
			sounds.Countdown();
		}
	}
	
	void Update () 
	{
		//signs done: start the clock and the music, open play
		if (bLevel && !bSignsDone && Time.timeSinceLevelLoad >= fSignTime)
		{
			bSignsDone = true;
			if (renderer)
				renderer.enabled = false;
			ModeBox.fSignLoadTime = Time.timeSinceLevelLoad;
			CameraScroll.bPlayMusic = true;
			bShowHUDTime = true;
		}
	}
}
