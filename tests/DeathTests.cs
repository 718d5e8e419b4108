// Checkpoints, death and respawn, the enemies and the switch door, typed through the
// host on the example's level scene (example/Level.cs: the floor's top at y 20, the checkpoint at
// x -66, the pit at -88..-70 under Jack's bridge of blocks at -88..-76, Jack asleep at -90, the
// switch door at -104..-102, Charles between the door and his block at -140, the Foreman at -150).
using UnityEngine;
using Xunit;
using static Play;

public class DeathTests
{
	// a new game in level 1, the start signs done
	static void Level()
	{
		Play.Level(1);
		Open();
	}

	static Transform T(string sName) { return Play.Find(sName).transform; }

	// Chip dropped onto the pit
	static string FallInThePit()
	{
		// x -73 is in the pit (-88..-70) but past the end of Jack's bridge at -76, so nothing
		// holds Chip up, and y 15 is already below the floor's top at 20
		T("Chip").position = new Vector3(-73, 15, 0);
		// twenty frames is enough for the fall to reach the pit's kill and start the death
		return Play.Type("frames 20");
	}

	[Fact]
	public void TheCheckpointRaisesItsFlagTakesTheRespawnPointAndZoomsTheCamera()
	{
		Level();
		// three to the right of the checkpoint at -66, so ten frames walking left carries Chip
		// over it
		T("Chip").position = new Vector3(-63, STAND, 0);
		string sOut = Play.Type("hold A", "frames 10", "release A");
		Assert.Contains("sound Checkpoint", sOut);
		Assert.Equal("Checkpoint.mCheckpoint1", Play.Find("CheckPointFlag").renderer.material.name);
		Assert.NotNull(Play.Find("Checkpoint.tCheckpointReached(Clone)"));
		// the respawn point is the checkpoint's own x at standing height, not where Chip touched
		// it
		Assert.Equal(new Vector3(-66, STAND, 0), CheckPoint.vCheckPoint);

		Play.Frames(150);
		Assert.InRange(Camera.main.orthographicSize, 24f, 24.1f);
		// equal to one decimal place: the camera follows Chip's x once the zoom is done
		Assert.Equal(T("Chip").position.x, Camera.main.transform.position.x, 1);
	}

	[Fact]
	public void DeathInThePitShowsTheDeathScreenThenChipIsBackAtTheCheckpoint()
	{
		Level();
		// touching the checkpoint first makes it the respawn point the end of this test checks
		Stand(-64, STAND, true);
		Play.Type("hold A", "frames 10", "release A");
		string sOut = FallInThePit();
		Assert.Contains("sound ElectricityDeath", sOut);
		Assert.Contains("sound Electricity", sOut);
		// a pit death plays the electricity sounds and never PlayerDeath; an enemy's kill is the
		// other way round (see the enemy test below)
		Assert.DoesNotContain("sound PlayerDeath", sOut);
		Assert.Contains("external _gaq.push(['_trackEvent','Deaths','fell into pit','v0.1'])", sOut);
		Assert.Contains("deactivated HUDCamera", sOut);
		Assert.Equal(1, Chip.iDeaths);

		// the death screen slides down over him; he neither walks nor throws
		Vector3 vWipe = T("DeathScreen").position, vChip = T("Chip").position;
		// held and tapped keys during the death screen must neither move Chip nor throw a ball
		sOut = Play.Type("hold A", "tap J", "frames 20", "release A");
		Assert.True(Shows("DeathScreen"));
		Assert.True(T("DeathScreen").position.x > vWipe.x && T("DeathScreen").position.y < vWipe.y);
		Assert.Equal(vChip.x, T("Chip").position.x, 2);
		Assert.DoesNotContain("sound BallThrow", sOut);

		// four seconds on: at the checkpoint, the screen gone, the HUD back, free to walk
		Play.Frames(180);
		Assert.Equal(new Vector3(-66, STAND, 0), T("Chip").position);
		Assert.False(Chip.bPlayerDeath);
		Assert.False(Shows("DeathScreen"));
		Assert.True(Play.Find("HUDCamera").active);
		Play.Type("hold D", "frames 20");
		// from -66, walking right must carry him past -64, so control is back
		Assert.True(T("Chip").position.x > -64);
	}

