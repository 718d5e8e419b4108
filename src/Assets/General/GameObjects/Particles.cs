/*
 * Keeps one copy of this object alive across scene loads using a static flag, and destroys any
 * later copy. ShowParticle clones a prefab at a location's position and destroys the clone after
 * fTimer seconds.
 */
using UnityEngine;

public class Particles : MonoBehaviour {
	private static bool bCreated = false;
	
	private void Start () {
		if (bCreated == false) {
			DontDestroyOnLoad(gameObject);
			bCreated = true;
		} else {
			Destroy(gameObject);
		}
	}

	void Update () {
	
	}

	public void ShowParticle(Transform tParticle, GameObject gParticleLocation, float fTimer) {
		Transform tParticleClone;
		
		tParticleClone = (Transform)Instantiate(tParticle, gParticleLocation.transform.position, Quaternion.identity);
		
		Destroy (tParticleClone.gameObject, fTimer);		// Destroy the particle system and sound after duration
	}
}
