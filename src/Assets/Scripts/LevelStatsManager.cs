/*
 * Holds per-level medal thresholds for time mode and ball mode, plus each level's maximum
 * chip-coin count, in static tables indexed [level, medal] with GOLD, SILVER and BRONZE as the
 * medal column. Start allocates the tables from GameManager.NUMBEROFLEVELS, fills six levels
 * through the SetLevelNStats methods, and keeps the first instance alive across scene loads while
 * destroying any later one. Because the tables are static, a later instance rebuilds them with the
 * same values before it is destroyed.
 */
using UnityEngine;

public class LevelStatsManager : MonoBehaviour {
	public const int NUMBEROFMEDALS = 3;
	public const int GOLD = 0;
	public const int SILVER = 1;
	public const int BRONZE = 2;
	
	public static float[,] TimeModeStats;
	public static int[,] BallModeStats;
	public static int[] ChipCoinStats;
	private static bool bCreated = false;
	
	
	void Start () {
		// NUMBEROFLEVELS must be at least 6, or the fill calls below index past the arrays.
		TimeModeStats = new float [GameManager.NUMBEROFLEVELS,NUMBEROFMEDALS];
		BallModeStats = new int [GameManager.NUMBEROFLEVELS,NUMBEROFMEDALS];
		ChipCoinStats = new int [GameManager.NUMBEROFLEVELS];
		
		SetLevel1Stats();
		SetLevel2Stats();
		SetLevel3Stats();
		SetLevel4Stats();		
		SetLevel5Stats();		
		SetLevel6Stats();
		
		if(!bCreated)
		{
			DontDestroyOnLoad(gameObject);
				
			bCreated = true;
		}
		else
		{
			Destroy (gameObject);
		}
		
	}
	
	/// <summary>
	/// Time thresholds are in seconds (60 is the one-minute gold limit) and loosen from gold to
	/// bronze; ball thresholds are counts that grow the same way. Each of the six fill methods
	/// writes one row in this layout.
	/// </summary>
	void SetLevel1Stats()
	{	
		int LevelIndex = 0;
		
		TimeModeStats [LevelIndex,GOLD] = 60f;		//gold	: 1 minutes
		TimeModeStats [LevelIndex,SILVER] = 300 ;	//silver: 5 minutes
		TimeModeStats [LevelIndex,BRONZE] = 1200;	//bronze: 20 minutes
		
		BallModeStats [LevelIndex,GOLD] = 25;		//gold
		BallModeStats [LevelIndex,SILVER] = 75;		//silver
		BallModeStats [LevelIndex,BRONZE] = 300;		//bronze
		
		ChipCoinStats [LevelIndex] = 5;			//max chip coins
		
	}
	
	void SetLevel2Stats()
	{	
		int LevelIndex = 1;
		
		TimeModeStats [LevelIndex,GOLD] = 120f;	
		TimeModeStats [LevelIndex,SILVER] = 360 ;	
		TimeModeStats [LevelIndex,BRONZE] = 1200;	
		
		BallModeStats [LevelIndex,GOLD] = 25;		
		BallModeStats [LevelIndex,SILVER] = 75;		
		BallModeStats [LevelIndex,BRONZE] = 300;		
		
		ChipCoinStats [LevelIndex] = 6;			
		
	}
	
	void SetLevel3Stats()
	{	
		int LevelIndex = 2;
		
		TimeModeStats [LevelIndex,GOLD] = 120f;	
		TimeModeStats [LevelIndex,SILVER] = 300 ;	
		TimeModeStats [LevelIndex,BRONZE] = 1200;	
		
		BallModeStats [LevelIndex,GOLD] = 25;		
		BallModeStats [LevelIndex,SILVER] = 50;		
		BallModeStats [LevelIndex,BRONZE] = 300;		
		
		ChipCoinStats [LevelIndex] = 7;			
		
	}
	
	void SetLevel4Stats()
	{	
		int LevelIndex = 3;
		
		TimeModeStats [LevelIndex,GOLD] = 180f;	
		TimeModeStats [LevelIndex,SILVER] = 360 ;	
		TimeModeStats [LevelIndex,BRONZE] = 1200;	
		
		BallModeStats [LevelIndex,GOLD] = 50;		
		BallModeStats [LevelIndex,SILVER] = 75;		
		BallModeStats [LevelIndex,BRONZE] = 300;		
		
		ChipCoinStats [LevelIndex] = 8;			
		
	}
	
	void SetLevel5Stats()
	{	
		int LevelIndex = 4;
		
		TimeModeStats [LevelIndex,GOLD] = 120f;	
		TimeModeStats [LevelIndex,SILVER] = 360 ;	
		TimeModeStats [LevelIndex,BRONZE] = 1200;	
		
		BallModeStats [LevelIndex,GOLD] = 25;		
		BallModeStats [LevelIndex,SILVER] = 50;		
		BallModeStats [LevelIndex,BRONZE] = 300;		
		
		ChipCoinStats [LevelIndex] = 9;			
		
	}
	
	void SetLevel6Stats()
	{	
		int LevelIndex = 5;
		
		TimeModeStats [LevelIndex,GOLD] = 240f;	
		TimeModeStats [LevelIndex,SILVER] = 480 ;	
		TimeModeStats [LevelIndex,BRONZE] = 1200;	
		
		BallModeStats [LevelIndex,GOLD] = 50;		
		BallModeStats [LevelIndex,SILVER] = 75;		
		BallModeStats [LevelIndex,BRONZE] = 300;		
		
		ChipCoinStats [LevelIndex] = 10;			
		
	}
	
	void Update () {
	
	}
}
