// Stand-in for the camera's vortex image effect (a renderer's work, not rebuilt): switched by enabled alone.
using UnityEngine;

public class VortexEffect : MonoBehaviour {
}
