/*
 * Counterpart to SL_triggerZone for the object named PLAYER. It can restore the 22000 Hz cutoff
 * and the default footsteps, clears insideBuilding by default, and deactivates its spot root so
 * indoor haunts stop drawing from it.
 */
using UnityEngine;

public class SL_triggerZoneReset : MonoBehaviour {
	AudioLowPassFilter ambientLowPassFilter;
	
	
	public bool resetFootstepsSound;

	public bool resetAmbientEffects;

	public bool resetInBuilding = true;

	public GameObject spotRoot;
	void Start () {
		ambientLowPassFilter = GameObject.Find("sourceC").GetComponent<AudioLowPassFilter>();
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.name == "PLAYER") {
			if (resetAmbientEffects){
				ambientLowPassFilter.cutoffFrequency = 22000;
			}
			
			if (resetFootstepsSound) {
				SL_Player.instance.resetFootsteps();
			}

			if (resetInBuilding) {
				SL_Player.instance.insideBuilding = false;
			}

			if (spotRoot != null) {
				spotRoot.SetActiveRecursively (false);
			}


		}
	}

	void OnDrawGizmos()
       { 
    	}
}
