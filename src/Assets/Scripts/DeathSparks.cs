/*
 * Each frame, this draws a random integer from 0 to 99 and shows a spark at the left or right end
 * when the number is divisible by that side's frequency. With 27 that means 0, 27, 54 and 81, so
 * about 4 frames in 100, and 0 sparks both ends.
 */
using UnityEngine;

public class DeathSparks : MonoBehaviour 
{
	public int iFrequencyLeft = 27;
	public int iFrequencyRight = 29;
	private Particles particles;
	private GameObject gParticles;
	private int iRandom;
	public Transform tLeftEndSpark;
	public Transform tRightEndSpark;
	public GameObject gRightEnd;
	public GameObject gLeftEnd;
	
	void Start () 
	{
		gParticles = GameObject.FindWithTag("Particles");
		particles = gParticles.gameObject.GetComponent("Particles") as Particles;
	}
		
	void Update () 
	{
		iRandom = Random.Range(0, 100);
		
		if (iRandom % iFrequencyLeft == 0)
		{
			particles.ShowParticle(tLeftEndSpark, gLeftEnd, 0.3f);
		}

		if (iRandom % iFrequencyRight == 0)
		{
			particles.ShowParticle(tRightEndSpark, gRightEnd, 0.3f);		
		}
	}
}
