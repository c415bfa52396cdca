using UnityEngine;

/// <summary>
/// Marks an indoor spot where the stalker may stand. SL_slender looks for these under an active spot
/// root.
/// </summary>
public class SL_homeSlenderSpot : MonoBehaviour {
}
