/*
 * Sets picked when a collider whose object is named PLAYER enters this trigger.
 */
using UnityEngine;

public class collectableGoal_terminal : MonoBehaviour {
	public bool picked;

	void OnTriggerEnter (Collider other) {
		if (other.name == "PLAYER") {
			picked = true;
		}
	}
}
