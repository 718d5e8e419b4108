/*
 * Keeps game-wide progress in static fields: per-level best times, fewest balls, medals, coin
 * counts, mode completion and achievement flags. Start keeps a single instance across scene loads
 * and seeds the per-level arrays with "nothing yet" values. Levels report results through the
 * static setters. SetBestTime or SetFewestBalls must run before the matching medal setter, because
 * medals are graded from the stored best. Update tracks which input device was used last, and
 * LoadLevel and LevelCompleted convert between level indices and scene indices.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Level n is scene n + 5, so level 2 loads scene 7.
	/// </summary>
	public const int LEVELSCENEOFFSET = 5;
	/// <summary>
	/// Length of every per-level array, so valid level indices are 0 to 5.
	/// </summary>
	public const int NUMBEROFLEVELS = 6;
		
	public static bool bBonusLevelCompleted = false;

	public static bool bGoalReached = false;
	public static bool bCanControl = true;
	public static bool bRestartLevel = false;
	public static bool bLoadEndScreen = false;
	public static bool bShowHUD = true;
	/// <summary>
	/// -1 means no level yet.
	/// </summary>
	public static int iLastLevelCompleted = -1;
	public static int iLastLevelPlayed = -1;
	public static int iWorldIndex = -1;

    //MODE STARTS HERE
    //-------------------------------------------
	public static int iMode = 0;
	public static float[] fBestTimePerLevel = new float[NUMBEROFLEVELS];
	public static string[] sBestTimeToDisplay = new string[NUMBEROFLEVELS];
	public static string[] sTimeMedalPerLevel = new string[NUMBEROFLEVELS];


	public static int[] iFewestBallsPerLevel = new int[NUMBEROFLEVELS];
	public static string[] sBallMedalPerLevel = new string[NUMBEROFLEVELS];

	public static int[] iCoinsCollectedPerLevel = new int[NUMBEROFLEVELS];
	public static int[] iTotalCoinsPerLevel = new int[NUMBEROFLEVELS];

	public static bool[] bTimedModeCompleted = new bool[NUMBEROFLEVELS];
	public static bool[] bBallsModeCompleted = new bool[NUMBEROFLEVELS];
	public static bool[] bNewModeSignShown = new bool[NUMBEROFLEVELS];
	//-------------------------------------------
    //MODE ENDS HERE

    //ACHIEVEMENTS START HERE
	//-------------------------------------------
	public static bool bBlokStar = false;
	public static bool bBlokStarAchievementShown = true;

	public static bool bChipOnYourShoulder = false;
	public static bool bChipOnYourShoulderAchievementShown = true;

	public static bool bGoldChip = false;
	public static bool bGoldChipAchievementShown = true;

	public static bool bFeelingChipper = false;
	public static bool bFeelingChipperAchievementShown = true;

	public static bool bChipOffTheOldBlok = false;
	public static bool bChipOffTheOldBlokAchievementShown = true;

	public static bool bBaller = false;
	public static bool bBallerAchievementShown = true;

	public static bool bBlokarinaOfTime = false;
	public static bool bBlokarinaOfTimeAchievementShown = true;

	public static bool bBlokAndRoll = false;
	public static bool bBlokAndRollAchievementShown = true;

	public static int iTotalCoinsInGame = 0; //total number of chip coins
	public static int iTotalCollectedCoins = 0;

	public static bool bBreakout = false;
	public static bool bBreakoutAchievementShown = true;
    //-------------------------------------------
	//ACHIEVEMENTS END HERE

	public static bool bChippinIn = false;
	public static bool bChippinInAchievementShown = true;
	
	public static bool bCredits = false;

	public static bool bEndScreenWipe = false;

	/// <summary>
	/// Set by the first instance so later copies can tell one already exists.
	/// </summary>
	private static bool bCreated = false;

	public static int iHighestLevelCompleted = -1;
	
	//keeping track of user's controls
	public static bool bUsingController = false;
	
	void Start ()
	{
		// a second GameManager goes before it resets the progress kept so far
		if (bCreated) { Destroy(gameObject); return; }

		//Initializations
		AnalyticsManager.registerEvent("LoadGame", "new game", "started", "v0.1");

		//Time Mode Init
		for(int i = 0; i < NUMBEROFLEVELS; i++)
		{
			// 9999.99 means "no time yet": any real finish is smaller and replaces it in
			// SetBestTime.
			fBestTimePerLevel[i] = 9999.99f;
			sBestTimeToDisplay[i] = "9999:00";
			sTimeMedalPerLevel[i] = "none";
		}
		//Balls Mode Init
		for(int i = 0; i < NUMBEROFLEVELS; i++)
		{
			iFewestBallsPerLevel[i] = 9999;
			sBallMedalPerLevel[i] = "none";
		}
		//ChipCoin Mode Init
		for(int i = 0; i < NUMBEROFLEVELS; i++)
		{
			iCoinsCollectedPerLevel[i] = 0;
			// Seeded from LevelStatsManager; SetChipCoin and SetChipCoinsPerLevel can overwrite it
			// later.
			iTotalCoinsPerLevel[i] = LevelStatsManager.ChipCoinStats[i];
		}

		//Set Completion of Time/Balls Mode to False
		for(int i = 0; i < NUMBEROFLEVELS; i++)
		{
			bTimedModeCompleted[i] = false;
			bBallsModeCompleted[i] = false;
			bNewModeSignShown[i] = false;
		}
	
		if (!bCreated)
		{
			// Keeps this object and its input tracking alive when scenes change.
			DontDestroyOnLoad(gameObject);
			bCreated = true;
		}
		else
		{
			Destroy(gameObject);
		}

		//Achiev- total coins!
		for(int i = 0; i < NUMBEROFLEVELS; i++)
		{
			iTotalCoinsInGame += iTotalCoinsPerLevel[i];
		}
	}
	
	void Update()
	{
		// Keyboard keys take priority. Otherwise a horizontal axis past 0.3 switches to
		// controller, and with no input the flag keeps its last value.
		if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.W) ||
		   Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.Space))
		{
			bUsingController = false;
		}
		else if(Mathf.Abs(Input.GetAxis("Horizontal")) > 0.3f)
			bUsingController = true;
	}

	public static void LevelCompleted()
	{
		// Undoes the scene offset, so scene 8 gives level 3.
		iLastLevelCompleted = Application.loadedLevel - LEVELSCENEOFFSET;
	}

	public static void LoadLevel(int level)
	{
		// Negative indices are ignored and nothing loads.
		if (level >= 0)
		{
			Application.LoadLevel(level + LEVELSCENEOFFSET);
			iLastLevelPlayed = level;
		}
	}

	public static void SetMode(int iModeChosen)
	{
		iMode = iModeChosen;
	}

	public static void SetBestTime(int iLevelIndex, float fLevelTime, int iMinutes, int iSeconds)
	{
		// Only a strictly faster time is stored, so a tie keeps the earlier record and its display
		// string.
		if(fLevelTime < fBestTimePerLevel[iLevelIndex])
		{
			fBestTimePerLevel[iLevelIndex] = fLevelTime;

			//This is for the level selection
			if(iSeconds < 10)
				sBestTimeToDisplay[iLevelIndex] = iMinutes + ":" + "0" + iSeconds;
			else
				sBestTimeToDisplay[iLevelIndex] = iMinutes + ":" + iSeconds;
		}
	}

	/// <summary>
	/// Grades the stored best, not fLevelTime, checking gold first. A best slower than bronze
	/// leaves the medal unchanged, which is "none" at the start.
	/// </summary>
	public static void SetTimeMedal(int iLevelIndex, float fLevelTime, float fGoldTime, float fSilverTime, float fBronzeTime)
	{
		if(fBestTimePerLevel[iLevelIndex] <= fGoldTime)
			sTimeMedalPerLevel[iLevelIndex] = "gold";
		else if(fBestTimePerLevel[iLevelIndex] <= fSilverTime)
			sTimeMedalPerLevel[iLevelIndex] = "silver";
		else if(fBestTimePerLevel[iLevelIndex] <= fBronzeTime)
			sTimeMedalPerLevel[iLevelIndex] = "bronze";
	}

	public static void SetFewestBalls(int iLevelIndex, int iBallsUsed)
	{
		// Only a strictly smaller count replaces the stored one.
		if(iBallsUsed < iFewestBallsPerLevel[iLevelIndex])
			iFewestBallsPerLevel[iLevelIndex] = iBallsUsed;
	}

	public static void SetBallMedal(int iLevelIndex, int iBallsUsed, int iGoldBalls, int iSilverBalls, int iBronzeBalls)
	{
		// Same grading as SetTimeMedal, but on the stored fewest-balls count.
		if(iFewestBallsPerLevel[iLevelIndex] <= iGoldBalls)
			sBallMedalPerLevel[iLevelIndex] = "gold";
		else if(iFewestBallsPerLevel[iLevelIndex] <= iSilverBalls)
			sBallMedalPerLevel[iLevelIndex] = "silver";
		else if(iFewestBallsPerLevel[iLevelIndex] <= iBronzeBalls)
			sBallMedalPerLevel[iLevelIndex] = "bronze";
	}

	public static void SetChipCoin(int iLevelIndex, int iCoinsCollected, int iTotalCoins)
	{
		// Adds only the change from the last reported count: stored 2 then 5 adds 3, reporting 5
		// again adds 0, and a lower count subtracts.
		iTotalCollectedCoins += iCoinsCollected - iCoinsCollectedPerLevel[iLevelIndex];
		iCoinsCollectedPerLevel[iLevelIndex] = iCoinsCollected;
		iTotalCoinsPerLevel[iLevelIndex] = iTotalCoins;
	}

	public static void SetChipCoinsPerLevel(int iLevelIndex, int iTotalCoins)
	{
		// Unlike SetChipCoin, this leaves the collected counts and the game-wide total untouched.
		iTotalCoinsPerLevel[iLevelIndex] = iTotalCoins;
	}
}
