// A level's start signs and clock (StartLevelSigns, ModeBox), the wipes between scenes
// (TransitionWipe, ExplosionWipe) and GameManager's medal and best-time rules, on just the objects
// they need.
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the start-sign countdown, the HUD mode box, the two scene wipes and GameManager's
/// best-time, fewest-ball and medal setters by stepping frames with Play.Frames. Results are read
/// back from static fields, the Engine.Log and Engine.Labels lists, and Application.loadedLevel.
/// Each test begins with Play.Fresh, directly or through Level, then sets the static fields the
/// component under test reads before any frames run.
/// </summary>
public class SignsClockAndWipesTests
{
	// the boot managers and a level manager that stays as set (its Start does not run)
	static LevelManager Level(int iLevelIndex)
	{
		Play.Fresh();
		Engine.LoadNow(0);
		LevelManager levelManager = Scenes.Make("LevelManager", "levelManager", 0, 0, 0, false).AddComponent<LevelManager>();
		levelManager.enabled = false;
		levelManager.iLevelIndex = iLevelIndex;
		return levelManager;
	}

	[Fact]
	public void StartSignsHoldPlayThenOpenItAndStartTheClock()
	{
		Level(0);
		GameObject gSigns = Scenes.Make("StartLevelSigns", "startLevelSigns", 0, 0);
		gSigns.AddComponent<StartLevelSigns>();
		Play.Frames(2);
		Assert.Contains("sound Countdown", Engine.Log);
		Assert.True(gSigns.renderer.enabled);
		Assert.False(StartLevelSigns.bShowHUDTime);

		// After 152 frames in all, the signs are hidden and the clock and music are on, and
		// fSignLoadTime is expected to sit near three seconds.
		Play.Frames(150);
		Assert.True(StartLevelSigns.bShowHUDTime);
		Assert.True(CameraScroll.bPlayMusic);
		Assert.False(gSigns.renderer.enabled);
		Assert.InRange(ModeBox.fSignLoadTime, 2.99f, 3.03f);
	}

	[Fact]
	public void StartSignsStayHiddenAndClosedOnTheMap()
	{
		// With index -1 the signs must turn off a bShowHUDTime left true, stay hidden and never
		// play the countdown.
		Level(-1);
		StartLevelSigns.bShowHUDTime = true;
		GameObject gSigns = Scenes.Make("StartLevelSigns", "startLevelSigns", 0, 0);
		gSigns.AddComponent<StartLevelSigns>();
		Play.Frames(200);
		Assert.False(StartLevelSigns.bShowHUDTime);
		Assert.False(gSigns.renderer.enabled);
		Assert.DoesNotContain("sound Countdown", Engine.Log);
	}

	[Fact]
	public void ModeBoxShowsTheTimeOrTheBallsAndFreezesAtTheGoal()
	{
		LevelManager levelManager = Level(0);
		Scenes.Make("ModeBox", null, 0, 0).AddComponent<ModeBox>();
		GameManager.iMode = 1;
		StartLevelSigns.bShowHUDTime = true;
		// A sign time of -64 makes the box show about 64 elapsed seconds, which it splits into 1
		// minute and 4 seconds and prints as 1:04 with the seconds padded to two digits.
		ModeBox.fSignLoadTime = -64f;
		Play.Frames(3);
		Assert.Equal(new[] { "TIME: ", "1:04" }, Engine.Labels);
		Assert.Equal(1, ModeBox.iFinalMinutes);
		Assert.Equal(4, ModeBox.iFinalSeconds);

		// Once the goal is reached the final time comes from fLevelTime instead: 125.5 gives 2
		// minutes and 5 seconds, the half second dropped, and no labels are drawn.
		levelManager.bGoalReached = true;
		levelManager.fLevelTime = 125.5f;
		Play.Frames(2);
		Assert.Equal(2, ModeBox.iFinalMinutes);
		Assert.Equal(5, ModeBox.iFinalSeconds);
		Assert.Empty(Engine.Labels);

		levelManager.bGoalReached = false;
		// Mode 2 swaps the clock for the ball count.
		GameManager.iMode = 2;
		ChipBallLaunch.iBallsUsed = 7;
		Play.Frames(1);
		Assert.Equal(new[] { "BALLS USED: ", "7" }, Engine.Labels);
	}

