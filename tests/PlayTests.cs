// Playing a level: the start signs and HUD, Chip, his balls, the blocks and the coins,
// typed through the host on the example's level scene (example/Level.cs: the floor's top at y 20,
// Chip from x 0, the ledge at x -12..-4, coins and pickups to the right, blocks to the left).
using UnityEngine;
using Xunit;
using static Play;

public class PlayTests
{

	[Fact]
	public void TheStartSignsHoldChipThenTheClockAndMusicStart()
	{
		Level(1);
		// The held D and the J fall within the 140 frames of signs: no throw, Chip stays at x 0
		// and no HUD shows.
		string sOut = Play.Type("hold D", "tap J", "frames 140");
		Assert.Contains("sound Countdown", sOut);
		Assert.DoesNotContain("sound BallThrow", sOut);
		Assert.True(Play.Find("StartLevelSigns").renderer.enabled);
		Assert.Equal(0f, tChip.position.x);
		Assert.Empty(Engine.Labels);

		// Once the signs go, the still-held D walks him, and the clock shows 0:02.
		sOut = Play.Type("frames 130");
		Assert.Contains("sound W1Music", sOut);
		Assert.False(Play.Find("StartLevelSigns").renderer.enabled);
		Assert.InRange(tChip.position.x, 22f, 25f);
		Assert.Equal(new[] { "TIME: ", "0:02" }, Engine.Labels);
	}

	[Fact]
	public void ChipWalksStopsAtTheLedgeJumpsHangsByHisChinAndDoubleJumps()
	{
		Level(1);
		Open();
		Play.Type("hold D", "frames 25");
		// 25 frames of full right land near x 5, about 0.2 per frame.
		Assert.InRange(tChip.position.x, 4.7f, 5.3f);
		Assert.True(Play.Find("ChipWalkBody").renderer.enabled);

		// left into the ledge: he turns and stops at its face
		Play.Type("release D", "hold A", "frames 60");
		Assert.True(global::Chip.bLookingLeft);
		Assert.InRange(tChip.position.x, -1.5f, -0.9f);
		Assert.Equal("ChipAnim.mBody1", Material("ChipBody"));

		// a jump beside it: his chin catches its top and holds him there
		string sOut = Play.Type("hold Jump", "frames 60");
		Assert.Contains("sound Jump", sOut);
		Assert.Contains("sound ChinHang", sOut);
		Assert.Equal(28.5f, tChip.position.y, 2);
		Assert.True(Play.Find("ChipHangBody").renderer.enabled);
		Assert.Equal("ChipExpressions.mChipHead8", Material("ChipHead"));

		// from the hang he jumps, lets go in the air and jumps once more
		sOut = Play.Type("release Jump", "frames 2", "hold Jump", "frames 10", "release Jump", "frames 2", "tap Jump", "frames 5");
		Assert.Contains("sound Jump", sOut);
		Assert.Contains("sound DoubleJump", sOut);
	}

