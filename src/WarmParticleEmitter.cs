using UnityEngine;

public class WarmParticleEmitter : MonoBehaviour
{

	
	// Use this for initialization
	void Start ()
	{
		// Runs 30 steps of 0.1 s, three seconds, so particles are already spread out on the first
		// frame.
		for (int i = 0; i < 30; i++)
		particleEmitter.Simulate(0.1f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
