/*
 * Drives the level-select map: a chip object walks between the StoppingPoint nodes in
 * gStoppingPoint using directional input, while completed levels in gLevel get a new material,
 * their gPaths are revealed and the spotlight moves on. Update runs several frame-counted
 * sequences in order: the end-screen wipe, the new-mode sign, and either the intro walk or a jump
 * to the last played level. It then either keeps moving toward iTargetStoppingPoint through
 * MoveToStoppingPoint or, once the chip has settled, turns input into a new target.
 * FindIndexInArray links the two arrays: a stopping point counts as a level when the same object
 * is also in gLevel. Static flags and GameManager fields carry state between this scene and
 * others.
 */
using UnityEngine;
public class LevelSelect : MonoBehaviour {
	public GameObject[] gLevelSigns = new GameObject[6];
    public Level[] gLevel;
    public StoppingPoint[] gStoppingPoint;
    public GameObject[] gPaths;
	public GameObject[] gRafts;
	public GameObject gSpotlight;
	private bool bIntroWalk = true;
	Sounds sounds;
	GameObject gSounds;
	public Material mLevelComplete;
	public float fSpeed = 5f;
	private bool bIsMoving;
	/// <summary>
	/// Index into gStoppingPoint where the chip has settled; it stays -1 until the intro walk or
	/// jump sets it. While iTargetStoppingPoint differs from it, Update calls MoveToStoppingPoint
	/// every frame until the two match again.
	/// </summary>
	public int iCurrentStoppingPoint = -1;
	public int iTargetStoppingPoint = -1;
	public static bool bLevelMapOpen;
	public static bool bLevelLoad;	
	[System.NonSerialized]
	public int iMode;
	[System.NonSerialized]
	public	int iWorldLevel = -1;
	[System.NonSerialized]
	public	int iCurrentLevel = -1;
	public GameObject gModeSelect;//the gameobject for the mode select screen
	[System.NonSerialized]
	public bool bModeSelection = false;
	public GUISkin guiArialBlackSkin;
	/// <summary>
	/// KeyHoldDelay at 0 lets the next held direction play one click, and the click sets it to 1.
	/// It goes back to 0 only when MoveToStoppingPoint starts a move, so holding a blocked
	/// direction clicks just once.
	/// </summary>
	int KeyHoldDelay;
	GameObject endWipe;
	GameObject gEndScreen;
	/// <summary>
	/// Counts Update frames since the end-screen wipe began: frames 0-29 park the wipe, 30-120
	/// slide it, and above 120 it is torn down.
	/// </summary>
	int EndWipeDelay;
	public GameObject gNewModeSign;
	public GameObject gNewModeLevelNumber;
	public GameObject gNewModeSignParent;
	bool bShowNewModeSign;
	int NewModeSignWalkInCounter;
	public Transform tNewMode;
	Particles particles;
	GameObject gParticles;
	GameObject gStartLevelSigns;
	GameObject gTransitionWipe;
	public GameObject gEndWipe2;
	float fSelectionTime;
	public static bool bBackToMainMenu;
	public int iLevelIndex;
	bool bShowParticle = true;
	float fWipeTime = 1f;
	bool bAcceptInputs = true;
	
	
	/// <summary>
	/// Indexed by GameManager.iLastLevelCompleted to put that level's number on the new-mode sign,
	/// so it needs one entry per level.
	/// </summary>
	public Material[] mLevelNumber = new Material[6];
	
	void Start() {
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = (Sounds)gSounds.gameObject.GetComponent("Sounds");
		gParticles = GameObject.FindWithTag("Particles");
		particles = (Particles)gParticles.gameObject.GetComponent("Particles");
		gStartLevelSigns = GameObject.FindWithTag("startLevelSigns");
		gStartLevelSigns.gameObject.active = true;
		gTransitionWipe = GameObject.FindWithTag("transitionWipe");
		gTransitionWipe.gameObject.active = true;
		bLevelMapOpen = true;
		bLevelLoad = false;
		bModeSelection = false;
		gNewModeSign.renderer.enabled = false;
		gNewModeLevelNumber.renderer.enabled = false;
		ExplosionWipe.bLoadLevelSelectMap = false;
		bIntroWalk = true;
		PauseMenu.bQuit = false;
		
		// Replays LevelComplete for every level up to the saved high mark so the map shows their
		// materials, paths and the spotlight after a scene load. iHighestLevelCompleted is already
		// at least each i here, so no PlayerPrefs write happens; with -1 the loop body never runs.
		for (int i = 0; i <= GameManager.iHighestLevelCompleted; i++)
			LevelComplete(i);
	}

