/*
 * Places three medal markers on one vertical scale for the level picked in mode selection, showing
 * time or ball requirements according to ModeSelect.bTimedMode. Visibility follows
 * ModeSelect.bShowObjects every frame. Gold is pinned to gMax and bronze to gMin. Silver sits
 * between them in proportion to where its requirement falls in the gold-to-bronze span. Each
 * marker's stat label gets a material picked from the requirement value, and stopping point 9 is
 * skipped entirely.
 */
using UnityEngine;

public class MedalScale : MonoBehaviour {
	
	public GameObject gChip;
	private LevelSelect levelSelect;
	private int iLevelIndex;
	
	public GameObject gMax;
	public GameObject gMin;
	public float fNormScaleLength;
	
	public GameObject gGoldMedal;
	public GameObject gGoldArrow;
	public GameObject gGoldStat;
	
	public GameObject gSilverMedal;
	public GameObject gSilverArrow;
	public GameObject gSilverStat;
	
	public GameObject gBronzeMedal;
	public GameObject gBronzeArrow;
	public GameObject gBronzeStat;
	
	[System.NonSerialized]
	public float fGoldStat;
	[System.NonSerialized]
	public float fSilverStat;
	[System.NonSerialized]
	public float fBronzeStat;
	/// <summary>
	/// Bronze requirement minus gold requirement, the divisor used by NormalizeStat.
	/// </summary>
	public float fScaleLength;
	
	[System.NonSerialized]
	public float fGoldStatNorm;
	[System.NonSerialized]
	public float fSilverStatNorm;
	[System.NonSerialized]
	public float fBronzeStatNorm;
	
	/// <summary>
	/// Counts Update calls; positions and labels are only set from the tenth call on.
	/// </summary>
	private int iFrame;
	public Material[] mTimeStats = new Material[20];
	public Material[] mBallStats = new Material[12];
	
	void Start () {
		
		// Falls back to the object tagged LevelSelect when no chip was assigned in the inspector.
		if(gChip == null)
		{
			gChip = GameObject.FindWithTag("LevelSelect");
		}
		
		levelSelect = (LevelSelect)gChip.gameObject.GetComponent("LevelSelect");
		ShowMedals(ModeSelect.bShowObjects);
	}
	
	void Update () {
		iFrame ++;
		if(levelSelect.iCurrentStoppingPoint != 9) {
			ShowMedals(ModeSelect.bShowObjects);
			if(levelSelect.bModeSelection) {
				// Takes LevelSelect's own iLevelIndex directly rather than deriving it from
				// iCurrentLevel.
				iLevelIndex = levelSelect.iLevelIndex;
				GetLevelStats(ModeSelect.bTimedMode);
				
				
				if(iFrame >= 10) {
					// The span must be set before NormalizeLevelStats runs, since NormalizeStat
					// divides by it.
					fScaleLength = fBronzeStat - fGoldStat;
					fNormScaleLength = gMax.transform.position.y - gMin.transform.position.y;
					NormalizeLevelStats();
					
					SetMedalPositions();
					SetStatMaterials(ModeSelect.bTimedMode);
				}
				
			}
		}
	}
	
	void GetLevelStats(bool bTimedMode) {
		if(bTimedMode) {
			// Time requirements are divided by 60 before use, so a stored 180 becomes 3;
			// SetStatMaterials indexes by this scaled value.
			fGoldStat = LevelStatsManager.TimeModeStats[iLevelIndex,LevelStatsManager.GOLD]/60f;
			fSilverStat = LevelStatsManager.TimeModeStats[iLevelIndex,LevelStatsManager.SILVER]/60f;
			fBronzeStat = LevelStatsManager.TimeModeStats[iLevelIndex,LevelStatsManager.BRONZE]/60f;
		}else if (!bTimedMode) {
			fGoldStat = LevelStatsManager.BallModeStats[iLevelIndex,LevelStatsManager.GOLD];
			fSilverStat = LevelStatsManager.BallModeStats[iLevelIndex,LevelStatsManager.SILVER];
			fBronzeStat = LevelStatsManager.BallModeStats[iLevelIndex,LevelStatsManager.BRONZE];
		}
	}
	
	void NormalizeLevelStats() {
		fGoldStatNorm = NormalizeStat(fGoldStat);
		fSilverStatNorm = NormalizeStat(fSilverStat);
		fBronzeStatNorm = NormalizeStat(fBronzeStat);
		
	}
	
	void SetMedalPositions() {
		gGoldMedal.transform.position = new Vector3(gGoldMedal.transform.position.x, gMax.transform.position.y, gGoldMedal.transform.position.z);
		// Example: gold 2, silver 3, bronze 4 gives a span of 2 and a silver norm of 0.5, so the
		// silver marker sits halfway between gMax and gMin.
		gSilverMedal.transform.position = new Vector3(gSilverMedal.transform.position.x, gMax.transform.position.y - fSilverStatNorm*fNormScaleLength, gSilverMedal.transform.position.z);
		gBronzeMedal.transform.position = new Vector3(gBronzeMedal.transform.position.x, gMin.transform.position.y, gBronzeMedal.transform.position.z);
	}
	
	void ShowMedals(bool bShowObjects) {
		gGoldMedal.renderer.enabled = bShowObjects;
		gGoldArrow.renderer.enabled = bShowObjects;
		gGoldStat.renderer.enabled = bShowObjects;
		gSilverMedal.renderer.enabled = bShowObjects;
		gSilverArrow.renderer.enabled = bShowObjects;
		gSilverStat.renderer.enabled = bShowObjects;
		gBronzeMedal.renderer.enabled = bShowObjects;
		gBronzeArrow.renderer.enabled = bShowObjects;
		gBronzeStat.renderer.enabled = bShowObjects;
	}
	
	float NormalizeStat(float fScoreReq) {
		return (fScoreReq - fGoldStat) / fScaleLength;
	}
	
	void SetStatMaterials(bool bTimedMode) {
		if(bTimedMode) {
			// Time labels index by the scaled value minus one, so 3 selects mTimeStats[2]; the
			// cast truncates, so 2.5 selects index 1.
			gGoldStat.renderer.material = mTimeStats[(int)fGoldStat - 1];
			gSilverStat.renderer.material = mTimeStats[(int)fSilverStat - 1];
			gBronzeStat.renderer.material = mTimeStats[(int)fBronzeStat - 1];
		} else if (!bTimedMode) {
			// Ball labels step in units of 25: 75 balls gives 75/25 - 1 = 2, selecting
			// mBallStats[2].
			gGoldStat.renderer.material = mBallStats[(int)(fGoldStat / 25f - 1)];
			gSilverStat.renderer.material = mBallStats[(int)(fSilverStat / 25f - 1)];
			gBronzeStat.renderer.material = mBallStats[(int)(fBronzeStat / 25f - 1)];
		}
	}
	
}