	[Fact]
	public void JackWakesTurnsAtTheDoorBreaksHisBridgeAndDiesInThePitThenComesBack()
	{
		Level();
		Assert.True(Shows("JackSleep"));
		Assert.False(Shows("JackWalk"));

		// Chip at his trigger wakes him, then goes well away
		Stand(-79, STAND, true);
		// x -60 is right of the pit's end at -70, out of Jack's reach and off the bridge he will
		// break
		T("Chip").position = new Vector3(-60, STAND, 0);
		Play.Frames(15);
		Assert.True(Shows("JackWalk"));
		Assert.False(Shows("JackSleep"));
		// he walks left first, from -90 toward the door at -104..-102
		Assert.True(T("Jack").position.x < -93);
		Assert.Equal(Quaternion.identity, T("JackWalk").rotation);

		Play.Frames(25);
		Assert.True(Play.Find("Jack").GetComponent<JackBehavior>().bPatrolRight);
		// a y of 1 in the quaternion is a half turn about y: facing right after turning at the
		// door
		Assert.Equal(1f, T("JackWalk").rotation.y, 3);

		// 15 + 25 + 60 = 100 frames from waking to his death in the pit
		string sOut = Play.Type("frames 60");
		Assert.Contains("sound BlockBreak2", sOut);
		// only the first block of his bridge breaks; the second stays
		Assert.False(Play.Find("JackBlock1").active);
		Assert.True(Play.Find("JackBlock2").active);
		Assert.Contains("sound JackDeath", sOut);
		Assert.False(Play.Find("Jack").active);

		// Chip's death brings him back asleep where he started, and his bridge whole
		FallInThePit();
		Play.Frames(200);
		Assert.True(Play.Find("Jack").active);
		// z 1 and y 21.5 as well as x -90: the whole start position is restored, not just x
		Assert.Equal(new Vector3(-90, 21.5f, 1), T("Jack").position);
		Assert.True(Shows("JackSleep"));
		Assert.True(Play.Find("JackBlock1").active);
	}

	[Fact]
	public void CharlesPatrolsChargesWhenHitInTheBackBreaksBlocksAndDiesOnTheIndestructibleBlock()
	{
		Level();
		CharlesBehavior charles = Play.Find("Charles").GetComponent<CharlesBehavior>();
		Stand(-100, STAND, true);
		// each starts past the other side of his range, so the first frame sets both
		float fLeftmost = 0, fRightmost = -200;
		bool bFaceReacts = false;
		for (int i = 0; i < 400; i++)
		{
			Play.Frames(1);
			fLeftmost = System.Math.Min(fLeftmost, T("Charles").position.x);
			fRightmost = System.Math.Max(fRightmost, T("Charles").position.x);
			// latched: true once any frame shows the face while he is near
			bFaceReacts |= Chip.bNearEnemy && Play.Find("ChipHead").renderer.material.name == "ChipExpressions.mChipHead6";
		}
		// between his block and the door, where Chip waits behind it and makes a face when he is near;
		// his back button shows on the side behind him
		Assert.InRange(fLeftmost, -134f, -132f);
		// the rightmost stays left of the door at -104..-102
		Assert.InRange(fRightmost, -107f, -105f);
		Assert.True(bFaceReacts);
		Assert.Equal(!charles.bPatrolRight, Shows("CharlesAnim.gButtonLeftStationary"));
		// set not to charge and to lean, his patrol sprite tilts 30 degrees either way he faces
		CharlesAnim anim = Play.Find("CharlesAnims").GetComponent<CharlesAnim>();
		charles.bNoCharge = anim.bRotated = true;
		Play.Frames(1);
		// cos 30° is about 0.866; a tilt either way gives the same up-vector y, so the side he
		// faces does not matter
		Assert.Equal(Mathf.Cos(Mathf.PI / 6), (anim.pCharlesPatrol.transform.rotation * Vector3.up).y, 3);
		charles.bNoCharge = anim.bRotated = false;

		// turned at the door, the door out of the way: the throw hits his back
		while (charles.bPatrolRight || T("Charles").position.x < -108) Play.Frames(1);
		// the door at -104..-102 stands between Chip and Charles and would stop the ball
		Play.Find("DoorTop").SetActiveRecursively(false);
		Play.Find("DoorBottom").SetActiveRecursively(false);
		string sOut = Play.Type("tap J", "frames 20");
		Assert.Contains("sound BackCollider.CharlesBackHit", sOut);
		Assert.Contains("sound CharlesBehavior.CharlesAccelerate", sOut);
		Assert.True(charles.bSwitchOn);
		Assert.Equal(0, Play.Find("ButtonAnimRight").GetComponent<PackedSprite>().iAnimPlaying);
		// the ball that hit his back is gone
		Assert.Null(Play.Find("Ball(Clone)"));

		// a single charge carries him through both blocks and onto the indestructible one, which
		// goes with him
		sOut = Play.Type("frames 100");
		Assert.Contains("destroyed CharlesBlock", sOut);
		Assert.Contains("sound StrongBlockHit2", sOut);
		Assert.Contains("destroyed CharlesStrongBlock", sOut);
		Assert.Contains("sound CharlesMain.CharlesDestroyed", sOut);
		Assert.Contains("destroyed Charles", sOut);
		Assert.Contains("destroyed IndestructibleBlock", sOut);
		// with Charles destroyed Chip is no longer near an enemy
		Assert.False(Chip.bNearEnemy);
	}

