/*
 * Persistent controller for the level-select track, active only once GameManager.iMode is above
 * zero. It plays the track once per visit to scene 1 while music is on, mutes it in scenes 2 to 4
 * and 12, and fades it when ModeSelect.bLoadLevel is set.
 */
using UnityEngine;

public class LevelSelectMusic : MonoBehaviour
{   Sounds sounds;
    GameObject gSounds;
    int i;
    float fFade;
    float fFadeSpeed = 0.3f;
    
	void Start ()
    {
        gSounds = GameObject.FindWithTag("soundsGO");
        sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
			
		DontDestroyOnLoad(gameObject);
        
        sounds.asLevelSelectMusic.volume = Sounds.MUSICVOLUME;
        fFade = sounds.asLevelSelectMusic.volume;
        sounds.asLevelSelectMusic.audio.mute = false;
	}
	
	void Update ()
    {
		if(GameManager.iMode > 0)
        {
            // While any scene other than 1 is loading, the volume goes back to MUSICVOLUME and i
            // is re-armed, so the next visit to scene 1 restarts the track. LevelSelect.bLevelLoad
            // is cleared too.
            if(Application.loadedLevel != 1 && Application.isLoadingLevel == true)
            {
                sounds.asLevelSelectMusic.volume = Sounds.MUSICVOLUME;
                fFade = sounds.asLevelSelectMusic.volume;
                i = 0;
                LevelSelect.bLevelLoad = false;
            }
            
            if(Application.loadedLevel == 1) 
            {
                if(Sounds.bGlobalMusicOn == false)
                {
                    sounds.asLevelSelectMusic.audio.mute = true;
                }
                else if(Sounds.bGlobalMusicOn == true)
                {
                    sounds.asLevelSelectMusic.audio.mute = false;
                    if(i == 0){sounds.LevelSelectMusic();i = 1;}
                }
            }
           if(Application.loadedLevel == 12 || (Application.loadedLevel > 1 && Application.loadedLevel <= 4))
            {
                sounds.asLevelSelectMusic.audio.mute = true;
            }
            
            if(ModeSelect.bLoadLevel == true)
            {
                if(fFade >= 0)
                {
                    // Uses the same per-frame fade as FrontEndMusic with speed 0.3. At a 0.02
                    // step, 0.006 per frame takes 0.4 to zero in about 67 frames.
                    fFade = sounds.asLevelSelectMusic.volume - ((Time.fixedDeltaTime)*fFadeSpeed);
                    sounds.asLevelSelectMusic.volume = fFade;
                }
            }
        }
	}
}
