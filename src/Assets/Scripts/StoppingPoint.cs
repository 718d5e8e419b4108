/*
 * A node of the map graph with up to four neighbours, which LevelSelect follows on directional
 * input. bStop marks where the chip settles, bAllowChipMovement gates input while it is there, and
 * bIsLevel marks a level point. Arrived and CanMoveToStoppingPoint are hooks that Raft overrides.
 */
using UnityEngine;

public class StoppingPoint : MonoBehaviour {
    public StoppingPoint gStoppingPointUp;
    public StoppingPoint gStoppingPointRight;
    public StoppingPoint gStoppingPointDown;
    public StoppingPoint gStoppingPointLeft;

    public bool bStop = true;
    public bool bAllowChipMovement = true;
	public bool bIsLevel = true;

	// Use this for initialization
	void Start () {
		// A point marked pass-through becomes a stop when it has at least three neighbours; the
		// four checks cover every set of three directions.
		if (!bStop) {
			if (gStoppingPointUp != null && gStoppingPointDown != null && gStoppingPointRight != null)
				bStop = true;
			else if (gStoppingPointUp != null && gStoppingPointDown != null && gStoppingPointLeft != null)
				bStop = true;
			else if (gStoppingPointLeft != null && gStoppingPointRight != null && gStoppingPointDown != null)
				bStop = true;
			else if (gStoppingPointUp != null && gStoppingPointLeft != null && gStoppingPointRight != null)
				bStop = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Returns the first neighbour, in the order up, right, down, left, that is not the given
    /// point, or null if there is none. The map uses it to carry the chip on through a pass-through
    /// point.
    /// </summary>
    public StoppingPoint FindOtherStoppingPoint(StoppingPoint gStoppingPoint) {
        StoppingPoint gFoundStoppingPoint;
        if (gStoppingPointUp != null && gStoppingPointUp != gStoppingPoint)
            gFoundStoppingPoint = gStoppingPointUp;
        else if (gStoppingPointRight != null && gStoppingPointRight != gStoppingPoint)
            gFoundStoppingPoint = gStoppingPointRight;
        else if (gStoppingPointDown != null && gStoppingPointDown != gStoppingPoint)
            gFoundStoppingPoint = gStoppingPointDown;
        else if (gStoppingPointLeft != null && gStoppingPointLeft != gStoppingPoint)
            gFoundStoppingPoint = gStoppingPointLeft;
        else
            gFoundStoppingPoint = null;
        return gFoundStoppingPoint;
    }

    public virtual void Arrived(GameObject gArrived) {
        //do whatever it does when something arrives
    }
    public virtual bool CanMoveToStoppingPoint(StoppingPoint stoppingPoint) {
        return true;
    }

}
