/*
 * Holds a single alive flag, true from the start, which other code reaches through instance once
 * Awake has run.
 */
using UnityEngine;

public class SL_Game : MonoBehaviour {
	public static SL_Game instance;
	public bool alive = true;

	void Awake () {
		instance = this;
	}
}
