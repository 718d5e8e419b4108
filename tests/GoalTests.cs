// The end of a level: the goal and what it records, the pause menu, the bonus level
// and the achievement popups, typed through the host on the example's level scene (example/Level.cs:
// the floor's top at y 20, Chip from x 0, the goal's plunger at x 45; in the bonus the death block at
// x 44..46 and the rows of blocks at x -36..-12, y 29..38).
using UnityEngine;
using Xunit;
using static Play;

public class GoalTests
{
	/// <summary>
	/// counts lines reading exactly the event after their two-space indent, so a longer event
	/// starting with the same words does not count
	/// </summary>
	static int Count(string sOut, string sEvent) { return sOut.Split("\n  " + sEvent + "\n").Length - 1; }

	// the popup sign (a sound of the boot scene has its name too)
	static Renderer Popup
	{
		get
		{
			foreach (GameObject go in Engine.Objects)
				if (go.GetComponent<AchievementUnblocked>() != null) return go.renderer;
			return null;
		}
	}

	// a new game straight into a level, its start signs done, as the map's mode panel would start it
	static LevelManager Level(int iMode, int iScene = 5)
	{
		// scene 5 is level 0; the scene minus 5 is the level's index, up to 10 for the sixth
		LevelManager levelManager = Play.Level(iMode, iScene);
		Open();
		return levelManager;
	}

	// the clock set to read the given time on the goal's frame, and Chip put in the goal
	static void Finish(float fSeconds)
	{
		// the clock counts from fSignLoadTime, so setting it fSeconds back makes it read fSeconds
		// 0.04 s from now, on the goal's frame; at 10 s, Finish(100) sets it to -89.96
		ModeBox.fSignLoadTime = Time.timeSinceLevelLoad + 0.04f - fSeconds;
		Play.Frames(1);
		// x 45 is the goal's plunger
		tChip.position = new Vector3(45, STAND, 0);
		Play.Frames(3);
	}

	// the same level once more, as Jump on the map's panel would start it
	static void Again(int iScene = 5)
	{
		Engine.LoadNow(iScene);
		// 152 frames for the start signs, as in the first goal test
		Play.Frames(152);
	}

	[Fact]
	public void ChipInTheGoalPressesThePlungerRecordsTheRunAndWipesToTheMapsEndScreen()
	{
		Play.Boot();
		// 80 frames past the menu's opening, Jump to Play, 220 frames to the map, then Jump twice
		// for the level (scene 5)
		Play.Type("frames 80", "tap Jump", "frames 220", "tap Jump", "frames 5", "tap Jump", "frames 55");
		Assert.Equal(5, Application.loadedLevel);
		string sOut = Play.Type("frames 152", "hold D", "frames 200");
		Assert.DoesNotContain("GoalPlunger", sOut);
		// frame by frame, so the plunger is caught within 50 frames
		for (int i = 0; i < 50 && !sOut.Contains("GoalPlunger"); i++) sOut = Play.Type("frames 1");
		Assert.Contains("sound GoalPlunger", sOut);
		Assert.Equal(0, Play.Find("Goal").GetComponent<PackedSprite>().iAnimPlaying);
		Assert.False(Shows("ChipHead"));

		// play stops: Chip stays, the handle goes down, the explosion waits the 2 s stall
		float x = tChip.position.x;
		// 98 frames with no explosion and then 4 more bracket the 2 s stall
		sOut = Play.Type("frames 98");
		Assert.Equal(x, tChip.position.x, 2);
		Assert.Equal(22.5f, Play.Find("GoalHandle").transform.position.y, 2);
		Assert.DoesNotContain("GoalExplode", sOut);
		Assert.Contains("sound GoalExplode", Play.Type("frames 4"));

		// recorded: the time from the end of the signs, its "m:ss", the gold medal, completion, highest level
		LevelManager levelManager = GameObject.FindWithTag("levelManager").GetComponent<LevelManager>();
		// a range, since the walk's length sets the time; "0:04" drops the fraction
		Assert.InRange(levelManager.fLevelTime, 4f, 5f);
		Assert.Equal(levelManager.fLevelTime, GameManager.fBestTimePerLevel[0]);
		Assert.Equal("0:04", GameManager.sBestTimeToDisplay[0]);
		Assert.Equal("gold", GameManager.sTimeMedalPerLevel[0]);
		Assert.True(GameManager.bTimedModeCompleted[0]);
		Assert.False(GameManager.bBallsModeCompleted[0]);
		// indices start at 0, so 0 means the first level
		Assert.Equal(0, GameManager.iHighestLevelCompleted);
		Assert.True(GameManager.bGoldChip && GameManager.bChipOnYourShoulder);

		// the wipe back to the map's end screen: the level marked complete, the next one open
		sOut = Play.Type("release D", "frames 60");
		Assert.Contains("load 1", sOut);
		Assert.DoesNotContain("exception", sOut);
		Assert.True(Shows("EndScreen"));
		Assert.Equal("LevelComplete", Material("Level0"));
		Play.Type("frames 250", "tap D", "frames 40");
		Assert.Equal(1, Play.Find("Chip").GetComponent<LevelSelect>().iCurrentStoppingPoint);
	}

