using UnityEngine;

public class StartWipe : MonoBehaviour {
		
				public GameObject gStartScreen;

				private float fWipeTime = 20.0f;

				// Use this for initialization
				void Start () {
	
								gStartScreen.renderer.enabled = true;

				}
	
				// Update is called once per frame
				void Update () {

								// fixedDeltaTime inside Update gives a fixed step per rendered
								// frame, so the speed follows the frame rate.
								transform.Translate (new Vector3 (40.0f, -40.0f, 0.0f) * Time.fixedDeltaTime);

				
				}

}
