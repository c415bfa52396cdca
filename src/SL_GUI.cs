using UnityEngine;

/// <summary>
/// What is on screen: the player's line and a title, each shown for its seconds. A newer line
/// replaces an older one.
/// </summary>
public class SL_GUI : MonoBehaviour {
	public static SL_GUI instance;
	public string characterText = "";
	public string titleText = "";
	float characterUntil;
	float titleUntil;

	void Awake () {
		instance = this;
	}
	public void printCharacter (string text, float seconds) {
		characterText = text;
		characterUntil = Time.time + seconds;
	}
	public void printTitle (string text, float seconds) {
		titleText = text;
		titleUntil = Time.time + seconds;
	}
	void Update () {
		if (Time.time >= characterUntil) {
			characterText = "";
		}
		if (Time.time >= titleUntil) {
			titleText = "";
		}
	}
}