	[Fact]
	public void TimeModeKeepsTheBestTimeItsMinutesAndSecondsAndItsMedal()
	{
		// past bronze (20 min): recorded, no medal, no achievement
		Level(1);
		// 1300 s is 21 minutes (1260) plus 40
		Finish(1300);
		Assert.Equal(1300f, GameManager.fBestTimePerLevel[0], 1);
		Assert.Equal("21:40", GameManager.sBestTimeToDisplay[0]);
		Assert.Equal("none", GameManager.sTimeMedalPerLevel[0]);
		Assert.False(GameManager.bChipOnYourShoulder);

		// silver: Chip on Your Shoulder; a slower run keeps the better time
		Again();
		Finish(100);
		Assert.Equal("1:40", GameManager.sBestTimeToDisplay[0]);
		Assert.Equal("silver", GameManager.sTimeMedalPerLevel[0]);
		Assert.True(GameManager.bChipOnYourShoulder);
		Assert.False(GameManager.bGoldChip);
		Again();
		Finish(200);
		Assert.Equal(100f, GameManager.fBestTimePerLevel[0], 1);
		Assert.Equal("1:40", GameManager.sBestTimeToDisplay[0]);

		// a second GameManager in a scene goes, and the progress and coin total stay
		int iCoinsInGame = GameManager.iTotalCoinsInGame;
		// the copy made here goes; the statics holding the progress stay
		Scenes.Put<GameManager>(Scenes.Make("GameManager", null, 0, 0, 0, false));
		Play.Frames(1);
		Assert.Equal("1:40", GameManager.sBestTimeToDisplay[0]);
		Assert.Equal("silver", GameManager.sTimeMedalPerLevel[0]);
		Assert.Equal(iCoinsInGame, GameManager.iTotalCoinsInGame);

		// gold, on a whole second: the "m:ss" of the goal's frame, not the frame before
		Again();
		Finish(5);
		Assert.Equal("0:05", GameManager.sBestTimeToDisplay[0]);
		Assert.Equal("gold", GameManager.sTimeMedalPerLevel[0]);
		Assert.True(GameManager.bGoldChip);
		Assert.True(GameManager.bTimedModeCompleted[0]);
		Assert.False(GameManager.bBallsModeCompleted[0]);
		// 9999 is what a level never finished in balls mode holds
		Assert.Equal(9999, GameManager.iFewestBallsPerLevel[0]);
	}

