using UnityEngine;

public class BonusLevelManager : MonoBehaviour {
    //keep track of which level the player is in

    //bool for tracking whether the player has met the end level requirements
    public int iLevelIndex;
    public bool bGoalReached = false;
    public int iBlocks = 100;
	
    
	void Start () {

    }
	// Update is called once per frame
	void Update () {
        // While the goal is reached, TransitionWipe.a is forced back to 0 every frame.
        if (bGoalReached)
            TransitionWipe.a = 0;
	}
}