	void Update() {
		// Runs first, so iLevelIndex reflects the stopping point settled on in the previous frame.
		SetLevelIndex();
		
		if (bBackToMainMenu)
			bAcceptInputs = false;
		
		//end screen wipe
		if (GameManager.bEndScreenWipe)
		{
			// The sign is queued at most once per level: timed mode must be done and balls mode
			// not yet. The bNewModeSignShown flag is set straight away so later wipes skip this
			// level.
			if ((GameManager.bTimedModeCompleted[GameManager.iLastLevelCompleted] == true) && (GameManager.bBallsModeCompleted[GameManager.iLastLevelCompleted] == false) && (GameManager.bNewModeSignShown[GameManager.iLastLevelCompleted] == false))
			{
				bShowNewModeSign = true;
				GameManager.bNewModeSignShown[GameManager.iLastLevelCompleted] = true;			
			}
			
			endWipe = GameObject.FindWithTag("EndWipe");
			gEndScreen =GameObject.FindWithTag("EndScreen");
			
			EndWipeDelay++;
			
			gEndScreen.renderer.enabled = true;
			
			// For the first 30 frames the wipe sits 10 units left of and below the chip at z -9.
			// From frame 30 to 120 the block below moves it 100 right and 100 down per second.
			if (EndWipeDelay < 30)
			{
				endWipe.transform.position = new Vector3(transform.position.x - 10,transform.position.y - 10,-9);
			}
			
		}
		
		if (EndWipeDelay >= 30 && EndWipeDelay <= 120)
		{
			endWipe.transform.Translate(new Vector3(100,-100,0) * Time.deltaTime);		
		}
		
		// After frame 120 the wipe object is destroyed and both the counter and the GameManager
		// flag are reset. The sequence is therefore measured in frames, not seconds.
		if (EndWipeDelay > 120)
		{
			gEndScreen.renderer.enabled = false;
			Destroy(endWipe.gameObject);
			EndWipeDelay = 0;
			GameManager.bEndScreenWipe = false;
			
		}		
		
		
		//NewModeSign
		if (bShowNewModeSign)
		{
			if (GameManager.iMode != 3 && GameManager.iMode != 4)//don't show signs for challenge modes
			{
				// The particle and unlock sound fire once, after the end wipe passes frame 100.
				// bShowParticle is re-armed only when the sign resets at counter 301.
				if (bShowParticle && EndWipeDelay > 100)
				{
					particles.ShowParticle(tNewMode,gNewModeSign.gameObject,1);
					
					bShowParticle = false;
					sounds.ChallengeUnlocked();
				}
			
			
				gNewModeSign.renderer.enabled = true;
			
				gNewModeLevelNumber.renderer.material = mLevelNumber[GameManager.iLastLevelCompleted];
			
				gNewModeLevelNumber.renderer.enabled = true;
			
			
				NewModeSignWalkInCounter++;
			
				//show sign for at least a second
				if (NewModeSignWalkInCounter > 100 && NewModeSignWalkInCounter < 102)
				{ 
					sounds.ChallengeSwoosh();
			
				}
				// From frame 201 the sign's parent eases toward the completed level's sign and
				// loses 0.01 of x and y scale per frame, until the reset below fires after frame
				// 300.
				if (NewModeSignWalkInCounter > 200)
				{
					gNewModeSignParent.transform.position = Vector3.Lerp(gNewModeSignParent.transform.position,gLevelSigns[GameManager.iLastLevelCompleted].transform.position,Time.fixedDeltaTime * fSpeed);
					gNewModeSignParent.transform.localScale -= new Vector3(.01f,.01f,0);
				}
			}
		}
		
		if (NewModeSignWalkInCounter > 300)
		{
			bShowNewModeSign = false;
			NewModeSignWalkInCounter = 0;
			gNewModeSign.renderer.enabled = false;
			gNewModeLevelNumber.renderer.enabled = false;
			bShowParticle = true;
			
		}
		
		//if coming from main menu or opening/closing pausemenu start the intro walk in
		if (bIntroWalk)//move to the last level the player was on
		{	
			//first level, no levels done yet, start intro walk
			if (GameManager.iLastLevelPlayed < 0)
			{
				// With no level played yet, the chip slides right at fSpeed units per second and
				// settles on stopping point 0 once its x reaches that point's x.
				transform.Translate(Vector3.right * Time.deltaTime *fSpeed);
				
				if (transform.position.x >= gStoppingPoint[0].transform.position.x)
				{
					bIsMoving = false;
					bIntroWalk = false;
					iCurrentStoppingPoint = 0;
					iTargetStoppingPoint = 0;
				}
			}
			//just opening pause menu or end level screen so jump to current position
			else
			{
				// In mode 3, after level index 2, the chip is placed on stopping point 9. Every
				// other case jumps straight to the gLevel entry, with z forced to -1.
				if (GameManager.iLastLevelPlayed == 2 && GameManager.iMode == 3)
				{
					transform.position = new Vector3(gStoppingPoint[9].transform.position.x,gStoppingPoint[9].transform.position.y,-1);
					bIntroWalk = false;
					bIsMoving = false;
				}
				else
				{
					transform.position = new Vector3(gLevel[GameManager.iLastLevelPlayed].transform.position.x,gLevel[GameManager.iLastLevelPlayed].transform.position.y,-1);
					bIntroWalk = false;
					bIsMoving = false;
				}
				
				// Maps level numbers to stopping-point indices because path points sit between
				// levels: levels 0-2 use points 0-2 (or 9 in mode 3), level 3 uses 4, level 4 uses
				// 6 and level 5 uses 8. SetLevelIndex applies the reverse mapping.
				if (GameManager.iLastLevelPlayed >= 0 && GameManager.iLastLevelPlayed <= 2)
				{
					if (GameManager.iMode == 3)
					{
						iCurrentStoppingPoint = 9;
						iTargetStoppingPoint = 9;
					}
					else
					{
						iCurrentStoppingPoint = GameManager.iLastLevelPlayed;
						iTargetStoppingPoint = GameManager.iLastLevelPlayed;
					}
				}
				else if (GameManager.iLastLevelPlayed == 3)
				{
					iCurrentStoppingPoint = 4;
					iTargetStoppingPoint = 4;
				}
				else if (GameManager.iLastLevelPlayed == 4)
				{
					iCurrentStoppingPoint = 6;
					iTargetStoppingPoint = 6;
				}
				else if (GameManager.iLastLevelPlayed == 5)
				{
					iCurrentStoppingPoint = 8;
					iTargetStoppingPoint = 8;
				}
			}
		}
		
        // While a move is pending, no input is read. Input is taken only when the chip has settled
        // on a point with bAllowChipMovement set (a crossing raft clears it) and mode selection is
        // closed.
        if (iCurrentStoppingPoint != iTargetStoppingPoint) {
            MoveToStoppingPoint(iTargetStoppingPoint);
        }
        else if (iCurrentStoppingPoint >= 0 && gStoppingPoint[iCurrentStoppingPoint].bAllowChipMovement && !bIsMoving && !bModeSelection) { // stop and wait for player input
			
			//Back button - Back to Main Menu
			if( Input.GetButtonDown("Fire3") || Input.GetKeyDown (KeyCode.B))
			{
				if (bModeSelection == false && ModeSelect.bShowObjects == false && bBackToMainMenu == false)
				{
					bBackToMainMenu = true;
					fSelectionTime = Time.time;
					sounds.FrontEndClick();
					MainMenu.bStartGame = false;//back to main menu, not start game
				}
			}
			
			//back to main menu wipe 
			
			if (bBackToMainMenu == true && Time.time < fSelectionTime + fWipeTime && (gEndWipe2.gameObject != null))
			{
				
				gEndWipe2.transform.Translate(new Vector3(50,-50,0) * Time.deltaTime);		
			}
			
			if (Time.time >= fSelectionTime + fWipeTime && bBackToMainMenu == true)
			{
				Application.LoadLevel(12);
			}	
			
			// Only one direction is read per frame, in the order right, left, up, down. A
			// direction with no neighbour leaves iNewStoppingPoint at -1, so nothing changes.
			int iNewStoppingPoint = -1;
            if (Input.GetAxis("Horizontal") > 0.5f || Input.GetKey (KeyCode.D)) {
				if (KeyHoldDelay == 0)
				{
					sounds.FrontEndClick();
					KeyHoldDelay++;
				}
                if (gStoppingPoint[iCurrentStoppingPoint].gStoppingPointRight != null)
				{
					if (KeyHoldDelay == 0)
					{
						sounds.FrontEndClick();
						KeyHoldDelay++;
					}
					iNewStoppingPoint = FindIndexInArray(gStoppingPoint,gStoppingPoint[iCurrentStoppingPoint].gStoppingPointRight);
				}
			}
            else if (Input.GetAxis("Horizontal") < -0.5f|| Input.GetKey (KeyCode.A)) {
				if (KeyHoldDelay == 0)
				{
					sounds.FrontEndClick();
					KeyHoldDelay++;
				}
                if (gStoppingPoint[iCurrentStoppingPoint].gStoppingPointLeft != null)
                    iNewStoppingPoint = FindIndexInArray(gStoppingPoint,gStoppingPoint[iCurrentStoppingPoint].gStoppingPointLeft);
            }
            else if (Input.GetAxis("Vertical") > 0.5f || Input.GetKey (KeyCode.W)) {
				if (KeyHoldDelay == 0)
				{
					sounds.FrontEndClick();
					KeyHoldDelay++;
				}
                if (gStoppingPoint[iCurrentStoppingPoint].gStoppingPointUp != null)
                    iNewStoppingPoint = FindIndexInArray(gStoppingPoint,gStoppingPoint[iCurrentStoppingPoint].gStoppingPointUp);
            }
            else if (Input.GetAxis("Vertical") < -0.5f || Input.GetKey (KeyCode.S)) {
				if (KeyHoldDelay == 0)
				{
					sounds.FrontEndClick();
					
					KeyHoldDelay++;
				}
                if (gStoppingPoint[iCurrentStoppingPoint].gStoppingPointDown != null)
                    iNewStoppingPoint = FindIndexInArray(gStoppingPoint,gStoppingPoint[iCurrentStoppingPoint].gStoppingPointDown);
            }
            if (iNewStoppingPoint >= 0) {
                // Keeps the chip from passing the first uncompleted level. A move is refused when
                // the destination is a level more than one past iHighestLevelCompleted, or when
                // the chip stands on an uncompleted level and the destination has a higher index.
                // Example: with iHighestLevelCompleted 1 and the chip on level 2 at point 2,
                // moving to point 3 is refused but moving to point 1 is allowed. Non-level points
                // give iLevel -1 and pass the first test.
                int iLevel = FindIndexInArray(gLevel,gStoppingPoint[iNewStoppingPoint]);
                if (iLevel > GameManager.iHighestLevelCompleted + 1 || 
					(FindIndexInArray(gLevel,gStoppingPoint[iCurrentStoppingPoint]) > GameManager.iHighestLevelCompleted && iCurrentStoppingPoint < iNewStoppingPoint)) {
					iTargetStoppingPoint = iCurrentStoppingPoint;
				} else {
					iTargetStoppingPoint = iNewStoppingPoint;
				}
            }
        }

        // Checked outside the settled-input branch, with extra bIsLevel and bAcceptInputs tests.
        // Releasing Jump opens mode select, and bModeSelection then blocks map input.
        if (iCurrentStoppingPoint >= 0 && gStoppingPoint[iCurrentStoppingPoint].bAllowChipMovement && gStoppingPoint[iCurrentStoppingPoint].bIsLevel
			&& !bIsMoving
			&& bAcceptInputs && Input.GetButtonUp("Jump")) {
			sounds.FrontEndClick();
			bModeSelection = true;
			gModeSelect.renderer.enabled = true;
			}
		
		// testing shortcut: press L while the player is on a level stopping point to set it complete
		if(Input.GetKeyDown(KeyCode.L) && iCurrentStoppingPoint >= 0) {
			sounds.FrontEndClick();
            int iLevel = FindIndexInArray(gLevel,gStoppingPoint[iCurrentStoppingPoint]);
			if (iLevel >= 0) {
				LevelComplete(iLevel);
				GameManager.bTimedModeCompleted[iLevel] = true;
			}
		}
				
			
	}
	
