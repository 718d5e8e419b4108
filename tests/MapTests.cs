// Scene 1, the level-select map and its mode panel, and the archived mode panel scripts with
// ChipMenu. The map is reached as the main menu's Play reaches it: the boot scene, one frame, then
// scene 1 (Boot and Enter below).
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each test restores the scripts' statics and the boot scene, writes into GameManager the progress
/// a player would already have, and then enters the map. The chosen stop and what the map draws all
/// follow from those values. Frame counts after each typed key are long enough for Chip's walk, the
/// rafts or the wipes to finish before the asserts run.
/// </summary>
public class MapTests
{
	// the boot managers, started; a test sets what earlier play left, then enters the map
	static void Boot()
	{
		// Every static field of the scripts' assembly that is not const or readonly is set back to
		// its first value, and arrays are copied. Without this, progress set by one test would
		// still be there in the next.
		Play.Fresh();
		Engine.LoadNow(0);
		// The boot scene's managers get one frame, so they have started before a test writes its
		// GameManager values.
		Play.Frames(1);
	}

	/// <summary>
	/// iFrames is how long the map runs before the test looks at it. The tests use 1 or 2 frames to
	/// see the entry state, and 50 or 130 to let the map or the end-screen wipe settle first.
	/// </summary>
	static LevelSelect Enter(int iFrames)
	{
		Engine.LoadNow(1);
		Play.Frames(iFrames);
		// The component is looked up by its name and cast. A scene whose tagged Chip has no
		// LevelSelect would give null here rather than a map.
		return (LevelSelect)GameObject.FindWithTag("LevelSelect").GetComponent("LevelSelect");
	}


	[Fact]
	public void MapWalksChipAlongItsLinksAndBackToTheMainMenu()
	{
		Boot();
		LevelSelect chip = Enter(50);
		// With fresh statics Chip starts at stop 0, on level 0 at x -7. The precision argument
		// rounds both sides to one decimal place before comparing.
		Assert.Equal(0, chip.iCurrentStoppingPoint);
		Assert.Equal(-7f, chip.transform.position.x, 1);
		Assert.False(Shows("EndScreen"));

		// level 1 is locked until level 0 is complete; L marks it
		Play.Type("tap D", "frames 40");
		// Level 1 is still locked, so 40 frames after D Chip is still at stop 0.
		Assert.Equal(0, chip.iCurrentStoppingPoint);
		Play.Type("tap L", "frames 1");
		Assert.Equal("LevelComplete", Material("Level0"));
		Assert.True(Shows("Path0"));
		// Once level 0 is complete, the spotlight moves on to level 1, the next level to play.
		Assert.Equal(new Vector3(-5, -1.25f, -0.5f), At("Spotlight"));
		Play.Type("tap D", "frames 40");
		Assert.Equal(1, chip.iCurrentStoppingPoint);
		Play.Type("tap L", "frames 1");
		// L on stop 1 also stores that level under the BlokheadLastLevel player preference.
		Assert.Equal(1, PlayerPrefs.GetInt("BlokheadLastLevel"));
		Play.Type("tap A", "frames 40");
		Assert.Equal(0, chip.iCurrentStoppingPoint);

		string sOut = Play.Type("tap B", "frames 45");
		Assert.Contains("sound FrontEndClick", sOut);
		// Forty-five frames after B the back wipe has crossed the screen, but scene 1 is still
		// loaded. Ten frames more bring in scene 12, the main menu.
		Assert.True(At("BackWipe").x > 10);
		Assert.Equal(1, Application.loadedLevel);
		Play.Frames(10);
		Assert.Equal(12, Application.loadedLevel);
	}

