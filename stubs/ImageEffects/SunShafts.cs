// Stand-in for the camera's sun shafts image effect (a renderer's work, not rebuilt): only the fields the scripts set.
using UnityEngine;

public class SunShafts : MonoBehaviour {
	public float sunShaftIntensity;
}
