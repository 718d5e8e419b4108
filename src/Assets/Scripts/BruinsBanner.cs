using UnityEngine;

public class BruinsBanner : MonoBehaviour {

    //sound and particle calls
    public Transform tBruinsParticle;
    private Particles particles;
    private GameObject gParticles;
    private Sounds sounds;
    private GameObject gSounds;

    private bool bBruinsBannerAlive = true;
    public GameObject gBruinsBanner;

	// Use this for initialization
	void Start () {
        gSounds = GameObject.FindWithTag("soundsGO");
        sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;

        gParticles = GameObject.FindWithTag("Particles");
        particles = gParticles.gameObject.GetComponent("Particles") as Particles;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //if hit by the ball, destroy itself and assign it for being hit recently.
    void OnCollisionEnter(Collision collision)
    {
        // The particle plays on every ball hit. The unlock sound plays only once, because
        // bBruinsBannerAlive is cleared on the first hit.
        if (collision.gameObject.tag == "ball")
        {
            particles.ShowParticle(tBruinsParticle, gBruinsBanner.gameObject, 5.0f);
            
            if (bBruinsBannerAlive)
            {
                sounds.ChallengeUnlocked();
                bBruinsBannerAlive = false;
            }

            // Destroys the assigned banner object, which need not be the object this script sits
            // on.
            Destroy(gBruinsBanner.gameObject);
        }
    }
}
