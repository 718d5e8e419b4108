/*
 * Draws two vertical medal scales, one for time and one for balls, beside the mode panel while
 * level mode selection is active, and hides them otherwise. On each active frame, Update reads the
 * gold, silver and bronze requirements for the current level from LevelStatsManager. It normalises
 * each requirement against the gold-to-bronze span. It then places each medal at gMax's height
 * minus that normalised value times the gMax-to-gMin distance. Gold lands at gMax, bronze at gMin,
 * and silver falls between them in proportion.
 */
using UnityEngine;

public class MedalScaleArchive : MonoBehaviour {
	
	public GameObject gChip;
	/// <summary>
	/// Found on gChip in Start; its bModeSelection flag and iCurrentLevel drive every frame.
	/// </summary>
	private LevelSelect levelSelect;
	/// <summary>
	/// Zero-based row into LevelStatsManager's tables, taken as LevelSelect's one-based
	/// iCurrentLevel minus one.
	/// </summary>
	private int iLevelIndex;
	
	public GameObject gTimeScale;
	public GameObject gBallsScale;
	
	public GameObject gMax;
	public GameObject gMin;
	/// <summary>
	/// Vertical world distance from gMin up to gMax, recomputed each active frame; a normalised
	/// value of 1 covers all of it.
	/// </summary>
	public float fNormScaleLength;
	
	public GameObject gGoldMedalTime;
	public GameObject gGoldArrowTime;
	
	public GameObject gSilverMedalTime;
	public GameObject gSilverArrowTime;
	
	public GameObject gBronzeMedalTime;
	public GameObject gBronzeArrowTime;
	
	public GameObject gGoldMedalBalls;
	public GameObject gGoldArrowBalls;
	
	public GameObject gSilverMedalBalls;
	public GameObject gSilverArrowBalls;
	
	public GameObject gBronzeMedalBalls;
	public GameObject gBronzeArrowBalls;
	
	public GameObject gModePanelPos;
	
	[System.NonSerialized]
	public float fGoldTime;
	[System.NonSerialized]
	public float fSilverTime;
	[System.NonSerialized]
	public float fBronzeTime;
	public float fTimeScaleLength;
	
	[System.NonSerialized]
	public float fGoldTimeNorm;
	[System.NonSerialized]
	public float fSilverTimeNorm;
	[System.NonSerialized]
	public float fBronzeTimeNorm;
	
	[System.NonSerialized]
	public int iGoldBalls;
	[System.NonSerialized]
	public int iSilverBalls;
	[System.NonSerialized]
	public int iBronzeBalls;
	public float fBallsScaleLength;
	
	[System.NonSerialized]
	public float fGoldBallsNorm;
	[System.NonSerialized]
	public float fSilverBallsNorm;
	[System.NonSerialized]
	public float fBronzeBallsNorm;
	
	void Start () {
		levelSelect = (LevelSelect)gChip.gameObject.GetComponent("LevelSelect");
	}
	
	void Update () {
		// Keeps this object 1.5 units left of the mode panel anchor on x while leaving y and z as
		// placed, so it follows whenever ModePanelPos moves the anchor.
		transform.position = new Vector3(gModePanelPos.transform.position.x - 1.5f, transform.position.y, transform.position.z);
		
		if(levelSelect.bModeSelection) {
			iLevelIndex = levelSelect.iCurrentLevel - 1;
		
			GetLevelStats();
			NormalizeLevelStats();
			
			fNormScaleLength = gMax.transform.position.y - gMin.transform.position.y;
			
			// Requirement spans used as divisors by NormalizeTimeStat and NormalizeBallsStat; for
			// gold 60, silver 90 and bronze 120 the time span is 60.
			fTimeScaleLength = fBronzeTime - fGoldTime;
			fBallsScaleLength = iBronzeBalls - iGoldBalls;
			
			SetTimeMedalPositions();
			SetBallMedalPositions();
			
			// Renderers are set on every frame rather than once, so the whole set follows
			// bModeSelection as soon as it changes.
			gTimeScale.renderer.enabled = true;
			gBallsScale.renderer.enabled = true;
			
			gGoldMedalTime.renderer.enabled = true;
			gGoldArrowTime.renderer.enabled = true;
			gSilverMedalTime.renderer.enabled = true;
			gSilverArrowTime.renderer.enabled = true;
			gBronzeMedalTime.renderer.enabled = true;
			gBronzeArrowTime.renderer.enabled = true;
			
			gGoldMedalBalls.renderer.enabled = true;
			gGoldArrowBalls.renderer.enabled = true;
			gSilverMedalBalls.renderer.enabled = true;
			gSilverArrowBalls.renderer.enabled = true;
			gBronzeMedalBalls.renderer.enabled = true;
			gBronzeArrowBalls.renderer.enabled = true;
		} else {
			gTimeScale.renderer.enabled = false;
			gBallsScale.renderer.enabled = false;
			
			gGoldMedalTime.renderer.enabled = false;
			gGoldArrowTime.renderer.enabled = false;
			gSilverMedalTime.renderer.enabled = false;
			gSilverArrowTime.renderer.enabled = false;
			gBronzeMedalTime.renderer.enabled = false;
			gBronzeArrowTime.renderer.enabled = false;
			
			gGoldMedalBalls.renderer.enabled = false;
			gGoldArrowBalls.renderer.enabled = false;
			gSilverMedalBalls.renderer.enabled = false;
			gSilverArrowBalls.renderer.enabled = false;
			gBronzeMedalBalls.renderer.enabled = false;
			gBronzeArrowBalls.renderer.enabled = false;
		}
	}
	
