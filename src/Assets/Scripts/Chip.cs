using UnityEngine;

/// <summary>
/// Handles player death, respawn, head aiming and facing. Much of its state is static and read or
/// written by other scripts.
/// </summary>
public class Chip : MonoBehaviour {

    //sound and particle calls
    private Sounds sounds;
    private GameObject gSounds;
    private GameObject gLevelManager;
    private LevelManager levelManager;
    private Particles particles;
    private GameObject gParticles;

    //start position and gameobject parts for alien rotation for aiming ball
    [System.NonSerialized]
    public static Vector3 vStart;
    public GameObject[] gChipHead;
    public Material[] mChipHead;

    //counts number of deaths.
    public static int iDeaths;

    //array for alien parts
    public GameObject gChipArm;
    public BoxCollider cChipHead;
    private float fRespawnDelay = 5.0f;

    //speed of head aiming ball
    public float fHeadSnapSpeed = 10f;
    public static Quaternion qRotation;
    public static bool bLookingLeft;
    public Vector3 vCurrentPosition;

    //int of alien direction
    public static int iLookingLeft = 1;


    //coin sounds.
    public AudioSource Coinpickup;
    //used for ensuring playerdeath sounds and anims dont loop more than once per frame
    private int c = 0;


    //for calling jack and chars death anims while this script does its checks on other variables.
    public static bool bPlayerDeath = false;
    public GameObject[] gJacks;
    public GameObject[] gJackAnims;

    //float for time at death happening for comparing with waiting for respawning but dosent work well.
    private float fDeathTime;
    //used for checking if balls are still visible in scene after alien dies and allow chip to respawn.
    public static int i;
    private bool bKillBalls;
    //used for allowing jack and chars death anims exist before respawning alien.
    private int iDeathDelayFrame = 0;

    //checks how alien dies to determine which death sound plays
    private bool bDeathPlaneDeath = false;
    private bool bEnemyDeath = false;

    //used to determine whether to not to snap back alien heading immediatley for when alien gets hit by ball.
    public static bool bGettingHit = false;
    public static bool bNearEnemy = false;



    void Start() {

        //find sound manager objects and components.
        gSounds = GameObject.FindWithTag("soundsGO");
        sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;

        //find level manager object and components
        gLevelManager = GameObject.FindWithTag("levelManager");
        levelManager = gLevelManager.gameObject.GetComponent("LevelManager") as LevelManager;

        //default alien position
        vStart = this.transform.position;


        //need for goal pickup new idea
        GameManager.bGoalReached = false;
        levelManager.bGoalReached = false;

        //disable all movement of alien at start of scene.
        DisableMovement();

        //starts assigning balls to be able to kill when alien killed.
        bKillBalls = false;

        //find particle manager object and components.
        gParticles = GameObject.FindWithTag("Particles");
        particles = gParticles.gameObject.GetComponent("Particles") as Particles;

        // Static death count, reset at each scene start.
        iDeaths = 0;
    }

    //reset the level.
    void Restart() {

        //reset variables for checking if on death things still exist.
        bKillBalls = false;
        iDeathDelayFrame = 0;

        //ensure all movement is enabled
        ChipBallLaunch.bCanThrowBall = true;
        ChipBallLaunch.bThrowBall = false;

        //ensure alien is respawnedatlatest checkpoint
        this.transform.position = CheckPoint.vCheckPoint;
        this.transform.rotation = Quaternion.identity;

        //ensure this script knows alien is respawning
        GameManager.bRestartLevel = false;

        //ensure death animations are turned off so can die again.
        bPlayerDeath = false;
        ChipAnim.bDying = false;

        // Resetting c lets the death sound play on the next death.
        c = 0;

        bDeathPlaneDeath = false;
        bEnemyDeath = false;

       

    }


    void FixedUpdate() {

        //assign bool to bool var for changing alien direction.
        vCurrentPosition = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        // Turns the facing flag into a sign: 1 when not looking left, -1 when looking left.
        if (!bLookingLeft)
            iLookingLeft = 1;

        else
            iLookingLeft = -1;

        //ensure alien dosent do movements on completion of level.
        if (!levelManager.bGoalReached && StartLevelSigns.bShowHUDTime)
        {

            //for when player dies.
            if (bPlayerDeath)
            {

                // c keeps the death sounds to the first physics step of a death. If neither death
                // flag is set, no sound plays.
                if (c == 0)
                {
                    //play death sounds for different deaths
                    if (bDeathPlaneDeath)
                    {
                        sounds.ElectricityDeath();
                        sounds.Electricity();
                    }
                    else if (bEnemyDeath)
                    {
                        sounds.PlayerDeath();
                    }

                    c++;
                }

                //disable movement.
                ChipMovement.fSpeed = 0;
                ChipBallLaunch.bCanThrowBall = false;
                ChipMovement.bCanJump = false;
                ChipMovement.fMovement = 0;


                //allow 10 frames for baddie death animation to play before respawning alien
                iDeathDelayFrame++;
                if (iDeathDelayFrame > 10)
                {

                    //this is new for knocking alien into baddies
                    foreach (GameObject gJack in gJacks)
                    {
                        gJack.gameObject.active = true;
                    }
                    foreach (GameObject gJackAnim in gJackAnims)
                    {
                        gJackAnim.gameObject.active = true;
                    }
                }
            }

            //respawn if goal not reached and respawning bool is true, and if death anim has finished for the baddie(200 frames)
            if (GameManager.bRestartLevel && iDeathDelayFrame >= 200)
                Restart();

            //alien operations functions for aiming using the head and the momentum of the alien when head is aimed at the sides.
            RotateHead();
            ChangeDirection();
        }
    }

