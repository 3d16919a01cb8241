/*
 * Scrolls the renderer's texture offset each frame along a wandering path, with the rate on each
 * axis taken from the sine or cosine of accumulated time plus a random per-instance bias set in
 * Start.
 */
using UnityEngine;

public class ScrollingUVsRandom : MonoBehaviour
{
	
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 0.0f, 0.0f );
	public string textureName = "_MainTex";

	public float totalTime;

	float offsetX;
	float offsetY;
	
	// Use this for initialization
	void Start ()
	{
		totalTime = Random.Range(0f,1f);
		// Each bias lies between -0.5 and 0.5, so instances drift differently.
		offsetX = -0.5f + Random.Range(0f,1f);
		offsetY = -0.5f + Random.Range(0f,1f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void LateUpdate ()
	{

		if( renderer.enabled )
		{
			Vector2 uvOffset = renderer.material.mainTextureOffset;

			totalTime += Time.deltaTime;

			uvAnimationRate.x = Mathf.Sin(totalTime) + offsetX;
			uvAnimationRate.y = Mathf.Cos(totalTime) + offsetY;

			uvOffset += ( uvAnimationRate * Time.deltaTime );
			// Wraps each axis by 100 to keep the offset bounded, e.g. y of 100.02 becomes 0.02.
			if (uvOffset.y >= 100)
				uvOffset.y -= 100;
			if (uvOffset.y <= -100)
				uvOffset.y += 100;
			if (uvOffset.x >= 100)
				uvOffset.x -= 100;
			if (uvOffset.x <= -100)
				uvOffset.x += 100;
			renderer.material.SetTextureOffset (textureName, uvOffset);
		}
	}
}
