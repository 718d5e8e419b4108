/*
 * Shows a timed achievement sign on this object's renderer. Each frame it checks the GameManager
 * flag pairs in a fixed priority order. The first achievement that is both earned and still
 * pending display gets its material from mAchievements, plays the unlock sound once and holds the
 * sign for iShowSignTime frames. When the count passes that limit, the block right after it hides
 * the sign, resets the shared counter and clears that achievement's pending flag, so the next
 * pending one can appear.
 */
using UnityEngine;

public class AchievementUnblocked : MonoBehaviour
{   Sounds sounds;
    GameObject gSounds;
    /// <summary>
    /// Re-armed each time a sign finishes, so the unlock sound plays on the first frame of each
    /// sign rather than every frame.
    /// </summary>
    bool bPlaySound = true;
    /// <summary>
    /// Frames the current sign has been shown. One counter serves every achievement because only
    /// one sign is up at a time.
    /// </summary>
    int iFrameCount = 0;
    /// <summary>
    /// Each index 0 through 9 is used by exactly one achievement block in Update, in the order they
    /// are checked.
    /// </summary>
    public Material[] mAchievements = new Material[10];
    /// <summary>
    /// Counted in Update calls, so wall time depends on frame rate: 240 frames is four seconds at
    /// 60 frames per second.
    /// </summary>
    int iShowSignTime = 240;
    
	void Start ()
    {
        // If no object has the soundsGO tag, FindWithTag returns null and the next line throws.
        gSounds = GameObject.FindWithTag("soundsGO");
        sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
			
        renderer.enabled = false;
	}
	
