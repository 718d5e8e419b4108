// The front-end scenes: 2 options, 3 achievements, 4 credits, 12 the main menu.
using UnityEngine;

public static partial class Scenes
{
	// GameManager's achievements in the order the screens and popups index them
	static readonly string[] sAchievements = { "BlokStar", "ChipOnYourShoulder", "GoldChip", "FeelingChipper",
		"ChipOffTheOldBlok", "Baller", "BlokarinaOfTime", "BlokAndRoll", "Breakout", "ChippinIn" };

	static void FrontEnd(int iIndex)
	{
		// each front-end scene opens with a wipe sliding off its background
		GameObject gStartWipe = Make("StartWipe", null, 0, 0, -1);
		gStartWipe.AddComponent<StartWipe>().gStartScreen = Make("StartScreen", null, 0, 0, 1);
		if (iIndex == 12) MainMenuScene();
		else if (iIndex == 2) OptionsScene();
		else if (iIndex == 3) AchievementsScene();
		else CreditsScene();
	}

	// a word of a menu: its plain and highlighted looks
	static GameObject Word(string sName, float x, float y, out Material[] mLooks)
	{
		GameObject go = Make(sName + "Word", null, x, y);
		mLooks = new[] { new Material(sName), new Material(sName + " lit") };
		go.renderer.material = mLooks[0];
		return go;
	}

	static Transform Spot(string sName, float x, float y)
	{
		return Make(sName, null, x, y, 0, false).transform;
	}

	// the exit wipe that slides in over the screen
	static GameObject EndWipe()
	{
		GameObject go = Make("EndWipe", null, -40, 40, -1);
		go.AddComponent<EndWipe>();
		return go;
	}

	// 12: Chip throws a ball at the selector, which stands by one of four words
	static void MainMenuScene()
	{
		GameObject gChip = Make("Chip", null, -8, -2);
		GameObject gHead = Child(gChip, "ChipHead", null, 0, 1.5f);
		GameObject gSelector = Make("Selector", null, 1, 3);
		Box(gSelector, 1, 1, 1);
		MainMenu menu = gSelector.AddComponent<MainMenu>();
		menu.gChipHead = gHead;
		menu.tHeadRotation1 = Child(gChip, "HeadRotation1", null, 0, 1.5f, 0, false).transform;
		menu.tHeadRotation2 = Child(gChip, "HeadRotation2", null, 0, 1.5f, 0, false).transform;
		menu.tHeadRotation3 = Child(gChip, "HeadRotation3", null, 0, 1.5f, 0, false).transform;
		menu.tHeadRotation4 = Child(gChip, "HeadRotation4", null, 0, 1.5f, 0, false).transform;
		menu.tHeadRotation1.rotation = Quaternion.AngleAxis(20, Vector3.forward);
		menu.tHeadRotation2.rotation = Quaternion.AngleAxis(8, Vector3.forward);
		menu.tHeadRotation3.rotation = Quaternion.AngleAxis(-4, Vector3.forward);
		menu.tHeadRotation4.rotation = Quaternion.AngleAxis(-15, Vector3.forward);
		menu.gFirePosition1 = Child(gChip, "FirePosition1", null, 1.5f, 2.5f, 0, false);
		menu.gFirePosition2 = Child(gChip, "FirePosition2", null, 1.5f, 2f, 0, false);
		menu.gFirePosition3 = Child(gChip, "FirePosition3", null, 1.5f, 1.5f, 0, false);
		menu.gFirePosition4 = Child(gChip, "FirePosition4", null, 1.5f, 1f, 0, false);

		// the selector's four places and the words beside them
		menu.tStartGame = Spot("PlaySpot", 1, 3);
		menu.tOptions = Spot("OptionsSpot", 1, 1);
		menu.tAchievements = Spot("AchievementsSpot", 1, -1);
		menu.tQuitGame = Spot("QuitSpot", 1, -3);
		menu.gPlayMaterial = Word("Play", 3, 3, out menu.mPlayMaterial);
		menu.gOptionsMaterial = Word("Options", 3, 1, out menu.mOptionsMaterial);
		menu.gAchievementsMaterial = Word("Achievements", 3, -1, out menu.mAchievementsMaterial);
		menu.gQuitMaterial = Word("Quit", 3, -3, out menu.mQuitMaterial);

		// the quit confirmation, hidden until Quit is chosen
		menu.gOpaque = Make("QuitOpaque", null, 0, 0, -2);
		menu.gQuit = Make("QuitConfirm", null, 0, 0, -3);
		menu.gOpaque.renderer.enabled = menu.gQuit.renderer.enabled = false;

		// the thrown ball: a prefab the menu pulls to the selector
		GameObject gBall = Make("MenuBall", "ball", 0, 0);
		Box(gBall, 0.5f, 0.5f, 0.5f);
		menu.rBall = Body(gBall, false, false);
		Engine.Prefab(gBall);
		Fill(menu);

		Make("ExplosionWipe", null, -30, 30, -1).AddComponent<ExplosionWipe>();
	}

