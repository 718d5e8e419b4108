/*
 * Draws the predicted aim path as a three-point LineRenderer from the transforms AimBall
 * positions, and plays the aim sound once each time the line appears. Visibility follows the
 * static bShowLine, which player death forces off.
 */
using UnityEngine;

public class AimLine : MonoBehaviour 
{
	private Sounds sounds;
	private GameObject gSounds;
	
	public LineRenderer lineRenderer;
	public Color c1 = Color.yellow;
	public Color c2 = Color.blue;
	
	public Transform tFirePos;
	public Transform tFireCollision;
	public Transform tFireCollision2;
	
	private int lengthOfLineRenderer = 3;
	
	public static bool bShowLine;
	
	public GameObject gChip;
	
	private int i;	
	
	void Start () 
	{
		gSounds = GameObject.FindWithTag("soundsGO");
		sounds = gSounds.gameObject.GetComponent("Sounds") as Sounds;
		
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
        
        lineRenderer.SetColors(c1, c2);
        	
		lineRenderer.SetWidth(0.2f, 0.2f);
        // The three vertices are the fire point, the first hit and the second hit.
        lineRenderer.SetVertexCount(lengthOfLineRenderer);
	
	}
	
	
	private void Update()
	{
		
		if(Chip.bPlayerDeath)
		{
			bShowLine = false;
		}
		
		if(bShowLine)
		{
			ShowLine();
		}
		else
		{
			HideLine();
		}
	}

	
	private void ShowLine()
	{
		lineRenderer.SetPosition(0, tFirePos.transform.position);
		lineRenderer.SetPosition(1, tFireCollision.transform.position);
		lineRenderer.SetPosition(2, tFireCollision2.transform.position);
		
		// i counts plays since the line was last hidden, and HideLine resets it to 0. So the sound
		// fires once per showing rather than every frame.
		if(i == 0)
		{
			sounds.AimBall();
			
			i++;
		}
	}
	
	private void HideLine()
	{
		lineRenderer.SetPosition(0, Vector3.zero);
		lineRenderer.SetPosition(1, Vector3.zero);
		lineRenderer.SetPosition(2, Vector3.zero);
		
		i = 0;
	}
}
