// Scene 1: the level-select map with its stopping points, rafts, mode panel and wipes.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds scene 1 bottom-up: each object is made and wired to the scripts that use it before
	/// Chip's LevelSelect, ModeSelect and the other panel scripts are handed those objects, and
	/// each script gets Fill only after its own fields are set, so that Fill gives placeholders
	/// only to the references still empty.
	/// </summary>
	static void Map()
	{
		// camera; the start signs and transition wipe LevelSelect activates; end screen, its wipe, the back wipe
		Make("MainCamera", "MainCamera", 0, 0, -10, false).AddComponent<Camera>();
		// No object in this scene is tagged levelManager, so StartLevelSigns.Start finds no
		// LevelManager here: the signs hide their renderer, start no countdown and never set
		// bShowHUDTime.
		Make("StartLevelSigns", "startLevelSigns", 0, 0, -5).AddComponent<StartLevelSigns>();
		// For the same reason TransitionWipe only runs its map-to-level branch here: moving (50,
		// -50) per second over its 1 second wipe takes it from (-25, 25) to (25, -25), across the
		// screen's centre.
		Make("TransitionWipe", "transitionWipe", -25, 25, -9).AddComponent<TransitionWipe>();
		Make("EndWipe", "EndWipe", -60, 60, -9).AddComponent<EndWipe>();
		Make("EndScreen", "EndScreen", 0, 0, -8).renderer.enabled = false;
		GameObject gBackWipe = Make("BackWipe", null, -25, 25, -9);

		// ten stopping points: levels at 0, 1, 2, 4, 6, 8, rafts at 3 and 7, a bend at 5, the bonus rock at 9
		StoppingPoint[] stops = new StoppingPoint[10];
		// vLevels holds each level's x and y. iLevelStops places level i at stop iLevelStops[i],
		// so level 3 at (3, -3) is stops[4]; the chained assignment puts the same Level object in
		// both arrays.
		Level[] levels = new Level[6];
		float[,] vLevels = { { -7, -3 }, { -5, -1 }, { -3, -3 }, { 3, -3 }, { 5, -0.5f }, { 5, 4.5f } };
		int[] iLevelStops = { 0, 1, 2, 4, 6, 8 };
		for (int i = 0; i < 6; i++)
			stops[iLevelStops[i]] = levels[i] = Make("Level" + i, null, vLevels[i, 0], vLevels[i, 1]).AddComponent<Level>();
		// The first raft carries Chip between level 2 at (-3, -3) and level 3 at (3, -3): its A
		// end is where it starts and its B end is 3 units to the right. The second raft moves up,
		// from (5, 1) to (5, 3).
		Raft raft = Make("Raft", null, -1.5f, -3).AddComponent<Raft>();
		raft.gTargetA = Make("RaftA", null, -1.5f, -3, 0, false).AddComponent<RaftDestination>();
		raft.gTargetB = Make("RaftB", null, 1.5f, -3, 0, false).AddComponent<RaftDestination>();
		Raft2 raft2 = Make("Raft2", null, 5, 1).AddComponent<Raft2>();
		raft2.gTargetA = Make("Raft2A", null, 5, 1, 0, false).AddComponent<RaftDestination>();
		raft2.gTargetB = Make("Raft2B", null, 5, 3, 0, false).AddComponent<RaftDestination>();
		// The rafts can be stored as stopping points because Raft and Raft2 are StoppingPoints.
		stops[3] = raft;
		stops[7] = raft2;
		stops[5] = Make("Bend", null, 5, -3, 0, false).AddComponent<StoppingPoint>();
		stops[9] = Make("BonusRock", null, 3, 0).AddComponent<StoppingPoint>();
		raft.bIsLevel = raft2.bIsLevel = stops[5].bIsLevel = false;
		stops[5].bStop = false;
		// Each raft end lists only the stop beside it: raft 1's A end is at stop 2 and its B end
		// at stop 4; raft 2's ends are at stops 6 and 8.
		raft.gTargetA.allowedStoppingPoint = new StoppingPoint[] { stops[2] };
		raft.gTargetB.allowedStoppingPoint = new StoppingPoint[] { stops[4] };
		raft2.gTargetA.allowedStoppingPoint = new StoppingPoint[] { stops[6] };
		raft2.gTargetB.allowedStoppingPoint = new StoppingPoint[] { stops[8] };
		// Stops 0 to 5 form a left-right chain that ends at the bend. From the bend, stops 5 to 8
		// form an up-down chain. Stop 4 leads up to the bonus rock rather than to the bend, so
		// from level 3 "up" and "right" reach different places.
		for (int i = 0; i < 4; i++) { stops[i].gStoppingPointRight = stops[i + 1]; stops[i + 1].gStoppingPointLeft = stops[i]; }
		stops[4].gStoppingPointRight = stops[5]; stops[5].gStoppingPointLeft = stops[4];
		for (int i = 5; i < 8; i++) { stops[i].gStoppingPointUp = stops[i + 1]; stops[i + 1].gStoppingPointDown = stops[i]; }
		stops[4].gStoppingPointUp = stops[9]; stops[9].gStoppingPointDown = stops[4];

		// the paths between levels, shown once a level is complete (the water crossings are dotted), and the spotlight
		GameObject[] gPaths = new GameObject[5];
		// Path i sits midway between level i and level i+1. For example, path 0 is at ((-7 + -5) /
		// 2, (-3 + -1) / 2) = (-6, -2), half a unit behind the levels.
		for (int i = 0; i < 5; i++)
		{
			// Paths 2 and 4 cross water, level 2 to 3 and level 4 to 5, where the rafts are. They
			// get no renderer of their own, only three dots at x offsets -1, 0 and 1. Every path
			// and dot starts hidden.
			bool bDotted = i == 2 || i == 4;
			gPaths[i] = Make("Path" + i, null, (vLevels[i, 0] + vLevels[i + 1, 0]) / 2, (vLevels[i, 1] + vLevels[i + 1, 1]) / 2, 0.5f, !bDotted);
			if (bDotted)
				for (int d = 0; d < 3; d++) Child(gPaths[i], "Path" + i + "Dot" + d, null, d - 1, 0).renderer.enabled = false;
			else gPaths[i].renderer.enabled = false;
		}
		GameObject gSpotlight = Make("Spotlight", null, -7, -3.25f, -0.5f);

		// a sign by each level: its time medal, balls medal and coins
		GameObject[] gLevelSigns = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Each sign is 1.2 above its level. Its time medal, balls medal and coin sit at x
			// -0.4, 0 and 0.4, and 0.1 nearer the camera.
			gLevelSigns[i] = Make("LevelSign" + i, null, vLevels[i, 0], vLevels[i, 1] + 1.2f);
			Signs signs = gLevelSigns[i].AddComponent<Signs>();
			signs.iLevelIndex = i;
			signs.gTimeMedal = Child(gLevelSigns[i], "LevelSign" + i + "TimeMedal", null, -0.4f, 0, -0.1f);
			signs.gBallsMedal = Child(gLevelSigns[i], "LevelSign" + i + "BallsMedal", null, 0, 0, -0.1f);
			signs.gCoin = Child(gLevelSigns[i], "LevelSign" + i + "Coin", null, 0.4f, 0, -0.1f);
			Fill(signs);
		}

		// the map's button hints
		ButtonSigns buttonSigns = Make("ButtonSigns", null, -6, -4.5f, -2, false).AddComponent<ButtonSigns>();
		// Each name must match a public field "g" + name on ButtonSigns: Type.GetField gives null
		// for a missing field, and SetValue on that null throws. The "Map" prefix keeps these
		// object names apart from the panel's "Panel" buttons.
		foreach (string sButton in new[] { "AButton", "SpaceBar", "BButton", "Confirm", "Back" })
			typeof(ButtonSigns).GetField("g" + sButton).SetValue(buttonSigns, Child(buttonSigns.gameObject, "Map" + sButton, null, 0, 0));

		// the new-mode sign and its particles (a prefab)
		GameObject gNewModeSignParent = Make("NewModeSignParent", null, 0, 0, -7, false);
		GameObject gNewModeSign = Child(gNewModeSignParent, "NewModeSign", null, 0, 0);
		GameObject gNewModeLevelNumber = Child(gNewModeSignParent, "NewModeLevelNumber", null, 0.5f, 0, -0.1f);
		Transform tNewMode = Engine.Prefab(Make("NewModeParticles", null, 0, 0, 0, false)).transform;

		// Chip, who walks the map
		GameObject gChip = Make("Chip", "LevelSelect", -11, -3, -1);
		LevelSelect levelSelect = gChip.AddComponent<LevelSelect>();
		levelSelect.gLevelSigns = gLevelSigns;
		levelSelect.gLevel = levels;
		levelSelect.gStoppingPoint = stops;
		levelSelect.gPaths = gPaths;
		levelSelect.gRafts = new[] { raft.gameObject, raft2.gameObject };
		levelSelect.gSpotlight = gSpotlight;
		levelSelect.mLevelComplete = new Material("LevelComplete");
		levelSelect.gNewModeSign = gNewModeSign;
		levelSelect.gNewModeLevelNumber = gNewModeLevelNumber;
		levelSelect.gNewModeSignParent = gNewModeSignParent;
		levelSelect.tNewMode = tNewMode;
		levelSelect.gEndWipe2 = gBackWipe;

		// the mode panel: clipboard, level number, coins, medal, post-it, stamp, arrows, hints, bonus instructions
		GameObject gPanelPos = Make("ModePanelPos", null, 1, 0.5f, -3, false);
		GameObject gPanel = Make("ModeSelect", null, 1, 0.5f, -3, false);
		ModeSelect modeSelect = gPanel.AddComponent<ModeSelect>();
		modeSelect.gChip = gChip;
		modeSelect.gModePanelPos = gPanelPos;
		// Each name must likewise be a public field "g" + name on ModeSelect. Buttons and SpaceBar
		// become "Panel" + name (for example PanelAButton); the others keep their names, such as
		// Clipboard.
		foreach (string sPart in new[] { "Clipboard", "LevelNumber", "CoinsCollected", "Medal", "MedalOutline", "ModePostIt", "ScoreStamp",
			"LeftArrow", "RightArrow", "AButton", "SpaceBar", "BButton", "Play", "Back", "BonusLevelInstructions" })
			typeof(ModeSelect).GetField("g" + sPart).SetValue(modeSelect, Child(gPanel, sPart.EndsWith("Button") || sPart == "SpaceBar" ? "Panel" + sPart : sPart, null, 0, 0, -0.1f));
		// The seven entries start null, so Fill(modeSelect) gives each one a placeholder material
		// named by Blank, such as "ModeSelect.mLevelNumber0".
		modeSelect.mLevelNumber = new Material[7];
		// This is set before Fill(levelSelect) so that the clipboard is kept instead of a
		// placeholder.
		levelSelect.gModeSelect = modeSelect.gClipboard;
		Fill(levelSelect);
		YourMedal yourMedal = modeSelect.gMedal.AddComponent<YourMedal>();
		yourMedal.gChip = gChip;
		yourMedal.gYourMedal = modeSelect.gMedal;
		Fill(yourMedal);
		// This runs after Fill(yourMedal), so an empty first entry of mMedals already has its
		// placeholder, and ModeSelect shares that same Material.
		modeSelect.mMedal[0] = yourMedal.mMedals[0];

		// the medal scale: its ends and the gold, silver and bronze medals, arrows and stats
		GameObject gScale = Child(gPanel, "MedalScale", null, -1.5f, 0, -0.1f);
		MedalScale medalScale = gScale.AddComponent<MedalScale>();
		modeSelect.gMedalScale = gScale;
		medalScale.gChip = gChip;
		medalScale.gMax = Child(gScale, "ScaleMax", null, 0, 1.5f, 0, false);
		medalScale.gMin = Child(gScale, "ScaleMin", null, 0, -1.5f, 0, false);
		foreach (string sMedal in new[] { "Gold", "Silver", "Bronze" })
			foreach (string sPart in new[] { "Medal", "Arrow", "Stat" })
				typeof(MedalScale).GetField("g" + sMedal + sPart).SetValue(medalScale, Child(gScale, sMedal + sPart, null, sPart == "Medal" ? 0.3f : sPart == "Arrow" ? 0.6f : 1f, 0, -0.1f));
		// The scale is filled before the panel. gMedalScale was set earlier, so Fill(modeSelect)
		// keeps it.
		Fill(medalScale);
		Fill(modeSelect);

		// your score: Chip's head on the scale, and where the best score and coins print
		GameObject gScore = Make("YourScore", null, 1.5f, 0.5f, -3.2f, false);
		YourScore yourScore = gScore.AddComponent<YourScore>();
		yourScore.gChip = gChip;
		yourScore.gMedalScale = gScale;
		yourScore.gModePanelPos = gPanelPos;
		yourScore.gScoreStamp = modeSelect.gScoreStamp;
		// In world terms TopScalePos is at y 0.5 + 1.5 = 2, level with ScaleMax (0.5 + 0 + 1.5).
		// BelowScalePos is at y -1.5, half a unit under ScaleMin at -1. Chip's head starts at that
		// lower height.
		yourScore.gTopScalePos = Child(gScore, "TopScalePos", null, 0, 1.5f, 0, false);
		yourScore.gBelowScalePos = Child(gScore, "BelowScalePos", null, 0, -2f, 0, false);
		yourScore.gChipHead = Child(gScore, "ChipHead", null, -2.5f, -2f);
		yourScore.gArrow = Child(gScore, "ScoreArrow", null, -2.2f, 0);
		yourScore.gBestScoreTextPos = Child(gScore, "BestScoreTextPos", null, 0.5f, -0.5f, 0, false);
		yourScore.gCoinScoreTextPos = Child(gScore, "CoinScoreTextPos", null, 0.5f, -1f, 0, false);
		Fill(yourScore);
	}
}