	void ShowLevelStats(int windowID){
		GUILayout.Label ("GOLD");
	}
	
    /// <summary>
    /// Raises the completed-level high mark, and saves it to PlayerPrefs, only for a new level. The
    /// rest always runs: it recolours the level, reveals its path piece (its own renderer, or else
    /// every child renderer) and parks the spotlight 0.25 below and 0.5 lower in z than the next
    /// level. The length checks skip the path and spotlight steps when no such entry exists.
    /// </summary>
    void LevelComplete(int level) {
        if (GameManager.iHighestLevelCompleted < level) {
            PlayerPrefs.SetInt("BlokheadLastLevel",level);
            GameManager.iHighestLevelCompleted = level;
        }

        gLevel[level].renderer.material = mLevelComplete;
        if (level < gPaths.Length) {
            if (gPaths[level].renderer)
                gPaths[level].renderer.enabled = true;
            else {
                foreach (Transform child in gPaths[level].transform)
                    if (child.renderer)
                        child.renderer.enabled = true;
            }
        }
        if (level+1 < gLevel.Length)
            gSpotlight.transform.position = new Vector3(gLevel[level+1].transform.position.x,gLevel[level+1].transform.position.y - 0.25f,gLevel[level+1].transform.position.z-0.5f);
    }
	
