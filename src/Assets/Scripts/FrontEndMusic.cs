/*
 * Persistent controller for the front-end music source on the shared Sounds object. It holds the
 * track at 0.3 in scenes 2 to 4, starts it in scene 12 while music is on, mutes it when music is
 * off, and fades it once ModeSelect.bLoadLevel is set.
 */
using UnityEngine;

public class FrontEndMusic : MonoBehaviour
{   Sounds sounds;
    GameObject gSounds;
    /// <summary>
    /// Blocks repeated FrontMusic calls; it is re-armed only while a scene from
    /// GameManager.LEVELSCENEOFFSET up to 11 is loaded.
    /// </summary>
    int i;
    float fFade;
    float fFadeSpeed = 0.2f;
    
	void Start ()
    {
        gSounds = GameObject.FindWithTag("soundsGO");
        sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
			
		DontDestroyOnLoad(gameObject);
        
        sounds.asFrontMusic.volume = 0.3f;
        fFade = sounds.asFrontMusic.volume;
	}
	
	void Update ()
    {
        if(Application.loadedLevel != 12 && Application.loadedLevel >= 2 && Application.loadedLevel <= 4)
        {
            sounds.asFrontMusic.audio.mute = false;
            sounds.asFrontMusic.volume = 0.3f;
            fFade = sounds.asFrontMusic.volume;
        }
        
        if(Application.loadedLevel >= GameManager.LEVELSCENEOFFSET && Application.loadedLevel < 12)
        {
            i = 0;
        }
        
       if(Application.loadedLevel == 12 || (Application.loadedLevel > 1 && Application.loadedLevel <= 4))
       {
            if(Sounds.bGlobalMusicOn == false)
            {
            sounds.asFrontMusic.audio.mute = true;
            sounds.asFrontMusic.volume = 0;
            }
            else if(Sounds.bGlobalMusicOn && MainMenu.bStartGame == false &&
                ModeSelect.bLoadLevel == false &&
                Application.loadedLevel == 12 && 
                LevelSelect.bBackToMainMenu == false && i == 0)
            {
                sounds.asFrontMusic.audio.mute = false;
                sounds.FrontMusic();
                i = 1;
            }
            
            if(ModeSelect.bLoadLevel == true)
            {
                sounds.asFrontMusic.audio.mute = false;
                if(fFade >= 0)
                {
                    // Runs in Update but steps by fixedDeltaTime, so the fade advances per frame.
                    // At 0.02 each frame removes 0.004, taking 0.3 to zero in 75 frames; it stops
                    // once fFade drops below zero.
                    fFade = sounds.asFrontMusic.volume - ((Time.fixedDeltaTime)*fFadeSpeed);
                    sounds.asFrontMusic.volume = fFade;
                }
            }
        }
	}
}
