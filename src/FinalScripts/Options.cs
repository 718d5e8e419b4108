/*
 * Runs an options screen in which this object is a cursor cycling through three rows: tMusic,
 * tSound and tCredits. On the music and sound rows, Jump flips the matching global flag on Sounds
 * together with its on and off indicators. Jump on the credits row, or Fire3 or B on any row,
 * records a choice and a start time. An end wipe then slides for fWipeTime seconds, and the scene
 * for that choice loads afterwards.
 */
using UnityEngine;

public class Options : MonoBehaviour {
	
				private Sounds sounds;
				private GameObject gSounds;
				private int iFrameNumber;
				private float fButtonMovement;
				private float fButtonSensitivity = 0.5f;
				/// <summary>
				/// -1 means nothing has been chosen yet, 1 means Credits, and 2 means going back;
				/// the iChoice &lt; 0 guards keep only the first choice.
				/// </summary>
				private int iChoice = -1;
				/// <summary>
				/// Seconds the end wipe slides before the chosen scene loads.
				/// </summary>
				private float fWipeTime = 1.0f;
				private bool bButtonPressed;
				public Transform tMusic;
				public Transform tSound;
				public Transform tCredits;
				public Material[] mMusicMaterial;
				public Material[] mSoundMaterial;
				public Material[] mCreditsMaterial;
				public GameObject gMusicMaterial;
				public GameObject gSoundMaterial;
				public GameObject gCreditsMaterial;
				public GameObject gMusicOn;
				public GameObject gMusicOff;
				public GameObject gSoundOn;
				public GameObject gSoundOff;
				private Vector3 vMusicMaterial;
				private Vector3 vSoundMaterial;
				private Vector3 vCreditsMaterial;

				//sound vars
				private int i;
				private int j;

				public GameObject gEndWipe;
				private float fSelectionTime;

				void Start () {	
	
								gSounds = GameObject.FindWithTag("soundsGO");
								sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;

								vMusicMaterial = gMusicMaterial.transform.position;
								vSoundMaterial = gSoundMaterial.transform.position;
								vCreditsMaterial = gCreditsMaterial.transform.position;

								// The indicators start from the global flags so that the screen
								// shows the current settings.
								if (Sounds.bGlobalMusicOn) {
												gMusicOff.gameObject.renderer.enabled = false;
												gMusicOn.gameObject.renderer.enabled = true;
								} else {
												gMusicOff.gameObject.renderer.enabled = true;
												gMusicOn.gameObject.renderer.enabled = false;
								}

								if (Sounds.bGlobalSoundOn) {
												gSoundOff.gameObject.renderer.enabled = false;
												gSoundOn.gameObject.renderer.enabled = true;
								} else {
												gSoundOff.gameObject.renderer.enabled = true;
												gSoundOn.gameObject.renderer.enabled = false;
								}

				

				}

