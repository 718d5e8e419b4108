/*
 * Records the respawn point and steers the scroll camera when an object tagged "chip" enters this
 * trigger. Entering sets a pending-update flag, and the next physics step copies the trigger's
 * position into the static respawn point. Entering also sets a zoom flag on the CheckPoint found
 * on gCheckPointTrigger. FixedUpdate then eases the main camera's orthographic size toward that
 * component's fCameraZoom and clears the flag once it is close enough.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {

				public static int iCheckPointNum;
				public static Vector3 vCheckPoint;
				public bool bCheckPointActive;
				public bool bCheckUpdate;
				public float fCameraZoomSpeed = 2.0f;
				public GameObject gCheckPointTrigger;
				public bool bStationaryCamera;
				private CameraScroll cameraScroll;
				public GameObject gCamera;
				public Transform tTarget;
				public float fCameraZoom;
				private bool bCameraZoom;
				private CheckPoint checkPoint;
				public float  fSmoothSpeed = 1.0f;		
				public bool bRespawn = true;
				private GameObject[] gBalls;

				void Start () {	

								if (bRespawn == true) {

												vCheckPoint = Chip.vStart;

								}

								cameraScroll = gCamera.gameObject.GetComponent ("CameraScroll") as CameraScroll;

								checkPoint = gCheckPointTrigger.gameObject.GetComponent ("CheckPoint") as CheckPoint;


				}

				void FixedUpdate ()	{

								cameraScroll.fZoomSpeed = fCameraZoomSpeed;

								if (bCheckUpdate == true && bRespawn == true) {

												// Only the next FixedUpdate after an entry writes
												// the shared respawn point, and only while bRespawn
												// is true.
												vCheckPoint = gCheckPointTrigger.transform.position;
							
												bCheckUpdate = false;

								}


								if (checkPoint.bCameraZoom == true) {
			
												cameraScroll.smooth = fSmoothSpeed;
				
												// Zooming continues while the size is 1 or more away
												// from the target. Example: target 10, size 7, speed
												// 2 and a 0.02 fixed step give +0.04 per step, so
												// the flag clears once the size passes 9, about 50
												// steps later.
												if (Camera.main.orthographicSize <= checkPoint.fCameraZoom - 1 || Camera.main.orthographicSize >= checkPoint.fCameraZoom + 1) {


																if (Camera.main.orthographicSize < checkPoint.fCameraZoom) {

																				Camera.main.orthographicSize +=  fCameraZoomSpeed* Time.fixedDeltaTime;

																} else if (Camera.main.orthographicSize > checkPoint.fCameraZoom) {

																				Camera.main.orthographicSize -=  fCameraZoomSpeed* Time.fixedDeltaTime;

																}
																
												}
										
												else {

																checkPoint.bCameraZoom = false;

												}


								}
			
				}

				void OnTriggerEnter (Collider other) 
				{
	
								if (other.gameObject.tag == "chip")
				{
										checkPoint.bCameraZoom = true;

										// Only the first entry advances the shared counter and
										// requests a new respawn position; later entries just redo
										// the camera changes.
										if (!bCheckPointActive)
							
										{	
												bCheckUpdate = true;
				
												iCheckPointNum++;
				
												bCheckPointActive = true;

										}

										if (bStationaryCamera == true)
										{
												cameraScroll.bFollowChip = false;

												cameraScroll.tTarget = tTarget;
										}

										else if (bStationaryCamera == false)

										{
												cameraScroll.bFollowChip = true;

										}


		
								}
				}
}
