/*
 * While mode selection is active, moves the mode panel anchor to the left anchor for levels above
 * 3 and to the right anchor for levels 1 to 3.
 */
using UnityEngine;

public class ModePanelPos : MonoBehaviour {
	
	public GameObject gChip;
	private LevelSelect levelSelect;
	
	public GameObject gLeftPos;
	public GameObject gRightPos;
	public GameObject gModePanelPos;
	
	void Start () {
		levelSelect = (LevelSelect)gChip.gameObject.GetComponent("LevelSelect");
	}
	
	void Update () {
		if(levelSelect.bModeSelection) {
			if(levelSelect.iCurrentLevel > 3) {
				gModePanelPos.transform.position = gLeftPos.transform.position;
			} else {
				gModePanelPos.transform.position = gRightPos.transform.position;
			}
		}
	}
}
