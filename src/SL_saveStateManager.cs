using UnityEngine;

public class SL_saveStateManager : MonoBehaviour {
	public static SL_saveStateManager instance;
	// True when the game was started by continuing a save.
	public bool loadedGame;

	void Awake () {
		instance = this;
	}
	/// <summary>
	/// Every object keeps its state through saveGame, then the difficulty is marked saved for the
	/// menu's continue button and PlayerPrefs are written.
	/// </summary>
	public void save () {
		foreach (GameObject obj in FindObjectsOfType(typeof(GameObject))) {
			obj.SendMessage("saveGame", SendMessageOptions.DontRequireReceiver);
		}
		PlayerPrefs.SetInt(PlayerPrefs.GetString("DFCT") + "_gameSaved", 1);
		PlayerPrefs.Save();
	}
}
