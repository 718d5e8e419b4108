/*
 * Drives the panel shown while the level-select chip is stopped on a level, following the panel
 * anchor and showing the clipboard, level number, medal, coins and prompts. If a level's timed
 * mode is not yet completed, only mode 1 can start. On a completed level, left and right toggle
 * the static bTimedMode between timed mode 1 and ball mode 2. Jump sets GameManager's mode, raises
 * bLoadLevel and starts the wipe, while Fire3 or B leaves mode selection. Stopping point 9 has its
 * own branch that starts mode 3.
 */
using UnityEngine;

public class ModeSelect : MonoBehaviour {
	
	private Sounds sounds;
	private GameObject gSounds;
	private GameObject gTransitionWipe;
	private TransitionWipe transitionWipe;
	
	
	public GameObject gChip;
	private LevelSelect levelSelect;
	/// <summary>
	/// Static, so other scripts can read the zero-based level to load and the load request;
	/// stopping point 9 sets the index to 11.
	/// </summary>
	public static int iLevelToLoad = -1;
	public static bool bLoadLevel;
	
	/// <summary>
	/// Static and read by MedalScale and YourMedal; reset to true whenever mode selection is
	/// cancelled.
	/// </summary>
	public static bool bTimedMode = true;
	
	public GameObject gClipboard;
	public GameObject gLevelNumber;
	public GameObject gCoinsCollected;
	public GameObject gMedal;
	public GameObject gMedalOutline;
	public GameObject gMedalScale;
	public GameObject gModePostIt;
	public GameObject gScoreStamp;
	public GameObject gLeftArrow;
	public GameObject gRightArrow;
	
	public GameObject gAButton;
	public GameObject gSpaceBar;
	public GameObject gBButton;
	
	public GameObject gPlay;
	
	public GameObject gBack;
	
	public Material[] mClipboard = new Material[3];
	public Material[] mLevelNumber = new Material[6];
	public Material[] mCoinsCollected = new Material[3];
	private int i = -1;
	private int iMode = -1;
	public Material[] mMedal = new Material[4];
	public Material[] mModePostIt = new Material[2];
	public Material[] mScoreStamp = new Material[2];
	public Material[] mLeftArrow = new Material[3];
	public Material[] mRightArrow = new Material[3];
	
	/// <summary>
	/// Mirrors whether the panel is visible; MedalScale reads it to show or hide its markers.
	/// </summary>
	public static bool bShowObjects;
	private float fButtonMovement;
	
	private float fButtonSensitivity = .5f;
	
	public GameObject gModePanelPos;
	
	private int iLevel;
	
	public GameObject gBonusLevelInstructions;
	
	void Start() {
		gBonusLevelInstructions.renderer.enabled = false;
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
		
		levelSelect = (LevelSelect)gChip.gameObject.GetComponent("LevelSelect");
		
		gTransitionWipe = GameObject.FindWithTag("transitionWipe");
		transitionWipe = gTransitionWipe.gameObject.GetComponent("TransitionWipe") as TransitionWipe;
		
		bShowObjects = false;
		ShowObjects(bShowObjects);
		
		gScoreStamp.renderer.enabled = false;
		gLeftArrow.renderer.enabled = false;
		gRightArrow.renderer.enabled = false;
		
		bLoadLevel = false;
	}
	
