/*
 * Ferries like Raft, but with a different starting rule and a debug print every frame while
 * crossing. A destination missing from the current RaftDestination's list sends the raft to the
 * other side instead. Arrived binds the arriving object and may set off at once, and Update eases
 * both toward the target until within 0.1.
 */
using UnityEngine;

public class Raft2 : StoppingPoint {
    public RaftDestination gTargetA;
    public RaftDestination gTargetB;
    RaftDestination gTargetLocation;
    RaftDestination gCurrentLocation;
    public float fSpeed = 3f;
    GameObject gBindedMovement;

    // Use this for initialization
    void Start() {
		// The two ranges cover every iLastLevelPlayed value without overlap: from 5 up the raft
		// starts at gTargetB, otherwise at gTargetA. It is usable either way.
		if (GameManager.iLastLevelPlayed >= 5)
		{	
        	bAllowChipMovement = true;
        	gCurrentLocation = gTargetB;
        	gTargetLocation = gTargetB;
        	transform.position = gTargetB.transform.position;
		}
		
		if (GameManager.iLastLevelPlayed <= 4)
		{	
        	bAllowChipMovement = true;
        	gCurrentLocation = gTargetA;
        	gTargetLocation = gTargetA;
        	transform.position = gTargetA.transform.position;
        }
        
			gBindedMovement = null;
			bIsLevel = false;
        
    }

    // Update is called once per frame
    void Update() {
        if (gTargetLocation != gCurrentLocation) {
			print("move the raft, target location: " + gTargetLocation + ", gCurrentLocation: " + gCurrentLocation);
            bAllowChipMovement = false;
            transform.position = Vector3.Lerp(transform.position,gTargetLocation.transform.position,Time.deltaTime * fSpeed);
            // The carried object eases from the raft's new position rather than its old one, so it
            // trails one step behind the raft.
            if (gBindedMovement != null)
                gBindedMovement.transform.position = Vector3.Lerp(transform.position,gTargetLocation.transform.position,Time.deltaTime * fSpeed);
            if (transform.position.x > gTargetLocation.transform.position.x-.1f && transform.position.x < gTargetLocation.transform.position.x+.1f) {
                if (transform.position.y > gTargetLocation.transform.position.y-.1f && transform.position.y < gTargetLocation.transform.position.y+.1f) {
                    gCurrentLocation = gTargetLocation;
                    bAllowChipMovement = true;
                }
            }
        }
    }


    public override void Arrived(GameObject gArrived) {
        gBindedMovement = gArrived;
        if (gCurrentLocation.bMoveOnArrival)
            MoveToOtherDestination();
    }

    public override bool CanMoveToStoppingPoint(StoppingPoint stoppingPoint) {
        if (gCurrentLocation.IsAllowedStoppingPoint(stoppingPoint))
            return true;
        else {
            MoveToOtherDestination();
            return false;
        }
    }

    void MoveToOtherDestination() {
        if (gCurrentLocation == gTargetA)
            gTargetLocation = gTargetB;
        else
            gTargetLocation = gTargetA;
    }
}
