using UnityEngine;

public class ExplosionWipe : MonoBehaviour 
{
	//set by the main menu ball hitting Play, Options, Achievements (or Quit)
	public static bool bLoadScene;
	//going to the map (LevelSelect clears it)
	public static bool bLoadLevelSelectMap;
	
	float fWipeTime = 1.0f;
	float fStartTime;
	bool bWiping;
	
	void Start () 
	{
		if (renderer)
			renderer.enabled = false;
	}
	
	void Update () 
	{
		if (bLoadScene)
		{
			//quit shows its own confirmation, no scene to load
			if (MainMenu.iLoadEvent < 1 || MainMenu.iLoadEvent > 3)
			{
				bLoadScene = false;
			}
			else
			{
				if (!bWiping)
				{
					bWiping = true;
					fStartTime = Time.time;
					if (renderer)
						renderer.enabled = true;
				}
				
				transform.Translate(new Vector3(50, -50, 0) * Time.deltaTime);
				
				//1 map, 2 options, 3 achievements
				if (Time.time >= fStartTime + fWipeTime)
				{
					bLoadScene = false;
					bWiping = false;
					Application.LoadLevel(MainMenu.iLoadEvent);
				}
			}
		}
	}
}