	[Fact]
	public void RaftsCarryChipBetweenTheirDestinationsAndTheBendIsPassed()
	{
		Boot();
		GameManager.iHighestLevelCompleted = 5;
		GameManager.iLastLevelPlayed = 2;
		LevelSelect chip = Enter(2);
		// Chip enters on stop 2, the stop of iLastLevelPlayed 2.
		Assert.Equal(2, chip.iCurrentStoppingPoint);

		// onto the raft, which takes him over; left on the far side takes the raft back first
		Play.Type("tap D", "frames 120");
		// Stop 3 is the raft's far side: D carries him there on the raft, so both end near x 1.5.
		Assert.Equal(3, chip.iCurrentStoppingPoint);
		Assert.InRange(At("Raft").x, 1.4f, 1.6f);
		Assert.InRange(chip.transform.position.x, 1.3f, 1.7f);
		// Going left, the raft first returns to him and then takes him back, so this move needs
		// 150 frames rather than 120.
		Play.Type("tap A", "frames 150");
		Assert.Equal(2, chip.iCurrentStoppingPoint);
		Assert.InRange(At("Raft").x, -1.6f, -1.4f);
		Play.Type("tap D", "frames 120", "tap D", "frames 40");
		Assert.Equal(4, chip.iCurrentStoppingPoint);

		// the bend does not stop him; the second raft goes up
		Play.Type("tap D", "frames 80");
		// The bend at stop 5 is not a stopping place: a single D runs on from stop 4 to stop 6.
		Assert.Equal(6, chip.iCurrentStoppingPoint);
		Play.Type("tap W", "frames 120", "tap W", "frames 40");
		Assert.Equal(8, chip.iCurrentStoppingPoint);
		// Two W presses take Chip up on the second raft, which ends near y 3, and then on to stop
		// 8.
		Assert.InRange(At("Raft2").y, 2.9f, 3.1f);
	}

	[Fact]
	public void LockedStopsKeepChipWhereHeStands()
	{
		Boot();
		GameManager.iHighestLevelCompleted = 2;
		GameManager.iLastLevelPlayed = 3;
		LevelSelect chip = Enter(2);
		// Stops are not level numbers: iLastLevelPlayed 3 places Chip on stop 4, because the
		// raft's far side takes stop 3.
		Assert.Equal(4, chip.iCurrentStoppingPoint);
		// level 3 not complete: neither the bonus rock nor the bend onward
		Play.Type("tap W", "frames 40", "tap D", "frames 40");
		Assert.Equal(4, chip.iCurrentStoppingPoint);
		Assert.Equal(3f, chip.transform.position.x, 1);
		// L marks level 3 complete. Holding the Vertical axis for 40 frames then reaches the bonus
		// rock at stop 9, which W could not reach before.
		Play.Type("tap L", "frames 1", "axis Vertical 1", "frames 40", "axis Vertical 0");
		Assert.Equal(9, chip.iCurrentStoppingPoint);
		// L on a stop that is no level does nothing
		Play.Type("tap L", "frames 1");
		// Stop 9 is no level, so L there leaves iHighestLevelCompleted at 3.
		Assert.Equal(3, GameManager.iHighestLevelCompleted);
	}

	[Fact]
	public void BackFromALevelTheEndScreenWipesAndTheNewModeSignShows()
	{
		Boot();
		GameManager.bEndScreenWipe = true;
		GameManager.iMode = 1;
		GameManager.iLastLevelPlayed = GameManager.iLastLevelCompleted = GameManager.iHighestLevelCompleted = 1;
		GameManager.bTimedModeCompleted[1] = true;
		LevelSelect chip = Enter(1);
		Assert.Equal(1, chip.iCurrentStoppingPoint);
		// On return from a level with the end-screen wipe set, Chip stands at level 1's stop at z
		// -1 and the map music starts.
		Assert.Equal(new Vector3(-5, -1, -1), chip.transform.position);
		Assert.Contains("sound LevelSelectMusic", Engine.Log);
		Assert.True(Shows("EndScreen"));
		Assert.True(Shows("NewModeSign"));
		// The new-mode sign carries the number of iLastLevelCompleted, here level 1.
		Assert.Equal("LevelSelect.mLevelNumber1", Material("NewModeLevelNumber"));
		Assert.Equal("LevelComplete", Material("Level1"));

		string sOut = Play.Type("frames 125");
		Assert.Contains("sound ChallengeUnlocked", sOut);
		Assert.Contains("sound ChallengeSwoosh", sOut);
		Assert.Contains("destroyed EndWipe", sOut);
		Assert.False(Shows("EndScreen"));
		// Once the wipe is done, its flag is cleared and bNewModeSignShown[1] is set.
		Assert.False(GameManager.bEndScreenWipe);
		Assert.True(GameManager.bNewModeSignShown[1]);

		// the sign walks to level 1's sign, shrinking, then goes
		Play.Frames(125);
		Assert.True(At("NewModeSign").y > 0.1f);
		// By frame 250 the sign has risen above y 0.1 and its parent has shrunk below scale 1. By
		// frame 310 it is hidden.
		Assert.True(Play.Find("NewModeSignParent").transform.localScale.x < 1f);
		Play.Frames(60);
		Assert.False(Shows("NewModeSign"));
	}

