/*
 * Handles the mode choice for a selected level. It finds the level index from the chip's stopping
 * point and records the world and level numbers. It lets the player move a highlight between two
 * mode slots and confirm with Jump, or cancel with Fire3 or L. Confirming sets the mode on
 * GameManager, raises bLoadLevel and starts the wipe timer. The second mode is only reachable when
 * GameManager.iLastLevelCompleted is at least the level index.
 */
using UnityEngine;

public class ModeSelectArchive : MonoBehaviour {

	private Sounds sounds;
	private GameObject gSounds;
	private GameObject gTransitionWipe;
	private TransitionWipe transitionWipe;
	
	public GameObject gChip;
	private LevelSelect levelSelect;
	public GameObject gModeHighlightPanel;
	public GameObject[] gModeHighlightLocation;
	/// <summary>
	/// Highlighted mode slot, 0 for the first mode and 1 for the second; it also indexes
	/// gModeHighlightLocation.
	/// </summary>
	private int i;
	private int iFrameNumber;
	
	/// <summary>
	/// Static, so other scripts can read the chosen zero-based level index and the load request
	/// without a reference to this component.
	/// </summary>
	public static int iLevelToLoad = -1;
	public static bool bLoadLevel;
	
	private float fButtonMovement;
	
	/// <summary>
	/// Magnitude the HorizontalMenu axis must exceed to count as a move, so small stick drift does
	/// not switch slots.
	/// </summary>
	private float fButtonSensitivity = .5f;
	
	public GameObject gModePanelPos;
	public GameObject gModeSelectPanel;
	
	void Start() {
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
		levelSelect = (LevelSelect)gChip.gameObject.GetComponent("LevelSelect");
		gTransitionWipe = GameObject.FindWithTag("transitionWipe");
		transitionWipe = gTransitionWipe.gameObject.GetComponent("TransitionWipe") as TransitionWipe;
		i = 0;
		bLoadLevel = false;
	}
	
	void Update () {
		transform.position = gModePanelPos.transform.position;
		
		if(levelSelect.bModeSelection) {
			fButtonMovement = Input.GetAxis("HorizontalMenu");
			gModeSelectPanel.renderer.enabled = true;
			int iLevelIndex = levelSelect.FindIndexInArray(levelSelect.gLevel, levelSelect.gStoppingPoint[levelSelect.iCurrentStoppingPoint]);
			
			
			iLevelToLoad = iLevelIndex;
			// Indices 0 to 2 map to world 1 and 3 to 5 to world 2, each with a world level of 1 to
			// 3; index 4 gives world 2, level 2. Any other index leaves both values as they were.
			if( iLevelIndex >= 0 && iLevelIndex <= 2) {
				GameManager.iWorldIndex = 1;
				levelSelect.iWorldLevel = iLevelIndex + 1;
			} else if( iLevelIndex >= 3 && iLevelIndex <= 5) {
				GameManager.iWorldIndex = 2;
				levelSelect.iWorldLevel = iLevelIndex - 2;
			}
			levelSelect.iCurrentLevel = iLevelIndex + 1;
			
			if(iLevelIndex >= 0) {
				gModeHighlightPanel.renderer.enabled = true;
				if(!Input.GetButtonDown("Fire3") && !Input.GetKeyDown(KeyCode.L)) {
					
					// The highlight is moved only every tenth frame, so after a switch it can lag
					// the selected slot by up to nine frames.
					if(iFrameNumber % 10 == 0) {
						gModeHighlightPanel.transform.position = gModeHighlightLocation[i].transform.position;	
					}
					
					if(GameManager.iLastLevelCompleted >= iLevelIndex) {
						if(i == 0) {
							if(fButtonMovement > fButtonSensitivity || Input.GetKeyDown(KeyCode.D)) {
								sounds.FrontEndClick();
								i = 1;
							}
							if(Input.GetButtonDown("Jump")) {
								sounds.FrontEndClick();
								levelSelect.iMode = 1;
								GameManager.SetMode(levelSelect.iMode);
								bLoadLevel = true;
								transitionWipe.bTimer = true;
							}
						} else if(i == 1) {
							if(fButtonMovement < -fButtonSensitivity || Input.GetKeyDown(KeyCode.A)) {
								sounds.FrontEndClick();
								i = 0;
							} else if(Input.GetButtonDown("Jump")) {
								sounds.FrontEndClick();
								levelSelect.iMode = 2;
								GameManager.SetMode(levelSelect.iMode);
								bLoadLevel = true;
								transitionWipe.bTimer = true;
							}
						}
					} else {
						// On a level past iLastLevelCompleted the highlight is forced back to the
						// first slot, and Jump starts mode 1 without the click sound.
						i = 0;
						if(Input.GetButtonDown("Jump")) {
							levelSelect.iMode = 1;
							GameManager.SetMode(levelSelect.iMode);
							bLoadLevel = true;
							transitionWipe.bTimer = true;
						}
					}
				} else if(Input.GetButtonDown("Fire3") || Input.GetKeyDown(KeyCode.L)) {
					levelSelect.bModeSelection = false;
					sounds.FrontEndClick();
				}
			}
		} else if(!levelSelect.bModeSelection) {
			// Parks the highlight at the first slot's location while the panel is hidden.
			gModeHighlightPanel.transform.position = gModeHighlightLocation[0].transform.position;
			gModeHighlightPanel.renderer.enabled = false;			
			gModeSelectPanel.renderer.enabled = false;
		}
		iFrameNumber++;
		fButtonMovement = 0;
	}
}
