/*
 * Each physics step, a random roll toggles heavy grain, sound and the vortex.
 */
using UnityEngine;

public class menuCameraNoise : MonoBehaviour {
	public NoiseEffect noise;
	public VortexEffect vortex;
	void FixedUpdate () {
		int i = Random.Range(0, 100);
		// Only 98 and 99 pass, so about 2% of steps.
		if(i>97)
		{
			noise.grainIntensityMax = 10;
			gameObject.audio.Play();
			vortex.enabled=true;
		}
		else
		{
			noise.grainIntensityMax = 0.2f;	
			gameObject.audio.Stop();
			vortex.enabled=false;
		}
	}
}
