/*
 * Releases four hidden balls from a block when something sets bMultiBallGo. Start deactivates
 * every ball. The next Update activates them with velocities chosen by each ball's direction,
 * hides the block and destroys it 0.3 seconds later.
 */
using UnityEngine;

public class MultiBallBlock : MonoBehaviour {

    public GameObject[] gBalls = new GameObject[4];
    public GameObject[] gBallPlanes = new GameObject[4];
    public bool bMultiBallGo;
    private Vector3 vBallSpeed;
    private int iNumBalls = 4;
    public GameObject gMultiBallBlock;
    private float fStartTime;
    private bool bKillBlock;
    // Use this for initialization
    void Start () {
        foreach (GameObject gBall in gBalls)
        {
            gBall.gameObject.active = false;
        }
        bMultiBallGo = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (bMultiBallGo)
        {
            MultiBallSpawn();
            gMultiBallBlock.renderer.enabled = false;
            fStartTime = Time.time;
            // Cleared at once so the balls spawn only one time, while bKillBlock keeps the delayed
            // destroy pending.
            bMultiBallGo = false;
            bKillBlock = true;
        }
        if (bKillBlock && Time.time > fStartTime + 0.3f)
            Destroy(this.gameObject);
	}

    public void MultiBallSpawn()
    {
        
        foreach (GameObject gBall in gBalls)
        {
            gBall.gameObject.active = true;
            Ball ball = gBall.gameObject.GetComponent("Ball") as Ball;
            Rigidbody rBall = gBall.gameObject.GetComponent("Rigidbody") as Rigidbody;
            ball.bBallDeath = false;
            // Direction 1 gives (30, 30, 30), 2 flips x, 3 flips y and 4 flips both; any other
            // value leaves the velocity as it was.
            if (ball.iBallDirection == 1)
                rBall.velocity = new Vector3(30f, 30f, 30f);
            else if (ball.iBallDirection == 2)
                rBall.velocity = new Vector3(-30f, 30f, 30f);
            else if (ball.iBallDirection == 3)
                rBall.velocity = new Vector3(30f, -30f, 30f);
            else if (ball.iBallDirection == 4)
                rBall.velocity = new Vector3(-30f, -30f, 30f);
        }
    }
}
