using UnityEngine;
using System.Collections;

public class SL_Player : MonoBehaviour {
	public static SL_Player instance;
	public bool insideBuilding;
	public AudioClip footstepDirt;
	AudioClip startFootstep;
	// Where a TELEPORT haunt sends the player back to: the position recordEvery seconds ago at most.
	public Vector3 positionRecord;
	public float recordEvery = 20;

	void Awake () {
		instance = this;
	}
	void Start () {
		startFootstep = footstepDirt;
		StartCoroutine(recordPosition());
	}
	IEnumerator recordPosition () {
		for (;;) {
			positionRecord = transform.position;
			yield return new WaitForSeconds(recordEvery);
		}
	}
	public void resetFootsteps () {
		footstepDirt = startFootstep;
	}
	public void playFootstep () {
		// A step still sounding is not cut off by the next one.
		if (!audio.isPlaying) {
			audio.clip = footstepDirt;
			audio.Play();
		}
	}
}