	[Fact]
	public void BallsAreThrownKilledAimedAndExploded()
	{
		Level(2);
		Open();
		string sOut = Play.Type("tap J", "frames 3");
		Assert.Contains("sound BallThrow", sOut);
		Rigidbody rBall = Play.Find("Ball(Clone)").rigidbody;
		// A throw flies at speed 20, level, the way he faces; in mode 2 the HUD counts it.
		Assert.Equal(20f, rBall.velocity.magnitude, 2);
		Assert.True(rBall.velocity.x > 0 && rBall.velocity.y == 0);
		Assert.Equal(new[] { "BALLS USED: ", "1" }, Engine.Labels);
		// J with a ball out breaks that ball instead of throwing another.
		Assert.Contains("sound BallBreak", Play.Type("tap J", "frames 2"));
		Assert.Null(Play.Find("Ball(Clone)"));

		// the pickups on the way right
		sOut = Play.Type("hold D", "frames 185", "release D", "frames 30");
		// The two pickups give one aim ball and one explosive ball.
		Assert.Contains("sound BallCollect x2", sOut);
		Assert.Equal(1, ChipBallLaunch.iAimBalls);
		Assert.Equal(1, ChipBallLaunch.iExplosiveBalls);

		// K: the aim line to the right wall and back to Chip, the Y hint blinking; K again: the aim ball
		sOut = Play.Type("tap K", "frames 40", "look");
		Assert.Contains("sound AimBall", sOut);
		Assert.Contains("AimLine at (0, 0, 0) Particles/Additive line (39.5, 24.5, 0) (56, 24.5, 0) (38.5, 24.5, 0)", sOut);
		Assert.Equal(1, Blinks("YButton"));
		Play.Type("tap K", "frames 3");
		Assert.Equal(0, ChipBallLaunch.iAimBalls);
		// The aim ball is half size; the next J ends it.
		Assert.Equal(0.5f, Play.Find("Ball(Clone)").transform.localScale.x);
		Play.Type("tap J", "frames 2");

		// L: an explosive ball, the B hint blinking; L again: its blast where it is
		Play.Type("tap L", "frames 10");
		Assert.Equal(0, ChipBallLaunch.iExplosiveBalls);
		Assert.Equal(1, Blinks("BButton"));
		Vector3 vBall = Play.Find("Ball(Clone)").transform.position;
		Assert.Contains("sound ExplosiveBall", Play.Type("tap L", "frames 1"));
		// Compared to whole units only.
		Assert.Equal(vBall.x, Play.Find("BallExplosion(Clone)").transform.position.x, 0);
	}

	// the times a hint came on over 40 frames
	static int Blinks(string sName)
	{
		// Only off-to-on changes count, so a hint that stays lit counts 0.
		int iOn = 0;
		for (int i = 0; i < 40; i++)
		{
			bool bWas = Play.Find(sName).renderer.enabled;
			Play.Frames(1);
			if (!bWas && Play.Find(sName).renderer.enabled) iOn++;
		}
		return iOn;
	}

	[Fact]
	public void BallsBreakBlocksStrongBlocksCratesAndTheMultiballBlock()
	{
		Level(1);
		Open();
		// from the ledge: the multiball block lets out four balls, each breaks the target it meets
		Stand(-10, 31.5f, true);
		string sOut = Play.Type("tap J", "frames 60");
		Assert.Contains("sound MultiBallHit2", sOut);
		Assert.Contains("sound BlockBreak2 x4", sOut);
		for (int i = 1; i <= 4; i++)
		{
			Assert.False(Play.Find("MultiTarget" + i).active);
			Assert.Null(Play.Find("MultiBall" + i));
		}

		// the strong block at throw height: the ball goes back and forth off Chip; three hits break it
		// and end the ball, and Chip may throw again
		Stand(-40, STAND, true);
		Play.Type("tap J", "frames 1");
		var looks = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 30; i++)
		{
			Play.Frames(1);
			// Each new look is kept once, in order, while the block stands.
			if (Play.Find("StrongBlock").active && !looks.Contains(Material("StrongBlock"))) looks.Add(Material("StrongBlock"));
		}
		// Two hits change its look and sound; the third breaks it.
		Assert.Equal(new[] { "StrongBlock.mStrongMats2", "StrongBlock.mStrongMats1", "StrongBlock.mStrongMats0" }, looks);
		Assert.Equal(2, Engine.Log.FindAll(e => e == "sound StrongBlockHit").Count);
		Assert.Contains("sound BlockBreak", Engine.Log);
		Assert.False(Play.Find("StrongBlock").active);
		Assert.Contains("sound BallBreak", Engine.Log);
		// The broken block ended the ball, so J throws anew; the next J clears that ball before
		// the next stand.
		Assert.Contains("sound BallThrow", Play.Type("tap J", "frames 2"));
		Play.Type("tap J", "frames 2");