	[Fact]
	public void BallsModeKeepsTheFewestBallsAndTheirMedal()
	{
		Level(2);
		Play.Type("tap J", "frames 2", "tap J", "frames 2");
		// two presses, one ball counted: the second, two frames later, launches none
		Assert.Equal(1, ChipBallLaunch.iBallsUsed);
		ChipBallLaunch.iBallsUsed = 30;
		Finish(100);
		Assert.Equal(30, GameManager.iFewestBallsPerLevel[0]);
		Assert.Equal("silver", GameManager.sBallMedalPerLevel[0]);
		Assert.True(GameManager.bBallsModeCompleted[0]);
		Assert.False(GameManager.bTimedModeCompleted[0]);
		// 9999.99 is the time a level never finished in time mode holds
		Assert.Equal(9999.99f, GameManager.fBestTimePerLevel[0]);
		// the balls medal does not count for Chip on Your Shoulder
		Assert.False(GameManager.bChipOnYourShoulder);

		// more balls keep the fewest; gold balls give Gold Chip alone
		Again();
		ChipBallLaunch.iBallsUsed = 40;
		Finish(100);
		Assert.Equal(30, GameManager.iFewestBallsPerLevel[0]);
		Again();
		ChipBallLaunch.iBallsUsed = 25;
		Finish(100);
		Assert.Equal("gold", GameManager.sBallMedalPerLevel[0]);
		Assert.True(GameManager.bGoldChip);
		Assert.False(GameManager.bChipOnYourShoulder);
	}

	[Fact]
	public void LevelAchievementsComeFromTheThirdAndSixthLevelsAndAllGolds()
	{
		Level(1, 6);
		// scene 6 is level 1: finishing it gives no achievement
		Finish(600);
		Assert.False(GameManager.bFeelingChipper);
		Assert.Equal(1, GameManager.iHighestLevelCompleted);
		// scene 7 is the third level (index 2)
		Again(7);
		Finish(600);
		Assert.True(GameManager.bFeelingChipper);
		Assert.False(GameManager.bChipOffTheOldBlok);

		// gold in time mode on the other five levels, then on the sixth: Blokarina of Time
		for (int i = 0; i < 5; i++) GameManager.sTimeMedalPerLevel[i] = "gold";
		Again(10);
		// scene 10 is the sixth level (index 5); finishing it at 600 s is enough for Chip Off the
		// Old Blok, but only 60 s is gold
		Finish(600);
		Assert.True(GameManager.bChipOffTheOldBlok);
		Assert.False(GameManager.bBlokarinaOfTime);
		Again(10);
		Finish(60);
		Assert.True(GameManager.bBlokarinaOfTime);
		Assert.False(GameManager.bBaller);
		Assert.Equal(5, GameManager.iHighestLevelCompleted);

		// all six gold in balls mode: Baller; an earlier level leaves the highest completed as it was
		for (int i = 1; i < 6; i++) GameManager.sBallMedalPerLevel[i] = "gold";
		// set by hand, since Again skips the map's mode panel
		GameManager.iMode = 2;
		Again();
		ChipBallLaunch.iBallsUsed = 1;
		Finish(600);
		Assert.True(GameManager.bBaller);
		Assert.Equal(5, GameManager.iHighestLevelCompleted);
		Assert.Equal(0, GameManager.iLastLevelCompleted);
	}

	[Fact]
	public void PauseStopsPlayAndItsMenuMovesResumesAndQuitsAfterConfirming()
	{
		Level(1);
		string sOut = Play.Type("tap P", "frames 1");
		Assert.Contains("sound PauseMenuStart", sOut);
		float fTime = Time.timeSinceLevelLoad;
		Play.Type("hold D", "frames 30", "release D");
		// paused, the level's clock stops and D held does not move Chip
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(fTime, Time.timeSinceLevelLoad);
		Assert.Equal(0f, tChip.position.x, 1);
		Assert.True(Shows("QuitText"));
		Assert.Equal("PauseMenu.mResumeMaterial1", Material("ResumeText"));

		// the VerticalMenu axis steps down and up, a step a quarter second
		Play.Type("axis VerticalMenu -1", "frames 13", "axis VerticalMenu 0");
		Assert.Equal("PauseMenu.mRestartMaterial1", Material("RestartText"));
		Assert.Equal("PauseMenu.mResumeMaterial0", Material("ResumeText"));
		// 26 frames make two steps up from Restart: to Resume, then round to Quit
		Play.Type("axis VerticalMenu 1", "frames 26", "axis VerticalMenu 0");
		Assert.Equal("PauseMenu.mQuitMaterial1", Material("QuitText"));

		// Jump on Quit asks; P cancels; Jump and Jump again go to the map
		Play.Type("tap Jump", "frames 2");
		Assert.True(Shows("PauseMenu.gQuitConfirm"));
		// P closes the confirmation with the Quit sound, yet play stays paused
		Assert.Contains("sound PauseMenuQuit", Play.Type("tap P", "frames 2"));
		Assert.False(Shows("PauseMenu.gQuitConfirm"));
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("load", Play.Type("tap Jump", "frames 2"));
		Assert.True(Shows("PauseMenu.gQuitConfirm"));
		sOut = Play.Type("tap Jump", "frames 1");
		Assert.Contains("load 1", sOut);
		// quitting restores the time scale before the map loads
		Assert.Equal(1f, Time.timeScale);
		Assert.False(StartLevelSigns.bShowHUDTime);
		Play.Frames(5);
		Assert.False(Shows("EndScreen"));
	}

