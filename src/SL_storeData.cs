using UnityEngine;

public class SL_storeData : MonoBehaviour {
	
	void Awake () {
		if (SL_saveStateManager.instance.loadedGame) {
			if (PlayerPrefs.GetInt(PlayerPrefs.GetString("DFCT") + gameObject.name) != 1) {
				Destroy(gameObject);
			}
		}else {
			PlayerPrefs.DeleteKey(PlayerPrefs.GetString("DFCT") + gameObject.name);
		}
	}
	void saveGame() {
		// Anything still present when saving is marked 1 and kept on load; the rest is destroyed.
		PlayerPrefs.SetInt(PlayerPrefs.GetString("DFCT") + gameObject.name, 1);
	}
}
