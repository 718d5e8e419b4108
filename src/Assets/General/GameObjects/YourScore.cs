/*
 * Drives the score display on the level select mode panel. OnGUI projects two world markers to
 * screen points and draws the best score for the current mode and the coin count there as GUI
 * labels. Update follows the mode panel, copies the level index from LevelSelect and moves a
 * chip-head marker along a vertical medal scale. The marker's height depends on how the stored
 * best time or fewest balls compares with the level's bronze and gold thresholds. Stopping point 9
 * is handled separately: the head and arrow are hidden and no labels are drawn.
 */
using UnityEngine;

public class YourScore : MonoBehaviour {
	public GameObject gBelowScalePos;
	public GameObject gTopScalePos;
	/// <summary>
	/// Height of the scale in world units (top y minus below y), set once in Start.
	/// </summary>
	private float fNormScaleLength;

	public GameObject gChipHead;
	public GameObject gArrow;
	public GameObject gChip;
	private LevelSelect levelSelect;
	public GameObject gMedalScale;
	private MedalScale medalScale;
	public GameObject gModePanelPos;

	[System.NonSerialized]
	public int iLevelIndex;
	[System.NonSerialized]
	public float fNormYourStats = 9999.99f;

	public GameObject gBestScoreTextPos;
	public GameObject gCoinScoreTextPos;
	public GUISkin guiRubberStampSkin;
	public GameObject gScoreStamp;

	private void Start() {
		levelSelect = (LevelSelect)gChip.gameObject.GetComponent("LevelSelect");
		medalScale = (MedalScale)gMedalScale.gameObject.GetComponent("MedalScale");

		fNormScaleLength = gTopScalePos.transform.position.y - gBelowScalePos.transform.position.y;
	}
	
	private void OnGUI() {
		GUI.skin = guiRubberStampSkin;

		// Display best score and most coins collected
		if (levelSelect.bModeSelection == true && levelSelect.iCurrentStoppingPoint != 9) {
			Vector3 vScoreText = Camera.main.WorldToScreenPoint(gBestScoreTextPos.transform.position);
			Vector3 vCoinsText = Camera.main.WorldToScreenPoint(gCoinScoreTextPos.transform.position);

			// Only a completed mode has a best score to print. Timed mode shows the stored
			// best-time string, and ball mode shows the fewest balls.
			if (ModeSelect.bTimedMode == true && GameManager.bTimedModeCompleted[iLevelIndex] == true) {			
				GUI.Label(new Rect(vScoreText.x, vScoreText.y, 50, 10), GameManager.sBestTimeToDisplay[iLevelIndex], guiRubberStampSkin.GetStyle("label"));					
			}
			else if (ModeSelect.bTimedMode == false && GameManager.bBallsModeCompleted[iLevelIndex] == true) {
				GUI.Label(new Rect(vScoreText.x, vScoreText.y, 50, 10), iBestBalls(iLevelIndex).ToString(), guiRubberStampSkin.GetStyle("label"));
			}				
				// The coin count is drawn whether or not the mode is completed, as long as the
				// outer check passes.
				GUI.Label(new Rect(vCoinsText.x, vCoinsText.y, 50, 10), GameManager.iCoinsCollectedPerLevel[iLevelIndex] + " / " + GameManager.iTotalCoinsPerLevel[iLevelIndex], guiRubberStampSkin.GetStyle("label2"));
		}
	}

	void Update() {
		if (levelSelect.bModeSelection == true && levelSelect.iCurrentStoppingPoint == 9) {
			gChipHead.renderer.enabled = false;
			gArrow.renderer.enabled = false;
		}
		else {
			// Keeps this object 0.5 units to the right of the mode panel marker every frame.
			transform.position = new Vector3(gModePanelPos.transform.position.x + 0.5f, transform.position.y, transform.position.z);

			ShowObjects(ModeSelect.bShowObjects);

			if (levelSelect.bModeSelection == true) {
				// OnGUI reads this field, so the labels follow whichever level LevelSelect
				// reports.
				iLevelIndex = levelSelect.iLevelIndex;														// Get level index

				// Make sure do not show unlimited scores on coin mode rock
				if (levelSelect.iCurrentStoppingPoint != 9) {
					SetChipHeadPos (ModeSelect.bTimedMode);
				}
			}
		}
	}

	private void ShowObjects(bool bShowObjects) {
		gChipHead.renderer.enabled = bShowObjects;
		gArrow.renderer.enabled = bShowObjects;
	}