	[Fact]
	public void PauseResumesOnJumpOrBAndRestartsTheLevelItIsIn()
	{
		Level(1);
		// no pause while the start signs show
		Engine.LoadNow(5);
		Assert.DoesNotContain("PauseMenuStart", Play.Type("tap P", "frames 2"));
		Play.Frames(150);

		// Jump on Resume, and B, resume play
		Play.Type("tap Start", "frames 2", "tap Jump", "frames 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shows("ResumeText"));
		Play.Type("tap P", "frames 2");
		Assert.Contains("sound PauseMenuQuit", Play.Type("tap Fire3", "frames 1"));
		Assert.Equal(1f, Time.timeScale);
		Play.Type("hold D", "frames 10", "release D");
		// ten frames of walking after resuming show play is running again
		Assert.InRange(tChip.position.x, 0.5f, 2f);

		// Restart: the same level again, its clock from zero
		Play.Type("tap P", "frames 2", "axis VerticalMenu -1", "frames 13", "axis VerticalMenu 0");
		string sOut = Play.Type("tap Jump", "frames 1");
		Assert.Contains("load 5", sOut);
		// the restart sets the clock's start back to zero
		Assert.Equal(0f, ModeBox.fSignLoadTime);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, tChip.position.x, 1);

		// the bonus level restarts itself, not the level its LevelManager stands for
		Level(3, 11);
		Play.Type("tap P", "frames 2", "axis VerticalMenu -1", "frames 13", "axis VerticalMenu 0");
		Assert.Contains("load 11", Play.Type("tap Jump", "frames 1"));
	}

	[Fact]
	public void BonusLevelCountsBlocksWithBallsThatLastAndItsDeathBlockUnlocksBreakout()
	{
		Play.Fresh();
		// the boot scene first, one frame to run it, then the progress set by hand
		Engine.LoadNow(0);
		Play.Frames(1);
		GameManager.iHighestLevelCompleted = 3;
		GameManager.iLastLevelPlayed = 3;
		// as levels 0-3 in time mode left it
		GameManager.bTimedModeCompleted[2] = GameManager.bNewModeSignShown[2] = GameManager.bFeelingChipper = true;
		GameManager.bFeelingChipperAchievementShown = false;
		Engine.LoadNow(1);
		// on the map: W, then Jump twice, takes Chip to the bonus level (scene 11)
		Play.Type("frames 2", "tap W", "frames 40", "tap Jump", "frames 2", "tap Jump", "frames 55");
		Assert.Equal(11, Application.loadedLevel);
		Play.Type("frames 152");
		Assert.Equal(new[] { "BLOCKS HIT: ", "0" }, Engine.Labels);

		// from the ledge a ball breaks block after block, lives on, and a second press does not end it
		tChip.position = new Vector3(-9.8f, 31.5f, 0);
		string sOut = Play.Type("tap A", "frames 3", "tap J", "frames 150");
		Assert.Contains("sound BlockBreak", sOut);
		Assert.True(LevelManager.iBonusLevelBlocks > 3);
		Assert.Equal(LevelManager.iBonusLevelBlocks.ToString(), Engine.Labels[1]);
		// in the bonus a second press leaves the ball alive
		Assert.DoesNotContain("BallBreak", Play.Type("tap J", "frames 2"));
		Assert.NotNull(Play.Find("Ball(Clone)"));

		// Chip jumps onto the death block: Breakout, its popup, back to the map at the bonus rock
		tChip.position = new Vector3(38, STAND, 0);
		sOut = Play.Type("hold D", "frames 20", "hold Jump", "frames 10", "release Jump", "frames 60", "release D");
		Assert.True(GameObject.FindWithTag("levelManager").GetComponent<LevelManager>().bBonusDeath);
		Assert.True(GameManager.bBreakout);
		// its popup after Blok Star's, which the first block gave
		Assert.Equal("AchievementUnblocked.mAchievements0", Popup.material.name);
		Assert.Contains("sound AchievementUnblocked", Play.Type("frames 20"));
		Assert.Equal("AchievementUnblocked.mAchievements8", Popup.material.name);
		sOut = Play.Type("frames 160");
		Assert.Contains("load 1", sOut);
		Assert.DoesNotContain("exception", sOut);
		Assert.Equal(2, GameManager.iLastLevelCompleted);
		Assert.Equal(3, GameManager.iHighestLevelCompleted);
		// stopping point 9 at (3, 0, -1) is the bonus rock
		Assert.Equal(9, Play.Find("Chip").GetComponent<LevelSelect>().iCurrentStoppingPoint);
		Assert.Equal(new Vector3(3, 0, -1), Play.Find("Chip").transform.position);
		Assert.True(Shows("EndScreen"));
	}