    //function for moving the head of the alien, and the animation of the head itself.
    void RotateHead()
    {
        //move head depending which direction alien is facing with keys. 0.1 used for not moving too fast when pressing keys. Allows overriding keys using mouse or joystick.
        float fHeadRotation = 0.1f * Input.GetAxis("Mouse Y");

        //use alternate for joystick
        if (Input.GetAxis("Horizontal3") != 0)
        {
            fHeadRotation = 0.1f * Input.GetAxis("Horizontal3");
        }


        //for xbox controller bumpers
        if (Input.GetButton("LeftBumper"))
        {
            fHeadRotation = 1f;
        }
        else if (Input.GetButton("RightBumper"))
        {
            fHeadRotation = -1f;
        }

        //set the direction of head rotation depending which way alien facing.
        if (!bLookingLeft)
        {
            if (Input.GetKey(KeyCode.W))
            {
                fHeadRotation += (0.1f);
            }
            else if (Input.GetKey(KeyCode.S))
            {
                fHeadRotation -= (0.1f);
            }
        }
        else if (bLookingLeft)
        {
            if (Input.GetKey(KeyCode.W))
            {
                fHeadRotation -= (0.1f);
            }
            else if (Input.GetKey(KeyCode.S))
            {
                fHeadRotation += (0.1f);
            }
        }

        //for determining the direction the head moves, useful for determining which way counterforce when adding on rotation with side momentum.
        float fHead = Mathf.Abs(fHeadRotation) / fHeadRotation; 

        //dont change head position if alien has finished level 
        if (fHeadRotation != 0 && !GameManager.bGoalReached)
        {

            //if moving head, tilt head a little
            qRotation = Quaternion.Slerp(gChipHead[0].transform.rotation, Quaternion.AngleAxis(45* fHead, gChipHead[0].transform.forward), Mathf.Abs(fHeadRotation));

        }
        //if alien moving without head input, have head snap back to position
        else if (Mathf.Abs(ChipMovement.fMovement) > 0)
        {
            // At the default 0.02 s fixed step and a speed of 10, the head closes 20% of the gap
            // to upright each step.
            qRotation = Quaternion.Slerp(gChipHead[0].transform.rotation, Quaternion.identity, (Time.fixedDeltaTime * fHeadSnapSpeed));

        }

        //load new head rotation position and reassign collider boxes in the case of a vertical direction head execution of a level such as the ice cream maker where enemy needs to be vertical to take it out.
        gChipHead[0].transform.rotation = (qRotation);
        cChipHead.transform.rotation = (qRotation);
    }


    //determines the direction your headfacing
    void ChangeDirection()
    {
        //for when belly facing left
        if (ChipMovement.fMovement < 0 && !bLookingLeft)
        {
            bLookingLeft = true;
        }
        //when belly facing right.
        else if (ChipMovement.fMovement > 0 && bLookingLeft)
        {
            bLookingLeft = false;
        }
    }


    //what happens when you enter certain enemy gameobjects and falling down pits.
    void OnCollisionEnter(Collision collision) {

        // This script never clears bGettingHit.
        if (collision.gameObject.tag == "ball")
        {
            bGettingHit = true;
        }

        //if you collide with a pit or baddie, play death anim and assign necessary bools to false and respawn.
        if (collision.gameObject.tag == "death" || collision.gameObject.tag == "Jack" || collision.gameObject.tag == "Charles") {
            
            if (collision.gameObject.tag == "death")
            {
                bDeathPlaneDeath = true;
            }
            else
            {
                bEnemyDeath = true;
            }

            fDeathTime = Time.timeSinceLevelLoad;
            iDeaths++;
            // FixedUpdate calls Restart only once this flag is set and the death delay has reached
            // 200 steps.
            GameManager.bRestartLevel = true;

            //counts deaths to be used in analytics and achievements
            AnalyticsManager.registerEvent("Deaths", collision.gameObject.tag == "death" ? "fell into pit" : "killed by enemy", "v0.1");
            bPlayerDeath = true;

            //reset alien data
            DisableMovement();
            bKillBalls = true;

        }

        //if player hits an end game tile or bonus death block, turn off alien movements, respawn alien, destroy balls, create goal bool.
        if (collision.gameObject.tag == "goal" || collision.gameObject.tag == "bonusDeath") {

            GameManager.bGoalReached = true;
            levelManager.bGoalReached = true;

            DisableMovement();
            bKillBalls = true;
            levelManager.bBonusDeath = true;

            // Uses Time.time, not the time since level load.
            Goal.fGoalReachedTime = Time.time;

           


            //used for pausing death anim for bonus level so can grab the death block and be awarded prize that way and still have alien faded out before results screen
            TransitionWipe.i = 0;

            //for adding fading out transition on death block pickup.
            if (collision.gameObject.tag == "bonusDeath")
            {
                ChipAnim.bDying = true;
                ChipAnim.bDeathAnimCounter = true;


            }
        }
    }

    //used in a few places to disable movement.
    public static void DisableMovement()
    {
        ChipMovement.fSpeed = 0;
        ChipBallLaunch.bCanThrowBall = false;
        ChipMovement.bCanJump = false;
        ChipMovement.fMovement = 0;
        ChipMovement.bInputJump = false;
        ChipMovement.bInputJumpDown = false;
        ChipMovement.bInputJumpRelease = false;
    }
}
