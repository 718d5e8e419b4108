/*
 * While mode selection is active, shows three icons for the current level and picks their
 * materials from GameManager's records. The time medal and ball medal materials come from matching
 * "gold", "silver" or "bronze". The coin material comes from the coins collected against the
 * level's total. Outside mode selection all three icons are hidden.
 */
using UnityEngine;

public class YourMedalArchive : MonoBehaviour {
	
	public GameObject gChip;
	private LevelSelect levelSelect;
	[System.NonSerialized]
	public int iLevelIndex;
	
	public GameObject gTimeMedal;
	public GameObject gBallsMedal;
	public GameObject gCoin;
	public Material[] mTimeMedals = new Material[4];
	public Material[] mBallMedals = new Material[4];
	public Material[] mCoin = new Material[3];
	/// <summary>
	/// Material indices chosen most recently; they persist between frames.
	/// </summary>
	private int i = -1;
	private int j = -1;
	private int k = -1;
	
	void Start () {
		levelSelect = (LevelSelect)gChip.gameObject.GetComponent("LevelSelect");
	}
	
	void Update () {
		if(levelSelect.bModeSelection) {
			iLevelIndex = levelSelect.iCurrentLevel - 1;
			// An iCurrentLevel of 0 gives -1, in which case the icons' visibility and materials
			// are left unchanged.
			if(iLevelIndex == -1) {
				//leave material as is
			} else {
				gTimeMedal.renderer.enabled = true;
				gBallsMedal.renderer.enabled = true;
				gCoin.renderer.enabled = true;
				if(GameManager.sTimeMedalPerLevel[iLevelIndex] == "gold" ) {
					i = 0;
				} else if(GameManager.sTimeMedalPerLevel[iLevelIndex] == "silver" ) {
					i = 1;
				} else if(GameManager.sTimeMedalPerLevel[iLevelIndex] == "bronze" ) {
					i = 2;
				} else {
					// Any other string, including a level with no medal, selects the fourth
					// material.
					i = 3;
				}
				gTimeMedal.renderer.material = mTimeMedals[i];
				
				if(GameManager.sBallMedalPerLevel[iLevelIndex] == "gold" ) {
					j = 0;
				} else if(GameManager.sBallMedalPerLevel[iLevelIndex] == "silver" ) {
					j = 1;
				} else if(GameManager.sBallMedalPerLevel[iLevelIndex] == "bronze" ) {
					j = 2;
				} else {
					j = 3;
				}
				gBallsMedal.renderer.material = mBallMedals[j];
				
				// Zero or fewer coins picks index 0, some but not all picks 1, all picks 2; a
				// count above the total matches no branch and keeps k from the previous frame.
				if(GameManager.iCoinsCollectedPerLevel[iLevelIndex] <= 0) {
					k = 0;
				} else if(GameManager.iCoinsCollectedPerLevel[iLevelIndex] < GameManager.iTotalCoinsPerLevel[iLevelIndex]) {
					k = 1;
				} else if(GameManager.iCoinsCollectedPerLevel[iLevelIndex] == GameManager.iTotalCoinsPerLevel[iLevelIndex]) {
					k = 2;
				}
				gCoin.renderer.material = mCoin[k];
			}
		} else {
			gTimeMedal.renderer.enabled = false;
			gBallsMedal.renderer.enabled = false;
			gCoin.renderer.enabled = false;
		}
	}
}
