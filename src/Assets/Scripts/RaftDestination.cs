/*
 * Lists which stopping points a raft parked here may hand the chip to, and whether arriving here
 * sends the raft back across.
 */
using UnityEngine;

public class RaftDestination : MonoBehaviour {
    public StoppingPoint[] allowedStoppingPoint;
    public bool bMoveOnArrival = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public bool IsAllowedStoppingPoint(StoppingPoint stoppingPoint) {
        bool bFound = false;
        for (int i = 0; i < allowedStoppingPoint.Length; i++) {
            if (allowedStoppingPoint[i] == stoppingPoint)
                bFound = true;
        }
        return bFound;
    }
}
