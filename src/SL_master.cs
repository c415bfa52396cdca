using UnityEngine;

public class SL_master : MonoBehaviour {
	public static SL_master instance;
	public float VOLUME;

	void Awake () {
		instance = this;
		VOLUME = PlayerPrefs.GetFloat("VOLUME", 1);
		AudioListener.volume = VOLUME;
	}
	/// <summary>
	/// Keeps the named setting in PlayerPrefs and applies it.
	/// </summary>
	public void changeVariable (string name) {
		if (name == "VOLUME") {
			PlayerPrefs.SetFloat("VOLUME", VOLUME);
			AudioListener.volume = VOLUME;
		}
	}
}
