// Stand-in for the camera's film grain image effect (a renderer's work, not rebuilt): only the fields the scripts set.
using UnityEngine;

public class NoiseEffect : MonoBehaviour {
	public float grainIntensityMax;
}