	/// <summary>
	/// Called every frame while a move is pending, and the current point first decides whether the
	/// move is allowed (a Raft can refuse and start crossing instead). Each call closes fSpeed ×
	/// fixedDeltaTime of the remaining gap; for example, fSpeed 5 and fixedDeltaTime 0.02 close one
	/// tenth. Arrival is declared within 0.1 on x and y.
	/// </summary>
	void MoveToStoppingPoint(int iStoppingPoint) {
		if (iStoppingPoint >= 0 && iStoppingPoint <= gStoppingPoint.Length) {
			bIsMoving = true;
			KeyHoldDelay = 0;//set this to zero for restart after can only tap directional buttons once per keypress
					
			if (gStoppingPoint[iCurrentStoppingPoint].CanMoveToStoppingPoint(gStoppingPoint[iStoppingPoint])) {
				transform.position = Vector3.Lerp (transform.position, gStoppingPoint[iStoppingPoint].transform.position, Time.fixedDeltaTime * fSpeed);
				if(transform.position.x > gStoppingPoint[iStoppingPoint].transform.position.x-0.1f && transform.position.x < gStoppingPoint[iStoppingPoint].transform.position.x+0.1f) {
					if(transform.position.y > gStoppingPoint[iStoppingPoint].transform.position.y-0.1f && transform.position.y < gStoppingPoint[iStoppingPoint].transform.position.y+0.1f) {
						// At stopping point
						gStoppingPoint[iStoppingPoint].Arrived(gameObject);
						if (gStoppingPoint[iStoppingPoint].bStop) {
							iCurrentStoppingPoint = iStoppingPoint;
							iTargetStoppingPoint = iCurrentStoppingPoint;
							bIsMoving = false;
						} else {
							StoppingPoint gOtherStoppingPoint;
							gOtherStoppingPoint = gStoppingPoint[iStoppingPoint].FindOtherStoppingPoint(gStoppingPoint[iCurrentStoppingPoint]);
							iTargetStoppingPoint = FindIndexInArray(gStoppingPoint,gOtherStoppingPoint);
						}
					}
				}
			}
		}
	}
	
