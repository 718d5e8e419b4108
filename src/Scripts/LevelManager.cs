using UnityEngine;
using System;

public class LevelManager : MonoBehaviour {
	
	//index of where the level is
	public int iLevelIndex;
	
	//level manager variable declarations
	[System.NonSerialized]
	public float fLevelTime;
	[System.NonSerialized]
	public float fGoldTime, fSilverTime, fBronzeTime;
	[System.NonSerialized]
	public int iBallsUsed, iGoldBalls, iSilverBalls, iBronzeBalls;
	
	//level manager changed to universal
	public int iCoinsCollected;
	[System.NonSerialized]
	public GameObject[] gCoins;
	[System.NonSerialized]
	public int iTotalCoins;
	[System.NonSerialized]
	public bool bCoinCollected;
	
	public bool bGoalReached;
	
	//index
	int i;
	
	//make non-static variable
	bool bKillBalls, bCountCoins = true;

	//for final block for scaling
	public float fBlockSize = 1.0f;
	
	//chip variables
	GameObject gChip;	
	Chip chip;
	
	//bonus level stuff
	public bool bBonusLevel;
	public static int iBonusLevelBlocks;
	public bool bBonusDeath;
	
	int iGoldTimeMedalCount, iGoldBallsMedalCount;
	
	// Use this for initialization
	void Start () 
	{
		// A negative index marks a scene with no level, and Start and Update then do nothing.
		if (iLevelIndex >= 0)
		{
			GameManager.bGoalReached = false;
			GameManager.bEndScreenWipe = false;
			bGoalReached = false;
			TransitionWipe.a = 1;
			
			//grab chip object within scene
			gChip = GameObject.FindWithTag("chip");
			chip = gChip.gameObject.GetComponent("Chip") as Chip;
			
			//if bonus level not enabled
			if(!bBonusLevel)
			{
				GameManager.iLastLevelPlayed = iLevelIndex;
				
				//goal times/balls
				fGoldTime = LevelStatsManager.TimeModeStats[iLevelIndex, LevelStatsManager.GOLD];
				fSilverTime = LevelStatsManager.TimeModeStats[iLevelIndex, LevelStatsManager.SILVER];
				fBronzeTime = LevelStatsManager.TimeModeStats[iLevelIndex, LevelStatsManager.BRONZE];
				
				iGoldBalls = LevelStatsManager.BallModeStats[iLevelIndex, LevelStatsManager.GOLD];
				iSilverBalls = LevelStatsManager.BallModeStats[iLevelIndex, LevelStatsManager.SILVER];
				iBronzeBalls = LevelStatsManager.BallModeStats[iLevelIndex, LevelStatsManager.BRONZE];
			}
			
			//end of init
			bKillBalls = false;
		}
	}
	
	// Updates level manager variables
	void Update () 
	{
		if (iLevelIndex >= 0)
		{
			if (bBonusLevel)
			{
				// The bonus level reports itself as level 2 every frame.
				GameManager.iLastLevelPlayed = 2;
			}
			
			
			if (!bBonusLevel)
			{
				iBallsUsed = ChipBallLaunch.iBallsUsed;
				
				//attempt toget coin collection to be globally countered
				if (bCoinCollected)
				{
					// SetChipCoin applies only the difference, so repeating the same count adds
					// nothing.
					GameManager.SetChipCoin(iLevelIndex, iCoinsCollected, iTotalCoins);
					bCoinCollected = false;
				}
			}
			
			// Nothing here clears bGoalReached, so this block reruns every frame after the goal;
			// each step in it must be repeatable.
			if (bGoalReached)
			{
				CheckForAchievements();
				
				// Saves only if this run did not collect fewer coins than stored, so a worse run
				// never lowers the total.
				if(iCoinsCollected >= GameManager.iCoinsCollectedPerLevel[iLevelIndex])
				{
					GameManager.SetChipCoin(iLevelIndex, iCoinsCollected, LevelStatsManager.ChipCoinStats[iLevelIndex]);
				}
				
				TransitionWipe.a = 0;
				Chip.DisableMovement();
				bKillBalls = true;
				if (bBonusLevel)
				{
					GameManager.iLastLevelCompleted = 2;
				}
				
				if (!bBonusLevel)
				{
					GameManager.iLastLevelCompleted = iLevelIndex;
					
					//to check completition [for menu]...
					if(GameManager.iMode == 1) //TIME MODE
					{
						GameManager.bTimedModeCompleted[iLevelIndex] = true;
					}
					else if(GameManager.iMode == 2)//BALLS MODE
					{
						GameManager.bBallsModeCompleted[iLevelIndex] = true;
					}
					
					if(GameManager.iMode == 1)
					{
						// The best time is stored before the medal because SetTimeMedal reads the
						// stored best.
						GameManager.SetBestTime(iLevelIndex, fLevelTime, ModeBox.iFinalMinutes, ModeBox.iFinalSeconds);
						GameManager.SetTimeMedal(iLevelIndex, fLevelTime, fGoldTime, fSilverTime, fBronzeTime);
					}
				
				
					else if(GameManager.iMode == 2)
					{
						// Same order: SetBallMedal reads the stored fewest count.
						GameManager.SetFewestBalls(iLevelIndex, iBallsUsed);
						GameManager.SetBallMedal(iLevelIndex, iBallsUsed, iGoldBalls, iSilverBalls, iBronzeBalls);
					}
				}
				
				//achievements stuff...
				if(iLevelIndex > GameManager.iHighestLevelCompleted)
					GameManager.iHighestLevelCompleted = iLevelIndex;
			}
		}
	}
	
