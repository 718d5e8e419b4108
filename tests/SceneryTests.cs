// Sound, music and analytics, then the scenery and cameras of a level, played
// through the host on the example's scenes (example/Level.cs: the floor's top at y 20, Chip from
// x 0, the pit at x -76..-70 with its wire, the platform at -86..-80, the wet cement at -168..-164),
// then the rules they rest on.
using UnityEngine;
using Xunit;
using static Play;

public class SceneryTests
{
	// a new game in time mode straight into a level
	static LevelManager Level(int iScene = 5) { return Play.Level(1, iScene); }

	static Sounds Sounds { get { return GameObject.FindWithTag("soundsGO").GetComponent<Sounds>(); } }
	/// <summary>
	/// Coins spin about an axis, so a change in rotation.w shows that the coin is turning.
	/// </summary>
	static float Spin(string sName) { return Play.Find(sName).transform.rotation.w; }

	const string LOADGAME = "external _gaq.push(['_trackEvent','LoadGame','new game','started','v0.1'])";
	/// <summary>
	/// The death event has no fourth value, unlike the new-game event.
	/// </summary>
	const string DEATH = "external _gaq.push(['_trackEvent','Deaths','fell into pit','v0.1'])";

	// boot, menu, map, a level to its goal and back to the map, all typed
	[Fact]
	public void MusicFollowsThePlayerFromTheMenuThroughALevelAndBackToTheMap()
	{
		Play.Boot();
		Assert.Contains(LOADGAME, Engine.Log);
		// 80 frames are long enough for the boot to reach the front menu and start its music.
		Assert.Contains("sound FrontMusic", Play.Type("frames 80"));
		Assert.Contains("load 1", Play.Type("tap Jump", "frames 200"));

		// a level chosen: the map music starts and fades under the wipe
		string sOut = Play.Type("tap Jump", "frames 5", "tap Jump", "frames 25");
		Assert.Contains("sound LevelSelectMusic", sOut);
		// Between 0.2 and 0.3, the map music is still fading under the wipe.
		Assert.InRange(Sounds.asLevelSelectMusic.volume, 0.2f, 0.3f);

		// the level: the menus' music muted, world 1's music once the signs are done
		sOut = Play.Type("frames 100", "frames 160");
		Assert.Contains("load 5", sOut);
		Assert.Contains("sound W1Music", sOut);
		Assert.False(Sounds.asW1Music.mute);
		Assert.True(Sounds.asFrontMusic.mute && Sounds.asLevelSelectMusic.mute && Sounds.asW2Music.mute);

		// the goal mutes it and runs its volume down; the map plays its music again
		Assert.Contains("sound GoalPlunger", Play.Type("hold D", "frames 220", "release D", "frames 20"));
		Assert.True(Sounds.asW1Music.mute);
		// A muted track still keeps its volume, which the goal has run down to 0.3–0.39.
		Assert.InRange(Sounds.asW1Music.volume, 0.3f, 0.39f);
		sOut = Play.Type("frames 150");
		Assert.Contains("load 1", sOut);
		Assert.Contains("sound LevelSelectMusic", sOut);
		Assert.False(Sounds.asLevelSelectMusic.mute);
		// Back on the map, the map music is at about 0.4.
		Assert.InRange(Sounds.asLevelSelectMusic.volume, 0.39f, 0.4f);
	}

	// the options' flags mute the music and the sounds, Jack's and Charles' own included
	[Fact]
	public void OptionsMusicAndSoundOffMuteTheMenusAndTheGame()
	{
		Play.Boot();
		Engine.LoadNow(2);
		// In the options scene these keys turn off both the music flag and the sound flag.
		Play.Type("frames 5", "tap Jump", "frames 2", "hold S", "frames 10", "release S", "frames 1", "tap Jump", "frames 2");
		Assert.False(Sounds.bGlobalMusicOn);
		Assert.False(Sounds.bGlobalSoundOn);
		Assert.True(Sounds.asFrontMusic.mute && Sounds.asW1Music.mute && Sounds.asW2Music.mute);
		Assert.True(Sounds.asJump.mute && Sounds.asFrontEndClick.mute && Sounds.asJackDeath.mute);

		// Mode 1 is time mode.
		GameManager.iMode = 1;
		Engine.LoadNow(5);
		string sOut = Play.Type("frames 152", "tap Jump", "frames 2");
		// With the music flag off, no music is played at all, while sounds are still logged as
		// muted.
		Assert.DoesNotContain("Music", sOut);
		Assert.Contains("sound Countdown (muted)", sOut);
		Assert.Contains("sound Jump (muted)", sOut);
		Assert.True(Play.Find("JackBehavior.JackMovement").audio.mute);
		Assert.True(Play.Find("CharlesBehavior.CharlesMovement").audio.mute);
		Assert.True(Play.Find("CharlesMain.CharlesWallHit").audio.mute);
	}