	[Fact]
	public void BackFromTheBonusChipStandsOnTheRockWithNoSign()
	{
		Boot();
		GameManager.bEndScreenWipe = true;
		GameManager.iMode = 3;
		GameManager.iLastLevelPlayed = GameManager.iLastLevelCompleted = 2;
		GameManager.iHighestLevelCompleted = 3;
		GameManager.bTimedModeCompleted[2] = true;
		LevelSelect chip = Enter(130);
		// In mode 3, the bonus, Chip returns to the rock at stop 9 and the first raft stands on
		// its far side near x 1.5.
		Assert.Equal(9, chip.iCurrentStoppingPoint);
		Assert.Equal(1.5f, At("Raft").x, 1);
		Assert.False(Shows("NewModeSign"));
		// bTimedModeCompleted[2] is set, yet no sign and no unlock sound come after the bonus
		// level.
		Assert.DoesNotContain("sound ChallengeUnlocked", Engine.Log);
		// the levels done so far, their paths (the crossing's dots too) and the spotlight on level 4
		Assert.Equal("LevelComplete", Material("Level3"));
		Assert.Equal("Level4", Material("Level4"));
		Assert.True(Shows("Path2Dot1"));
		// With iHighestLevelCompleted 3, the spotlight marks level 4 at x 5.
		Assert.Equal(5f, At("Spotlight").x);
	}

	[Fact]
	public void ModePanelOffersTimeModeAndStartsTheLevel()
	{
		Boot();
		LevelSelect chip = Enter(50);
		Play.Type("tap Jump", "frames 3");
		Assert.True(chip.bModeSelection);
		// Nothing is completed, so the panel offers only time mode: clipboard 0. D changes nothing
		// and no left arrow shows.
		Assert.Equal("ModeSelect.mClipboard0", Material("Clipboard"));
		Assert.False(Shows("MapSpaceBar"));
		Play.Type("tap D", "frames 2");
		Assert.Equal("ModeSelect.mClipboard0", Material("Clipboard"));
		Assert.False(Shows("LeftArrow"));

		Play.Type("tap B", "frames 3");
		// B closes the panel and shows the space-bar hint again, but stays in scene 1.
		Assert.False(chip.bModeSelection);
		Assert.False(Shows("Clipboard"));
		Assert.True(Shows("MapSpaceBar"));
		Assert.Equal(1, Application.loadedLevel);

		// The first Jump opens the panel and the second starts time mode. The wipe runs for 45
		// frames before scene 5 loads.
		Play.Type("tap Jump", "frames 2", "tap Jump", "frames 45");
		Assert.True(Shows("TransitionWipe"));
		Assert.Equal(1, Application.loadedLevel);
		Play.Frames(10);
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(1, GameManager.iMode);
	}

