/*
 * Spins the coin one degree per frame while the player lives.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	void Start () {
		
	}
	void Update () {
		
		if (!Chip.bPlayerDeath) {
			transform.Rotate(Vector3.forward);
		}
		
	}
}
