using UnityEngine;

/// <summary>
/// Keeps this camera over the main camera's x and y while the level is in play. It is never
/// deactivated here.
/// </summary>
public class AchievementsCamera : MonoBehaviour {

    //gameobjects, scripts, component for peripheral camera.
    private GameObject gMainCamera;
    private Camera camera;
    private GameObject gLevelManager;
    private LevelManager levelManager;


    //find main camera and this cameras components
    void Start()
    {
        camera = gameObject.GetComponent("Camera") as Camera;

        gMainCamera = GameObject.FindWithTag("MainCamera");

        //find level manager for fading out the camera when resulting screen for the level appears.
        gLevelManager = GameObject.FindWithTag("levelManager");
        levelManager = gLevelManager.gameObject.GetComponent("LevelManager") as LevelManager;
    }

    void Update()
    {
        if (levelManager != null)
        {
            // Once the goal is reached or the death screen shows, the camera stops following and
            // stays where it was last placed.
            if (!levelManager.bGoalReached && !DeathWipe.bShowDeathScreen)
            {
                gameObject.active = true;
                this.transform.position = new Vector3(gMainCamera.transform.position.x, gMainCamera.transform.position.y, -20);
            }

            // Reapplied every frame, whether or not the camera is following.
            camera.orthographicSize = 20;
        }
    }
}
