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
            Ball gBallA = gBall.gameObject.GetComponent("Ball") as Ball;
            Rigidbody gRigidbody = gBall.gameObject.GetComponent("Rigidbody") as Rigidbody;
            gBallA.bBallDeath = false;
            if (gBallA.iBallDirection == 1)
                gRigidbody.velocity = new Vector3(30f, 30f, 30f);
            else if (gBallA.iBallDirection == 2)
                gRigidbody.velocity = new Vector3(-30f, 30f, 30f);
            else if (gBallA.iBallDirection == 3)
                gRigidbody.velocity = new Vector3(30f, -30f, 30f);
            else if (gBallA.iBallDirection == 4)
                gRigidbody.velocity = new Vector3(-30f, -30f, 30f);
        }
    }
}
