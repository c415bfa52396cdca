/*
 * Holding the left button over a knob sets the master VOLUME to its value, and every knob whose
 * value is at or below VOLUME glows white.
 */
using UnityEngine;

public class SL_volumeKnob : MonoBehaviour {
	public float setVolume = 1;
	
	void Update () {
		if (SL_master.instance.VOLUME >= setVolume) {
			gameObject.renderer.material.SetColor("_Emission", Color.white);
		}else {
			gameObject.renderer.material.SetColor("_Emission", Color.black);
		}
	}
	void OnMouseOver(){
		if (Input.GetMouseButton(0)) {
			SL_master.instance.VOLUME = setVolume;
			SL_master.instance.changeVariable("VOLUME");
		}
	}
}
