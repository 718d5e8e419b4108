/*
 * Shows a blocks-hit counter on screen, placed at a world-space marker projected through the main
 * camera. Start zeroes the shared static LevelManager.iBonusLevelBlocks, and OnGUI draws the count
 * only while the level isn't finished, no death screen is up and the HUD timer is showing.
 */
using UnityEngine;

public class BlockHitCount : MonoBehaviour {

    public GUISkin guiSignFontSkin;

    private GameObject gLevelManager;
    private LevelManager levelManager;
    public GameObject gYourStatsPos;

	// Use this for initialization
	void Start () {
        //for counting how many blocks hit.
        gLevelManager = GameObject.FindWithTag("levelManager");
        levelManager = gLevelManager.gameObject.GetComponent("LevelManager") as LevelManager;
        // Static, so without this reset the count would carry over from the previous scene.
        LevelManager.iBonusLevelBlocks = 0;
	}
	
	// Update is called once per frame
	void Update () {
    }

    //displays information on screen
    void OnGUI()
    {
        GUI.skin = guiSignFontSkin;

        if (!levelManager.bGoalReached && !DeathWipe.bShowDeathScreen)
        {
            Vector3 yourPointOnScreen = Camera.main.WorldToScreenPoint(gYourStatsPos.transform.position);
            if (StartLevelSigns.bShowHUDTime)
            {
                GUI.Label(new Rect((yourPointOnScreen.x), yourPointOnScreen.y, 50, 10), "BLOCKS HIT: ", guiSignFontSkin.GetStyle("title"));
                // Adding string.Empty turns the int into the label text.
                GUI.Label(new Rect((yourPointOnScreen.x)+75, (yourPointOnScreen.y)+40, 50, 10), LevelManager.iBonusLevelBlocks + string.Empty, guiSignFontSkin.GetStyle("title"));
            }
        }
    }
}