    /// <summary>
    /// Linear search using UnityEngine.Object equality; it returns the first matching index, or -1
    /// when the object is absent or the array is empty. Passing gLevel reveals whether a stopping
    /// point is also a level, and which one.
    /// </summary>
    public int FindIndexInArray(Object[] array, Object obj) {
        int iIndex = 0;
        bool bFound = false;
        while (!bFound) {
            if (iIndex < array.Length) {
                if (array[iIndex] == obj)
                    bFound = true;
                else
                    iIndex++;
            }
            else {
                bFound = true;
                iIndex = -1;
            }
        }
        return iIndex;
    }
	
	/// <summary>
	/// Reverse of the mapping in Update: points 0-2 give levels 0-2, point 4 gives 3, 6 gives 4, 8
	/// gives 5 and 9 gives 6. Any other point keeps the previous iLevelIndex, so crossing path
	/// points leaves it unchanged.
	/// </summary>
	void SetLevelIndex()
	{
		
		if (iCurrentStoppingPoint >= 0 && iCurrentStoppingPoint <= 2)
			iLevelIndex = iCurrentStoppingPoint;
		else if (iCurrentStoppingPoint == 4)
			iLevelIndex = 3;
		else if (iCurrentStoppingPoint == 6)
			iLevelIndex = 4;
		else if (iCurrentStoppingPoint == 8)
			iLevelIndex = 5;
		else if (iCurrentStoppingPoint == 9)
			iLevelIndex = 6;
		
	}
	
}
