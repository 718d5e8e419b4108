/*
 * Runs a ten-slot achievement grid screen. Each frame it reads the menu axes and the W/A/S/D keys,
 * moves this object between icon positions, and redraws the screen from the static GameManager
 * flags. Every icon whose flag is set gets its earned material. The icon whose cached x and y
 * match the selection box is hidden, and the box and the description panel take that icon's
 * materials, or entry 10 of each array when the flag is not set. That match also sets iWhereIAm,
 * which the movement code uses to pick the neighbouring icon, so Start must cache the icon
 * positions before any Update runs.
 */
using UnityEngine;


public class Achievements : MonoBehaviour {

    /// <summary>
    /// Sound player found through the "soundsGO" tag in Start; it plays the navigation click and
    /// the back click.
    /// </summary>
    Sounds sounds;
    GameObject gSounds;

    /// <summary>
    /// Counts Update calls. Moves only happen on frames where this is a multiple of 10, which
    /// throttles repeats while a direction is held.
    /// </summary>
    private int iFrameNumber;

    /// <summary>
    /// This frame's axis values; the tests below treat positive vertical as up and negative
    /// horizontal as left.
    /// </summary>
    private float fHorizontalMovement;
    private float fVerticalMovement;
    /// <summary>
    /// Axis magnitude a held direction must reach before a move is taken; the click sound uses its
    /// own fixed 0.5 test.
    /// </summary>
    private float fHorizontalSensitivity = 0.5f;
    private float fVerticalSensitivity = 0.5f;

    //selection box
    public GameObject gSelection;

    //list of achievement icons
    public GameObject[] gAchievementIcon;
    public GameObject gAchievementDescription;

    /// <summary>
    /// Indexed by achievement number 0 to 9, with entry 10 used for any slot whose flag is not set,
    /// so this array needs at least 11 entries.
    /// </summary>
    public Material[] mSelection;
    /// <summary>
    /// Only entries 0 to 9 are read, one earned material per icon.
    /// </summary>
    public Material[] mAchievementIcon;
    /// <summary>
    /// Same layout as mSelection: entries 0 to 9 per achievement and 10 as the fallback, which
    /// Start also shows before the first match.
    /// </summary>
    public Material[] mAchievementDescription;

    /// <summary>
    /// Filled in Start with the starting position of each of the first ten icons, so it must hold
    /// at least 10 entries. The selection checks compare against these copies rather than the live
    /// icon transforms.
    /// </summary>
    public Vector3[] vAchievementIcon;
    private Vector3 vGameObject;

    /// <summary>
    /// Index of the icon under the selection box. It is set only when the box's x and y exactly
    /// equal a cached icon position, so it keeps its old value while the box is elsewhere.
    /// </summary>
    private int iWhereIAm  = 0;
    
    /// <summary>
    /// Recomputed every frame from this object's position against the icon rows and columns, before
    /// any move is applied.
    /// </summary>
    private bool bCanMoveUp;
    private bool bCanMoveDown;
    private bool bCanMoveLeft;
    private bool bCanMoveRight;

    /// <summary>
    /// Latches that make a held input play its click once. i is reset when both axes return near
    /// zero; j is never reset because the back press leaves the scene.
    /// </summary>
    int i;
    int j;

	// Use this for initialization
	void Start () {


        // The result is used at once, so a missing tagged object throws here.
        gSounds = GameObject.FindWithTag("soundsGO");
        sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;

        //List of Achievement Icons start positions
        vAchievementIcon[0] = gAchievementIcon[0].transform.position;
        vAchievementIcon[1] = gAchievementIcon[1].transform.position;
        vAchievementIcon[2] = gAchievementIcon[2].transform.position;
        vAchievementIcon[3] = gAchievementIcon[3].transform.position;
        vAchievementIcon[4] = gAchievementIcon[4].transform.position;
        vAchievementIcon[5] = gAchievementIcon[5].transform.position;
        vAchievementIcon[6] = gAchievementIcon[6].transform.position;
        vAchievementIcon[7] = gAchievementIcon[7].transform.position;
        vAchievementIcon[8] = gAchievementIcon[8].transform.position;
        vAchievementIcon[9] = gAchievementIcon[9].transform.position;

        // Putting the box on icon 0 lets the first Update match slot 0 and set iWhereIAm to 0.
        gSelection.transform.position = vAchievementIcon[0]; 

        // Shows the fallback description until the first Update picks the slot's own one.
        gAchievementDescription.renderer.material = mAchievementDescription[10];

	}
	