	void Update ()
    {
		// The second flag is cleared once the sign has run, so it marks a display still owed for
		// an earned achievement.
		if(GameManager.bBlokStar == true && GameManager.bBlokStarAchievementShown == true)
        {
            renderer.enabled = true;
            renderer.material = mAchievements[0];
            if(bPlaySound){sounds.AchievementUnblocked();bPlaySound = false;}
            iFrameCount++;
            // Returning here keeps later achievements from replacing this sign. It returns for
            // counts 1 to 240; at 241 it falls through, and the next block hides the sign in that
            // same frame.
            if(iFrameCount <= iShowSignTime) return;
        }
        // The count can exceed the limit here only when the block just above has run out. Every
        // frame starts with the count at 240 or less, and only that block has raised it so far.
        if(iFrameCount > iShowSignTime)
        {
            renderer.enabled = false;
            iFrameCount = 0;
            GameManager.bBlokStarAchievementShown = false;
            bPlaySound = true;
        }
        if(GameManager.bChipOnYourShoulder == true && GameManager.bChipOnYourShoulderAchievementShown == true)
        {
            renderer.enabled = true;
            renderer.material = mAchievements[1];
            // This one also requires bGlobalSoundOn. While that is false, bPlaySound stays true
            // and nothing plays for the rest of the display.
            if(bPlaySound && Sounds.bGlobalSoundOn){sounds.AchievementUnblocked();bPlaySound = false;}
            iFrameCount++;
            if(iFrameCount <= iShowSignTime) return;
        }
        // Each reset block clears the pending flag of the achievement directly above it, so these
        // pairs must stay matched when reordering.
        if(iFrameCount > iShowSignTime)
        {
            renderer.enabled = false;
            iFrameCount = 0;
            GameManager.bChipOnYourShoulderAchievementShown = false;
            bPlaySound = true;
        }
        if(GameManager.bGoldChip == true && GameManager.bGoldChipAchievementShown == true)
        {
            renderer.enabled = true;
            renderer.material = mAchievements[2];
            if(bPlaySound){sounds.AchievementUnblocked();bPlaySound = false;}
            iFrameCount++;
            if(iFrameCount <= iShowSignTime) return;
        }
        if(iFrameCount > iShowSignTime)
        {
            renderer.enabled = false;
            iFrameCount = 0;
            GameManager.bGoldChipAchievementShown = false;
            bPlaySound = true;
        }
        if(GameManager.bFeelingChipper == true && GameManager.bFeelingChipperAchievementShown == true)
        {
            renderer.enabled = true;
            renderer.material = mAchievements[3];
            if(bPlaySound){sounds.AchievementUnblocked();bPlaySound = false;}
            iFrameCount++;
            if(iFrameCount <= iShowSignTime) return;
        }
        if(iFrameCount > iShowSignTime)
        {
            renderer.enabled = false;
            iFrameCount = 0;
            GameManager.bFeelingChipperAchievementShown = false;
            bPlaySound = true;
        }
        if(GameManager.bChipOffTheOldBlok == true && GameManager.bChipOffTheOldBlokAchievementShown == true)
        {
            renderer.enabled = true;
            renderer.material = mAchievements[4];
            if(bPlaySound){sounds.AchievementUnblocked();bPlaySound = false;}
            iFrameCount++;
            if(iFrameCount <= iShowSignTime) return;
        }
        if(iFrameCount > iShowSignTime)
        {
            renderer.enabled = false;
            iFrameCount = 0;
            GameManager.bChipOffTheOldBlokAchievementShown = false;
            bPlaySound = true;
        }
        if(GameManager.bBaller == true && GameManager.bBallerAchievementShown == true)
        {
            renderer.enabled = true;
            renderer.material = mAchievements[5];
            if(bPlaySound){sounds.AchievementUnblocked();bPlaySound = false;}
            iFrameCount++;
            if(iFrameCount <= iShowSignTime) return;
        }
        if(iFrameCount > iShowSignTime)
        {
            renderer.enabled = false;
            iFrameCount = 0;
            GameManager.bBallerAchievementShown = false;
            bPlaySound = true;
        }
        if(GameManager.bBlokarinaOfTime == true && GameManager.bBlokarinaOfTimeAchievementShown == true)
        {
            renderer.enabled = true;
            renderer.material = mAchievements[6];
            if(bPlaySound){sounds.AchievementUnblocked();bPlaySound = false;}
            iFrameCount++;
            if(iFrameCount <= iShowSignTime) return;
        }
        if(iFrameCount > iShowSignTime)
        {
            renderer.enabled = false;
            iFrameCount = 0;
            GameManager.bBlokarinaOfTimeAchievementShown = false;
            bPlaySound = true;
        }
        if(GameManager.bBlokAndRoll == true && GameManager.bBlokAndRollAchievementShown == true)
        {
            renderer.enabled = true;
            renderer.material = mAchievements[7];
            if(bPlaySound){sounds.AchievementUnblocked();bPlaySound = false;}
            iFrameCount++;
            if(iFrameCount <= iShowSignTime) return;
        }
        if(iFrameCount > iShowSignTime)
        {
            renderer.enabled = false;
            iFrameCount = 0;
            GameManager.bBlokAndRollAchievementShown = false;
            bPlaySound = true;
        }
        if(GameManager.bBreakout == true && GameManager.bBreakoutAchievementShown == true)
        {
            renderer.enabled = true;
            renderer.material = mAchievements[8];
            if(bPlaySound){sounds.AchievementUnblocked();bPlaySound = false;}
            iFrameCount++;
            if(iFrameCount <= iShowSignTime) return;
        }
        if(iFrameCount > iShowSignTime)
        {
            renderer.enabled = false;
            iFrameCount = 0;
            GameManager.bBreakoutAchievementShown = false;
            bPlaySound = true;
        }
        // This last achievement is checked only in scene 4 and has no early return. The checks
        // above still run first each frame, and the counter reaches 241 before the block below
        // hides the sign.
        if(Application.loadedLevel == 4)
        {
            if(GameManager.bChippinIn == true && GameManager.bChippinInAchievementShown == true)
            {
                renderer.enabled = true;
                renderer.material = mAchievements[9];
                if(bPlaySound){sounds.AchievementUnblocked();bPlaySound = false;}
                iFrameCount++;
            }
            if(iFrameCount > iShowSignTime)
            {
                renderer.enabled = false;
                iFrameCount = 0;
                GameManager.bChippinInAchievementShown = false;
                bPlaySound = true;
            }
        }
	}
}
