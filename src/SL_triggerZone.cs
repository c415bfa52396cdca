/*
 * Zone reacting to the object named PLAYER. It sets the cutoff of the low-pass filter on sourceC
 * and, as its flags choose, swaps the dirt footstep clip, marks the player inside a building,
 * activates a spot root for indoor haunts, and switches another object on or off.
 * SL_triggerZoneReset reverts all of these except the activator.
 */
using UnityEngine;

public class SL_triggerZone : MonoBehaviour {
	AudioLowPassFilter ambientLowPassFilter;
	/// <summary>
	/// 22000 Hz leaves the ambient sound practically unfiltered, and lower values muffle it.
	/// </summary>
	public int ambientLowPassFilterValue = 22000;

	public bool changeFootsteps;
	public AudioClip footstepsClip;

	public bool buildingEntrance;
	public GameObject spotRoot;

	public bool activator;
	public bool activate;
	public GameObject ifActivatorObject;
	void Start () {
		ambientLowPassFilter = GameObject.Find("sourceC").GetComponent<AudioLowPassFilter>();
	}

	void OnTriggerEnter (Collider other) {
		if (other.name == "PLAYER") {
			ambientLowPassFilter.cutoffFrequency = ambientLowPassFilterValue;

			if (changeFootsteps) {
				SL_Player.instance.footstepDirt = footstepsClip;
			}
			if (buildingEntrance) {
				SL_Player.instance.insideBuilding = true;
			}
			if (spotRoot != null) {
				spotRoot.SetActiveRecursively (true);
			}
			// activate picks the direction of the switch. With activator off, the object is left
			// alone.
			if (activator && activate && ifActivatorObject != null) {
				ifActivatorObject.SetActiveRecursively (true);
			}
			if (activator && !activate && ifActivatorObject != null) {
				ifActivatorObject.SetActiveRecursively (false);
			}

						
		}
	}

	void OnDrawGizmos()
       {
    	}
}
