/*
 * Drives a four-row vertical menu in which this object acts as the cursor, jumping between the
 * positions of tStartGame, tOptions, tAchievements and tQuitGame. Each frame the row under the
 * cursor is highlighted, and up or down input cycles through the rows. Jump throws one ball from
 * the current row's fire position, and the ball glides toward the cursor. When the ball collides
 * with this object, the choice is committed through static flags read elsewhere. Choosing the last
 * row shows a quit overlay instead, which takes its own input.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
				private Sounds sounds;
				private GameObject gSounds;
	
				public Rigidbody rBall;
				private Rigidbody rBallClone;
				private Vector3 vBallStart;
				public GameObject gChipHead;
				public Transform tHeadRotation1;
				public Transform tHeadRotation2;
				public Transform tHeadRotation3;
				public Transform tHeadRotation4;
				/// <summary>
				/// Counts Update calls; a held direction is only applied when this is a multiple of
				/// 8, so the cursor steps about once every 8 frames.
				/// </summary>
				private int iFrameNumber;
				private float fButtonMovement;
				private float fButtonSensitivity = 0.5f;
				private bool bButtonPressed;
				/// <summary>
				/// Allows a single ball throw for the lifetime of this menu.
				/// </summary>
				private bool bCanThrowBall = true;
				public Transform tStartGame;
				public Transform tOptions;
				public Transform tAchievements;
				public Transform tQuitGame;
				public GameObject gFirePosition1;
				public GameObject gFirePosition2;
				public GameObject gFirePosition3;
				public GameObject gFirePosition4;
				/// <summary>
				/// Set every frame to the current row (1 tStartGame, 2 tOptions, 3 tAchievements, 4
				/// tQuitGame); OnCollisionEnter reads it to pick the outcome.
				/// </summary>
				public static int iLoadEvent;
				public Material[] mPlayMaterial;
				public Material[] mOptionsMaterial;
				public Material[] mAchievementsMaterial;
				public Material[] mQuitMaterial;
				public GameObject gPlayMaterial;
				public GameObject gOptionsMaterial;
				public GameObject gAchievementsMaterial;
				public GameObject gQuitMaterial;
				/// <summary>
				/// Resting positions of the row labels, captured in Start so a highlight's sideways
				/// shift can be undone.
				/// </summary>
				private Vector3 vPlayMaterial;
				private Vector3 vOptionsMaterial;
				private Vector3 vAchievementsMaterial;
				private Vector3 vQuitMaterial;
	
				//quit game
				public GameObject gOpaque;
				public GameObject gQuit;
				private bool bQuit;
	
				//sound vars
				private int i;
				private int j;
	
				void Start () {		
								GameManager.iMode = -1;
								gSounds = GameObject.FindWithTag("soundsGO");
								sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
								gChipHead.transform.rotation = tHeadRotation1.transform.rotation;
								vPlayMaterial = gPlayMaterial.transform.position;
								vOptionsMaterial = gOptionsMaterial.transform.position;
								vAchievementsMaterial = gAchievementsMaterial.transform.position;
								vQuitMaterial = gQuitMaterial.transform.position;
								bCanThrowBall = true;
								// The current row is found only by exact equality between the
								// cursor's y and a row transform's y, so the cursor must always be
								// placed by copying one of those positions.
								this.transform.position = new Vector3 (tStartGame.transform.position.x, tStartGame.transform.position.y, tStartGame.transform.position.z);
								LevelSelect.bBackToMainMenu = false;
				}
	
				public static bool bStartGame;
				public static bool bChoiceMade;
				public static float fPlaySelectedTime;
				private int iFrameCount;
				private bool bAcceptInputs;
				/// <summary>
				/// Frames to wait before the menu axis is read; with 75, the axis is first read on
				/// the 76th Update.
				/// </summary>
				private int iTimeUntilMovement = 75;
	
				void Update () {

								iFrameCount++;
	
								if (iFrameCount > iTimeUntilMovement)
								bAcceptInputs = true;
																
	
								// Until then fButtonMovement stays 0, because it is zeroed at the
								// end of every frame; the S and W keys are read directly below and
								// are not delayed.
								if (bAcceptInputs)
								fButtonMovement = Input.GetAxis ("VerticalMenu");
	
								// A click plays once when the axis passes 0.5 in either direction,
								// and i blocks repeats until it drops back under 0.5.
								if (Mathf.Abs (fButtonMovement) >= fButtonSensitivity && i == 0) {
												sounds.FrontEndClick();
												i++;
								}
	
								if (Mathf.Abs (fButtonMovement) < fButtonSensitivity) {
												i = 0;
								}
	
								Vector3 currentPos = transform.position;

								// tStartGame row: swap to material 1, shift the label right and
								// aim the ball spawn at this row. Down moves to tOptions, and up
								// wraps to tQuitGame.
								if (currentPos.y == tStartGame.transform.position.y) {
												gPlayMaterial.renderer.material = mPlayMaterial [1];
												gPlayMaterial.transform.position = new Vector3 (vPlayMaterial.x + 0.5f, vPlayMaterial.y, 0.0f);
												vBallStart = gFirePosition1.transform.position;
												iLoadEvent = 1;
				
												if (fButtonMovement <= -fButtonSensitivity || Input.GetKey (KeyCode.S)) {
																// bQuit freezes navigation while the quit overlay is
																// shown.
																if (iFrameNumber % 8 == 0 && bQuit == false) {
																				gPlayMaterial.renderer.material = mPlayMaterial [0];
																				gPlayMaterial.transform.position = vPlayMaterial;
																				transform.position = tOptions.transform.position;
																				// Quaternion.Slerp clamps t to 1, so 5.0 snaps the
																				// head straight to the target rotation.
																				gChipHead.transform.rotation = Quaternion.Slerp (gChipHead.transform.rotation, tHeadRotation2.transform.rotation, 5.0f);
																}
												}

												else if (fButtonMovement >= fButtonSensitivity || Input.GetKey (KeyCode.W)) {
																if (iFrameNumber % 8 == 0 && bQuit == false) {
																				gPlayMaterial.renderer.material = mPlayMaterial [0];
																				gPlayMaterial.transform.position = vPlayMaterial;
																				transform.position = tQuitGame.transform.position;
																				gChipHead.transform.rotation = Quaternion.Slerp (gChipHead.transform.rotation, tHeadRotation4.transform.rotation, 5.0f);				
																}
												}
			
				

										} else if (currentPos.y == tOptions.transform.position.y) {
												// tOptions row: down goes to tAchievements and up
												// returns to tStartGame; leaving a row restores
												// material 0 and the stored label position.
												gOptionsMaterial.renderer.material = mOptionsMaterial [1];
												gOptionsMaterial.transform.position = new Vector3 (vOptionsMaterial.x + 1.0f, vOptionsMaterial.y, 0.0f);
												vBallStart = gFirePosition2.transform.position;
												iLoadEvent = 2;
												if (fButtonMovement <= -fButtonSensitivity || Input.GetKey (KeyCode.S)) {
																if (iFrameNumber % 8 == 0 && bQuit == false) {
																				gOptionsMaterial.renderer.material = mOptionsMaterial [0];
																				gOptionsMaterial.transform.position = vOptionsMaterial;
																				transform.position = tAchievements.transform.position;
																				gChipHead.transform.rotation = Quaternion.Slerp (gChipHead.transform.rotation, tHeadRotation3.transform.rotation, 5.0f);
																}
												}

												else if (fButtonMovement >= fButtonSensitivity || Input.GetKey (KeyCode.W)) {
																if (iFrameNumber % 8 == 0 && bQuit == false) {
																				gOptionsMaterial.renderer.material = mOptionsMaterial [0];
																				gOptionsMaterial.transform.position = vOptionsMaterial;
																				transform.position = tStartGame.transform.position;
																				gChipHead.transform.rotation = Quaternion.Slerp (gChipHead.transform.rotation, tHeadRotation1.transform.rotation, 5.0f);
																}
												}
				

										} else if (currentPos.y == tAchievements.transform.position.y) {
												// tAchievements row: down goes to tQuitGame and up
												// to tOptions.
												gAchievementsMaterial.renderer.material = mAchievementsMaterial [1];
												gAchievementsMaterial.transform.position = new Vector3 (vAchievementsMaterial.x + 1.5f, vAchievementsMaterial.y, 0.0f);
												vBallStart = gFirePosition3.transform.position;
												iLoadEvent = 3;
												if (fButtonMovement <= -fButtonSensitivity || Input.GetKey (KeyCode.S)) {
																if (iFrameNumber % 8 == 0 && bQuit == false) {
																				gAchievementsMaterial.renderer.material = mAchievementsMaterial [0];
																				gAchievementsMaterial.transform.position = vAchievementsMaterial;
																				transform.position = tQuitGame.transform.position;
																				gChipHead.transform.rotation = Quaternion.Slerp (gChipHead.transform.rotation, tHeadRotation4.transform.rotation, 5.0f);
																}
												}

												else if (fButtonMovement >= fButtonSensitivity || Input.GetKey (KeyCode.W)) {
																if (iFrameNumber % 8 == 0 && bQuit == false) {
																				gAchievementsMaterial.renderer.material = mAchievementsMaterial [0];
																				gAchievementsMaterial.transform.position = vAchievementsMaterial;
																				transform.position = tOptions.transform.position;
																				gChipHead.transform.rotation = Quaternion.Slerp (gChipHead.transform.rotation, tHeadRotation2.transform.rotation, 5.0f);
																}
												}
				
												

										} else if (currentPos.y == tQuitGame.transform.position.y) {
												// tQuitGame row: down wraps to tStartGame and up
												// goes to tAchievements, closing the four-row cycle.
												gQuitMaterial.renderer.material = mQuitMaterial [1];
												gQuitMaterial.transform.position = new Vector3 (vQuitMaterial.x + 0.5f, vQuitMaterial.y, 0.0f);
												vBallStart = gFirePosition4.transform.position;
												iLoadEvent = 4;
												if (fButtonMovement <= -fButtonSensitivity || Input.GetKey (KeyCode.S)) {
																if (iFrameNumber % 8 == 0 && bQuit == false) {
																				gQuitMaterial.renderer.material = mQuitMaterial [0];
																				gQuitMaterial.transform.position = vQuitMaterial;
																				transform.position = tStartGame.transform.position;
																				gChipHead.transform.rotation = Quaternion.Slerp (gChipHead.transform.rotation, tHeadRotation1.transform.rotation, 5.0f);
																}
												}

												else if (fButtonMovement >= fButtonSensitivity || Input.GetKey (KeyCode.W)) {
																if (iFrameNumber % 8 == 0 && bQuit == false) {
																				gQuitMaterial.renderer.material = mQuitMaterial [0];
																				gQuitMaterial.transform.position = vQuitMaterial;
																				transform.position = tAchievements.transform.position;
																				gChipHead.transform.rotation = Quaternion.Slerp (gChipHead.transform.rotation, tHeadRotation3.transform.rotation, 5.0f);
																}
												}
				
				
										}

								fButtonMovement = 0.0f;
								iFrameNumber++;

								// The ball spawns at vBallStart, the fire position of the row
								// highlighted earlier this frame; nothing here sets bCanThrowBall
								// back to true.
								if (Input.GetButtonDown ("Jump") && bQuit == false && bCanThrowBall && bAcceptInputs) {
												bCanThrowBall = false;
												rBallClone = Instantiate (rBall, vBallStart, Quaternion.identity) as Rigidbody;
												bButtonPressed = true;
												if (j == 0) 
												{
																sounds.FrontEndClick();
																j++;
												}
								}

								if (bButtonPressed) {
												// Each frame the ball covers 6 times deltaTime of
												// its remaining distance to the cursor (about 10% at
												// 60 fps) until it collides with this object.
												rBallClone.transform.position = Vector3.Lerp (rBallClone.transform.position, transform.position, Time.deltaTime * 6.0f);
								}

								// With the quit overlay up, Jump exits the application, while
								// Fire3 or B below loads scene 12 instead.
								if (bQuit && Input.GetButtonDown ("Jump")) {
												if (j == 0) 
												{
																sounds.FrontEndClick();
																j++;
												}
												Application.Quit ();	
								}

								if (bQuit) {
												if (Input.GetButtonDown ("Fire3") || Input.GetKey (KeyCode.B)) {
					
																Application.LoadLevel (12);
												}
								}
				}

				void OnCollisionEnter (Collision collision) {

								//set bool to true from wipe finishing to trigger next level load
								if (collision.gameObject.tag == "ball") {

												// Any ball hit sets the wipe's load flag, marks a
												// choice and stores when it was made before the ball
												// is destroyed.
												ExplosionWipe.bLoadScene = true;

												bChoiceMade = true;

												fPlaySelectedTime = Time.time;

												Destroy (collision.gameObject);

												// Rows 1 to 3 deactivate this object, which also
												// stops its Update; only row 1 also sets the
												// level-select and start-game flags.
												if (iLoadEvent < 4) {

																gameObject.active = false;

																if (iLoadEvent == 1) {
						
																				ExplosionWipe.bLoadLevelSelectMap = true;

																				bStartGame = true;

																}


												}

												else if (iLoadEvent == 4) {

																// Row 4 keeps the object active but invisible so
																// that Update can still handle the overlay's input.
																gameObject.renderer.enabled = false;
																bQuit = true;
																gOpaque.renderer.enabled = true;
																gQuit.renderer.enabled = true;

																// Stops the follow in Update, because rBallClone was
																// just destroyed.
																bButtonPressed = false;
												}
								}
				 
				}
}