	/// <summary>
	/// These helpers take a level index parameter that shadows the iLevelIndex field, and read the
	/// static tables in GameManager and LevelStatsManager.
	/// </summary>
	public float fBestTime(int iLevelIndex) {
		return GameManager.fBestTimePerLevel[iLevelIndex];
	}
		
	public float fBronzeTime(int iLevelIndex) {
		return LevelStatsManager.TimeModeStats[iLevelIndex, LevelStatsManager.BRONZE];
	}

	public float fGoldTime(int iLevelIndex) {
		return LevelStatsManager.TimeModeStats[iLevelIndex, LevelStatsManager.GOLD];
	}

	/// <summary>
	/// Distance from gold in minutes, divided by the medal scale length. With gold 60, best 90 and
	/// fScaleLength 1, this gives (90 - 60) / 60 / 1 = 0.5.
	/// </summary>
	public float NormalizeYourTime(int iLevelIndex, float fScore) {
		return ((fScore - LevelStatsManager.TimeModeStats[iLevelIndex, LevelStatsManager.GOLD])/60f/medalScale.fScaleLength);
	}
	
	public int iBestBalls(int iLevelIndex) {
		return GameManager.iFewestBallsPerLevel[iLevelIndex];
	}
	
	public int iBronzeBalls(int iLevelIndex) {
		return LevelStatsManager.BallModeStats[iLevelIndex, LevelStatsManager.BRONZE];
	}

	public int iGoldBalls(int iLevelIndex) {
		return LevelStatsManager.BallModeStats[iLevelIndex, LevelStatsManager.GOLD];
	}

	public float NormalizeYourBalls(int iLevelIndex, int iScore) {
		// Ball version: extra balls over gold divided by the scale length, with no division by 60.
		return ((iScore - LevelStatsManager.BallModeStats[iLevelIndex, LevelStatsManager.GOLD])/medalScale.fScaleLength);
	}

	// Update chip head position
	private void SetChipHeadPos(bool bTimedMode) {
		// Timed mode
		if (bTimedMode == true) {
			// Show that did not make bronze time
			if (fBestTime(iLevelIndex) > fBronzeTime(iLevelIndex)) {			
				// A larger time is worse, so a best time above bronze puts the head at the below
				// marker.
				gChipHead.transform.position = new Vector3(gChipHead.transform.position.x,
				                                          gBelowScalePos.transform.position.y,
				                                          gChipHead.transform.position.z);
			}
			// Show that made bronze time but below gold
			else if (fBestTime(iLevelIndex) <= fBronzeTime(iLevelIndex) && fBestTime(iLevelIndex) > fGoldTime(iLevelIndex)) {
				// Between bronze and gold, the head drops from the top by the normalized value
				// times the scale height. The 0.5 example with a height of 4 puts it 2 units below
				// the top.
				fNormYourStats = NormalizeYourTime(iLevelIndex, fBestTime(iLevelIndex));
				gChipHead.transform.position = new Vector3(gChipHead.transform.position.x,
				                                          gTopScalePos.transform.position.y - fNormYourStats*fNormScaleLength,
				                                          gChipHead.transform.position.z);
			}
			// Show that made gold time
			else {
				// At or under the gold time, the head sits at the top marker.
				gChipHead.transform.position = new Vector3(gChipHead.transform.position.x,
				                                           gTopScalePos.transform.position.y,
				                                           gChipHead.transform.position.z);
			}
		}
		// Coins + balls mode
		else if (bTimedMode == false) {
			// Show that did not make bronze time
			if (iBestBalls(iLevelIndex) > iBronzeBalls(iLevelIndex)) {			
				gChipHead.transform.position = new Vector3(gChipHead.transform.position.x,
				                                          gBelowScalePos.transform.position.y,
				                                          gChipHead.transform.position.z);
			}
			// Show that made bronze time but below gold
			else if (iBestBalls(iLevelIndex) <= iBronzeBalls(iLevelIndex) && iBestBalls(iLevelIndex) > iGoldBalls(iLevelIndex)) {
				// Ball mode measures down from the MedalScale's gMax by its fNormScaleLength,
				// instead of this script's top marker and height. The below and top cases still
				// use this script's markers.
				fNormYourStats = NormalizeYourBalls(iLevelIndex, iBestBalls(iLevelIndex));
				gChipHead.transform.position = new Vector3(gChipHead.transform.position.x,
				                                          medalScale.gMax.transform.position.y - fNormYourStats*medalScale.fNormScaleLength,
				                                          gChipHead.transform.position.z);
			}
			// Show that made gold time
			else {
				gChipHead.transform.position = new Vector3(gChipHead.transform.position.x,
				                                           gTopScalePos.transform.position.y,
				                                           gChipHead.transform.position.z);
			}
		}
	}
}