	[Fact]
	public void TheForemanFollowsABallInItsVolumeAndKeepsItsColumn()
	{
		Level();
		// a ball away from its volume leaves it be
		Play.Type("tap J", "frames 20", "tap J", "frames 2");
		Assert.False(Foreman.bCanMove);
		// y 40 is its resting height
		Assert.Equal(40f, T("Foreman").position.y);

		// his patrol reaches -134, a unit from where Chip will stand
		Play.Find("Charles").SetActiveRecursively(false);
		Stand(-135, STAND, true);
		Play.Type("hold W", "frames 30", "release W", "tap J", "frames 40");
		Assert.True(Foreman.bCanMove);
		// a range, not a value: from 40 it has followed the ball up for part of the 40 frames
		Assert.InRange(T("Foreman").position.y, 42f, 46f);

		Assert.Contains("sound BallBreak", Play.Type("tap J", "frames 20"));
		// it only moves up and down; x stays at -150
		Assert.Equal(-150f, T("Foreman").position.x);
	}

	[Fact]
	public void ABallOnTheButtonOpensTheDoorAndChipLeavingTheVolumeClosesIt()
	{
		Level();
		Play.Find("Charles").SetActiveRecursively(false);
		Play.Find("Jack").SetActiveRecursively(false);
		// x -85.5 is on Jack's bridge (-88..-76); Jack and Charles are off so neither wakes, kills
		// or gets in the way
		Stand(-85.5f, STAND, true);
		// W held aims the throw up, at the button
		string sOut = Play.Type("hold W", "frames 30", "release W", "tap J", "frames 60");
		Assert.Contains("sound SwitchHit", sOut);
		Assert.Contains("sound SwitchDoorStart", sOut);
		Assert.Equal(0, Play.Find("Button.pButtonAnim").GetComponent<PackedSprite>().iAnimPlaying);
		Assert.Equal(0, Play.Find("Button.pDoorAnim0").GetComponent<PackedSprite>().iAnimPlaying);
		Assert.True(Play.Find("DoorBottom").collider.isTrigger);
		// the top half is pushed to z 1000 rather than deactivated
		Assert.Equal(1000f, T("DoorTop").position.z);

		// through and out of the close volume: the door shuts behind him
		sOut = Play.Type("tap S", "hold A", "frames 220", "release A");
		Assert.InRange(T("Chip").position.x, -130f, -117f);
		Assert.Contains("sound SwitchDoorEnd", sOut);
		// the door's animation plays reversed to close
		Assert.True(Play.Find("Button.pDoorAnim0").GetComponent<PackedSprite>().bReversed);
		Assert.False(Play.Find("DoorBottom").collider.isTrigger);
		// x -103 is the middle of the door at -104..-102
		Assert.Equal(new Vector3(-103, 23, 0), T("DoorBottom").position);

		// a ball thrown back at it dies in the kill volume
		sOut = Play.Type("hold D", "frames 30", "release D", "tap J", "frames 60");
		Assert.Contains("sound BallBreak", sOut);
		// the shut door without its button hit gives BallHitEverything (see the last test); after
		// closing it gives BallBreak instead
		Assert.DoesNotContain("sound BallHitEverything", sOut);
		Assert.Null(Play.Find("Ball(Clone)"));
	}

	[Fact]
	public void JackAndCharlesKillChipWithThePlayerDeathSoundAndEachDeathIsCountedAndShownAgain()
	{
		Level();
		// four to the right of Jack asleep at -90; walking left runs into him
		T("Chip").position = new Vector3(-86, STAND, 0);
		string sOut = Play.Type("hold A", "frames 20", "release A");
		Assert.Contains("sound PlayerDeath", sOut);
		// this also rules out ElectricityDeath, whose name contains this one
		Assert.DoesNotContain("sound Electricity", sOut);
		Assert.Contains("external _gaq.push(['_trackEvent','Deaths','killed by enemy','v0.1'])", sOut);
		Assert.True(Shows("DeathScreen"));

		// no checkpoint touched: back at the start
		Play.Frames(200);
		// with no checkpoint reached the respawn point is the level's start at x 0
		Assert.Equal(new Vector3(0, STAND, 0), T("Chip").position);

		// dropped onto Charles
		Vector3 vCharles = T("Charles").position;
		// half a unit right of his centre and three above, so Chip falls onto him
		T("Chip").position = new Vector3(vCharles.x + 0.5f, vCharles.y + 3, 0);
		sOut = Play.Type("frames 20");
		Assert.Contains("sound PlayerDeath", sOut);
		Assert.Contains("external _gaq.push(['_trackEvent','Deaths','killed by enemy','v0.1'])", sOut);
		Assert.True(Shows("DeathScreen"));
		// the earlier death in this test makes this the second
		Assert.Equal(2, Chip.iDeaths);
	}

