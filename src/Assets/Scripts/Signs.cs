/*
 * Each frame, picks the materials for one level sign from GameManager's per-level results;
 * iLevelIndex must be set to a valid level.
 */
using UnityEngine;

public class Signs : MonoBehaviour {
	public GameObject gTimeMedal;
	public GameObject gBallsMedal;
	public GameObject gCoin;
	public Material[] mTimeMedals = new Material[4];
	public Material[] mBallMedals = new Material[4];
	public Material[] mCoins = new Material[3];
	public int iLevelIndex = -1;
	int iTimeMedalIndex = -1;
	int iBallMedalIndex = -1;
	int iCoinIndex = -1;
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Medal strings map to material slots: gold 0, silver 1, bronze 2, and any other value 3.
		// Both medal arrays therefore need four entries.
		if (GameManager.sTimeMedalPerLevel[iLevelIndex] == "gold")
			iTimeMedalIndex = 0;
		else if (GameManager.sTimeMedalPerLevel[iLevelIndex] == "silver")
			iTimeMedalIndex = 1;
		else if (GameManager.sTimeMedalPerLevel[iLevelIndex] == "bronze")
			iTimeMedalIndex = 2;
		else
			iTimeMedalIndex = 3;
		
		gTimeMedal.renderer.material = mTimeMedals[iTimeMedalIndex];
		
		if (GameManager.sBallMedalPerLevel[iLevelIndex] == "gold")
			iBallMedalIndex = 0;
		else if (GameManager.sBallMedalPerLevel[iLevelIndex] == "silver")
			iBallMedalIndex = 1;
		else if (GameManager.sBallMedalPerLevel[iLevelIndex] == "bronze")
			iBallMedalIndex = 2;
		else
			iBallMedalIndex = 3;
		
		gBallsMedal.renderer.material = mBallMedals[iBallMedalIndex];
		
		
		// For coins, none collected picks slot 0, some picks 1 and all picks 2. A count above the
		// total matches no branch, so the previous frame's index is kept.
		if (GameManager.iCoinsCollectedPerLevel[iLevelIndex] == 0)
			iCoinIndex =0;
		else if (GameManager.iCoinsCollectedPerLevel[iLevelIndex] < GameManager.iTotalCoinsPerLevel[iLevelIndex])
			iCoinIndex = 1;
		else if (GameManager.iCoinsCollectedPerLevel[iLevelIndex] == GameManager.iTotalCoinsPerLevel[iLevelIndex])
			iCoinIndex = 2;
		
		gCoin.renderer.material = mCoins[iCoinIndex];
		
		
		
	}
}
