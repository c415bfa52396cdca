/*
 * Toggles a special light when input slot 6 from SL_inputManager is released, playing a sound each
 * time. While off, the object is parked 100 units up in local space. Turning it on brings it back
 * to its parent's origin and disables the flashlight. SL_walkingGhost reads ultraLightOn.
 */
using UnityEngine;

public class SL_ultraVision : MonoBehaviour {
	public static SL_ultraVision instance;
	public Light ultraLight;
	public bool ultraLightOn;
	public AudioClip ultraVisionSound;

	void Start () {
		instance = this;
		ultraLight.enabled = false;
		gameObject.transform.localPosition = new Vector3(0, 100, 0);
	}

	void Update () {
		if (Input.GetKeyUp(SL_inputManager.instance.inputs[6].key)) {
			IE_SoundPlayer.instance.playSound(ultraVisionSound, 1, gameObject.transform, false, false, false);
			ultraLightOn = !ultraLightOn;
			if (ultraLightOn) {
				ultraLight.enabled = true;
				gameObject.transform.localPosition = new Vector3(0, 0, 0);
				// Turning ultra vision off does not switch the flashlight back on.
				SL_flashLight.instance.flashl.enabled = false;
			}else if (!ultraLightOn) {
				ultraLight.enabled = false;
				gameObject.transform.localPosition = new Vector3(0, 100, 0);
			}
		}
	}
}
