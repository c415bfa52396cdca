using UnityEngine;

public class SL_flashLight : MonoBehaviour {
	public static SL_flashLight instance;
	public Light flashl;

	void Start () {
		instance = this;
		flashl = light;
	}

	void Update () {
		// Toggles when the input slot 5 key is released.
		if (Input.GetKeyUp(SL_inputManager.instance.inputs[5].key)) {
			flashl.enabled = !flashl.enabled;
		}
	}
}
