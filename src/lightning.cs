using UnityEngine;
using System.Collections;

public class lightning : MonoBehaviour {
	public static lightning instance;
	// Both set from the weather by SL_weatherMaster: rangeFreq 0 to 10, weatherMultiplier 1 - weather.
	public int rangeFreq;
	public float weatherMultiplier = 1;

	void Awake () {
		instance = this;
	}
	void FixedUpdate () {
		// rangeFreq strikes in 2000 steps: at weather 1 about one every 4 seconds, none at 0.
		if (Random.Range(0, 2000) < rangeFreq) {
			StartCoroutine(lighten());
		}
	}
	/// <summary>
	/// One strike: the light flashes, and the thunder follows later the calmer the weather.
	/// </summary>
	public IEnumerator lighten () {
		light.enabled = true;
		yield return new WaitForSeconds(0.2f);
		light.enabled = false;
		yield return new WaitForSeconds(weatherMultiplier * 3);
		audio.Play();
	}
}
