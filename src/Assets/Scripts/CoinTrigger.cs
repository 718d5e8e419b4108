/*
 * Collects the coin when an object tagged chip enters its trigger. It adds one to the level
 * manager's coin count, plays the pickup sound, spawns the pickup particle at the collector and
 * destroys the coin. Start resolves the sounds, level manager and particle components by tag, and
 * the trigger handler relies on all three.
 */
using UnityEngine;

public class CoinTrigger : MonoBehaviour {

	GameObject gLevelManager;
	Sounds sounds;
	LevelManager levelManagerInstance;
	
	GameObject gSounds;
	
	private Particles particles;
	private GameObject gParticles;
	public Transform tCoinPickup;
	
	
	void Start () {
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
		
		gLevelManager = GameObject.FindWithTag("levelManager");
		levelManagerInstance = (LevelManager) gLevelManager.gameObject.GetComponent("LevelManager");
		
		gParticles = GameObject.FindWithTag("Particles");
		particles = (Particles) gParticles.gameObject.GetComponent("Particles");
		
	}
	
	void Update () {
	}
	void OnTriggerEnter(Collider collision) {
		
		if (collision.gameObject.tag == "chip") {
			levelManagerInstance.iCoinsCollected += 1;
			sounds.CoinPickup();
			particles.ShowParticle(tCoinPickup, collision.gameObject, 1.0f);
			
			Destroy(gameObject );
		}
		
	}
}