	[Fact]
	public void ABallOnTheBonusDeathBlockEndsTheBonusToo()
	{
		Level(3, 11);
		tChip.position = new Vector3(38, STAND, 0);
		// D turns Chip right and S held aims the throw down onto the death block
		string sOut = Play.Type("tap D", "frames 3", "hold S", "frames 30", "release S", "tap J", "frames 20");
		Assert.True(GameObject.FindWithTag("levelManager").GetComponent<LevelManager>().bGoalReached);
		Assert.True(GameManager.bBreakout);
		// Chip never moves from x 38: the ball alone ends the bonus
		Assert.Equal(38f, tChip.position.x, 0);
		sOut += Play.Type("frames 150");
		Assert.Contains("load 1", sOut);
		Assert.DoesNotContain("exception", sOut);
		// finishing the bonus does not count as the sixth level
		Assert.False(GameManager.bChipOffTheOldBlok);
	}

	[Fact]
	public void AchievementPopupsShowEachSignWithItsSoundInTurn()
	{
		Level(1);
		// a block broken: Blok Star
		tChip.position = new Vector3(-30.8f, STAND, 0);
		string sOut = Play.Type("tap A", "frames 3", "hold S", "frames 30", "release S", "tap J", "frames 5");
		Assert.Contains("sound AchievementUnblocked", sOut);
		Assert.Equal("AchievementUnblocked.mAchievements0", Popup.material.name);

		// two more earned together while it shows (as a gold time gives them): each waits its turn
		GameManager.bGoldChip = GameManager.bChipOnYourShoulder = true;
		// Blok Star's sign holds past 230 frames; the next one's sound comes within 20 more
		sOut = Play.Type("frames 230");
		Assert.Equal(0, Count(sOut, "sound AchievementUnblocked"));
		Assert.Equal("AchievementUnblocked.mAchievements0", Popup.material.name);
		sOut = Play.Type("frames 20");
		Assert.Equal(1, Count(sOut, "sound AchievementUnblocked"));
		Assert.Equal("AchievementUnblocked.mAchievements1", Popup.material.name);
		Assert.False(GameManager.bBlokStarAchievementShown);
		// each sign lasts about 240 frames before the next takes its place
		sOut = Play.Type("frames 240");
		Assert.Equal(1, Count(sOut, "sound AchievementUnblocked"));
		Assert.Equal("AchievementUnblocked.mAchievements2", Popup.material.name);
		Play.Type("frames 240");
		Assert.False(Popup.enabled);
		Assert.False(GameManager.bChipOnYourShoulderAchievementShown || GameManager.bGoldChipAchievementShown);
	}
}
