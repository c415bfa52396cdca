using UnityEngine;

public class SL_fileBook : MonoBehaviour {
	public static SL_fileBook instance;
	// While the notebook is open the player doesn't move.
	public bool opened;

	void Awake () {
		instance = this;
	}
}
