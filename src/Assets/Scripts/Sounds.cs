/*
 * Central audio hub: one persistent object holds every AudioSource, assigned in the Inspector, and
 * exposes one public method per effect for other scripts to call. They reach it by finding the
 * object by its soundsGO tag. Start keeps only the first instance alive across scene loads and
 * destroys any later copy, so all callers share one set of sources. Two static flags hold the
 * music and sound choices. Update pushes them onto the sources' mute state while scene 0 or 2 is
 * loaded, and the music controller scripts read the same flags to mute or start their own tracks.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{   
    /// <summary>
    /// Volume that LevelSelectMusic gives the level-select track at start and restores each time a
    /// new scene begins loading.
    /// </summary>
    public const float MUSICVOLUME = 0.4f;
    public static int iSoundsPlaying = 0;
    public static int iMaxSounds = 2;
    /// <summary>
    /// Static, so it survives scene loads and the destruction of the object. Once the first
    /// instance sets it, any instance created afterwards, such as one in a scene loaded again,
    /// removes itself in Start.
    /// </summary>
    static bool bCreated = false;
    /// <summary>
    /// Static frame counter, advanced once per Update call of each live instance.
    /// </summary>
    public static int iFrame;
    public AudioSource asAchievementUnblocked;
    public AudioSource asCheckpoint;
    public AudioSource asElectricity;
    //music
    public AudioSource asFrontMusic;
    /// <summary>
    /// Its volume, mute state and restarts are driven by LevelSelectMusic, not by SetMusic.
    /// </summary>
    public AudioSource asLevelSelectMusic;
    //frontend
    public AudioSource asOptionTraverse;
    public AudioSource asOptionSelect;
    public AudioSource asOptionBack;
    public AudioSource asGameStart;
    public AudioSource asFrontEndClick;
    public AudioSource asPauseMenuStart;
    public AudioSource asPauseMenuQuit;
    //end game
    public AudioSource asW1Music;
    public AudioSource asW2Music;
    public AudioSource asDeathStateMusic;
    public AudioSource asGameQuitMusic;
    public AudioSource asMainMenuMusic;
    //game
    public AudioSource asWalk;
    public AudioSource asRebound;
    public AudioSource asJump;
    public AudioSource asBallThrow;
    public AudioSource asExplosiveBall;
    public AudioSource asAimBall;
    public AudioSource asBallBreak;
    public AudioSource asBallBreak2;
    public AudioSource asBodyRebound;
    public AudioSource asPlayerHit;
    public AudioSource asPlayerDeath;
    public AudioSource asElectricityDeath;
    public AudioSource asVictoryShout;
    public AudioSource asBodyHit;
    public AudioSource asDoubleJump;
    public AudioSource asDeath;
    public AudioSource asChinHang;
    public AudioSource asBlockHit;
    public AudioSource asCoinpickup;
    public AudioSource asPlatformHit;
    public AudioSource asStrongBlockHit;
    public AudioSource asStrongBlockHit2;
    public AudioSource asMultiBallHit;
    public AudioSource asMultiBallHit2;
    public AudioSource asExplosiveBlockHit;
    public AudioSource asExplosiveBlockHit2;
    public AudioSource asSwitchHit;
    public AudioSource asSwitchDoorStart;
    public AudioSource asSwitchDoorEnd;
    public AudioSource asGoalPlunger;
    public AudioSource asGoalExplode;
    public AudioSource asBlockBreak;
    public AudioSource asBlockBreak2;
    public AudioSource asBallCollect;
    public AudioSource asBallHitEverything;
    public AudioSource asBallHitEverything2;
    public AudioSource asCountdown;
    public AudioSource asChallengeSwoosh;
    public AudioSource asChallengeUnlocked;
    public AudioSource asTransitionBlocks;
    public AudioSource asJackDeath;
    //credits
    public AudioSource asCreditsMusic;
    public AudioSource asCreditsQuit;
    public AudioSource asCreditsMainMenu;
    
    /// <summary>
    /// Music and sound toggles, static so they persist across scene loads. AchievementUnblocked,
    /// FrontEndMusic and LevelSelectMusic read them directly, and Update copies them onto the
    /// sources in scenes 0 and 2.
    /// </summary>
    public static bool bGlobalMusicOn = true;
    public static bool bGlobalSoundOn = true;
    
    void Start ()
    {
        // Keeps the first instance when scenes change and marks the slot as taken; any later
        // instance takes the else branch and destroys its own object.
        if(bCreated == false)
        {
            DontDestroyOnLoad(gameObject);
            bCreated = true;
        }
        else Destroy(gameObject);
    }

    void Update ()
    {
        iFrame++;
        
        // The toggles are reapplied every frame only in scene 0 or 2. In other scenes the sources
        // keep the mute state last set, apart from changes made by the music scripts.
        if(Application.loadedLevel == 2 || Application.loadedLevel == 0)
        {
            SetMusic(bGlobalMusicOn);
            SetSounds(bGlobalSoundOn);
        }
    
    }
    
    /// <summary>
    /// Mutes or unmutes the front-end music and the two world tracks as a group. The parameter
    /// hides the static field of the same name, so the value passed in is what gets applied.
    /// FrontMusic clears the mute again when called, so its callers must check the flag themselves,
    /// as FrontEndMusic does.
    /// </summary>
    void SetMusic(bool bGlobalMusicOn)
    {
        asFrontMusic.audio.mute = !(bGlobalMusicOn);
        asW1Music.audio.mute = !(bGlobalMusicOn);
        asW2Music.audio.mute = !(bGlobalMusicOn);
    }
    
    /// <summary>
    /// Applies the sound toggle to the effect sources one by one. A source left out of this list
    /// keeps its own mute state whatever the toggle says. Like SetMusic, it uses the passed value
    /// rather than the static field it shadows.
    /// </summary>
    void SetSounds(bool bGlobalSoundOn)
    {
        asFrontEndClick.audio.mute = !(bGlobalSoundOn);
        asOptionTraverse.audio.mute = !(bGlobalSoundOn);
        asOptionSelect.audio.mute = !(bGlobalSoundOn);
        asOptionBack.audio.mute = !(bGlobalSoundOn);
        asGameStart.audio.mute = !(bGlobalSoundOn);
        asFrontEndClick.audio.mute = !(bGlobalSoundOn);
        asWalk.audio.mute = !(bGlobalSoundOn);
        asRebound.audio.mute = !(bGlobalSoundOn);
        asJump.audio.mute = !(bGlobalSoundOn);
        asBallThrow.audio.mute = !(bGlobalSoundOn);
        asExplosiveBall.audio.mute = !(bGlobalSoundOn);
        asAimBall.audio.mute = !(bGlobalSoundOn);
        asBallBreak.audio.mute = !(bGlobalSoundOn);
        asBallBreak2.audio.mute = !(bGlobalSoundOn);
        asBodyRebound.audio.mute = !(bGlobalSoundOn);
        asPlayerHit.audio.mute = !(bGlobalSoundOn);
        asPlayerDeath.audio.mute = !(bGlobalSoundOn);
        asVictoryShout.audio.mute = !(bGlobalSoundOn);
        asBodyHit.audio.mute = !(bGlobalSoundOn);
        asDoubleJump.audio.mute = !(bGlobalSoundOn);
        asDeath.audio.mute = !(bGlobalSoundOn);
        asChinHang.audio.mute = !(bGlobalSoundOn);
        asBlockHit.audio.mute = !(bGlobalSoundOn);
        asCoinpickup.audio.mute = !(bGlobalSoundOn);
        asPlatformHit.audio.mute = !(bGlobalSoundOn);
        asStrongBlockHit.audio.mute = !(bGlobalSoundOn);
        asStrongBlockHit2.audio.mute = !(bGlobalSoundOn);
        asMultiBallHit.audio.mute = !(bGlobalSoundOn);
        asMultiBallHit2.audio.mute = !(bGlobalSoundOn);
        asExplosiveBlockHit.audio.mute = !(bGlobalSoundOn);
        asExplosiveBlockHit2.audio.mute = !(bGlobalSoundOn);
        asSwitchHit.audio.mute = !(bGlobalSoundOn);
        asSwitchDoorStart.audio.mute = !(bGlobalSoundOn);
        asSwitchDoorEnd.audio.mute = !(bGlobalSoundOn);
        asGoalPlunger.audio.mute = !(bGlobalSoundOn);
        asGoalExplode.audio.mute = !(bGlobalSoundOn);
        asBlockBreak.audio.mute = !(bGlobalSoundOn);
        asBlockBreak2.audio.mute = !(bGlobalSoundOn);
        asBallCollect.audio.mute = !(bGlobalSoundOn);
        asBallHitEverything.audio.mute = !(bGlobalSoundOn);
        asBallHitEverything2.audio.mute = !(bGlobalSoundOn);
        asCreditsQuit.audio.mute = !(bGlobalSoundOn);
        asCreditsMainMenu.audio.mute = !(bGlobalSoundOn);
        asCountdown.audio.mute = !(bGlobalSoundOn);
        asChallengeSwoosh.audio.mute = !(bGlobalSoundOn);
        asChallengeUnlocked.audio.mute = !(bGlobalSoundOn);
        asTransitionBlocks.audio.mute = !(bGlobalSoundOn);
        asAchievementUnblocked.audio.mute = !(bGlobalSoundOn);
        asCheckpoint.audio.mute = !(bGlobalSoundOn);
        asElectricityDeath.audio.mute = !(bGlobalSoundOn);
        asPauseMenuStart.audio.mute = !(bGlobalSoundOn);
        asPauseMenuQuit.audio.mute = !(bGlobalSoundOn);
        asElectricity.audio.mute = !(bGlobalSoundOn);
        asJackDeath.audio.mute = !(bGlobalSoundOn);
    }
    
    
    /// <summary>
    /// Each play method goes through the legacy .audio shortcut, which returns the AudioSource
    /// component on the GameObject of the referenced source. Play then restarts the clip from the
    /// start if it is already playing. Callers that must hear a sound only once, such as
    /// AchievementUnblocked, guard the call themselves.
    /// </summary>
    public void AchievementUnblocked()
    {
        asAchievementUnblocked.audio.Play();
    }
    
    public void Checkpoint()
    {
        asCheckpoint.audio.Play();
    }
    
    public void Electricity()
    {
        asElectricity.audio.Play();
    }
    
    //music sounds
    public void FrontMusic()
    {
        // Clears the mute before playing, so the track is audible even after SetMusic muted it.
        // FrontEndMusic calls this only when bGlobalMusicOn is true.
        asFrontMusic.audio.mute = false;
        asFrontMusic.audio.Play();
    }
    
    public void LevelSelectMusic()
    {
        // Same pattern as FrontMusic for the level-select track. LevelSelectMusic calls it once
        // per visit to scene 1 while music is on.
        asLevelSelectMusic.audio.mute = false;
        asLevelSelectMusic.audio.Play();
    }
       
    //----------------
    //frontend sounds
    //----------------
    public void FrontEndClick()
    {
        asFrontEndClick.audio.Play();
    }
    

    
    //----------------
    //pause menu sounds
    //----------------
    public void PauseMenuStart()
    {
        asPauseMenuStart.audio.Play();
    }
    
    public void PauseMenuQuit()
    {
        asPauseMenuQuit.audio.Play();
    }

    //end game sounds
    public void Countdown()
    {
        asCountdown.audio.Play();
    }
    
     public void ChallengeSwoosh()
    {
        asChallengeSwoosh.audio.Play();
    }
    
    public void ChallengeUnlocked()
    {
        asChallengeUnlocked.audio.Play();
    }
    
    public void TransitionBlocks()
    {
        asTransitionBlocks.audio.Play();
    }

    //----------------
    //gameplay sounds
    //----------------
    public void ElectricityDeath()
    {
        asElectricityDeath.audio.Play();
    }
    
    public void Walk()
    {
        asWalk.audio.Play();
    }
    
    public void Rebound()
    {
        asRebound.audio.Play();
    }
        
    public void Jump()
    {
        asJump.audio.Play();
    }
    
    public void BallThrow()
    {
        asBallThrow.audio.Play();
    }

    public void BlockHit()
    {
        asBlockHit.audio.Play();
    }
    
    /// <summary>
    /// BallBreak and BallBreak2, like the other numbered pairs below, play separate sources, so
    /// both can sound at once; choosing between them is up to the caller.
    /// </summary>
    public void BallBreak()
    {
        asBallBreak.audio.Play();
    }
    
    public void BallBreak2()
    {
        asBallBreak2.audio.Play();
    }
    
    public void ExplosiveBall()
    {
        asExplosiveBall.audio.Play();
    }

    public void BodyRebound()
    {
        asBodyRebound.audio.Play();
    }
    
    public void PlayerHit()
    {
        asPlayerHit.audio.Play();
    }
    

    public void VictoryShout()
    {
        asVictoryShout.audio.Play();
    }
    
    public void BodyHit()
    {
        asBodyHit.audio.Play();
    }
    
    public void DoubleJump()
    {
        asDoubleJump.audio.Play();
    }
    
    public void Death()
    {
        asDeath.audio.Play();
    }
    
    public void ChinHang()
    {
        asChinHang.audio.Play();
    }
    
    public void CoinPickup()
    {
        asCoinpickup.audio.Play();
    }
    
    public void PlatformHit()
    {
        asPlatformHit.audio.Play();
    }
    
    public void AimBall()
    {
        asAimBall.audio.Play();
    }
    
     public void PlayerDeath()
    {
        asPlayerDeath.audio.Play();
    }
    
    public void StrongBlockHit()
    {
        asStrongBlockHit.audio.Play();
    }
    
    public void StrongBlockHit2()
    {
        asStrongBlockHit2.audio.Play();
    }
    
    public void MultiBallHit()
    {
        asMultiBallHit.audio.Play();
    }
    
    public void MultiBallHit2()
    {
        asMultiBallHit2.audio.Play();
    }
    
     public void ExplosiveBlockHit()
    {
        asExplosiveBlockHit.audio.Play();
    }
    
    public void ExplosiveBlockHit2()
    {
        asExplosiveBlockHit2.audio.Play();
    }

    public void SwitchHit()
    {
        asSwitchHit.audio.Play();
    }
    
    public void SwitchDoorStart()
    {
        asSwitchDoorStart.audio.Play();
    }
    
    public void SwitchDoorEnd()
    {
        asSwitchDoorEnd.audio.Play();
    }
    
    public void GoalPlunger()
    {
        asGoalPlunger.audio.Play();
    }
    
    public void GoalExplode()
    {
        asGoalExplode.audio.Play();
    }
    
    public void BlockBreak()
    {
        asBlockBreak.audio.Play();
    }
    
    public void BlockBreak2()
    {
        asBlockBreak2.audio.Play();
    }
    
    public void BallCollect()
    {
        asBallCollect.audio.Play();
    }
    
    public void BallHitEverything()
    {
        asBallHitEverything.audio.Play();
    }
    
    public void BallHitEverything2()
    {
        asBallHitEverything2.audio.Play();
    }
    //-------------
    //Ambience sounds
    //-------------
    
    public void JackDeath()
    {
        asJackDeath.audio.Play();
    }
}