	[Fact]
	public void ATimeModeDoneOpensBallsModeWithItsScaleMedalAndScore()
	{
		Boot();
		GameManager.iHighestLevelCompleted = 0;
		GameManager.bTimedModeCompleted[0] = true;
		// A best time of 200 shows as the label 3:20.
		GameManager.SetBestTime(0, 200f, 3, 20);
		GameManager.sTimeMedalPerLevel[0] = "silver";
		GameManager.sBallMedalPerLevel[0] = "gold";
		GameManager.iCoinsCollectedPerLevel[0] = 3;
		Enter(50);
		string sOut = Play.Type("tap Jump", "frames 2");
		Assert.Contains("label 3:20", sOut);
		Assert.Contains("label 3 / 5", sOut);
		Assert.Equal("ModeSelect.mClipboard1", Material("Clipboard"));
		Assert.Equal("ModeSelect.mScoreStamp0", Material("ScoreStamp"));
		Assert.Equal("ModeSelect.mCoinsCollected1", Material("CoinsCollected"));
		Assert.True(Shows("RightArrow"));
		Assert.Equal("YourMedal.mMedals2", Material("Medal"));
		Assert.Equal("Signs.mTimeMedals1", Material("LevelSign0TimeMedal"));
		Assert.Equal("Signs.mCoins1", Material("LevelSign0Coin"));

		// gold at the top of the scale, bronze at its foot, silver 4/19 down; Chip's head 140/1140 down
		Assert.Equal(2f, At("GoldMedal").y, 3);
		Assert.Equal(-1f, At("BronzeMedal").y, 3);
		// The medals span the 3 units from y 2 down to y -1, so silver sits 3*4/19 below gold,
		// about y 1.368. The head spans 3.5 units: 2 - 3.5*140/1140, about y 1.570.
		Assert.Equal(2f - 3f * 4f / 19f, At("SilverMedal").y, 3);
		Assert.Equal("MedalScale.mTimeStats4", Material("SilverStat"));
		Assert.Equal(2f - 3.5f * 140f / 1140f, At("ChipHead").y, 3);

		Play.Type("tap D", "frames 2");
		// D moves to balls mode, which is open because time mode is done. It has no score stamp
		// and no right arrow.
		Assert.Equal("ModeSelect.mClipboard2", Material("Clipboard"));
		Assert.Equal("ModeSelect.mModePostIt1", Material("ModePostIt"));
		Assert.False(Shows("ScoreStamp"));
		Assert.True(Shows("LeftArrow"));
		Assert.False(Shows("RightArrow"));
		Assert.Equal("YourMedal.mMedals4", Material("Medal"));
		Assert.Equal("MedalScale.mBallStats2", Material("SilverStat"));
		// With no fewest-balls count set, Chip's head sits at -1.5, below the bronze medal.
		Assert.Equal(-1.5f, At("ChipHead").y, 3);
		// fewest balls on the bronze count: Chip's head at the bronze medal
		GameManager.iFewestBallsPerLevel[0] = 300;
		// One frame lets the panel read the new count of 300. That count puts the head level with
		// bronze at y -1.
		Play.Frames(1);
		Assert.Equal(-1f, At("ChipHead").y, 3);
		Play.Type("tap A", "frames 2");
		Assert.Equal("ModeSelect.mClipboard1", Material("Clipboard"));
		Assert.True(Shows("ScoreStamp"));

		// D returns to balls mode, and Jump starts scene 5 in mode 2.
		Play.Type("tap D", "frames 2", "tap Jump", "frames 55");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(2, GameManager.iMode);
	}

	[Fact]
	public void TheBonusRockStartsTheBonusLevel()
	{
		Boot();
		GameManager.iHighestLevelCompleted = 3;
		GameManager.iLastLevelPlayed = 3;
		Enter(2);
		// W from stop 4 reaches the bonus rock because level 3 is complete. The panel there shows
		// instructions and number 6, with no medals and no labels.
		Play.Type("tap W", "frames 40", "tap Jump", "frames 2");
		Assert.True(Shows("BonusLevelInstructions"));
		Assert.Equal("ModeSelect.mLevelNumber6", Material("LevelNumber"));
		Assert.False(Shows("Medal"));
		Assert.False(Shows("GoldMedal"));
		Assert.Empty(Engine.Labels);
		Play.Type("tap Jump", "frames 55");
		// The bonus level loads scene 11 in mode 3.
		Assert.Equal(11, Application.loadedLevel);
		Assert.Equal(3, GameManager.iMode);
	}

