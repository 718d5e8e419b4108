using UnityEngine;

public class Checkpoint : MonoBehaviour {

    //sound and particle calls
    private Sounds sounds;
    private GameObject gSounds;
    private Particles particles;
    private GameObject gParticles;


    //the flag thats animated during checkpointing.
    public GameObject gFlag;
    /// <summary>
    /// Index 0 is the unreached flag material and index 1 the reached one. Both entries must be
    /// filled.
    /// </summary>
    public Material[] mCheckpoint = new Material[2];
    //particle
    public Transform tCheckpointReached;
    //where particle is located and placed.
    public GameObject gParticleLocation; 

    //check if player has hit the checkpoint.
    private bool bCheckpointReached = false;
	
    void Start()
    {
        gFlag.renderer.material = mCheckpoint[0];

        gSounds = GameObject.FindWithTag("soundsGO");
        sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;

        gParticles = GameObject.FindWithTag("Particles");
        particles = gParticles.gameObject.GetComponent("Particles") as Particles;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //when player enters checkpoint, complete the checkpoint sprites for the flag.
    void OnTriggerEnter(Collider collision)
    {
        // bCheckpointReached makes this fire only once. Entering again plays no sound or particle
        // and does not swap the material.
        if (collision.gameObject.tag == "chip" && !bCheckpointReached)
        {
            sounds.Checkpoint();
            gFlag.renderer.material = mCheckpoint[1];
            particles.ShowParticle(tCheckpointReached, gParticleLocation, 2.0f);
            bCheckpointReached = true;
        }
    }
}
