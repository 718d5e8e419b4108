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
		TimeModeStats = new float [6,3];
		BallModeStats = new int [6,3];
		ChipCoinStats = new int [6];
		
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
	
	void SetLevel1Stats()
	{	
		int LevelIndex = 0;
		
		TimeModeStats [LevelIndex,0] = 60f;		//gold	: 1 minutes
		TimeModeStats [LevelIndex,1] = 300 ;	//silver: 5 minutes
		TimeModeStats [LevelIndex,2] = 1200;	//bronze: 20 minutes
		
		BallModeStats [LevelIndex,0] = 25;		//gold
		BallModeStats [LevelIndex,1] = 75;		//silver
		BallModeStats [LevelIndex,2] = 300;		//bronze
		
		ChipCoinStats [LevelIndex] = 5;			//max chip coins
		
	}
	
	void SetLevel2Stats()
	{	
		int LevelIndex = 1;
		
		TimeModeStats [LevelIndex,0] = 120f;	
		TimeModeStats [LevelIndex,1] = 360 ;	
		TimeModeStats [LevelIndex,2] = 1200;	
		
		BallModeStats [LevelIndex,0] = 25;		
		BallModeStats [LevelIndex,1] = 75;		
		BallModeStats [LevelIndex,2] = 300;		
		
		ChipCoinStats [LevelIndex] = 6;			
		
	}
	
	void SetLevel3Stats()
	{	
		int LevelIndex = 2;
		
		TimeModeStats [LevelIndex,0] = 120f;	
		TimeModeStats [LevelIndex,1] = 300 ;	
		TimeModeStats [LevelIndex,2] = 1200;	
		
		BallModeStats [LevelIndex,0] = 25;		
		BallModeStats [LevelIndex,1] = 50;		
		BallModeStats [LevelIndex,2] = 300;		
		
		ChipCoinStats [LevelIndex] = 7;			
		
	}
	
	void SetLevel4Stats()
	{	
		int LevelIndex = 3;
		
		TimeModeStats [LevelIndex,0] = 180f;	
		TimeModeStats [LevelIndex,1] = 360 ;	
		TimeModeStats [LevelIndex,2] = 1200;	
		
		BallModeStats [LevelIndex,0] = 50;		
		BallModeStats [LevelIndex,1] = 75;		
		BallModeStats [LevelIndex,2] = 300;		
		
		ChipCoinStats [LevelIndex] = 8;			
		
	}
	
	void SetLevel5Stats()
	{	
		int LevelIndex = 4;
		
		TimeModeStats [LevelIndex,0] = 120f;	
		TimeModeStats [LevelIndex,1] = 360 ;	
		TimeModeStats [LevelIndex,2] = 1200;	
		
		BallModeStats [LevelIndex,0] = 25;		
		BallModeStats [LevelIndex,1] = 50;		
		BallModeStats [LevelIndex,2] = 300;		
		
		ChipCoinStats [LevelIndex] = 9;			
		
	}
	
	void SetLevel6Stats()
	{	
		int LevelIndex = 5;
		
		TimeModeStats [LevelIndex,0] = 240f;	
		TimeModeStats [LevelIndex,1] = 480 ;	
		TimeModeStats [LevelIndex,2] = 1200;	
		
		BallModeStats [LevelIndex,0] = 50;		
		BallModeStats [LevelIndex,1] = 75;		
		BallModeStats [LevelIndex,2] = 300;		
		
		ChipCoinStats [LevelIndex] = 10;			
		
	}
	
	void Update () {
	
	}
}
