// Scenes 5-10, the six levels on one plain layout, and 11, the bonus level. The floor's top is at
// y = 20 (the explosive ball's blast waits at the origin, below it). Chip starts at x = 0: to his
// right the coins, the two pickups and the goal; to his left a ledge, the blocks, a checkpoint, the
// pit, Jack's floor, the switch door and Charles' floor with the Foreman. Solid boxes are 40 deep
// in z (Jack looks at z + 10 and + 16, Charles at z - 10); Chip, the balls and the trigger zones
// are 2 deep around z = 0.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// All heights below are offsets from this floor top, so changing it moves the whole layout
	/// together.
	/// </summary>
	const float FLOOR = 20f;

	/// <summary>
	/// Any index but 11 gets the plain layout. The level number is the scene index less
	/// GameManager.LEVELSCENEOFFSET, and the same number indexes the coin counts.
	/// </summary>
	static void Level(int iIndex)
	{
		bool bBonus = iIndex == 11;
		GameObject gSounds = GameObject.FindWithTag("soundsGO");
		// With no object tagged soundsGO, sounds stays null and every sound field below is left
		// unset.
		Sounds sounds = gSounds != null ? gSounds.GetComponent<Sounds>() : null;

		// Chip first: his Start sets the start point CheckPoint reads
		Chip chip = MakeChip(0, FLOOR + 5.5f, sounds);
		GameObject gChip = chip.gameObject;
		GameObject gHead = chip.gChipHead[0];

		// the time or balls box before the LevelManager, which reads its "m:ss" on the goal's frame;
		// the bonus stands for level 2, as its LevelManager records it for the map
		Put<ModeBox>(Make("ModeBox", null, 0, FLOOR + 60, 0, false));
		Put<LevelManager>(Make("LevelManager", "levelManager", 0, FLOOR + 60, 0, false), c => { c.iLevelIndex = bBonus ? 2 : iIndex - GameManager.LEVELSCENEOFFSET; c.bBonusLevel = bBonus; });

		// walls, floor, ceiling and the ledge
		Solid("LeftWall", null, -172, -170, FLOOR, FLOOR + 40);
		Solid("RightWall", null, 56, 58, FLOOR, FLOOR + 40);
		Solid("Ceiling", null, -172, 58, FLOOR + 40, FLOOR + 42);
		// The left floor stops at -88, or at -76 in the bonus, and the pit runs from there to -70.
		// In the levels Jack's four 3-wide blocks fill -88 to -76, so both layouts leave the same
		// 6-wide opening from -76 to -70.
		Solid("FloorLeft", null, -172, bBonus ? -76 : -88, FLOOR - 10, FLOOR);
		Solid("FloorRight", null, -70, 58, FLOOR - 10, FLOOR);
		Solid("Ledge", null, -12, -4, FLOOR, FLOOR + 6);

		// the goal's plunger stands low, under Chip's rays, so that he walks into it
		GameObject gGoal = Make("Goal", "goal", bBonus ? 51 : 45, FLOOR + 1.6f);
		Box(gGoal, 2, 2, 2, true);
		Put<Goal>(gGoal, c => { c.gChipHeadPlane = gHead; c.gChipBody = gChip.GetComponent<ChipAnim>().gChipBody; c.pGoal = gGoal.AddComponent<PackedSprite>(); c.gHandle = Child(gGoal, "GoalHandle", null, 0, 1.5f); });

		// the pit, its electric wire and the sparks at its ends
		Solid("Pit", "death", bBonus ? -76 : -88, -70, FLOOR - 12, FLOOR - 10);
		GameObject gSpark = Make("Spark", null, 0, 0);
		gSpark.AddComponent<ParticleEmitter>();
		Engine.Prefab(gSpark);
		// The spark ends stay at -76 and -70 in both layouts, the edges of the open stretch beside
		// the right floor.
		Put<DeathSparks>(Make("DeathSparks", null, -73, FLOOR - 9.5f), c => { c.gLeftEnd = Make("SparkLeft", null, -76, FLOOR - 9.5f, 0, false); c.gRightEnd = Make("SparkRight", null, -70, FLOOR - 9.5f, 0, false); c.tLeftEndSpark = c.tRightEndSpark = gSpark.transform; });
		Put<WireMovement>(Make("Wire", null, -73, FLOOR - 9));

		// The bonus keeps these empty, so Chip gets zero-length arrays, never null.
		GameObject[] gJacks = new GameObject[0], gJackAnims = new GameObject[0];
		if (!bBonus)
		{
			// coins, as many as the level counts, then the aim and explosive ball pickups
			int iCoins = LevelStatsManager.ChipCoinStats != null ? LevelStatsManager.ChipCoinStats[iIndex - GameManager.LEVELSCENEOFFSET] : 5;
			for (int i = 0; i < iCoins; i++)
			{
				GameObject gCoin = Make("Coin" + (i + 1), "coin", 6 + 2 * i, FLOOR + 2);
				Box(gCoin, 1.5f, 1.5f, 2, true);
				Put<Coin>(gCoin);
				Put<CoinTrigger>(gCoin);
			}
			Pickup<AimBallPickup>("AimBallPickup", 30);
			Pickup<ExplosiveBallPickup>("ExplosiveBallPickup", 36);

			// left of the ledge: the multiball block level with a throw from the ledge, a target on
			// each of its diagonals; a block on the floor, a strong block level with a throw from the
			// floor (a ball bounces between it and Chip), two crates side by side on the floor
			MultiBall(-20, FLOOR + 10.5f);
			Solid("Block", "block", -37, -34, FLOOR, FLOOR + 3);
			// From the floor Chip's fire position is at FLOOR + 4.5, inside this block's span of
			// FLOOR + 3 to + 6.
			Put<StrongBlock>(Solid("StrongBlock", "strongBlock", -47, -44, FLOOR + 3, FLOOR + 6), c => c.mStrongMats = new Material[3]);
			// The two crates touch at x = -59.
			Crate("Crate1", -59);
			Crate("Crate2", -62);

			// the checkpoint before the pit
			GameObject gCheck = Make("CheckPoint", "trigger", -66, FLOOR + 5.5f, 0, false);
			// The origin stands at Chip's start height; shifted down 2.75, the box runs from the
			// floor to FLOOR + 5.5.
			Box(gCheck, 2, 5.5f, 2, true).center = new Vector3(0, -2.75f, 0);
			// FindWithTag finds the camera that MakeChip tagged, which exists only because Chip is
			// built first.
			Put<CheckPoint>(gCheck, c => { c.gCheckPointTrigger = gCheck; c.gCamera = GameObject.FindWithTag("MainCamera"); c.fCameraZoom = 25; });
			Put<Checkpoint>(gCheck, c => c.gFlag = c.gParticleLocation = Child(gCheck, "CheckPointFlag", null, 0, 1));

			// Jack sleeps on the floor beyond the pit until Chip walks into his trigger, then walks left
			// first; from him to the pit the floor is a bridge of blocks over it, that break under him
			GameObject gJack = MakeJack(-90);
			GameObject[] gJackBlocks = new GameObject[4];
			// Block i spans -88 + 3i to -85 + 3i, so the four together cover -88 to -76, with
			// their tops flush with the floor.
			for (int i = 0; i < 4; i++) gJackBlocks[i] = Solid("JackBlock" + (i + 1), "block", -88 + 3 * i, -85 + 3 * i, FLOOR - 3, FLOOR);
			// This replaces the empty block list that MakeJack gave him.
			gJack.GetComponent<JackRaycast>().gBlocks = gJackBlocks;
			gJack.GetComponent<JackBehavior>().bPatrolRight = false;
			gJacks = new[] { gJack };
			gJackAnims = new[] { gJack.GetComponent<JackBehavior>().gJackAnims };
			// The platform spans -86 to -80 at FLOOR + 9. Jack's movement trigger, from -84 to -80
			// and up to FLOOR + 8, sits just below it.
			Put<Platform>(Solid("Platform", null, -86, -80, FLOOR + 9, FLOOR + 10));

			// the switch door: a ball on the button opens it, leaving its far side closes it
			GameObject gDoorTop = Solid("DoorTop", "switchdoor", -104, -102, FLOOR + 6, FLOOR + 12);
			GameObject gDoorBottom = Solid("DoorBottom", "switchdoor", -104, -102, FLOOR, FLOOR + 6);
			// The door column fills -104 to -102 from floor to ceiling: the bottom half from 0 to
			// 6, the top half from 6 to 12, and this wall from 12 to 40. Only the two halves carry
			// the switchdoor tag.
			Solid("DoorWall", null, -104, -102, FLOOR + 12, FLOOR + 40);
			// The button sits on the wall's right face at -102, 2 to 4 above the door's top.
			GameObject gButton = Solid("SwitchButton", null, -102, -101, FLOOR + 14, FLOOR + 16);
			// gCollider1 is the top half and gCollider2 the bottom; the one sprite slot starts
			// empty.
			Put<Button>(gButton, c => { c.pDoorAnim = new PackedSprite[1]; c.gCollider1 = new[] { gDoorTop }; c.gCollider2 = new[] { gDoorBottom }; });
			// The close volume lies left of the door, from -116 to -108. The ball-killing volume
			// runs from there to -98, reaching 4 past each side of the door.
			GameObject gClose = Zone("DoorCloseVolume", -116, -108, FLOOR, FLOOR + 12);
			Put<CloseDoor>(gClose, c => c.gButtonCollider = gButton);
			Put<KillBalls>(Zone("KillBallsVolume", -108, -98, FLOOR, FLOOR + 12), c => c.gDoorCloseVolume = gClose);

			// Charles patrols between the door and a block; the indestructible block and wet cement are
			// further on
			MakeCharles(-125);
			Solid("CharlesBlock", "block", -140, -137, FLOOR, FLOOR + 3);
			Put<StrongBlock>(Solid("CharlesStrongBlock", "strongBlock", -145, -142, FLOOR, FLOOR + 3), c => c.mStrongMats = new Material[3]);
			Solid("IndestructibleBlock", "IndestructibleBlock", -160, -157, FLOOR, FLOOR + 3);
			// The cement lies from -168 to -164, 1 high and 2 short of the left wall.
			Put<WetCement>(Zone("WetCement", -168, -164, FLOOR, FLOOR + 1));
			GameObject gForeman = Make("Foreman", null, -150, FLOOR + 20);
			Box(gForeman, 4, 6, 2);
			Body(gForeman, false, false);
			Put<Foreman>(gForeman);
			// The volume, -160 to -140 and FLOOR + 10 to + 30, encloses the Foreman's 4 by 6 box
			// at -150, FLOOR + 20.
			Put<TriggerVolume>(Zone("ForemanVolume", -160, -140, FLOOR + 10, FLOOR + 30));
		}
		else
		{
			// the bonus: a wall of blocks to break, the death block that ends it, the blocks-hit count
			for (int iRow = 0; iRow < 3; iRow++)
				for (int iCol = 0; iCol < 8; iCol++)
					Solid("BonusBlock" + (iRow * 8 + iCol + 1), "block", -36 + 3 * iCol, -33 + 3 * iCol, FLOOR + 9 + 3 * iRow, FLOOR + 12 + 3 * iRow);
			// The 24 blocks above span x -36 to -12 and FLOOR + 9 to + 18, numbered row by row
			// from the lowest row. Unlike in the levels, this strong block stands on the floor.
			Put<StrongBlock>(Solid("StrongBlock", "strongBlock", -21, -18, FLOOR, FLOOR + 3), c => c.mStrongMats = new Material[3]);
			Crate("Crate1", -33);
			Crate("Crate2", -36);
			Solid("BonusDeath", "bonusDeath", 44, 46, FLOOR, FLOOR + 3);
			// This one gets the scene's own level number, while the LevelManager records the bonus
			// as 2.
			Put<BonusLevelManager>(Make("BonusLevelManager", null, 0, FLOOR + 60, 0, false), c => c.iLevelIndex = iIndex - GameManager.LEVELSCENEOFFSET);
			Put<BlockHitCount>(Make("BlockHitCount", null, 0, FLOOR + 60, 0, false), c => c.gYourStatsPos = Make("YourStatsPos", null, -20, FLOOR + 30, 0, false));
		}
		// These are set after both branches, so the bonus overwrites whatever Chip held.
		chip.gJacks = gJacks;
		chip.gJackAnims = gJackAnims;

		// cameras: the main one follows Chip and plays the level music
		GameObject gCamera = GameObject.FindWithTag("MainCamera");
		Put<CameraScroll>(gCamera, c =>
		{
			c.tChip = gChip.transform;
			// The start and the target share one transform at (0, FLOOR + 10).
			c.tStart = c.tTarget = Make("CameraStart", null, 0, FLOOR + 10, 0, false).transform;
			c.bFollowChip = true;
			if (sounds != null) { c.W1music = sounds.asW1Music; c.W2music = sounds.asW2Music; }
		});
		GameObject gHUDCamera = Make("HUDCamera", "HUDCamera", 0, FLOOR + 10, -20, false);
		gHUDCamera.AddComponent<Camera>();
		Put<HUDCamera>(gHUDCamera);
		GameObject gPauseCamera = Make("PauseCamera", null, 0, FLOOR + 10, -20, false);
		gPauseCamera.AddComponent<Camera>();
		Put<PauseCamera>(gPauseCamera);
		GameObject gAchievementsCamera = Make("AchievementsCamera", null, 0, FLOOR + 10, -20, false);
		gAchievementsCamera.AddComponent<Camera>();
		Put<AchievementsCamera>(gAchievementsCamera);

		// HUD: start signs, death and transition wipes, popups, button hints
		Put<StartLevelSigns>(Make("StartLevelSigns", "startLevelSigns", 0, FLOOR + 10, -10));
		Put<DeathWipe>(Make("DeathWipe", null, -80, FLOOR + 80, -8, false), c => { c.gChip = gChip; c.gDeathScreen = Child(c.gameObject, "DeathScreen", null, 0, 0); });
		Put<TransitionWipe>(Make("TransitionWipe", "transitionWipe", -60, FLOOR + 60, -9));
		Put<AchievementUnblocked>(Make("AchievementUnblocked", null, 0, FLOOR + 25, -10));
		Put<BButton>(Make("BButton", null, 8, FLOOR + 25, -10));
		Put<YButton>(Make("YButton", null, 10, FLOOR + 25, -10));
		Make("YellowBallHUD", "YellowBallHUD", -14, FLOOR + 27, -10);
		Make("RedBallHUD", "RedBallHUD", -12, FLOOR + 27, -10);

		// the pause menu: the highlight stands at one of three heights
		GameObject gPause = Make("PauseMenu", null, 0, -100, -15);
		Put<PauseMenu>(gPause, c =>
		{
			c.tResume = Make("PauseResume", null, 0, -97, -15, false).transform;
			c.tRestart = Make("PauseRestart", null, 0, -100, -15, false).transform;
			c.tQuit = Make("PauseQuit", null, 0, -103, -15, false).transform;
			// Each text transform is the same object as its option.
			c.tResumeText = c.tResume;
			c.tRestartText = c.tRestart;
			c.tQuitText = c.tQuit;
			c.gResumeMaterial = Make("ResumeText", null, 0, -97, -15);
			c.gRestartMaterial = Make("RestartText", null, 0, -100, -15);
			c.gQuitMaterial = Make("QuitText", null, 0, -103, -15);
			c.mResumeMaterial = new Material[2];
			c.mRestartMaterial = new Material[2];
			c.mQuitMaterial = new Material[2];
		});

		// scenery
		Put<Parallax>(Make("Background", null, 0, FLOOR + 20, 30), c => c.gChip = gChip);
		Put<Clouds>(Make("Clouds", null, 0, FLOOR + 30, 25));
		Put<Midground>(Make("Midground", null, 0, FLOOR + 10, 20), c => c.tTarget = gCamera.transform);
		Put<ShootingStar>(Make("ShootingStar", null, -20, FLOOR + 35, 28));
	}

	// a solid box between two corners, deep in z
	static GameObject Solid(string sName, string sTag, float x0, float x1, float y0, float y1)
	{
		GameObject go = Make(sName, sTag, (x0 + x1) / 2, (y0 + y1) / 2);
		Box(go, x1 - x0, y1 - y0, 40);
		return go;
	}

	// a trigger zone, tagged so that Chip's rays see through it
	static GameObject Zone(string sName, float x0, float x1, float y0, float y1)
	{
		GameObject go = Make(sName, "trigger", (x0 + x1) / 2, (y0 + y1) / 2, 0, false);
		Box(go, x1 - x0, y1 - y0, 2, true);
		return go;
	}

	// a bobbing ball pickup at chest height
	static void Pickup<T>(string sName, float x) where T : MonoBehaviour, new()
	{
		GameObject go = Make(sName, "trigger", x, FLOOR + 2.5f, 0, false);
		Box(go, 1.5f, 1.5f, 2, true);
		go.AddComponent<ParticleEmitter>();
		GameObject gPlane = Child(go, sName + "Plane", null, 0, 0);
		T c = go.AddComponent<T>();
		typeof(T).GetField("gBallPlane").SetValue(c, gPlane);
		Fill(c);
	}

	// an explosive crate on the floor from x0 on, its blast parked out of reach in z until it goes off
	static void Crate(string sName, float x0)
	{
		GameObject go = Solid(sName, "explosiveCrate", x0, x0 + 3, FLOOR, FLOOR + 3);
		GameObject gBlast = Make(sName + "Blast", "explosion", x0 + 1.5f, FLOOR + 1.5f, 100, false);
		Box(gBlast, 5, 5, 2);
		Body(gBlast, true, false);
		// boxCollider is the collider that Solid gave the crate; the blast's Explosion points back
		// at this crate.
		EplosiveCrate crate = Put<EplosiveCrate>(go, c => { c.gExplode = gBlast; c.boxCollider = go.collider; });
		Put<Explosion>(gBlast, c => c.bExplodeInstance = crate);
	}

	// a ball: a bouncing body the rigidbody's mass lets give way to anything heavier
	static GameObject BallBody(string sName, string sTag, float fSize)
	{
		GameObject go = Make(sName, sTag, 0, 0);
		Box(go, fSize, fSize, fSize).material = new PhysicMaterial { bounciness = 1 };
		Body(go, false, false).mass = 0.1f;
		return go;
	}

	// the multiball block in the air, its four balls hidden around it, a target on each diagonal
	static void MultiBall(float x, float y)
	{
		GameObject gBlock = Solid("MultiBallBlock", "multiBallBlock", x - 1.5f, x + 1.5f, y - 1.5f, y + 1.5f);
		GameObject gPrefab = BallBody("MultiBall", "ball", 1);
		Put<Ball>(gPrefab, c => { c.bMultiball = true; c.mBallMats = new Material[11]; });
		Engine.Prefab(gPrefab);
		GameObject[] gBalls = new GameObject[4];
		float[] fDx = { 1, -1, 1, -1 }, fDy = { 1, 1, -1, -1 };
		for (int i = 0; i < 4; i++)
		{
			Rigidbody rb = (Rigidbody)Object.Instantiate(gPrefab.rigidbody, new Vector3(x + fDx[i], y + fDy[i], 0), Quaternion.identity);
			gBalls[i] = rb.gameObject;
			gBalls[i].name = "MultiBall" + (i + 1);
			gBalls[i].GetComponent<Ball>().iBallDirection = i + 1;
			Solid("MultiTarget" + (i + 1), "block", x + 6 * fDx[i] - 1.5f, x + 6 * fDx[i] + 1.5f, y + 6 * fDy[i] - 1.5f, y + 6 * fDy[i] + 1.5f);
		}
		Put<MultiBallBlock>(gBlock, c => { c.gBalls = gBalls; c.gMultiBallBlock = gBlock; });
	}

	// Chip: a body box, a wider head box his chin hangs by, feet, his sprites and the ball prefabs
	static Chip MakeChip(float x, float y, Sounds sounds)
	{
		GameObject gChip = Make("Chip", "chip", x, y, 0, false);
		// The body box spans y - 5.5 to y - 2 and the feet span y - 5.5 to y - 5, so at y = FLOOR
		// + 5.5 both rest on the floor. The head box spans y - 2.5 to y; it is 1 wider than the
		// body and overlaps it by 0.5.
		Box(gChip, 3, 3.5f, 2).center = new Vector3(-0.5f, -3.75f, 0);
		Body(gChip, false, false);
		BoxCollider cHead = Box(Child(gChip, "ChipHeadCollider", "chipBody", -0.5f, -1.25f, 0, false), 4, 2.5f, 2);
		Box(Child(gChip, "ChipFeet", "feet", -0.5f, -5.25f, 0, false), 3, 0.5f, 2, true);
		GameObject gHead = Child(gChip, "ChipHead", null, -0.5f, -2.25f);
		GameObject gBody = Child(gChip, "ChipBody", null, -0.5f, -3.75f);
		GameObject gArm = Child(gChip, "ChipArm", null, 0.5f, -3.5f);
		Put<ChipHead>(gHead);
		Put<ChipHeadBob>(gHead);

		// the balls Chip throws: the ball, and the blast an explosive ball leaves
		GameObject gBall = BallBody("Ball", "ball", 1);
		Ball ball = Put<Ball>(gBall, c => c.mBallMats = new Material[11]);
		Engine.Prefab(gBall);
		GameObject gBlast = Make("BallExplosion", "ballExplosion", 0, 0, 0, false);
		Box(gBlast, 8, 8, 1);
		Body(gBlast, true, true);
		Put<ExplosiveBall>(gBlast);
		Engine.Prefab(gBlast);
		// The fire position, 2.5 ahead of Chip and 1 below him, is a separate object, not a child.
		GameObject gFirePos = Make("FirePos", null, x + 2.5f, y - 1, 0, false);

		// gChipHead holds one head, which Level reads back as gChipHead[0].
		Chip chip = Put<Chip>(gChip, c => { c.gChipHead = new[] { gHead }; c.mChipHead = new Material[4]; c.gChipArm = gArm; c.cChipHead = cHead; });
		Put<ChipMovement>(gChip, c => { c.gChip = gChip; c.gChipHeadPlane = c.gChipHead = gHead; if (sounds != null) c.Jump = sounds.asJump; });
		Put<ChipBody>(gChip, c => c.fNormalSpeed = 10);
		Put<ChipBallLaunch>(gChip, c =>
		{
			c.rBallOriginal = gBall.rigidbody;
			c.rBallExplosionOriginal = gBlast.rigidbody;
			c.ball = ball;
			c.gBall = gBall;
			c.tFirePos = gFirePos.transform;
			if (sounds != null) c.Ballthrow = sounds.asBallThrow;
		});

		// each animation is a sprite of its own, shown while its state lasts
		ChipAnim anim = gChip.AddComponent<ChipAnim>();
		// Each name needs a public p field and a public g field on ChipAnim; a missing one makes
		// GetField return null and SetValue throw.
		foreach (string s in new[] { "ChipWalkArm", "ChipWalkBody", "ChipJumpArm", "ChipJumpBody", "ChipThrowArm", "ChipDeath", "ChipHangArm", "ChipHangBody", "VictoryDance" })
		{
			GameObject go = Child(gChip, s, null, -0.5f, -3);
			go.renderer.enabled = false;
			typeof(ChipAnim).GetField("p" + s).SetValue(anim, go.AddComponent<PackedSprite>());
			typeof(ChipAnim).GetField("g" + s).SetValue(anim, go);
		}
		// The still death has no PackedSprite; ChipAnim swaps its material instead.
		anim.gChipStaticDeath = Child(gChip, "ChipStaticDeath", null, -0.5f, -3);
		anim.gChipStaticDeath.renderer.enabled = false;
		anim.gChipBody = gBody;
		anim.gChipArm = gArm;
		anim.gChipHead = gHead;
		Fill(anim);
		Put<ChipExpressions>(gChip, c => { c.gChipHeadPlane = gHead; c.mChipHead = new Material[10]; });

		// the aim line from the fire position to the first surface and its bounce
		GameObject gAim = Make("AimLine", null, 0, 0, 0, false);
		gAim.AddComponent<LineRenderer>();
		Transform tHit = Make("AimHit", null, 0, 0, 0, false).transform, tBounce = Make("AimBounce", null, 0, 0, 0, false).transform;
		Put<AimLine>(gAim, c => { c.lineRenderer = gAim.GetComponent<LineRenderer>(); c.tFirePos = gFirePos.transform; c.tFireCollision = tHit; c.tFireCollision2 = tBounce; c.gChip = gChip; });
		Put<AimBall>(gAim, c => { c.tFirePos = gFirePos.transform; c.tFireCollision = tHit; c.tFireCollision2 = tBounce; c.tFireDeflection = Make("AimDeflection", null, 0, 0, 0, false).transform; });

		GameObject gCamera = Make("MainCamera", "MainCamera", x, y + 4.5f, -50, false);
		gCamera.AddComponent<Camera>();
		return chip;
	}

	// Jack: a body on the floor, his arms' rays ahead of him, his sprites following him
	static GameObject MakeJack(float x)
	{
		// Jack's 3-high box at FLOOR + 1.5 rests on the floor. His sprites are a separate object 2
		// higher, not a child.
		GameObject gJack = Make("Jack", "Jack", x, FLOOR + 1.5f, 1, false);
		Box(gJack, 3, 3, 2);
		Body(gJack, false, true);
		GameObject gArms = Child(gJack, "JackArms", null, 0, 2);
		GameObject gNear = Child(gJack, "JackEnemyTrigger", "trigger", 0, 2, -1, false);
		Box(gNear, 16, 8, 2, true);
		Put<EnemyTrigger>(gNear);
		GameObject gAnims = Make("JackAnims", null, x, FLOOR + 3.5f, 1, false);
		Put<JackAnim>(gAnims, c =>
		{
			c.pJackSleep = Child(gAnims, "JackSleep", null, 0, 0).AddComponent<PackedSprite>();
			c.gJackSleep = c.pJackSleep.gameObject;
			c.pJackWalk = Child(gAnims, "JackWalk", null, 0, 0).AddComponent<PackedSprite>();
			c.gJackWalk = c.pJackWalk.gameObject;
			c.gJackBody = Child(gAnims, "JackBody", null, 0, 0);
			c.gJackBehavior = gJack;
		});
		Put<JackBehavior>(gJack, c => { c.gJackAnims = gAnims; c.gJackArms = gArms; c.gEnemyTrigger = gNear; c.mJackMaterial = new Material[2]; });
		Put<JackRaycast>(gJack, c => { c.gJackBehavior = gJack; c.gJackArms = gArms; c.gBlocks = new GameObject[0]; });
		Put<JackArms>(gArms, c => c.gJackBehavior = gJack);
		// The trigger's place is fixed at -84 to -80, whatever x is given.
		Put<JackMovementTrigger>(Zone("JackMovementTrigger", -84, -80, FLOOR, FLOOR + 8), c => c.gJackBehavior = gJack);
		return gJack;
	}

	// Charles: a kinematic body that moves itself; his main trigger, back and sprites ride on him
	static void MakeCharles(float x)
	{
		GameObject gCharles = Make("Charles", "Charles", x, FLOOR + 4, 0, false);
		// The body box spans x - 2.5 to x + 1.5. The back trigger, 1.5 wide at -4.5, spans x -
		// 5.25 to x - 3.75.
		Box(gCharles, 4, 4.5f, 2).center = new Vector3(-0.5f, -1.75f, 0);
		Body(gCharles, true, false);
		GameObject gMain = Child(gCharles, "CharlesMainCollider", "trigger", 0, 0.5f, 0, false);
		Box(gMain, 6, 8, 2, true);
		GameObject gBack = Child(gCharles, "CharlesBack", "trigger", -4.5f, -1.75f, 0, false);
		Box(gBack, 1.5f, 4, 2, true);
		GameObject gNear = Child(gCharles, "CharlesEnemyTrigger", "trigger", 0, 0, 0, false);
		Box(gNear, 14, 8, 2, true);
		Put<EnemyTrigger>(gNear);
		// his buttons: a trigger over both sides, where his back is as he turns
		GameObject gAnims = Child(gCharles, "CharlesAnims", null, 0, 0, 0, false);
		// This box spans x - 5.25 to x + 2.75, from the back trigger's far edge to past the body's
		// right edge.
		Box(gAnims, 8, 4, 2, true).center = new Vector3(-1.25f, -1.75f, 0);
		CharlesAnim anim = gAnims.AddComponent<CharlesAnim>();
		// Each name needs public p and g fields on CharlesAnim, or SetValue throws on the null
		// field.
		foreach (string s in new[] { "ButtonAnimLeft", "ButtonAnimRight", "CharlesPatrol" })
		{
			GameObject go = Child(gAnims, s, null, 0, 0);
			typeof(CharlesAnim).GetField("p" + s).SetValue(anim, go.AddComponent<PackedSprite>());
			typeof(CharlesAnim).GetField("g" + s).SetValue(anim, go);
		}
		anim.gCharlesBehavior = gCharles;
		Fill(anim);
		CharlesBehavior behavior = Put<CharlesBehavior>(gCharles, c =>
		{
			c.gCharlesMaterial = Child(gCharles, "CharlesSprite", null, -0.5f, -1.75f);
			c.mCharlesMaterial = new Material[2];
			c.gBackCollider = gBack;
			c.bMainCollider = gMain.GetComponent<BoxCollider>();
		});
		Put<CharlesMain>(gMain, c => { c.charlesBehavior = behavior; c.gCharles = gCharles; c.gButtonAnims = gAnims; c.gEnemyTrigger = gNear; });
		Put<BackCollider>(gBack, c => c.gCharles = gCharles);
	}
}
