/*
 * Acts as a short-lived blast body launched by an explosive crate, breaking whatever it touches
 * according to that object's tag while bExplode is set. Explosive crates are chained by flagging
 * their delay and stamping the time, plain blocks are destroyed, strong blocks lose a life,
 * multi-ball blocks are told to release their balls, and anything else removes the blast at once.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
    public bool bExplode = false;
    public EplosiveCrate bExplodeInstance;
    private Particles particles;
    private GameObject gParticles;
    private Sounds sounds;
    private GameObject gSounds;
    public Transform tBlockHit;
    private GameObject gLevelManager;
    private LevelManager levelManager;
    
    private int i = 0;
    private int iFrame = 0;

    void Start() {
        gParticles = GameObject.FindWithTag("Particles");
        particles = gParticles.gameObject.GetComponent("Particles") as Particles;
        gSounds = GameObject.FindWithTag("soundsGO");
        sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
        gLevelManager = GameObject.FindWithTag("levelManager");
        levelManager = gLevelManager.gameObject.GetComponent("LevelManager") as LevelManager;

    }

    void FixedUpdate() {
        if (bExplode) {
            i++;
            // i counts physics steps after activation, so the blast is destroyed on the fourth
            // step, when i reaches 4.
            if (i > 3) {
                Destroy(this.gameObject);
            }
        }
    }

    //if collides with a gameobject that has a certain script or tag do corresponding outcomes, else destroy itself.
    void OnCollisionEnter(Collision collision) {
        if (bExplode) {
            if (collision.gameObject.tag == "explosiveCrate")
                HitExplosiveBlock(collision);
            else if (collision.gameObject.tag == "block")
                HitBlock(collision);
            else if (collision.gameObject.tag == "strongBlock")
                HitStrongBlock(collision);
            else if (collision.gameObject.tag == "multiBallBlock")
            {
                // As a trigger the block no longer stops objects physically while it releases its
                // balls.
                collision.collider.isTrigger = true;
                MultiBallBlock multiBallBlock = collision.gameObject.GetComponent("MultiBallBlock") as MultiBallBlock;
                multiBallBlock.bMultiBallGo = true;
            }
            else
                Destroy(this.gameObject);
        }
    }


    void HitExplosiveBlock(Collision collision) {

        EplosiveCrate eplosiveCrate = collision.gameObject.GetComponent("EplosiveCrate") as EplosiveCrate;
        sounds.ExplosiveBlockHit();

        if (eplosiveCrate != null) {
            // The flag must be set before doExplosion, which then skips the immediate blast and
            // only caches the crate's explosionInstance; the crate explodes itself in
            // CheckForChainExplosions once Time.time passes fCratetoCrate plus its short delay.
            eplosiveCrate.bCrateDelay = true;
            eplosiveCrate.doExplosion();
            eplosiveCrate.fCratetoCrate = Time.time;
            Destroy(this.gameObject);
        }
    }

    void HitBlock(Collision collision) {

        if (!levelManager.bGoalReached) {
            sounds.BlockBreak();
        }

        particles.ShowParticle(tBlockHit, collision.gameObject, 0.3f);
        Destroy(collision.gameObject);

    }

    void HitStrongBlock(Collision collision) {
        StrongBlock strongBlock = collision.gameObject.GetComponent("StrongBlock") as StrongBlock;
        strongBlock.iStrongBlockLives--;
        particles.ShowParticle(tBlockHit, collision.gameObject, 0.3f);

        // Starting at 3 lives, the first two blasts play the hit sound and the third breaks the
        // block.
        if (strongBlock.iStrongBlockLives > 0) {
            sounds.StrongBlockHit2();
        }

        if (strongBlock.iStrongBlockLives <= 0) {
            sounds.BlockBreak2();
            Destroy(collision.gameObject);
        }
    }
}