	[Theory]
	[InlineData(2, 7)]
	[InlineData(11, 11)]
	public void TransitionWipeStartsTheChosenLevel(int iLevel, int iScene)
	{
		Level(-1);
		TransitionWipe wipe = Scenes.Make("TransitionWipe", "transitionWipe", 0, 0).AddComponent<TransitionWipe>();
		Play.Frames(1);
		ModeSelect.iLevelToLoad = iLevel;
		wipe.StartTransition();
		Assert.True(wipe.isInTransition);
		// The load must not have happened after 46 frames but must have happened exactly once by
		// frame 56, with level 2 going to scene 7 and level 11 to scene 11.
		Play.Frames(45);
		Assert.DoesNotContain("load " + iScene, Engine.Log);
		Play.Frames(10);
		Assert.Single(Engine.Log.FindAll(s => s.StartsWith("load")));
		Assert.Equal(iScene, Application.loadedLevel);
	}

	[Fact]
	public void TransitionWipeReturnsToTheMapEndScreenAfterTheGoal()
	{
		LevelManager levelManager = Level(0);
		Scenes.Make("Chip", "chip", 0, 0);
		Scenes.Make("TransitionWipe", "transitionWipe", 0, 0).AddComponent<TransitionWipe>();
		Play.Frames(5);
		levelManager.bGoalReached = true;
		// Setting Goal.fGoalReachedTime to the current time makes the wait start here, so the
		// end-screen wipe fires between 145 and 165 frames and loads scene 1 once.
		TransitionWipe.i = 0;
		Goal.fGoalReachedTime = Time.time;
		Play.Frames(140);
		Assert.False(GameManager.bEndScreenWipe);
		Play.Frames(20);
		Assert.True(GameManager.bEndScreenWipe);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Single(Engine.Log.FindAll(s => s.StartsWith("load")));
	}

	[Theory]
	[InlineData(2, 2)]
	[InlineData(4, 0)]
	public void ExplosionWipeLoadsTheMenuChoiceButNotQuit(int iEvent, int iScene)
	{
		Play.Fresh();
		Scenes.Make("ExplosionWipe", null, 0, 0).AddComponent<ExplosionWipe>();
		MainMenu.iLoadEvent = iEvent;
		ExplosionWipe.bLoadScene = true;
		Play.Frames(60);
		Assert.False(ExplosionWipe.bLoadScene);
		Assert.Equal(iScene, Application.loadedLevel);
		// Event 2 loads scene 2, while event 4 loads nothing: loadedLevel stays 0 and no load 0
		// entry is logged, yet bLoadScene is still cleared.
		Assert.Equal(iScene != 0, Engine.Log.Contains("load " + iScene));
	}

	[Fact]
	public void BestTimesAndMedalsKeepTheBestRun()
	{
		Play.Fresh();
		// Seeding 9999.99 lets the first run win; 65.2 shows as 1:05, the slower 70 is ignored and
		// 59 replaces it.
		GameManager.fBestTimePerLevel[0] = 9999.99f;
		GameManager.SetBestTime(0, 65.2f, 1, 5);
		Assert.Equal("1:05", GameManager.sBestTimeToDisplay[0]);
		GameManager.SetBestTime(0, 70f, 1, 10);
		Assert.Equal("1:05", GameManager.sBestTimeToDisplay[0]);
		GameManager.SetBestTime(0, 59f, 0, 59);
		Assert.Equal("0:59", GameManager.sBestTimeToDisplay[0]);

		GameManager.sTimeMedalPerLevel[0] = "none";
		// Against limits of 60, 300 and 1200, 59 earns gold, exactly 300 still earns silver, and
		// 1300 earns nothing.
		GameManager.SetTimeMedal(0, 59f, 60f, 300f, 1200f);
		Assert.Equal("gold", GameManager.sTimeMedalPerLevel[0]);
		GameManager.fBestTimePerLevel[1] = 300f;
		GameManager.SetTimeMedal(1, 300f, 60f, 300f, 1200f);
		Assert.Equal("silver", GameManager.sTimeMedalPerLevel[1]);
		GameManager.fBestTimePerLevel[2] = 1300f;
		GameManager.sTimeMedalPerLevel[2] = "none";
		GameManager.SetTimeMedal(2, 1300f, 60f, 300f, 1200f);
		Assert.Equal("none", GameManager.sTimeMedalPerLevel[2]);

		// The fewer balls, 80, is kept over 90, and 80 lies above the 75 limit but within 300, so
		// it earns bronze.
		GameManager.iFewestBallsPerLevel[0] = 9999;
		GameManager.SetFewestBalls(0, 80);
		GameManager.SetFewestBalls(0, 90);
		Assert.Equal(80, GameManager.iFewestBallsPerLevel[0]);
		GameManager.SetBallMedal(0, 80, 25, 75, 300);
		Assert.Equal("bronze", GameManager.sBallMedalPerLevel[0]);
	}
}
