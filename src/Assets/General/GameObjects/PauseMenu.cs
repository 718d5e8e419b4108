/*
 * Runs the in-level pause menu. Update opens it with Start or P and closes it with Start, Fire3 or
 * P, and it moves this object between three marker transforms to show whether Resume, Restart or
 * Quit is selected. doPause and doUnPause freeze or restore Time.timeScale, show or hide the menu
 * renderers, and set the static ChipMovement flags that block play input. The selected button is
 * found by comparing this object's y with each marker's y, so it works only while positions are
 * copied exactly from the markers. Quit needs a second Jump press on a confirmation panel.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	private Sounds sounds;
	private GameObject gSounds;

	private LevelManager levelManager;
	private GameObject gLevelManager;
	
	private Goal goal;
	private GameObject gGoal;
	
	private int iFrameNumber = 0;
	/// <summary>
	/// Public static, so the stick value can be written from outside. Update clears it to zero at
	/// its end, so a value counts only in the frame it was set. Once its size reaches
	/// fButtonSensitivity, its sign picks the direction.
	/// </summary>
	public static float fButtonMovement;
	private bool bButtonPressed = false;
	
	// Transforms to mark scrolling points
	public Transform tResume;
	public Transform tRestart;
	public Transform tQuit;
	
	public Transform tResumeText;
	public Transform tRestartText;
	public Transform tQuitText;

	private int iLoadEvent = 0;
	
	// Bigger button text materials for when selected
	public Material[] mResumeMaterial;
	public Material[] mRestartMaterial;
	public Material[] mQuitMaterial;
	
	// Text objects for button highlighting
	public GameObject gResumeMaterial;
	public GameObject gRestartMaterial;
	public GameObject gQuitMaterial;

	public GameObject gBackground;
	public GameObject gLogo;
	public GameObject gOpaque;
	public GameObject gQuitConfirm;

	public GameObject gButtonSelection;
	public GameObject gAButton;
	public GameObject gBButton;
	public GameObject gConfirm;
	public GameObject gBack;

	private Vector3 vResumeMaterial;
	private Vector3 vRestartMaterial;
	private Vector3 vQuitMaterial;
	private Vector3 vOpaque;

	private float fLastTimeOfInput = 0f;
	/// <summary>
	/// True while the quit confirmation is up. It also blocks the plain unpause branch, so Fire3,
	/// Start or P cancel the confirmation instead of closing the whole menu.
	/// </summary>
	public static bool bQuit = false;
	public static bool bPause = false;
	
	private float fButtonSensitivity = 0.5f;			// This number times timeScale = speed of moving between pause text options
	private float fInputDelay = 0.25f;				// Amount of time per pause menu button switch to allow animation to catch up
	
	// Use this for initialization
	void Start () {
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
		
		gLevelManager = GameObject.FindWithTag("levelManager");
		levelManager = gLevelManager.gameObject.GetComponent("LevelManager") as LevelManager;
		
		gGoal = GameObject.FindWithTag("goal");
		goal = (Goal)gGoal.gameObject.GetComponent("Goal");

		// Setup menu
		doUnPause();
		
		vResumeMaterial = gResumeMaterial.transform.position;
		vRestartMaterial = gRestartMaterial.transform.position;
		vQuitMaterial = gQuitMaterial.transform.position;
		vOpaque = gOpaque.transform.position;
	}

	// Update is called once per frame
	void Update () {		
		// Pause first time
		if (ChipMovement.bIsPaused == false && StartLevelSigns.bShowHUDTime == true) {
			// Opening needs StartLevelSigns.bShowHUDTime, so the menu cannot be raised before that
			// flag is set or after the quit path clears it.
			if (Input.GetButtonDown("Start") || Input.GetKeyDown(KeyCode.P)) {
				doPause();
			}	
		}	
		// Unpause first time
		else if (ChipMovement.bIsPaused == true && StartLevelSigns.bShowHUDTime == true && bQuit == false) {
			if (Input.GetButtonDown("Start") || Input.GetButtonDown("Fire3") || Input.GetKeyDown(KeyCode.P)) {
				doUnPause();
				sounds.PauseMenuQuit();
			}				
		}

		// Show text underneath
		gResumeMaterial.transform.position = tResumeText.transform.position;
		// Each frame the texts snap back to their markers before the selected one is nudged right
		// below, so the 1.3 or 1.7 offset never adds up across frames.
		gRestartMaterial.transform.position = tRestartText.transform.position;
		gQuitMaterial.transform.position = tQuitText.transform.position;

		// Resume Button is in the selected position
		if (transform.position.y == tResume.transform.position.y) {

			// Element 1 of each material array is the highlighted look and element 0 the plain
			// one. Moving off a button puts element 0 back.
			gResumeMaterial.renderer.material = mResumeMaterial[1];
			gResumeMaterial.transform.position = new Vector3 (gResumeMaterial.transform.position.x + 1.3f, gResumeMaterial.transform.position.y, gResumeMaterial.transform.position.z);
			
			// Moving button up
			if (Time.realtimeSinceStartup > fLastTimeOfInput + fInputDelay) {
				// Time.realtimeSinceStartup keeps running while timeScale is 0, so this gate still
				// works during the pause. The stamp is refreshed whenever the 0.25 s delay has
				// passed, with or without input, so the stick and S are sampled only on those
				// frames: for example at 1.00 s, then on the first frame after 1.25 s.
				fLastTimeOfInput = Time.realtimeSinceStartup;
				
				// Negative movement or S steps Resume to Restart, Restart to Quit and Quit back to
				// Resume. Positive movement steps the other way round.
				if (fButtonMovement <= -fButtonSensitivity || Input.GetKeyDown(KeyCode.S)) {			// Move up, loop around bottom
					
					gResumeMaterial.renderer.material = mResumeMaterial[0];
					transform.position = tRestart.transform.position;
				}
				else if (fButtonMovement >= fButtonSensitivity) {									// Move down
					
					gResumeMaterial.renderer.material = mResumeMaterial[0];
					transform.position = tQuit.transform.position;
				}
			}
			
			if (Input.GetButtonDown("Jump")) {
				doUnPause();
			}
		}
		// Restart Button is in the selected position
		else if (transform.position.y == tRestart.transform.position.y) {

			gRestartMaterial.renderer.material = mRestartMaterial[1];
			gRestartMaterial.transform.position = new Vector3 (gRestartMaterial.transform.position.x + 1.7f, gRestartMaterial.transform.position.y, gRestartMaterial.transform.position.z);

			if (Time.realtimeSinceStartup > fLastTimeOfInput + fInputDelay) {
				fLastTimeOfInput = Time.realtimeSinceStartup;
				
				if (fButtonMovement <= -fButtonSensitivity || Input.GetKeyDown(KeyCode.S)) {			// Move up, loop around bottom
					
					gRestartMaterial.renderer.material = mRestartMaterial[0];
					transform.position = tQuit.transform.position;
				}
				else if (fButtonMovement >= fButtonSensitivity) {									// Move down
					
					gRestartMaterial.renderer.material = mRestartMaterial[0];
					transform.position = tResume.transform.position;
				}
			}
			
			// Select
			if (Input.GetButtonDown("Jump")) {
				// Reloads the current scene, then restores timeScale and the chip flags. Those are
				// static fields, so their values carry into the reloaded scene. The sign load time
				// is zeroed as well.
				Application.LoadLevel(Application.loadedLevel);		
				doUnPause();		
				ModeBox.fSignLoadTime = 0f;
			}
		}
		// Quit button selected
		else if (transform.position.y == tQuit.transform.position.y) {

			gQuitMaterial.renderer.material = mQuitMaterial[1];
			gQuitMaterial.transform.position = new Vector3 (gQuitMaterial.transform.position.x + 1.7f, gQuitMaterial.transform.position.y, gQuitMaterial.transform.position.z);

			if (Time.realtimeSinceStartup > fLastTimeOfInput + fInputDelay) {
				fLastTimeOfInput = Time.realtimeSinceStartup;
				
				if (fButtonMovement <= -fButtonSensitivity || Input.GetKeyDown(KeyCode.S)) {			// Move up, loop around bottom
					
					gQuitMaterial.renderer.material = mQuitMaterial[0];
					transform.position = tResume.transform.position;
				}
				else if (fButtonMovement >= fButtonSensitivity) {									// Move down
					
					gQuitMaterial.renderer.material = mQuitMaterial[0];
					transform.position = tRestart.transform.position;
				}				
			}

			// Show confirmation
			if (bQuit == true) {
				gQuitConfirm.renderer.enabled = true;
				gOpaque.transform.position = new Vector3 (gOpaque.transform.position.x, gOpaque.transform.position.y, -6);
			}

			// Select
			if (Input.GetButtonDown("Jump")) {
				// The confirmation block below checks gQuitConfirm's renderer, which is enabled
				// only at the top of the next frame. So this press cannot also count as the
				// confirming press, and a second Jump is needed.
				bQuit = true;
			}	

			// Confirm quit
			if (gQuitConfirm.renderer.enabled == true) {
				// Exit game
				if (Input.GetButtonDown("Jump")) {
					// Clearing the HUD flag stops the pause check from reopening the menu, and
					// doUnPause restores timeScale before scene 1 loads.
					StartLevelSigns.bShowHUDTime = false;
					
					doUnPause();
					Application.LoadLevel(1);
					TransitionWipe.a = 0;
				}
				// Cancel
				if (Input.GetButtonDown("Fire3") || Input.GetButtonDown("Start") || Input.GetKeyDown(KeyCode.P)) {
					sounds.PauseMenuQuit();
					
					bQuit = false;
					gQuitConfirm.renderer.enabled = false;
					gOpaque.transform.position = new Vector3 (gOpaque.transform.position.x, gOpaque.transform.position.y, -5);
				}
			}
		}

		// Don't show confirmation menu
		if (bQuit == false) {
			// Runs every frame, so the confirmation stays hidden and the opaque layer sits at z -5
			// unless bQuit is set. While bQuit is set, the quit branch moves the layer to z -6.
			gQuitConfirm.renderer.enabled = false;
			gOpaque.transform.position = new Vector3 (gOpaque.transform.position.x, gOpaque.transform.position.y, -5);
		}

		fButtonMovement = 0f;
		iFrameNumber++;
	}
	
	public void doPause() {
		// With timeScale at 0, time-scaled movement and FixedUpdate stop. This menu keeps
		// responding because its input gate uses real time.
		Time.timeScale = 0f;			// Pause game
		bPause = true;
		sounds.PauseMenuStart();										// Play pause sound
		
		// Show menu
		gResumeMaterial.renderer.enabled = true;
		gRestartMaterial.renderer.enabled = true;
		gQuitMaterial.renderer.enabled = true;
		gBackground.renderer.enabled = true;
		gLogo.renderer.enabled = true;
		gOpaque.renderer.enabled = true;

		gButtonSelection.renderer.enabled = true;
		gAButton.renderer.enabled = true;
		gBButton.renderer.enabled = true;
		gConfirm.renderer.enabled = true;
		gBack.renderer.enabled = true;
		
		// These static ChipMovement flags are shared with the chip's code. bIsPaused is also what
		// Update uses to choose between opening and closing the menu.
		ChipMovement.bPauseInput = true;								// To not respond to game controls
		ChipMovement.bIsPaused = true;
		
		// Disable chip moving
		ChipMovement.bEnableMove = false;
		ChipMovement.bCanJump = false;
	}
	
	public void doUnPause () {
		Time.timeScale = 1f;
		
		bPause = false;
		
		// Hide menu
		gResumeMaterial.renderer.enabled = false;
		gRestartMaterial.renderer.enabled = false;
		gQuitMaterial.renderer.enabled = false;
		gBackground.renderer.enabled = false;
		gLogo.renderer.enabled = false;
		gOpaque.renderer.enabled = false;
		gButtonSelection.renderer.enabled = false;
		gAButton.renderer.enabled = false;
		gBButton.renderer.enabled = false;
		gConfirm.renderer.enabled = false;
		// The quit confirmation is hidden here too, so reopening the menu never starts on the
		// confirmation panel.
		gQuitConfirm.renderer.enabled = false;
		gBack.renderer.enabled = false;

		// Reset highlights
		gResumeMaterial.renderer.material = mResumeMaterial[0];
		gRestartMaterial.renderer.material = mRestartMaterial[0];
		gQuitMaterial.renderer.material = mQuitMaterial[0];
		
		// Reset scroll point
		transform.position = new Vector3 (transform.position.x, tResume.transform.position.y, transform.position.z);
		
		// With the scroll point above back on the Resume marker's y, which is the value Update
		// compares, the menu always reopens with Resume selected.
		ChipMovement.bPauseInput = false;
		ChipMovement.bIsPaused = false;
		
		// Enable chip moving
		ChipMovement.bEnableMove = true;
	}
}