	// 2: music and sound switches with their signs, and the credits
	static void OptionsScene()
	{
		GameObject gSelector = Make("OptionsSelector", null, 1, 2);
		Options options = gSelector.AddComponent<Options>();
		options.tMusic = Spot("MusicSpot", 1, 2);
		options.tSound = Spot("SoundSpot", 1, 0);
		options.tCredits = Spot("CreditsSpot", 1, -2);
		options.gMusicMaterial = Word("Music", 3, 2, out options.mMusicMaterial);
		options.gSoundMaterial = Word("Sound", 3, 0, out options.mSoundMaterial);
		options.gCreditsMaterial = Word("Credits", 3, -2, out options.mCreditsMaterial);
		options.gMusicOn = Make("MusicOn", null, 7, 2);
		options.gMusicOff = Make("MusicOff", null, 7, 2);
		options.gSoundOn = Make("SoundOn", null, 7, 0);
		options.gSoundOff = Make("SoundOff", null, 7, 0);
		options.gEndWipe = EndWipe();
		Fill(options);
	}

	// 3: the ten achievements on a 2x5 grid; the selection box shows the chosen one
	static void AchievementsScene()
	{
		GameObject gSelection = Make("AchievementSelection", null, 0, 0, -1);
		Achievements achievements = gSelection.AddComponent<Achievements>();
		achievements.gSelection = gSelection;
		achievements.gAchievementIcon = new GameObject[10];
		achievements.mAchievementIcon = new Material[10];
		achievements.mSelection = new Material[11];
		achievements.mAchievementDescription = new Material[11];
		achievements.vAchievementIcon = new Vector3[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject gIcon = Make("Icon" + sAchievements[i], null, -6 + 3 * (i % 5), i < 5 ? 2 : -2);
			gIcon.renderer.material = new Material("Icon locked");
			achievements.gAchievementIcon[i] = gIcon;
			achievements.mAchievementIcon[i] = new Material("Icon " + sAchievements[i]);
			achievements.mSelection[i] = new Material("Selected " + sAchievements[i]);
			achievements.mAchievementDescription[i] = new Material("Description " + sAchievements[i]);
		}
		achievements.mSelection[10] = new Material("Selected locked");
		achievements.mAchievementDescription[10] = new Material("Description locked");
		achievements.gAchievementDescription = Make("AchievementDescription", null, 0, -5);
		Fill(achievements);
	}

	// 4: the credits, and the popup that shows Chippin' In there
	static void CreditsScene()
	{
		Make("CreditsRoll", null, 0, 0).AddComponent<Credits>().gEndWipe = EndWipe();
		AchievementUnblocked popup = Make("AchievementPopup", null, 6, 4, -2).AddComponent<AchievementUnblocked>();
		for (int i = 0; i < 10; i++) popup.mAchievements[i] = new Material("Popup " + sAchievements[i]);
	}
}