	[Fact]
	public void AStationaryCheckpointHoldsTheCameraOnItsTargetAndCountsOnce()
	{
		Level();
		CheckPoint checkPoint = Play.Find("CheckPoint").GetComponent<CheckPoint>();
		checkPoint.bStationaryCamera = true;
		// the camera should settle at -80, 40
		checkPoint.tTarget = Scenes.Make("CheckPointTarget", null, -80, 40, 0, false).transform;
		T("Chip").position = new Vector3(-63, STAND, 0);
		Play.Type("hold A", "frames 10", "release A", "frames 200");
		Assert.InRange(Camera.main.transform.position.x, -80f, -78.5f);
		Assert.InRange(Camera.main.transform.position.y, 39f, 40f);

		// out and back in: no second flag
		string sOut = Play.Type("hold D", "frames 20", "release D", "hold A", "frames 20", "release A");
		Assert.DoesNotContain("sound Checkpoint", sOut);
		// a second pass neither plays the sound nor raises the count
		Assert.Equal(1, CheckPoint.iCheckPointNum);
	}

	[Fact]
	public void JacksEnemyTriggerComesBackWithHimAfterChipsDeath()
	{
		Level();
		Stand(-79, STAND, true);
		T("Chip").position = new Vector3(-60, STAND, 0);
		// 100 frames, as in the Jack test above, from waking to his death in the pit; the trigger
		// is off by then
		Play.Frames(100);
		Assert.False(Play.Find("JackEnemyTrigger").active);

		FallInThePit();
		Play.Frames(200);
		Assert.True(Play.Find("JackEnemyTrigger").active);
		// x -84 is on the bridge, by his trigger
		Stand(-84, STAND, true);
		Assert.True(Chip.bNearEnemy);
		Assert.DoesNotContain("deactivated JackEnemyTrigger", Play.Type("frames 5"));
	}

	[Fact]
	public void CharlesIsStunnedByAWallAndABallInHisFaceOnlyPressesHisButtons()
	{
		Level();
		CharlesBehavior charles = Play.Find("Charles").GetComponent<CharlesBehavior>();
		// Chip on Charles' block, head down to the right
		T("Chip").position = new Vector3(-138.7f, 28.6f, 0);
		// D taps turn Chip right, and S held points his head down
		Play.Type("tap D", "frames 3", "hold S", "frames 30", "release S");

		// in his face as he comes: the ball dies on his buttons, no charge
		while (charles.bPatrolRight || T("Charles").position.x > -120) Play.Frames(1);
		string sOut = Play.Type("tap J", "frames 30");
		Assert.Contains("sound BallBreak", sOut);
		Assert.Equal(0, Play.Find("ButtonAnimLeft").GetComponent<PackedSprite>().iAnimPlaying);
		Assert.False(charles.bSwitchOn);

		// in his back as he goes: he charges into the door and is stunned for a while
		while (!charles.bPatrolRight || T("Charles").position.x < -131) Play.Frames(1);
		sOut = Play.Type("tap J", "frames 60");
		Assert.Contains("sound CharlesMain.CharlesWallHit", sOut);
		Assert.True(charles.bStun);
		Assert.False(charles.bSwitchOn);
		// the wall hit stops him: x holds from 60 to 110 frames after the throw, and the stun is
		// over by 150
		float x = T("Charles").position.x;
		Play.Frames(50);
		Assert.Equal(x, T("Charles").position.x);
		Play.Frames(40);
		Assert.False(charles.bStun);
		Assert.NotEqual(x, T("Charles").position.x);
		// the charge into the door does not harm Chip on the block
		Assert.False(Chip.bPlayerDeath);
	}

	[Fact]
	public void TheDoorStaysShutAndBallsLiveInTheKillVolumeUntilItsButtonIsHit()
	{
		Level();
		Play.Find("Charles").SetActiveRecursively(false);
		// x -95 is left of Jack at -90 and right of the shut door at -104..-102
		Stand(-95, STAND, true);
		string sOut = Play.Type("tap J", "frames 30");
		Assert.Contains("sound BallHitEverything", sOut);
		Assert.NotNull(Play.Find("Ball(Clone)"));
		Play.Type("tap J", "frames 2");

		// out of the close volume with the door never opened: nothing to close
		T("Chip").position = new Vector3(-112, STAND, 0);
		sOut = Play.Type("hold A", "frames 60", "release A");
		Assert.DoesNotContain("sound SwitchDoorEnd", sOut);
		Assert.Equal(new Vector3(-103, 23, 0), T("DoorBottom").position);
	}
}