	// levels 4-6 play world 2's music; a death stops it and is counted, the respawn plays it again
	[Fact]
	public void WorldTwoMusicStopsOnADeathThatIsCountedAndPlaysAgainAfterTheRespawn()
	{
		Level(8);
		string sOut = Play.Type("frames 152");
		Assert.Contains("sound W2Music", sOut);
		Assert.DoesNotContain("W1Music", sOut);
		// World 2's music plays at 0.8.
		Assert.Equal(0.8f, Sounds.asW2Music.volume);
		Assert.True(Sounds.asW1Music.mute);

		// x -73 is inside the pit at -76..-70, so Chip falls and dies.
		tChip.position = new Vector3(-73, STAND, 0);
		sOut = Play.Type("frames 100");
		Assert.Contains(DEATH, sOut);
		Assert.True(Sounds.asW2Music.mute);
		// The first 100 frames after the death are still the death screen, with no music.
		Assert.DoesNotContain("W2Music", Play.Type("frames 100"));
		Assert.Contains("sound W2Music", Play.Type("frames 100"));
		Assert.False(Sounds.asW2Music.mute);
	}

	// the map music waits for a level: none on the first entry from the main menu, and none with the music off
	[Fact]
	public void MapMusicPlaysOnlyAfterALevelWasChosenAndNotWithTheMusicOff()
	{
		Play.Boot();
		// The first entry to the map from the main menu plays no map music.
		Assert.DoesNotContain("LevelSelectMusic", Play.Type("frames 80", "tap Jump", "frames 200"));
		Assert.Equal(1, Application.loadedLevel);

		Level();
		Sounds.bGlobalMusicOn = false;
		Open();
		// From the pause menu, moving down one entry and confirming twice quits to the map.
		Assert.DoesNotContain("Music", Play.Type("tap P", "frames 2", "axis VerticalMenu 1", "frames 2", "axis VerticalMenu 0", "tap Jump", "frames 2", "tap Jump", "frames 2", "frames 20"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Sounds.asLevelSelectMusic.mute);
	}

	// the analytics calls keep their values inside the script's quotes
	[Fact]
	public void AnalyticsEscapeQuotesBackslashesAndLineBreaks()
	{
		Play.Fresh();
		AnalyticsManager.registerEvent("Deaths", "Chip's \\fall\\\n", null);
		AnalyticsManager.registerEvent("a", "b");
		// Here a quote, a backslash and a line break each become an escaped pair, so "Chip's
		// \fall\" plus a newline becomes Chip\'s \\fall\\\n. A null third value gives '', and a
		// two-value call gives only two values.
		Assert.Equal(new[] { "external _gaq.push(['_trackEvent','Deaths','Chip\\'s \\\\fall\\\\\\n',''])", "external _gaq.push(['_trackEvent','a','b'])" }, Engine.Log);
	}

	// the camera, the scenery and the cameras that ride on it
	[Fact]
	public void TheCameraFollowsChipAndTheSceneryMovesAsItsScriptsSay()
	{
		Level();
		Play.Type("frames 100");
		// After 100 frames the shooting star is near (-10, 45).
		Assert.InRange(At("ShootingStar").x, -11f, -9f);
		Assert.InRange(At("ShootingStar").y, 44f, 46f);
		Assert.Equal(2f, At("Clouds").x, 1);
		float fWire = At("Wire").y;
		Play.Type("frames 5");
		// The wire moves, and after 105 frames it sits between y 10.75 and 11.25.
		Assert.NotEqual(fWire, At("Wire").y);
		Assert.InRange(At("Wire").y, 10.75f, 11.25f);
		Assert.Contains("Spark(Clone) at (-7", Play.Type("look"));
		// 52 frames later the shooting star is gone.
		Assert.Contains("destroyed ShootingStar", Play.Type("frames 52"));
		float fSpin = Spin("Coin5");
		Play.Type("frames 1");
		Assert.NotEqual(fSpin, Spin("Coin5"));

		Play.Type("hold D", "frames 50");
		Vector3 vCamera = At("MainCamera");
		// The camera trails Chip by at least half a unit but stays past x 5.
		Assert.InRange(vCamera.x, 5f, tChip.position.x - 0.5f);
		Assert.Equal(-50f, vCamera.z);
		Assert.Equal(20f, Play.Find("MainCamera").camera.orthographicSize);
		foreach (string s in new[] { "HUDCamera", "PauseCamera", "AchievementsCamera" })
			Assert.Equal(new Vector3(vCamera.x, vCamera.y, -20), At(s));
		// The midground moves less than the camera: its x stays at most 4 past the camera's.
		Assert.InRange(At("Midground").x, 1f, vCamera.x + 4);
		Assert.True(At("Midground").y < 30f);
	}

	// a checkpoint with a stationary camera: the camera holds on its target and zooms
	[Fact]
	public void AStationaryCheckpointHoldsTheCameraOnItsTargetAndZooms()
	{
		Level();
		CheckPoint check = Play.Find("CheckPoint").GetComponent<CheckPoint>();
		check.bStationaryCamera = true;
		check.tTarget.position = new Vector3(-66, 40, 0);
		Open();
		tChip.position = new Vector3(-64, STAND, 0);
		// Walking left from -64 reaches the checkpoint; 300 frames let the camera settle on (-66,
		// 40) and zoom out from 20 to 24–25.
		Play.Type("hold A", "frames 5", "release A", "frames 300");
		Assert.InRange(At("MainCamera").x, -66.5f, -65.5f);
		Assert.InRange(At("MainCamera").y, 39.5f, 40.5f);
		Assert.InRange(Play.Find("MainCamera").camera.orthographicSize, 24f, 25f);

		// Chip goes on; the camera stays
		tChip.position = new Vector3(-20, STAND, 0);
		Play.Type("frames 50");
		Assert.InRange(At("MainCamera").x, -66.5f, -65.5f);
	}

	// the death screen hides the HUD camera until the respawn; the coins stop spinning meanwhile; the goal hides it for good
	[Fact]
	public void DeathAndGoalHideTheHUDCameraAndADeathStopsTheCoins()
	{
		Level();
		Open();
		tChip.position = new Vector3(-73, STAND, 0);
		Assert.Contains("deactivated HUDCamera", Play.Type("frames 100"));
		float fSpin = Spin("Coin1");
		Play.Type("frames 5");
		// While Chip is dead the coin's rotation does not change.
		Assert.Equal(fSpin, Spin("Coin1"));
		Assert.True(Play.Find("PauseCamera").active && Play.Find("AchievementsCamera").active);

		Play.Type("frames 200");
		Assert.True(Play.Find("HUDCamera").active);
		Assert.NotEqual(fSpin, Spin("Coin1"));

		// From x 40, walking right reaches the goal.
		tChip.position = new Vector3(40, STAND, 0);
		Assert.Contains("deactivated HUDCamera", Play.Type("hold D", "frames 40"));
		Vector3 vPause = At("PauseCamera");
		Play.Type("frames 50");
		Assert.False(Play.Find("HUDCamera").active);
		// After the goal the pause camera no longer follows the main camera.
		Assert.Equal(vPause, At("PauseCamera"));
	}

	// the background moves against Chip's fast rises and falls, and only while the camera follows him
	[Fact]
	public void TheBackgroundMovesOnADoubleJumpAndAFallWhileTheCameraFollowsChip()
	{
		Level();
		Open();
		float y0 = At("Background").y;
		Play.Type("hold Jump", "frames 10", "release Jump", "frames 2", "tap Jump", "frames 10");
		float y1 = At("Background").y;
		// A double jump lowers the background, and the fall that follows raises it again.
		Assert.True(y1 < y0);
		Play.Type("frames 150");
		Assert.True(At("Background").y > y1);

		Play.Find("MainCamera").GetComponent<CameraScroll>().bFollowChip = false;
		float y2 = At("Background").y;
		Play.Type("hold Jump", "frames 10", "release Jump", "frames 2", "tap Jump", "frames 150");
		// With bFollowChip off, the same jump leaves the background where it was.
		Assert.Equal(y2, At("Background").y);
	}

	// the platform turns to a trigger while ChipBody.bJumpThrough is set, and back
	[Fact]
	public void ThePlatformIsATriggerWhileJumpThroughIsSet()
	{
		Level();
		Open();
		Collider platform = Play.Find("Platform").collider;
		Assert.False(platform.isTrigger);
		ChipBody.bJumpThrough = true;
		Play.Type("frames 1");
		Assert.True(platform.isTrigger);
		ChipBody.bJumpThrough = false;
		Play.Type("frames 1");
		Assert.False(platform.isTrigger);
	}

	// Chip walks at half speed while his feet are in the wet cement, at full speed out of it;
	// a ball in it marks the cement
	[Fact]
	public void WetCementHalvesChipsSpeedWhileHisFeetAreInIt()
	{
		Level();
		Open();
		tChip.position = new Vector3(-150, STAND, 0);
		Play.Type("hold A", "frames 10");
		float x = tChip.position.x;
		Play.Type("frames 10");
		// At full speed Chip covers 2 units in 10 frames.
		Assert.Equal(-2f, tChip.position.x - x, 1);

		tChip.position = new Vector3(-163, STAND, 0);
		// From -163, walking left, the two frames before the measure bring his feet into the
		// cement at -168..-164.
		Play.Type("frames 2");
		x = tChip.position.x;
		Play.Type("frames 10");
		// Half speed: 1 unit in 10 frames.
		Assert.Equal(-1f, tChip.position.x - x, 1);
		// Walking in the cement does not mark it; only a ball does.
		Assert.False(WetCement.bWetCement);

		// out of it, full speed again
		tChip.position = new Vector3(-150, STAND, 0);
		Play.Type("frames 2");
		x = tChip.position.x;
		Play.Type("frames 10");
		Assert.Equal(-2f, tChip.position.x - x, 1);

		// a ball thrown down into it
		tChip.position = new Vector3(-161, STAND, 0);
		// Standing at -161 and aiming down, Chip throws a ball with J into the cement.
		Play.Type("release A", "frames 2", "hold S", "frames 30", "tap J", "frames 20");
		Assert.True(WetCement.bWetCement);
	}
}