	// no scene holds these; just their objects, around a LevelSelect that stays as set
	[Fact]
	public void ArchivedModePanelAndChipMenuDoWhatTheySay()
	{
		Boot();
		Scenes.Make("TransitionWipe", "transitionWipe", 0, 0).AddComponent<TransitionWipe>();
		GameObject gChip = Scenes.Make("Chip", "LevelSelect", 0, 0);
		LevelSelect levelSelect = gChip.AddComponent<LevelSelect>();
		// The LevelSelect is disabled, so its own Update leaves iCurrentStoppingPoint and
		// bModeSelection as set here. The archived scripts read them as they stand.
		levelSelect.enabled = false;
		levelSelect.gLevel = new[] { Scenes.Make("Level0", null, 0, 0).AddComponent<Level>(), Scenes.Make("Level1", null, 2, 0).AddComponent<Level>() };
		levelSelect.gStoppingPoint = new StoppingPoint[] { levelSelect.gLevel[0], levelSelect.gLevel[1] };
		levelSelect.iCurrentStoppingPoint = 1;
		levelSelect.bModeSelection = true;
		GameManager.iLastLevelCompleted = 1;
		GameManager.sTimeMedalPerLevel[1] = "bronze";
		GameManager.sBallMedalPerLevel[1] = "none";

		GameObject gPanelSpot = Scenes.Make("PanelSpot", null, 0, 0, 0, false);
		ModeSelectArchive modeSelect = Scenes.Put<ModeSelectArchive>(Scenes.Make("ModeSelectArchive", null, 0, 0));
		modeSelect.gChip = gChip;
		modeSelect.gModePanelPos = gPanelSpot;
		modeSelect.gModeHighlightLocation = new[] { Scenes.Make("TimeSpot", null, 0, 1, 0, false), Scenes.Make("BallsSpot", null, 2, 1, 0, false) };
		ModePanelPos panelPos = Scenes.Put<ModePanelPos>(Scenes.Make("ModePanelPos", null, 0, 0, 0, false));
		panelPos.gChip = gChip;
		panelPos.gModePanelPos = gPanelSpot;
		panelPos.gRightPos.transform.position = new Vector3(4, 0, 0);
		MedalScaleArchive scale = Scenes.Put<MedalScaleArchive>(Scenes.Make("MedalScaleArchive", null, 0, 0));
		scale.gChip = gChip;
		scale.gModePanelPos = gPanelSpot;
		scale.gMax.transform.position = new Vector3(0, 2, 0);
		YourMedalArchive yourMedal = Scenes.Put<YourMedalArchive>(Scenes.Make("YourMedalArchive", null, 0, 0));
		yourMedal.gChip = gChip;
		GameObject gChipMenu = Scenes.Make("ChipMenu", null, 1, 1);
		Scenes.Put<ChipMenu>(gChipMenu);
		// These statics give ChipMenu a restart to act on: it should move to the checkpoint, take
		// its facing from bLookingLeft and reset the ball count.
		ChipMenu.bLookingLeft = true;
		GameManager.bRestartLevel = true;
		CheckPoint.vCheckPoint = new Vector3(7, 3, 0);
		ChipBallLaunch.iBallsUsed = 9;

		Play.Type("tap D", "frames 12");
		Assert.Equal(2, levelSelect.iCurrentLevel);
		// D moved the mode highlight to the second spot, the balls mode, at (2, 1, 0).
		Assert.Equal(new Vector3(2, 1, 0), modeSelect.gModeHighlightPanel.transform.position);
		Assert.True(modeSelect.gModeSelectPanel.renderer.enabled);
		Assert.Equal(new Vector3(4, 0, 0), modeSelect.transform.position);
		Assert.Equal(2.5f, scale.transform.position.x);
		// The ball scale spans 2 units from its top at y 2, so silver sits 2*50/275 lower, about y
		// 1.636.
		Assert.Equal(2f - 2f * 50f / 275f, scale.gSilverMedalBalls.transform.position.y, 3);
		Assert.Equal("YourMedalArchive.mTimeMedals2", yourMedal.gTimeMedal.renderer.material.name);
		Assert.Equal("YourMedalArchive.mBallMedals3", yourMedal.gBallsMedal.renderer.material.name);
		Assert.Equal(new Vector3(7, 3, 0), gChipMenu.transform.position);
		// vStart holds ChipMenu's own position, (1, 1, 0), while the object itself has moved to
		// the checkpoint.
		Assert.Equal(new Vector3(1, 1, 0), ChipMenu.vStart);
		Assert.Equal(-1, ChipMenu.iLookingLeft);
		Assert.False(GameManager.bRestartLevel);
		Assert.Equal(0, ChipBallLaunch.iBallsUsed);

		Play.Type("tap Jump", "frames 55");
		// Jump on the balls highlight starts balls mode, mode 2, in scene 6.
		Assert.Equal(2, GameManager.iMode);
		Assert.Equal(6, Application.loadedLevel);
	}
}
