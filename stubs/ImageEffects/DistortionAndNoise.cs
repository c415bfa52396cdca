// Stand-in for the camera's distortion and noise image effect (a renderer's work, not rebuilt): only the fields the scripts set.
using UnityEngine;

public class DistortionAndNoise : MonoBehaviour {
	public float grainIntensityMax, distortionAmplitudeScale;
}