	// Update is called once per frame
	void Update () {


        // Read once per frame and shared by the click latch and the movement tests below.
        fVerticalMovement = Input.GetAxis("VerticalMenu");
        fHorizontalMovement = Input.GetAxis("HorizontalMenu");


        // The gap between 0.5 here and 0.1 below forms a dead zone. An axis going 0.6, 0.3, 0.6
        // plays only one click, because i resets only after both axes drop under 0.1.
        if (Mathf.Abs(fVerticalMovement) >= 0.5f || Mathf.Abs(fHorizontalMovement) >= 0.5f)
        {

            if (i == 0)
            {
                // Plays once per push, whichever direction was pushed, even when no move is
                // possible from the current slot.
                sounds.SwitchHit();
                
                i++;
            }

        }

        if (Mathf.Abs(fVerticalMovement) < 0.1f && Mathf.Abs(fHorizontalMovement) < 0.1f)
        {
            i = 0;
        }

        // An earned flag swaps the icon to its earned material. Nothing swaps it back, so the icon
        // keeps that look for the rest of the scene.
        if (GameManager.bBlokStar)
        {
            gAchievementIcon[0].renderer.material = mAchievementIcon[0];
        }
        // Uses exact float equality on x and y only, so the box counts as on an icon only when it
        // sits exactly on the cached values; z is not compared.
        if (gSelection.transform.position.x == vAchievementIcon[0].x && gSelection.transform.position.y == vAchievementIcon[0].y)
        {
            //where I am is showing both top left icon and desprition
            iWhereIAm = 0;
            // The selected icon is hidden so only the selection box, carrying that slot's
            // material, is drawn at that spot.
            gAchievementIcon[0].renderer.enabled = false;
            if (GameManager.bBlokStar)
            {
                gSelection.renderer.material = mSelection[0];
                gAchievementDescription.renderer.material = mAchievementDescription[0];
            } 
            else
            {
                // Unearned slot: the selection box and the description both fall back to entry 10.
                gSelection.renderer.material = mSelection[10];
                gAchievementDescription.renderer.material = mAchievementDescription[10];
            }
        }
        else
        {
            // Shows the icon again once the box has moved off it.
            gAchievementIcon[0].renderer.enabled = true;
        }
        if(GameManager.bChipOnYourShoulder)
        {
            gAchievementIcon[1].renderer.material = mAchievementIcon[1];
        }
        // Slot 1 follows the same pattern, and slots 2 to 9 repeat it with their own flag and
        // index.
        if (gSelection.transform.position.x == vAchievementIcon[1].x && gSelection.transform.position.y == vAchievementIcon[1].y)
        {
            iWhereIAm = 1;
            gAchievementIcon[1].renderer.enabled = false;
            if (GameManager.bChipOnYourShoulder)
            {
                gSelection.renderer.material = mSelection[1];
                gAchievementDescription.renderer.material = mAchievementDescription[1];
            }
            else
            {
                gSelection.renderer.material = mSelection[10];
                gAchievementDescription.renderer.material = mAchievementDescription[10];
            }
        }
        else
        {
            gAchievementIcon[1].renderer.enabled = true;
        }

        if (GameManager.bGoldChip)
        {
            gAchievementIcon[2].renderer.material = mAchievementIcon[2];
        }
        if (gSelection.transform.position.x == vAchievementIcon[2].x && gSelection.transform.position.y == vAchievementIcon[2].y)
        {
            iWhereIAm = 2;
            gAchievementIcon[2].renderer.enabled = false;

            if (GameManager.bGoldChip)
            {
                gSelection.renderer.material = mSelection[2];
                gAchievementDescription.renderer.material = mAchievementDescription[2];
            }
            else
            {
                gSelection.renderer.material = mSelection[10];
                gAchievementDescription.renderer.material = mAchievementDescription[10];
            }
        }
        else
        {
            gAchievementIcon[2].renderer.enabled = true;
        }

        if (GameManager.bFeelingChipper)
        {
            gAchievementIcon[3].renderer.material = mAchievementIcon[3];
        }
        if (gSelection.transform.position.x == vAchievementIcon[3].x && gSelection.transform.position.y == vAchievementIcon[3].y)
        {
            iWhereIAm = 3;
            gAchievementIcon[3].renderer.enabled = false;
            if (GameManager.bFeelingChipper)
            {
                gSelection.renderer.material = mSelection[3];
                gAchievementDescription.renderer.material = mAchievementDescription[3];
            }
            else
            {
                gSelection.renderer.material = mSelection[10];
                gAchievementDescription.renderer.material = mAchievementDescription[10];
            }
        }
        else
        {
            gAchievementIcon[3].renderer.enabled = true;
        }

        if (GameManager.bChipOffTheOldBlok)
        {
            gAchievementIcon[4].renderer.material = mAchievementIcon[4];
        }
        if (gSelection.transform.position.x == vAchievementIcon[4].x && gSelection.transform.position.y == vAchievementIcon[4].y)
        {
            iWhereIAm = 4;
            gAchievementIcon[4].renderer.enabled = false;
            if (GameManager.bChipOffTheOldBlok)
            {
                gSelection.renderer.material = mSelection[4];
                gAchievementDescription.renderer.material = mAchievementDescription[4];
            }
            else
            {
                gSelection.renderer.material = mSelection[10];
                gAchievementDescription.renderer.material = mAchievementDescription[10];
            }
        }
        else
        {
            gAchievementIcon[4].renderer.enabled = true;
        }

        if (GameManager.bBaller)
        {
            gAchievementIcon[5].renderer.material = mAchievementIcon[5];
        }
        if (gSelection.transform.position.x == vAchievementIcon[5].x && gSelection.transform.position.y == vAchievementIcon[5].y)
        {
            iWhereIAm = 5;
            gAchievementIcon[5].renderer.enabled = false;
            if (GameManager.bBaller)
            { 
                gSelection.renderer.material = mSelection[5];
                gAchievementDescription.renderer.material = mAchievementDescription[5];
            }
            else
            {
                gSelection.renderer.material = mSelection[10];
                gAchievementDescription.renderer.material = mAchievementDescription[10];
            }
        }
        else
        {
            gAchievementIcon[5].renderer.enabled = true;
        }

        if (GameManager.bBlokarinaOfTime)
        {
            gAchievementIcon[6].renderer.material = mAchievementIcon[6];
        }
        if (gSelection.transform.position.x == vAchievementIcon[6].x && gSelection.transform.position.y == vAchievementIcon[6].y)
        {
            iWhereIAm = 6;
            gAchievementIcon[6].renderer.enabled = false;
            if (GameManager.bBlokarinaOfTime)
            {
                gSelection.renderer.material = mSelection[6];
                gAchievementDescription.renderer.material = mAchievementDescription[6];
            }
            else
            {
                gSelection.renderer.material = mSelection[10];
                gAchievementDescription.renderer.material = mAchievementDescription[10];
            }
        }
        else
        {
            gAchievementIcon[6].renderer.enabled = true;
        }

        if (GameManager.bBlokAndRoll)
        {
            gAchievementIcon[7].renderer.material = mAchievementIcon[7];
        }
        if (gSelection.transform.position.x == vAchievementIcon[7].x && gSelection.transform.position.y == vAchievementIcon[7].y)
        {
            iWhereIAm = 7;
            gAchievementIcon[7].renderer.enabled = false;
            if (GameManager.bBlokAndRoll)
            { 
                gSelection.renderer.material = mSelection[7];
                gAchievementDescription.renderer.material = mAchievementDescription[7];
            }
            else
            {
                gSelection.renderer.material = mSelection[10];
                gAchievementDescription.renderer.material = mAchievementDescription[10];
            }
        }
        else
        {
            gAchievementIcon[7].renderer.enabled = true;
        }

        if (GameManager.bBreakout)
        {
            gAchievementIcon[8].renderer.material = mAchievementIcon[8];
        }
        if (gSelection.transform.position.x == vAchievementIcon[8].x && gSelection.transform.position.y == vAchievementIcon[8].y)
        {
            iWhereIAm = 8;
            gAchievementIcon[8].renderer.enabled = false;
            if (GameManager.bBreakout)
            {
                gSelection.renderer.material = mSelection[8];
                gAchievementDescription.renderer.material = mAchievementDescription[8];
            }
            else
            {
                gSelection.renderer.material = mSelection[10];
                gAchievementDescription.renderer.material = mAchievementDescription[10];
            }
        }
        else
        {
            gAchievementIcon[8].renderer.enabled = true;

        }
        if (GameManager.bChippinIn)
        {
            gAchievementIcon[9].renderer.material = mAchievementIcon[9];
        }

        if (gSelection.transform.position.x == vAchievementIcon[9].x && gSelection.transform.position.y == vAchievementIcon[9].y)
        {
            iWhereIAm = 9;
            gAchievementIcon[9].renderer.enabled = false;
            if (GameManager.bChippinIn)
            {
                gSelection.renderer.material = mSelection[9];
                gAchievementDescription.renderer.material = mAchievementDescription[9];
            }
            else
            {
                gSelection.renderer.material = mSelection[10];
                gAchievementDescription.renderer.material = mAchievementDescription[10];
            }
        }
        else
        {
            gAchievementIcon[9].renderer.enabled = true;

        }

        // All four flags are cleared first, so a direction allowed last frame is not carried over
        // when this object matches no row or column.
        bCanMoveLeft = bCanMoveRight = bCanMoveUp = bCanMoveDown = false;
        // Left is allowed when this object's x equals any icon column except those of icons 0 and
        // 5. The ±5 up and down steps put these at the start of each row of five, which keeps left
        // from wrapping from icon 5 back to 4.
        if (!(transform.position.x != gAchievementIcon[1].transform.position.x &&
            transform.position.x != gAchievementIcon[2].transform.position.x &&
            transform.position.x != gAchievementIcon[3].transform.position.x &&
            transform.position.x != gAchievementIcon[4].transform.position.x &&
            transform.position.x != gAchievementIcon[6].transform.position.x &&
            transform.position.x != gAchievementIcon[7].transform.position.x &&
            transform.position.x != gAchievementIcon[8].transform.position.x &&
            transform.position.x != gAchievementIcon[9].transform.position.x))
         {
            bCanMoveLeft = true;
        }
        // Right excludes the columns of icons 4 and 9, the row ends, so right cannot wrap from 4
        // to 5.
        if (!(transform.position.x != gAchievementIcon[0].transform.position.x &&
            transform.position.x != gAchievementIcon[1].transform.position.x &&
            transform.position.x != gAchievementIcon[2].transform.position.x &&
            transform.position.x != gAchievementIcon[3].transform.position.x &&
            transform.position.x != gAchievementIcon[5].transform.position.x &&
            transform.position.x != gAchievementIcon[6].transform.position.x &&
            transform.position.x != gAchievementIcon[7].transform.position.x &&
            transform.position.x != gAchievementIcon[8].transform.position.x)) 
        {
            bCanMoveRight = true;
        }
        // Down is allowed only on the row of icons 0 to 4.
        if (!(transform.position.y != gAchievementIcon[0].transform.position.y &&
            transform.position.y != gAchievementIcon[1].transform.position.y &&
            transform.position.y != gAchievementIcon[2].transform.position.y &&
            transform.position.y != gAchievementIcon[3].transform.position.y &&
            transform.position.y != gAchievementIcon[4].transform.position.y))
        {
            bCanMoveDown = true;
        }
        // Up is allowed only on the row of icons 5 to 9.
        if (!(transform.position.y != gAchievementIcon[5].transform.position.y &&
            transform.position.y != gAchievementIcon[6].transform.position.y &&
            transform.position.y != gAchievementIcon[7].transform.position.y &&
            transform.position.y != gAchievementIcon[8].transform.position.y &&
            transform.position.y != gAchievementIcon[9].transform.position.y))
        {
            bCanMoveUp = true;
        }

        if (bCanMoveLeft)
        {
            // The A key skips the axis threshold but still obeys the frame throttle. Holding A
            // from frame 13 moves one slot at frames 20, 30 and so on.
            if (fHorizontalMovement <= -fHorizontalSensitivity || Input.GetKey(KeyCode.A))
            {
                // Moves to the neighbour's x and y, 3 units further along z than the icon.
                // iWhereIAm is not changed here; it changes on the next Update, when the position
                // checks match the new spot.
                if (iFrameNumber % 10 == 0) 
                    if( iWhereIAm > 0)
                        transform.position = new Vector3(gAchievementIcon[iWhereIAm - 1].transform.position.x, gAchievementIcon[iWhereIAm - 1].transform.position.y, gAchievementIcon[iWhereIAm - 1].transform.position.z + 3f);
            }
        }
        if (bCanMoveRight)
        {
            if (fHorizontalMovement >= fHorizontalSensitivity || Input.GetKey(KeyCode.D))
            {
                // The guard keeps the neighbour index inside the icon array.
                if (iFrameNumber % 10 == 0)
                    if(iWhereIAm < gAchievementIcon.Length - 1)
                        transform.position = new Vector3(gAchievementIcon[iWhereIAm + 1].transform.position.x, gAchievementIcon[iWhereIAm + 1].transform.position.y, gAchievementIcon[iWhereIAm + 1].transform.position.z + 3f);
            }
        }
        if (bCanMoveUp)
        {
            if (fVerticalMovement >= fVerticalSensitivity || Input.GetKey(KeyCode.W))
            {
                // Up steps back five indices, for example from 7 to 2.
                if (iFrameNumber % 10 == 0)
                    if(iWhereIAm >4)
                        transform.position = new Vector3(gAchievementIcon[iWhereIAm - 5].transform.position.x, gAchievementIcon[iWhereIAm - 5].transform.position.y, gAchievementIcon[iWhereIAm - 5].transform.position.z + 3f);
            }
        }
        if (bCanMoveDown)
        {
            if (fVerticalMovement <= -fVerticalSensitivity || Input.GetKey(KeyCode.S))
            {
                // Down steps forward five indices, for example from 3 to 8.
                if (iFrameNumber % 10 == 0)
                    if(iWhereIAm <5)
                        transform.position = new Vector3(gAchievementIcon[iWhereIAm + 5].transform.position.x, gAchievementIcon[iWhereIAm + 5].transform.position.y, gAchievementIcon[iWhereIAm + 5].transform.position.z + 3f);
            }
        }
        // Cleared after use; the next Update reads the axes afresh.
        fHorizontalMovement = 0;
        fVerticalMovement = 0;
        // Incremented on every frame, held direction or not, so the first step after a press can
        // lag by up to nine frames.
        iFrameNumber++;

        // GetKey stays true on every frame B is held, so the j latch stops the click from
        // repeating while the load is pending.
        if (Input.GetButtonDown("Fire3") || Input.GetKey(KeyCode.B))
        {
            if (j == 0)
            {
                sounds.SwitchHit();
                j++;
            }
            // Leaves the screen by loading the scene at build index 12.
            Application.LoadLevel(12);
        }

	}
}
