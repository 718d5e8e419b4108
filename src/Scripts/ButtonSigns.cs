/*
 * Each frame, shows or hides the prompt signs using ModeSelect.bShowObjects and
 * GameManager.bUsingController. B, confirm and back show only while that flag is false; A shows
 * for a controller and the space bar for a keyboard, and both hide while the flag is true.
 */
using UnityEngine;

public class ButtonSigns : MonoBehaviour {
	
	public GameObject gAButton;
	public GameObject gSpaceBar;
	public GameObject gBButton;
	public GameObject gConfirm;
	public GameObject gBack;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		ShowObjects(ModeSelect.bShowObjects);
	}
	
	void ShowObjects(bool bShowObjects)
	{
		gBButton.renderer.enabled = !bShowObjects;
		gConfirm.renderer.enabled= !bShowObjects;
		gBack.renderer.enabled = !bShowObjects;
		
		//keyboard = false, controller = true
		//using controller
		if(GameManager.bUsingController)
		{
			// The inactive device's prompt is hidden whatever the flag says.
			gSpaceBar.renderer.enabled = false;
			if(bShowObjects)
			{
				gAButton.renderer.enabled = false;
			}
			else
			{
				gAButton.renderer.enabled = true;
			}
		}
		else
		{
			gAButton.renderer.enabled = false;
			if(bShowObjects)
			{
				gSpaceBar.renderer.enabled = false;
			}
			else
			{
				gSpaceBar.renderer.enabled = true;
			}
		}
	}
}
