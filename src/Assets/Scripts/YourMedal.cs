/*
 * While mode selection is on a stop other than 9, sets gYourMedal's material to the medal earned
 * on the current level in the mode chosen by ModeSelect.bTimedMode. Indices 1 to 3 mean gold,
 * silver and bronze in timed mode, 4 to 6 the same in ball mode, and 0 no medal. Stopping point 9
 * leaves the material unchanged.
 */
using UnityEngine;

public class YourMedal : MonoBehaviour {
	
	public GameObject gChip;
	private LevelSelect levelSelect;
	[System.NonSerialized]
	public int iLevelIndex;
	private int iMedalIndex;
	
	public GameObject gYourMedal;
	
	public Material[] mMedals = new Material[7];
	
	void Start () {
		levelSelect = (LevelSelect)gChip.gameObject.GetComponent("LevelSelect");
	}
	
	void Update () {
		if(levelSelect.bModeSelection) {
			iLevelIndex = levelSelect.iCurrentLevel - 1;
			
			if(levelSelect.iCurrentStoppingPoint == 9) {
				//do nothing
			} else if(levelSelect.iCurrentStoppingPoint != 9) {
			
				if(ModeSelect.bTimedMode) {
					if(GameManager.sTimeMedalPerLevel[iLevelIndex] == "gold" ) {
						iMedalIndex = 1;
					} else if(GameManager.sTimeMedalPerLevel[iLevelIndex] == "silver" ) {
						iMedalIndex = 2;
					} else if(GameManager.sTimeMedalPerLevel[iLevelIndex] == "bronze" ) {
						iMedalIndex = 3;
					} else {
						iMedalIndex = 0;
					}
				} else if(GameManager.sBallMedalPerLevel[iLevelIndex] == "gold" ) {
					iMedalIndex = 4;
				} else if(GameManager.sBallMedalPerLevel[iLevelIndex] == "silver" ) {
					iMedalIndex = 5;
				} else if(GameManager.sBallMedalPerLevel[iLevelIndex] == "bronze" ) {
					iMedalIndex = 6;
				} else {
					iMedalIndex = 0;
				}
				
				gYourMedal.renderer.material = mMedals[iMedalIndex];
			}
		}
	}
}
