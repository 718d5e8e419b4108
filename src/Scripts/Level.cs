using UnityEngine;

public class Level : StoppingPoint
{
	// Use this for initialization
	void Start ()
	{
		// Flags this StoppingPoint as a level once Start runs.
		bIsLevel = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
