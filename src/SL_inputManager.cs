/*
 * Maps numbered input slots to keys. Other scripts index inputs by position, so reordering the
 * array changes which key each slot means.
 */
using UnityEngine;

public class SL_inputManager : MonoBehaviour {
	public static SL_inputManager instance;
	// 0 to 3 forward, back, left, right; 4 sprint; 5 flashlight; 6 ultra vision.
	public input[] inputs = {
		new input { key = KeyCode.W }, new input { key = KeyCode.S }, new input { key = KeyCode.A }, new input { key = KeyCode.D },
		new input { key = KeyCode.LeftShift }, new input { key = KeyCode.F }, new input { key = KeyCode.U }
	};

	void Awake () {
		instance = this;
	}

	[System.Serializable]
	public class input {
		public KeyCode key;
	}
}