				void Update () {

								// Unlike the main menu, the axis is read from the very first
								// frame.
								fButtonMovement = Input.GetAxis ("VerticalMenu");

								if (Mathf.Abs (fButtonMovement) >= fButtonSensitivity && i == 0) {
												sounds.FrontEndClick();
												i++;
								}

								if (Mathf.Abs (fButtonMovement) < fButtonSensitivity) {
												i = 0;
								}

								Vector3 currentPos = transform.position;					

								// tMusic row: highlight with no sideways shift, toggle on Jump,
								// and navigate; down goes to tSound and up wraps to tCredits.
								if (currentPos.y == tMusic.transform.position.y) {
												gMusicMaterial.renderer.material = mMusicMaterial [1];
												gMusicMaterial.transform.position = new Vector3 (vMusicMaterial.x, vMusicMaterial.y, 0.0f);

												// The visible indicator decides which way the toggle
												// goes, so the renderer state and
												// Sounds.bGlobalMusicOn must always change together.
												if (Input.GetButtonDown ("Jump") && gMusicOff.gameObject.renderer.enabled == false) {
													gMusicOff.gameObject.renderer.enabled = true;
													gMusicOn.gameObject.renderer.enabled = false;
													Sounds.bGlobalMusicOn = false;
												} 
												else if (Input.GetButtonDown ("Jump") && gMusicOff.gameObject.renderer.enabled == true) {
													gMusicOff.gameObject.renderer.enabled = false;
													gMusicOn.gameObject.renderer.enabled = true;
													Sounds.bGlobalMusicOn = true;
												}






												if (fButtonMovement <= -fButtonSensitivity || Input.GetKey (KeyCode.S)) {
																// A held direction steps once every 10 frames.
																if (iFrameNumber % 10 == 0) {
																				gMusicMaterial.renderer.material = mMusicMaterial [0];
																				gMusicMaterial.transform.position = vMusicMaterial;
																				transform.position = tSound.transform.position;
																}
												}

												else if (fButtonMovement >= fButtonSensitivity || Input.GetKey (KeyCode.W)) {
																if (iFrameNumber % 10 == 0) {
																				gMusicMaterial.renderer.material = mMusicMaterial [0];
																				gMusicMaterial.transform.position = vMusicMaterial;
																				transform.position = tCredits.transform.position;
																}
												}

					

										} else if (currentPos.y == tSound.transform.position.y) {
												// tSound row: the same toggle applied to
												// Sounds.bGlobalSoundOn; down goes to tCredits and
												// up to tMusic.
												gSoundMaterial.renderer.material = mSoundMaterial [1];
												gSoundMaterial.transform.position = new Vector3 (vSoundMaterial.x + 0.25f, vSoundMaterial.y, 0.0f);

												if (Input.GetButtonDown ("Jump") && gSoundOff.gameObject.renderer.enabled == false) {
													gSoundOff.gameObject.renderer.enabled = true;
													gSoundOn.gameObject.renderer.enabled = false;
													Sounds.bGlobalSoundOn = false;
												} 
												else if (Input.GetButtonDown ("Jump") && gSoundOff.gameObject.renderer.enabled == true) {
													gSoundOff.gameObject.renderer.enabled = false;
													gSoundOn.gameObject.renderer.enabled = true;
													Sounds.bGlobalSoundOn = true;
												}



												if (fButtonMovement <= -fButtonSensitivity || Input.GetKey (KeyCode.S)) {
																if (iFrameNumber % 10 == 0) {
																				gSoundMaterial.renderer.material = mSoundMaterial [0];
																				gSoundMaterial.transform.position = vSoundMaterial;
																				transform.position = tCredits.transform.position;
																}
												}

												else if (fButtonMovement >= fButtonSensitivity || Input.GetKey (KeyCode.W)) {
																if (iFrameNumber % 10 == 0) {
																				gSoundMaterial.renderer.material = mSoundMaterial [0];
																				gSoundMaterial.transform.position = vSoundMaterial;
																				transform.position = tMusic.transform.position;
																}
												}
				


										} else if (currentPos.y == tCredits.transform.position.y) {
												// tCredits row: down wraps to tMusic and up goes to
												// tSound, and Jump starts the wipe toward scene 4.
												gCreditsMaterial.renderer.material = mCreditsMaterial [1];
												gCreditsMaterial.transform.position = new Vector3 (vCreditsMaterial.x + 0.75f, vCreditsMaterial.y, 0.0f);

												if (fButtonMovement <= -fButtonSensitivity || Input.GetKey (KeyCode.S)) {
																if (iFrameNumber % 10 == 0) {
																				gCreditsMaterial.renderer.material = mCreditsMaterial [0];
																				gCreditsMaterial.transform.position = vCreditsMaterial;
																				transform.position = tMusic.transform.position;
																}
												}

												else if (fButtonMovement >= fButtonSensitivity || Input.GetKey (KeyCode.W)) {
																if (iFrameNumber % 10 == 0) {
																				gCreditsMaterial.renderer.material = mCreditsMaterial [0];
																				gCreditsMaterial.transform.position = vCreditsMaterial;
																				transform.position = tSound.transform.position;
																}
												}

												if (Input.GetButtonDown ("Jump") && iChoice < 0) {
																sounds.FrontEndClick();
																fSelectionTime = Time.time;
																iChoice = 1;
												}

												// On this row both this check and the one after the
												// branch run, so the wipe moves twice per frame
												// here.
												if (iChoice > 0 && Time.time < fSelectionTime + fWipeTime) {
																gEndWipe.transform.Translate (new Vector3 (50.0f, -50.0f, 0.0f) * Time.deltaTime);
												}

												// Example: a choice made at 12.3 s loads scene 4 on
												// the first frame at or after 13.3 s; this is
												// checked only while the cursor is on this row.
												if (iChoice == 1 && Time.time >= fSelectionTime + fWipeTime) {
																Application.LoadLevel (4); 
												}


										}
				

								fButtonMovement = 0.0f;
								iFrameNumber++;

								// Fire3 or B picks choice 2 from any row unless a choice is
								// already pending.
								if (Input.GetButtonDown ("Fire3") || Input.GetKey (KeyCode.B)) {

												if (iChoice < 0) {
																sounds.FrontEndClick();
																fSelectionTime = Time.time;
																iChoice = 2;
												}
								}
								// Slides the wipe down and right at 50 units per second on each
								// axis until fWipeTime has passed.
								if (iChoice > 0 && Time.time < fSelectionTime + fWipeTime) {
												gEndWipe.transform.Translate (new Vector3 (50.0f, -50.0f, 0.0f) * Time.deltaTime);
								}

								// Scene 12 loads after the wipe, whichever row the cursor is on.
								if (iChoice == 2 && Time.time >= fSelectionTime + fWipeTime) {
												Application.LoadLevel (12); 
								}
				}
}