	void Update () {
		transform.position = gModePanelPos.transform.position;
		
		// Stopping point 9 hides the medal, scale, post-it, coins and stamp and shows the bonus
		// instructions instead; Jump sets GameManager.iMode to 3 directly rather than through
		// SetMode.
		if(levelSelect.bModeSelection && levelSelect.iCurrentStoppingPoint == 9) {
			bShowObjects = true;
			ShowObjects(bShowObjects);
			gLevelNumber.renderer.material = mLevelNumber[6];
			iLevelToLoad = 11;
			
			gClipboard.renderer.material = mClipboard[0];
			
			gMedal.renderer.enabled = false;
			gMedalScale.renderer.enabled = false;
			gMedalOutline.renderer.enabled = false;
			
			gModePostIt.renderer.enabled = false;
			
			gCoinsCollected.renderer.enabled = false;
			
			gBonusLevelInstructions.renderer.enabled = true;
			
			gScoreStamp.renderer.enabled = false;
			
			// The isInTransition check keeps repeated Jump presses during a wipe from starting
			// another transition.
			if(Input.GetButtonDown("Jump") && !transitionWipe.isInTransition) {
				GameManager.iMode = 3;
				sounds.FrontEndClick();
				bLoadLevel = true;
				transitionWipe.StartTransition();
			}
			
			
		} else if(levelSelect.bModeSelection && levelSelect.iCurrentStoppingPoint != 9) {
			
			fButtonMovement = Input.GetAxis("HorizontalMenu");
			bShowObjects = true;
			ShowObjects(bShowObjects);
			// The level index is the position of the current stopping point's object within
			// levelSelect.gLevel; iCurrentLevel is kept one-based from it, and the index also
			// picks the level-number material.
			iLevel = levelSelect.FindIndexInArray(levelSelect.gLevel, levelSelect.gStoppingPoint[levelSelect.iCurrentStoppingPoint]);
			
			iLevelToLoad = iLevel;
			levelSelect.iCurrentLevel = iLevel + 1;
			gLevelNumber.renderer.material = mLevelNumber[iLevelToLoad];
			// Until timed mode is completed, the panel stays on its first clipboard, post-it and
			// medal materials and left and right input are ignored.
			if(!GameManager.bTimedModeCompleted[iLevel]) { //if level not yet completed
				gClipboard.renderer.material = mClipboard[0];
				
				gMedal.renderer.material = mMedal[0];
				gModePostIt.renderer.material = mModePostIt[0];
				gCoinsCollected.renderer.material = mCoinsCollected[0];
				gScoreStamp.renderer.enabled = false;
				
				if(Input.GetButtonDown("Jump") && !transitionWipe.isInTransition) {
					sounds.FrontEndClick();
					
					levelSelect.iMode = 1;
					GameManager.SetMode(levelSelect.iMode);
					bLoadLevel = true;
					transitionWipe.StartTransition();
				}
			} else if(GameManager.bTimedModeCompleted[iLevel]) { //if level completed
				
				gScoreStamp.renderer.enabled = true;
				
				// Some but not all coins picks material 1, all coins picks 2, anything else picks
				// 0; a level with a total of 0 and none collected counts as all collected.
				if(GameManager.iCoinsCollectedPerLevel[iLevel] > 0 && GameManager.iCoinsCollectedPerLevel[iLevel] < GameManager.iTotalCoinsPerLevel[iLevel]) {
					gCoinsCollected.renderer.material = mCoinsCollected[1];
				} else if(GameManager.iCoinsCollectedPerLevel[iLevel] == GameManager.iTotalCoinsPerLevel[iLevel]) {
					gCoinsCollected.renderer.material = mCoinsCollected[2];
				} else {
					gCoinsCollected.renderer.material = mCoinsCollected[0];
				}
				
				// Right input switches to ball mode and left input back to timed mode; because the
				// left check runs after the ball-mode visuals, pressing both in one frame ends in
				// timed mode with timed visuals applied last.
				if(fButtonMovement > fButtonSensitivity || Input.GetKeyDown(KeyCode.D)) {
					bTimedMode = false;
				}
				
				if(!bTimedMode) {
					gClipboard.renderer.material = mClipboard[2];
					gModePostIt.renderer.material = mModePostIt[1];
					// The ball-mode stamp is shown only when ball mode is completed; otherwise it
					// is hidden for this frame.
					if(GameManager.bBallsModeCompleted[iLevel]) {
						gScoreStamp.renderer.material = mScoreStamp[1];
					} else {
						gScoreStamp.renderer.enabled = false;
					}
					gRightArrow.renderer.enabled = false;
					gLeftArrow.renderer.enabled = true;
				}
				
				if(fButtonMovement < -fButtonSensitivity || Input.GetKeyDown(KeyCode.A)) {
					bTimedMode = true;
					// The stamp is re-enabled on switching back because timed mode is already
					// completed in this branch.
					gScoreStamp.renderer.enabled = true;
				}
				
				if(bTimedMode) {
					gClipboard.renderer.material = mClipboard[1];
					gModePostIt.renderer.material = mModePostIt[0];
					gScoreStamp.renderer.material = mScoreStamp[0];
					
					gLeftArrow.renderer.enabled = false;
					gRightArrow.renderer.enabled = true;
					gRightArrow.renderer.material = mRightArrow[0];
				}
				
				// Jump starts mode 1 in timed mode and mode 2 in ball mode.
				if(bTimedMode) {
					gRightArrow.renderer.enabled = true;
					if(Input.GetButtonDown("Jump") && !transitionWipe.isInTransition) {
						sounds.FrontEndClick();
						levelSelect.iMode = 1;
						GameManager.SetMode(levelSelect.iMode);
						bLoadLevel = true;
						transitionWipe.StartTransition();
					} 
				} else if(!bTimedMode) {
					gLeftArrow.renderer.enabled = true;
					if(Input.GetButtonDown("Jump") && !transitionWipe.isInTransition) {
						sounds.FrontEndClick();
						levelSelect.iMode = 2;
						GameManager.SetMode(levelSelect.iMode);
						bLoadLevel = true;
						transitionWipe.StartTransition();
					}
				}
				
			}
		}
		
		// Backing out resets bTimedMode so the panel reopens in timed mode, then returns at once;
		// the hide block below runs on the next frame, when bModeSelection is already false.
		if(Input.GetButtonDown("Fire3") || Input.GetKeyDown(KeyCode.B)) {
			if(levelSelect.bModeSelection) {
				levelSelect.bModeSelection = false;
				bTimedMode = true;
				return;
			}
		}
		
		if(!levelSelect.bModeSelection) {
			bShowObjects = false;
			ShowObjects(bShowObjects);
			gBonusLevelInstructions.renderer.enabled = false;
			gScoreStamp.renderer.enabled = false;
			gLeftArrow.renderer.enabled = false;
			gRightArrow.renderer.enabled = false;
		}
	}
	
	void ShowObjects(bool bShowObjects) {
		
		gClipboard.renderer.enabled = bShowObjects;
		gLevelNumber.renderer.enabled = bShowObjects;
		gCoinsCollected.renderer.enabled = bShowObjects;
		gMedal.renderer.enabled = bShowObjects;
		gMedalOutline.renderer.enabled = bShowObjects;
		gMedalScale.renderer.enabled = bShowObjects;
		gModePostIt.renderer.enabled = bShowObjects;
		
		gBButton.renderer.enabled = bShowObjects;
		gPlay.renderer.enabled = bShowObjects;
		gBack.renderer.enabled = bShowObjects;
		// Only one confirm prompt is shown: the controller button when
		// GameManager.bUsingController is set, the space bar otherwise.
		if(GameManager.bUsingController) {
			gSpaceBar.renderer.enabled = false;
			gAButton.renderer.enabled = bShowObjects;
		} else {
			gAButton.renderer.enabled = false;
			gSpaceBar.renderer.enabled = bShowObjects;
		}
	}
}
