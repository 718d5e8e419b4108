// The front end played from the host: the main menu (12), options (2), credits (4) and the
// achievements screen (3), then the rules they rest on.
using UnityEngine;
using Xunit;

public class FrontEndTests
{
	// a new game with a front-end scene loaded, as the engine loads it
	static void Open(int iScene)
	{
		// Play.Boot alone leaves the main menu loaded, because the main-menu tests start from it
		// and find its Selector, so scene 12 is not loaded a second time.
		Play.Boot();
		if (iScene != 12) Engine.LoadNow(iScene);
	}

	/// <summary>
	/// Play.Find returns null for a missing object, so Look throws there, while Shows below reports
	/// false.
	/// </summary>
	static string Look(string sName) { return Play.Find(sName).renderer.material.name; }
	/// <summary>
	/// An object counts as shown only if it exists, is active and its renderer is enabled, so an
	/// active object with a hidden renderer is not shown.
	/// </summary>
	static bool Shows(string sName) { GameObject go = Play.Find(sName); return go != null && go.active && go.renderer.enabled; }

	// moves the main menu's selector one place (a key held eight frames moves it once)
	static string Menu(string sKey) { return Play.Type("hold " + sKey, "frames 8", "release " + sKey, "frames 1"); }

	[Fact]
	public void MainMenuMovesToTheChoiceAndTheThrownBallOpensIt()
	{
		Play.Boot();
		// The 80 frames pass the menu's opening frames; before then the axis and Jump are ignored,
		// as MainMenuTakesNoAxisOrThrowBeforeItsOpeningFrames checks.
		Assert.Contains("sound FrontMusic", Play.Type("frames 80"));
		Menu("S");
		MainMenu menu = Play.Find("Selector").GetComponent<MainMenu>();
		Assert.Equal(menu.tOptions.position, menu.transform.position);
		Assert.Equal("Options lit", Look("OptionsWord"));
		Assert.Equal("Play", Look("PlayWord"));
		// Unity's Quaternion == compares within a small tolerance, so a rotation that is nearly
		// equal still passes here.
		Assert.True(menu.gChipHead.transform.rotation == menu.tHeadRotation2.rotation);

		// The choice opens only after the thrown ball is destroyed: nothing loads in the first 10
		// frames, and scene 2 loads within the next 70.
		Assert.DoesNotContain("load", Play.Type("tap Jump", "frames 10"));
		Assert.True(Shows("MenuBall(Clone)"));
		string sOut = Play.Type("frames 70");
		Assert.Contains("destroyed MenuBall(Clone)", sOut);
		Assert.Contains("load 2", sOut);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void OptionsSwitchMusicAndKeepItWhenOpenedAgainThenGoBack()
	{
		Open(2);
		// Options opens with Music selected, so the first Jump switches music off.
		Play.Type("frames 5", "tap Jump", "frames 2");
		Assert.False(Sounds.bGlobalMusicOn);
		Assert.True(Shows("MusicOff"));
		Assert.False(Shows("MusicOn"));
		Assert.True(Play.Find("FrontMusic").audio.mute);

		// Reloading the scene shows that bGlobalMusicOn is static and outlives the load, so the
		// scene comes back with MusicOff shown.
		Engine.LoadNow(2);
		Play.Type("frames 2");
		Assert.True(Shows("MusicOff"));
		Assert.False(Shows("MusicOn"));
		// B starts a wipe: no load in 45 frames, then scene 12 loads within the next 10.
		Assert.DoesNotContain("load", Play.Type("tap B", "frames 45"));
		Assert.Contains("load 12", Play.Type("frames 10"));
		// Back on the main menu with music off, FrontMusic plays no sound and stays muted.
		Assert.DoesNotContain("sound FrontMusic", Play.Type("frames 80"));
		Assert.True(Play.Find("FrontMusic").audio.mute);
	}

	[Fact]
	public void CreditsUnlockChippinInWithItsPopupAndGoBackToOptions()
	{
		Open(4);
		// Opening the credits unlocks Chippin' In within two frames.
		Assert.Contains("sound AchievementUnblocked", Play.Type("frames 2"));
		Assert.True(GameManager.bChippinIn);
		Assert.True(Shows("AchievementPopup"));
		Assert.Equal("Popup ChippinIn", Look("AchievementPopup"));
		// After about 240 more frames the popup is hidden again.
		Play.Type("frames 240");
		Assert.False(Shows("AchievementPopup"));

		Assert.DoesNotContain("load", Play.Type("tap B", "frames 45"));
		Assert.Contains("load 2", Play.Type("frames 10"));
		// The credits are opened a second time with the achievement already shown, so there is no
		// second sound and no popup.
		Engine.LoadNow(4);
		Assert.DoesNotContain("sound AchievementUnblocked", Play.Type("frames 5"));
		Assert.False(Shows("AchievementPopup"));
	}

	[Fact]
	public void AchievementsScreenMovesOverTheGridAndShowsWhatIsUnlocked()
	{
		Open(3);
		// The flag is set before any frame runs, so the grid reads it on its first refresh.
		GameManager.bGoldChip = true;
		Play.Type("frames 2");
		Assert.Equal("Icon GoldChip", Look("IconGoldChip"));
		Assert.Equal("Icon locked", Look("IconBlokStar"));
		Assert.Equal("Selected locked", Look("AchievementSelection"));
		Assert.Equal("Description locked", Look("AchievementDescription"));

		Play.Type("hold D", "frames 20", "release D", "frames 1");
		Assert.Equal(new Vector3(0, 2, 3), Play.Find("AchievementSelection").transform.position);
		// The icon under the selection is hidden while the selection shows that achievement in its
		// place.
		Assert.False(Shows("IconGoldChip"));
		Assert.Equal("Selected GoldChip", Look("AchievementSelection"));
		Assert.Equal("Description GoldChip", Look("AchievementDescription"));

		Play.Type("axis VerticalMenu -1", "frames 10", "axis VerticalMenu 0", "frames 1");
		Assert.Equal(new Vector3(0, -2, 3), Play.Find("AchievementSelection").transform.position);
		Assert.Equal("Description locked", Look("AchievementDescription"));
		Assert.True(Shows("IconGoldChip"));
		// Unlike B in options or credits, B here loads the main menu within one frame.
		Assert.Contains("load 12", Play.Type("tap B", "frames 1"));
	}

	// the menu's opening frames: the axis and Jump do nothing yet
	[Fact]
	public void MainMenuTakesNoAxisOrThrowBeforeItsOpeningFrames()
	{
		Play.Boot();
		string sOut = Play.Type("axis VerticalMenu -1", "frames 20", "tap Jump", "frames 40", "axis VerticalMenu 0", "frames 20");
		// Everything typed in the opening frames is ignored, so the selector is still at the Play
		// place (1, 3, 0).
		Assert.Equal(new Vector3(1, 3, 0), Play.Find("Selector").transform.position);
		Assert.Null(Play.Find("MenuBall(Clone)"));
		Assert.DoesNotContain("FrontEndClick", sOut);
		Play.Type("axis VerticalMenu -1", "frames 8", "axis VerticalMenu 0", "frames 1");
		// Once the opening frames are over, one step of the axis moves the selector from y 3 to y
		// 1.
		Assert.Equal(new Vector3(1, 1, 0), Play.Find("Selector").transform.position);
	}

	[Fact]
	public void PlayOpensTheMapThroughTheWipe()
	{
		Play.Boot();
		string sOut = Play.Type("frames 80", "tap Jump", "frames 30");
		Assert.True(MainMenu.bStartGame);
		Assert.True(ExplosionWipe.bLoadLevelSelectMap);
		Assert.False(Play.Find("Selector").active);
		Assert.True(Shows("ExplosionWipe"));
		Assert.DoesNotContain("load", sOut);
		// The wipe holds the load back: nothing in the first 30 frames after Jump, then scene 1
		// within the next 50.
		Assert.Contains("load 1", Play.Type("frames 50"));
		Assert.Equal(1, Application.loadedLevel);
	}

	// W from Play wraps to Quit; the ball there asks to confirm: B reloads the menu, Jump quits
	[Fact]
	public void QuitAsksToConfirmThenBCancelsAndJumpQuits()
	{
		Play.Boot();
		Play.Type("frames 80");
		Menu("W");
		Assert.Equal("Quit lit", Look("QuitWord"));
		string sOut = Play.Type("tap Jump", "frames 80");
		Assert.Contains("destroyed MenuBall(Clone)", sOut);
		Assert.DoesNotContain("load", sOut);
		Assert.True(Shows("QuitOpaque") && Shows("QuitConfirm"));
		Assert.False(Shows("Selector"));
		Assert.False(Engine.QuitRequested);

		// B on the confirm box reloads the menu within one frame, and the menu comes back with its
		// selector.
		Assert.Contains("load 12", Play.Type("tap B", "frames 1"));
		Assert.False(Shows("QuitConfirm"));
		Assert.True(Shows("Selector"));

		Play.Type("frames 80");
		Menu("W");
		// Once the menu has been reloaded, a second W again reaches Quit, and the second Jump
		// confirms.
		Play.Type("tap Jump", "frames 40", "tap Jump", "frames 1");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void FrontMusicStaysMutedOnTheMenuWhenMusicIsOff()
	{
		Play.Fresh();
		// The flag is set between Fresh and Host.Boot so that the menu starts with music already
		// off.
		Sounds.bGlobalMusicOn = false;
		Host.Boot();
		Assert.DoesNotContain("sound FrontMusic", Play.Type("frames 20"));
		Assert.True(Play.Find("FrontMusic").audio.mute);
		Assert.Equal(0f, Play.Find("FrontMusic").audio.volume);
	}

	[Fact]
	public void OptionsSwitchSoundsAndOpenTheCreditsFromCreditsOnly()
	{
		Open(2);
		// One S step moves the selection from Music to Sound.
		Play.Type("hold S", "frames 10", "release S", "frames 1", "tap Jump", "frames 2");
		Assert.False(Sounds.bGlobalSoundOn);
		Assert.True(Shows("SoundOff"));
		Assert.True(Play.Find("FrontEndClick").audio.mute);
		// Switching the sound leaves the music setting as it was.
		Assert.True(Sounds.bGlobalMusicOn);
		Play.Type("tap Jump", "frames 2");
		Assert.True(Sounds.bGlobalSoundOn);
		Assert.True(Shows("SoundOn"));

		Play.Type("hold S", "frames 10", "release S", "frames 1");
		Assert.Equal("Credits lit", Look("CreditsWord"));
		Assert.DoesNotContain("load", Play.Type("tap Jump", "frames 45"));
		// By the 45th frame the EndWipe has moved in past x -40, and the credits load within the
		// next 10 frames.
		Assert.True(Play.Find("EndWipe").transform.position.x > -40);
		Assert.Contains("load 4", Play.Type("frames 10"));
	}

	// no row wraps: the selection stops at the grid's edges
	[Fact]
	public void AchievementSelectionStopsAtTheEdges()
	{
		Open(3);
		Transform tSelection = Play.Find("AchievementSelection").transform;
		Play.Type("hold A", "frames 20", "release A", "hold W", "frames 20", "release W", "frames 1");
		// Holding A and then W past the corner leaves the selection at the top-left cell (-6, 2).
		Assert.Equal(new Vector3(-6, 2, 0), tSelection.position);
		Play.Type("hold D", "frames 10", "release D", "hold S", "frames 10", "release S", "hold A", "frames 30", "release A", "frames 1");
		Assert.Equal(new Vector3(-6, -2, 3), tSelection.position);
		Play.Type("hold W", "frames 10", "release W", "hold D", "frames 60", "release D", "frames 1");
		// Holding D for 60 frames stops at the right edge, x 6, rather than wrapping.
		Assert.Equal(new Vector3(6, 2, 3), tSelection.position);
	}

	// Chippin' In pops up only in the credits scene
	[Fact]
	public void ChippinInPopsUpOnlyInTheCredits()
	{
		Open(3);
		GameManager.bChippinIn = true;
		AchievementUnblocked popup = Scenes.Make("Popup", null, 0, 0).AddComponent<AchievementUnblocked>();
		Scenes.Fill(popup);
		Assert.DoesNotContain("sound AchievementUnblocked", Play.Type("frames 5"));
		Assert.False(popup.renderer.enabled);
		// Outside the credits the popup stays hidden and no sound plays, yet the achievement is
		// still marked as shown.
		Assert.True(GameManager.bChippinInAchievementShown);
	}
}
