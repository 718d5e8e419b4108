using UnityEngine;

/// <summary>
/// Explodes at once on a direct hit, or after a short delay when another crate's explosion sets it
/// off.
/// </summary>
public class EplosiveCrate : MonoBehaviour {
    private Sounds sounds;
    private GameObject gSounds;
    private Particles particles;
    private GameObject gParticles;
    public AudioSource asExplosiveBlockHit;
    public Transform tExplosiveBlockHit;
    public Collider boxCollider;
    public GameObject gExplode;
    public Vector3 vCrateStart;
    public bool bCrateDelay = false;
    public float fCratetoCrate = 0.0f;
    Explosion explosionInstance;
    private int iFrame = 0;
    public float fBlockDeathTimerBoom = 1.0f;
    private int i = 0;
    public bool bIntroBlock = false;

    //just sets parameters of itself.
    void Start() {
        // The explosion object is placed 3 units toward -z from the crate.
        vCrateStart = new Vector3(transform.position.x, transform.position.y, transform.position.z - 3f);

        //keep the crate explosion effect object still until it spawns.
        gExplode.rigidbody.isKinematic = true;

        //get sound manager scripts for sound calls
        gSounds = GameObject.FindWithTag("soundsGO");
        sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;

        //get particle manager scripts for particle calls
        gParticles = GameObject.FindWithTag("Particles");
        particles = gParticles.gameObject.GetComponent("Particles") as Particles;
    }


    void FixedUpdate() {
        CheckForChainExplosions();
        iFrame++;
    }

    //explosion for if gameobject is hit from a standard crate.
    public void doExplosion() {
        // Fetched before the bCrateDelay check, so a delayed call still caches the reference
        // CheckForChainExplosions needs.
        explosionInstance = gExplode.GetComponent("Explosion") as Explosion;

        // Direct-hit path: plays sound and particle, launches the explosion, and destroys the
        // crate in the same call.
        if (!bCrateDelay) {
            sounds.ExplosiveBlockHit();
            particles.ShowParticle(tExplosiveBlockHit, this.gameObject, 0.1f);
            //play crate explosion at crates location
            if (gExplode != null) {
                gExplode.rigidbody.isKinematic = false;
                gExplode.transform.position = vCrateStart;
                explosionInstance.bExplode = true;
            }
            Destroy(this.gameObject);
        }
    }

    //explosion for chain explosion from a crate. outcome a slightly quicker explosion effect and delay.
    void CheckForChainExplosions() {
        // The delay runs from fCratetoCrate: 0.04 s normally and 0.02 s for intro blocks. A crate
        // triggered at t=3.00 goes off on the first physics step at or after 3.04.
        if (bCrateDelay) {
            //explosion for non intro levels.
            if (!bIntroBlock) {
                if (Time.time >= fCratetoCrate + 0.04f) {
                    particles.ShowParticle(tExplosiveBlockHit, this.gameObject, 0.05f);
                    //play crate explosion at crates location
                    if (gExplode != null) {
                        gExplode.rigidbody.isKinematic = false;
                        gExplode.transform.position = vCrateStart;
                        explosionInstance.bExplode = true;
                    }
                    Destroy(this.gameObject);
                }
            }
            //explosion for intro levels. quicker explosion delay.
            else if (Time.time >= fCratetoCrate + 0.02f) {
                particles.ShowParticle(tExplosiveBlockHit, this.gameObject, 0.03f);
                //play crate explosion at crates location
                if (gExplode != null) {
                    gExplode.rigidbody.isKinematic = false;
                    gExplode.transform.position = vCrateStart;
                    explosionInstance.bExplode = true;
                }
                Destroy(this.gameObject);
            }
        }
    }
}