	//Check for goal achievements
	void CheckForAchievements()
	{
		//Feeling Chipper after level 3
		if(!GameManager.bFeelingChipper && iLevelIndex >= 2)
			GameManager.bFeelingChipper = true;
		//Chip off the Old Blok after level 6
		if(!GameManager.bChipOffTheOldBlok && iLevelIndex >= 5)
			GameManager.bChipOffTheOldBlok = true;
		
		//Breakout 
		if(!GameManager.bBreakout && GameManager.iMode == 3) //3RD MODE!!
		{
			GameManager.bBreakout = true;
		}
		
		//Blok & Roll
		if(GameManager.iTotalCollectedCoins >= GameManager.iTotalCoinsInGame)
		{
			// With no coins in the game (total 0) this is met at once.
			GameManager.bBlokAndRoll = true;
		}
		
		//Single Level Achievements!
		//Chip on Your Shoulder - Get Silver/Bronze on one level within mode 1
		if(!GameManager.bChipOnYourShoulder)
		{
			// Reads the stored medal, so medals from earlier runs of this level count too.
			if(GameManager.sTimeMedalPerLevel[iLevelIndex] == "silver" 
				|| GameManager.sTimeMedalPerLevel[iLevelIndex] == "bronze")
			{
				GameManager.bChipOnYourShoulder = true;
			}
		}
		//Gold Chip!
		if(!GameManager.bGoldChip)
		{
			if(GameManager.sTimeMedalPerLevel[iLevelIndex] == "gold") //within time mode row1
			{
				GameManager.bGoldChip = true;
				GameManager.bChipOnYourShoulder = true; //like achieved twice!
			}
			if(GameManager.sBallMedalPerLevel[iLevelIndex] == "gold") //within ball mode row2
			{
				GameManager.bGoldChip = true;
			}
		}
		
		//Based on number of levels
		
		//all levels gold on time mode
		iGoldTimeMedalCount = 0;
		// Counts across all levels, not just this one; "none" entries never count.
		foreach(string sMedal in GameManager.sTimeMedalPerLevel)
		{
			if(sMedal == "gold")
				iGoldTimeMedalCount++;
		}
		// Needs all 6 levels on gold.
		if(iGoldTimeMedalCount >= GameManager.NUMBEROFLEVELS)
		{
			GameManager.bBlokarinaOfTime = true;
		}
		
		//all levels gold on ball mode
		iGoldBallsMedalCount = 0;
		foreach(string sMedal in GameManager.sBallMedalPerLevel)
		{
			if(sMedal == "gold")
				iGoldBallsMedalCount++;
		}
		// Same rule for balls mode: all 6 levels on gold.
		if(iGoldBallsMedalCount >= GameManager.NUMBEROFLEVELS)
		{
			GameManager.bBaller = true;
		}
	}
}
