/*
 * Tracks whether the chip is inside this trigger through the static Chip.bNearEnemy. Once
 * CharlesMain sets bCharlesDead, Update clears that flag and deactivates this object.
 */
using UnityEngine;

public class EnemyTrigger : MonoBehaviour 
{
	public bool bCharlesDead;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (bCharlesDead == false) 
		{
			this.gameObject.active = true;
		}
		else if (bCharlesDead == true) 
		{
			Chip.bNearEnemy = false;
			this.gameObject.active = false;
		}
	}

	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "chip") 
		{
			Chip.bNearEnemy = true;
		}
	}

	void OnTriggerExit(Collider collision)
	{
		if (collision.gameObject.tag == "chip") 
		{
			Chip.bNearEnemy = false;
		}
	}
}
