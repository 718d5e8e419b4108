using UnityEngine;

/// <summary>
/// Tracks the main camera every frame at a fixed z of -20, so the pause visuals stay framed while
/// the camera scrolls.
/// </summary>
public class PauseCamera : MonoBehaviour {
	private GameObject gMainCamera;
	
	private GameObject gLevelManager;
	private LevelManager levelManager;

	// Use this for initialization
	void Start () {
		gMainCamera = GameObject.FindWithTag("MainCamera");
		
		gLevelManager = GameObject.FindWithTag("levelManager");
		levelManager = (LevelManager)gLevelManager.gameObject.GetComponent("LevelManager");
	}

	// Update is called once per frame
	void Update () {
		// Put above main camera
		transform.position = new Vector3 (gMainCamera.transform.position.x, gMainCamera.transform.position.y, -20);
	}
}