		// a block on the floor: head down, then the throw
		Stand(-31, STAND, true);
		// Held S for 30 frames tilts the head down toward the floor block; breaking it sets
		// bBlokStar.
		sOut = Play.Type("hold S", "frames 30", "tap J", "frames 5");
		Assert.Contains("sound BlockBreak", sOut);
		Assert.False(Play.Find("Block").active);
		Assert.NotNull(Play.Find("Ball.tBlockHit(Clone)"));
		Assert.True(GameManager.bBlokStar);
		Play.Type("tap J", "frames 2");

		// a crate goes off and sets off the one beside it
		Stand(-53.5f, STAND, true);
		sOut = Play.Type("tap J", "frames 10");
		Assert.Contains("sound ExplosiveBlockHit", sOut);
		Assert.Contains("destroyed Crate1", sOut);
		Assert.Contains("destroyed Crate2", sOut);
	}

	[Fact]
	public void CoinsAreCollectedOnTouchAndRecordedAtTheGoalForTheMap()
	{
		LevelManager levelManager = Level(1);
		Open();
		string sOut = Play.Type("hold D", "frames 100");
		Assert.Contains("sound Coinpickup x5", sOut);
		Assert.Contains("destroyed Coin5", sOut);
		Assert.NotNull(Play.Find("CoinTrigger.tCoinPickup(Clone)"));
		Assert.Equal(5, levelManager.iCoinsCollected);
		// Coins count in the level at once but reach the record only at the goal.
		Assert.Equal(0, GameManager.iCoinsCollectedPerLevel[0]);

		sOut = Play.Type("frames 150");
		Assert.Contains("sound GoalPlunger", sOut);
		Assert.Equal(5, GameManager.iCoinsCollectedPerLevel[0]);
		Assert.Equal(5, GameManager.iTotalCollectedCoins);

		// the map's sign for the level: all its coins
		Signs sign = Scenes.Make("Signs", null, 0, 0, 0, false).AddComponent<Signs>();
		sign.iLevelIndex = 0;
		Scenes.Fill(sign);
		Play.Frames(1);
		Assert.Equal("Signs.mCoins2", sign.gCoin.renderer.material.name);
	}

	[Fact]
	public void CoinsRecordOnlyABetterCountAndTheGameTotalCountsEachCoinOnce()
	{
		// Runs of 3, 2, 5 record 3, 3, 5: a worse run keeps the record, and the game total follows
		// the records, 5, not the sum 10.
		int[] iRuns = { 3, 2, 5 }, iRecords = { 3, 3, 5 };
		for (int i = 0; i < 3; i++)
		{
			// Only the first pass boots; later passes reload the level with the statics as they
			// stand.
			LevelManager levelManager = i == 0 ? Level(1) : Reload();
			if (i == 0) Open();
			levelManager.iCoinsCollected = iRuns[i];
			levelManager.bGoalReached = true;
			Play.Frames(3);
			Assert.Equal(iRecords[i], GameManager.iCoinsCollectedPerLevel[0]);
			Assert.Equal(iRecords[i], GameManager.iTotalCollectedCoins);
		}
		Assert.False(GameManager.bBlokAndRoll);

		// every coin of every level: Blok & Roll
		for (int i = 1; i < 6; i++)
			GameManager.SetChipCoin(i, LevelStatsManager.ChipCoinStats[i], LevelStatsManager.ChipCoinStats[i]);
		Reload().bGoalReached = true;
		Play.Frames(3);
		Assert.Equal(GameManager.iTotalCoinsInGame, GameManager.iTotalCollectedCoins);
		Assert.True(GameManager.bBlokAndRoll);
	}

	/// <summary>
	/// Scene 5 again without Fresh, so GameManager keeps its records and its mode.
	/// </summary>
	static LevelManager Reload()
	{
		Engine.LoadNow(5);
		Open();
		return GameObject.FindWithTag("levelManager").GetComponent<LevelManager>();
	}

	[Fact]
	public void HeadTiltsWithWSMouseAndBumpersAndTheThrowFollowsIt()
	{
		Level(1);
		Open();
		Play.Type("hold W", "frames 30", "release W", "tap J", "frames 2");
		// qRotation.z is a quaternion part: 0.38 is about sin 22.5°, a tilt of about 45° about z.
		Assert.InRange(global::Chip.qRotation.z, 0.35f, 0.39f);
		Vector3 v = Play.Find("Ball(Clone)").rigidbody.velocity;
		Assert.True(v.x > 0 && v.y > 0);
		Assert.True(Play.Find("FirePos").transform.position.y > 26f);
		Play.Type("tap J", "frames 2");

		Play.Type("axis Mouse Y -1", "frames 30", "axis Mouse Y 0");
		Assert.InRange(global::Chip.qRotation.z, -0.39f, -0.35f);
		Play.Type("hold LeftBumper", "frames 2", "release LeftBumper");
		// Two frames of bumper take the head from the low limit to the high one.
		Assert.InRange(global::Chip.qRotation.z, 0.38f, 0.39f);

		// facing left, W still tilts him up: the head turns the other way and the ball goes up-left
		Play.Type("tap A", "frames 2", "hold W", "frames 30", "release W", "tap J", "frames 2");
		Assert.True(global::Chip.qRotation.z < -0.35f);
		v = Play.Find("Ball(Clone)").rigidbody.velocity;
		Assert.True(v.x < 0 && v.y > 0);
	}

	[Fact]
	public void AnimationsAndExpressionsFollowWalkingJumpingAndStanding()
	{
		Level(1);
		Open();
		Assert.True(Play.Find("ChipBody").renderer.enabled);
		Assert.Equal("ChipExpressions.mChipHead1", Material("ChipHead"));

		// Half the axis: 20 frames to x 2, about 0.1 per frame, half the full walk.
		Play.Type("axis Horizontal 0.5", "frames 20");
		Assert.InRange(tChip.position.x, 1.8f, 2.2f);
		Assert.True(Play.Find("ChipWalkBody").renderer.enabled);
		Assert.False(Play.Find("ChipBody").renderer.enabled);

		Play.Type("axis Horizontal 0", "hold Jump", "frames 10");
		Assert.True(Play.Find("ChipJumpBody").renderer.enabled);
		Assert.Equal("ChipExpressions.mChipHead3", Material("ChipHead"));
		Play.Type("release Jump", "frames 150");
		Assert.False(Play.Find("ChipJumpBody").renderer.enabled);
		Assert.True(Play.Find("ChipBody").renderer.enabled);
		Assert.Equal("ChipExpressions.mChipHead1", Material("ChipHead"));
	}

	[Fact]
	public void ABallDiesInThePitAndChipMayThrowAgain()
	{
		Level(1);
		Open();
		Stand(-67, STAND, true);
		// At x -67 the lowered throw drops the ball into the pit, where it breaks and throwing
		// opens again.
		string sOut = Play.Type("hold S", "frames 30", "tap J", "frames 100");
		Assert.Contains("sound BallBreak", sOut);
		Assert.Null(Play.Find("Ball(Clone)"));
		Assert.True(ChipBallLaunch.bCanThrowBall);
		Assert.Contains("sound BallThrow", Play.Type("tap J", "frames 2"));
	}

	[Fact]
	public void TheExplosiveBlastBreaksWhatItTouchesAndNeedsABallInHand()
	{
		Level(1);
		Open();
		Stand(-30, STAND, true);
		// With no explosive ball in hand, L throws nothing.
		Assert.DoesNotContain("sound BallThrow", Play.Type("tap L", "frames 2"));

		// thrown over the block on the floor, set off above it
		ChipBallLaunch.iExplosiveBalls = 1;
		string sOut = Play.Type("tap L", "frames 5", "tap L", "frames 2");
		Assert.Contains("sound ExplosiveBall", sOut);
		Assert.Contains("sound BlockBreak", sOut);
		Assert.Contains("destroyed Block", sOut);
		// The blast leaves the strong block alone.
		Assert.DoesNotContain("StrongBlock", sOut);
	}
}
