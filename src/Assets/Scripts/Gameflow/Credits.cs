/*
 * Credits screen. Entering it sets the bChippinIn flag. The first Fire3 or B press plays a click,
 * slides gEndWipe diagonally for fWipeTime seconds and then loads scene 2.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

    Sounds sounds;

    GameObject gSounds;

    public GameObject gEndWipe;

    /// <summary>
    /// Set on the first press, so later presses neither replay the click nor restart the wipe
    /// timer.
    /// </summary>
    private bool bChoiceMade;

    private float fSelectionTime;
    private float fWipeTime = 1f;

	// Use this for initialization
	void Start () {
        gSounds = GameObject.FindWithTag("soundsGO");
        sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;

        GameManager.bChippinIn = true;

	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetButtonDown("Fire3") || Input.GetKey(KeyCode.B))
        {
            if (!bChoiceMade)
            {
                sounds.FrontEndClick();

                fSelectionTime = Time.time;
                bChoiceMade = true;
            }
        }
        if (bChoiceMade)
        {
            if (Time.time < fSelectionTime + fWipeTime)
            {
                // Moves 50 units right and 50 down per second, so about 50 each way over the
                // 1-second wipe.
                gEndWipe.transform.Translate(new Vector3(50f, -50f, 0) * Time.deltaTime);
            }
        }

        if (bChoiceMade)
        {
            if (Time.time >= fSelectionTime + fWipeTime) // Load the appropriate level if enough time has elapsed
            {

                Application.LoadLevel(2);
            }
        }
	}
}
