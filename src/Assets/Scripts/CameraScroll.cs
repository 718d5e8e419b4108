using UnityEngine;

/// <summary>
/// Moves the camera toward a target with a lerp and plays one of two world music tracks, chosen by
/// level index.
/// </summary>
public class CameraScroll: MonoBehaviour {

    //gameobjects, transforms, scripts, components of various things as well as camera and audio for front end lvl one and two music.

    public float smooth = 5.0f;
    public float fCameraZoom = 20.0f;
    public AudioSource W1music;
    public AudioSource W2music;
    public Transform tTarget;
    public bool bFollowChip;
    public Transform tChip;
    public Transform tStart;
    private Vector3 vTargetCoordinates;
    //used so the music dosent play when going from level screen to front end at start of the play modes.
    public static bool bPlayMusic;

    private int i = 0;
    private Camera camera;

    //used for fading out music on completion.
    private GameObject gLevelManager;
    private LevelManager levelManager;
    private float fFade;
    private float fFadeSpeed = 0.1f;
    public float fZoomSpeed = 2;
    private GameObject gSounds;
    private Sounds sounds;


    // Use this for initialization
    void Start () {

        //set camera size on start.
        camera = gameObject.GetComponent("Camera") as Camera;
        camera.orthographicSize = fCameraZoom;
        tTarget = tStart;

        //get level manager variables
        gLevelManager = GameObject.FindWithTag("levelManager");
        levelManager = gLevelManager.gameObject.GetComponent("LevelManager") as LevelManager;


        //get sound managers scripts to assign sounds.
        gSounds = GameObject.FindWithTag("soundsGO");
        sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;

        //set front end music volumes.
        W1music.volume = Sounds.MUSICVOLUME;
        W2music.volume = Sounds.MUSICVOLUME;

        // Everything starts muted. Music only begins after another script sets the static
        // bPlayMusic.
        bPlayMusic = false;
        sounds.asLevelSelectMusic.audio.mute = true;
        sounds.asFrontMusic.audio.mute = true;
        W1music.audio.mute = true;
        W2music.audio.mute = true;
    }
	
	// Update is called once per frame
	void Update () {
        //if player quits, stop music and turn it off.
        if (PauseMenu.bQuit)
        {
            W1music.audio.mute = true;
            W2music.audio.mute = true;
        }


        //depending on which level the player is one, the music can start and fade out for these ones, and the variables for fading out music can be used.
        if (levelManager.iLevelIndex <= 2)
        {
            fFade = W1music.volume;
        }
        else if (levelManager.iLevelIndex > 2)
        {
            fFade = W2music.volume;
        }

        if (!levelManager.bGoalReached && !DeathWipe.bShowDeathScreen)
        {
            //plays front end music for each level depending which one on when music starts on the front end.
            if (bPlayMusic && i == 0)
            {
                if (levelManager.iLevelIndex <= 2)
                {
                    if (Sounds.bGlobalMusicOn)
                    {
                        W1music.audio.mute = false;
                        W2music.audio.mute = true;
                        W1music.volume = Sounds.MUSICVOLUME;
                        W1music.audio.Play();
                    }
                }
                else
                {
                    if (Sounds.bGlobalMusicOn)
                    {
                        W2music.audio.mute = false;
                        W1music.audio.mute = true;
                        // W2music plays at a fixed 0.8 rather than Sounds.MUSICVOLUME.
                        W2music.volume = 0.8f;
                        W2music.audio.Play();
                    }
                }
                i++;
            }

            //for follwing chip at the start of hte level.
            if (bFollowChip)
            {
                smooth = 5f;
                tTarget = tChip;
            }

            // tTarget stays at tStart until bFollowChip is set.
            FollowChip(tTarget);
        }


        //when level is completed/ completion screen appears, lower volume and fade out.
        if (levelManager.bGoalReached)
        {
            
            // Volume is zeroed here and then restored from fFade in the same frame, so the fade
            // continues from the value read at the top of Update. At fFadeSpeed 0.1, a volume of 1
            // takes about 10 seconds to reach 0.
            W1music.volume = 0.0f;
            W2music.volume = 0.0f;
            W1music.audio.mute = true;
            W2music.audio.mute = true;
            if (fFade > 0)
            {
                fFade -= Time.deltaTime * fFadeSpeed;
                W1music.volume = fFade;
                W2music.volume = fFade;
            }


            // When the fade ends, bPlayMusic must be set again before music can restart.
            if (fFade <= 0)
            {
                W1music.audio.mute = true;
                W2music.audio.mute = true;
                i = 0;
                bPlayMusic = false;
            }
        }

        //if player dies stop music
        if (Chip.bPlayerDeath)
        {
            W1music.audio.mute = true;
            W2music.audio.mute = true;
            i = 0;
        }
	}

    //needed for following an object in the scene for returning to start position at begenning of level. 
    void FollowChip(Transform tTarget)
    {
        vTargetCoordinates = new Vector3(tTarget.position.x, tTarget.position.y, transform.position.z);
        // At 60 fps with smooth 5, each frame covers about 8% of the remaining distance. z keeps
        // the camera's own depth.
        transform.position = Vector3.Lerp(transform.position, vTargetCoordinates, Time.deltaTime * smooth);
    }
}