	/// <summary>
	/// Each medal keeps its x and z; y is gMax.y minus the normalised value times fNormScaleLength,
	/// so a norm of 0.5 with gMax at 4 and gMin at 2 puts the medal at y 3.
	/// </summary>
	void SetTimeMedalPositions() {
		gGoldMedalTime.transform.position = new Vector3(gGoldMedalTime.transform.position.x, gMax.transform.position.y - fGoldTimeNorm*fNormScaleLength, gGoldMedalTime.transform.position.z);
			
		gSilverMedalTime.transform.position = new Vector3(gSilverMedalTime.transform.position.x, gMax.transform.position.y - fSilverTimeNorm*fNormScaleLength, gSilverMedalTime.transform.position.z);
		
		gBronzeMedalTime.transform.position = new Vector3(gBronzeMedalTime.transform.position.x, gMax.transform.position.y - fBronzeTimeNorm*fNormScaleLength, gBronzeMedalTime.transform.position.z);
	}
	
	void SetBallMedalPositions() {
		gGoldMedalBalls.transform.position = new Vector3(gGoldMedalBalls.transform.position.x, gMax.transform.position.y - fGoldBallsNorm*fNormScaleLength, gGoldMedalBalls.transform.position.z);
			
		gSilverMedalBalls.transform.position = new Vector3(gSilverMedalBalls.transform.position.x, gMax.transform.position.y - fSilverBallsNorm*fNormScaleLength, gSilverMedalBalls.transform.position.z);
		
		gBronzeMedalBalls.transform.position = new Vector3(gBronzeMedalBalls.transform.position.x, gMax.transform.position.y - fBronzeBallsNorm*fNormScaleLength, gBronzeMedalBalls.transform.position.z);
	}
	
	void GetLevelStats() {
		// Both tables are indexed by level row and by LevelStatsManager's GOLD, SILVER and BRONZE
		// column constants.
		fGoldTime = LevelStatsManager.TimeModeStats[iLevelIndex,LevelStatsManager.GOLD];
		fSilverTime = LevelStatsManager.TimeModeStats[iLevelIndex,LevelStatsManager.SILVER];
		fBronzeTime = LevelStatsManager.TimeModeStats[iLevelIndex,LevelStatsManager.BRONZE];
		
		iGoldBalls = LevelStatsManager.BallModeStats[iLevelIndex,LevelStatsManager.GOLD];
		iSilverBalls = LevelStatsManager.BallModeStats[iLevelIndex,LevelStatsManager.SILVER];
		iBronzeBalls = LevelStatsManager.BallModeStats[iLevelIndex,LevelStatsManager.BRONZE];
	}
	
	void NormalizeLevelStats() {
		fGoldTimeNorm = NormalizeTimeStat(fGoldTime);
		fSilverTimeNorm = NormalizeTimeStat(fSilverTime);
		fBronzeTimeNorm = NormalizeTimeStat(fBronzeTime);
		
		fGoldBallsNorm = NormalizeBallsStat(iGoldBalls);
		fSilverBallsNorm = NormalizeBallsStat(iSilverBalls);
		fBronzeBallsNorm = NormalizeBallsStat(iBronzeBalls);
		
	}
	
	/// <summary>
	/// Maps a time requirement to 0 at gold and 1 at bronze by subtracting fGoldTime and dividing
	/// by fTimeScaleLength; silver 90 with gold 60 and span 60 gives 0.5.
	/// </summary>
	float NormalizeTimeStat(float fScoreReq) {
		return (fScoreReq - fGoldTime) / fTimeScaleLength;
	}
	
	/// <summary>
	/// Same mapping for ball counts, relative to iGoldBalls over fBallsScaleLength; the int
	/// argument is widened to float, so this is not integer division.
	/// </summary>
	float NormalizeBallsStat(float fScoreReq) {
		return (fScoreReq - iGoldBalls) / fBallsScaleLength;
	}
	
}
