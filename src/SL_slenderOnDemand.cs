/*
 * Scripted scare trigger. The first time the object named PLAYER enters, it moves the figure to a
 * set destination and plays an optional sound, line of text and lightning. After hideAfter seconds
 * it force-hides the figure. Whether it fired is saved per difficulty under the DFCT value plus
 * the object's name, and a loaded game destroys triggers already marked 1.
 */
using UnityEngine;
using System.Collections;

public class SL_slenderOnDemand : MonoBehaviour {
	public Transform slenderDestination;
	public bool slenderDestroyScreen;
	Transform slenderTransform;
	public AudioClip playSound;
       public bool hide = true;
       public float hideAfter = 2f;
       public string sayText = string.Empty;
	public bool thunder = true;


	bool picked;
	void Start () {
		
		if (SL_saveStateManager.instance.loadedGame) {
			// GetInt returns 0 for a missing key, so triggers that were never saved remain.
			if (PlayerPrefs.GetInt(PlayerPrefs.GetString("DFCT") + gameObject.name) == 1) {
				Destroy(gameObject);
			}
		}else {
			// A fresh game deletes the key, so no state from an earlier run carries over.
			PlayerPrefs.DeleteKey(PlayerPrefs.GetString("DFCT") + gameObject.name);
		}
	}
	void OnTriggerEnter(Collider other) {
		slenderTransform = SL_slender.instance.gameObject.transform;
		if (other.name == "PLAYER" && !picked) {
			picked = true;
			slenderTransform.position = slenderDestination.position;
			if (playSound != null) {
				IE_SoundPlayer.instance.playSound(playSound, 1, transform, false, false, false);
			}
			// Applies this trigger's destroyScreen choice and silences the noise sound, which
			// SL_slender's FixedUpdate then ramps again.
			SL_slender.instance.destroyScreen = slenderDestroyScreen;
			SL_slender.instance.noiseSound.volume = 0;
                    if (sayText != string.Empty)
                    {
                        SL_GUI.instance.printCharacter(sayText, 7);
                    }
		    if (thunder) {
			StartCoroutine(lightning.instance.lighten());
                    }
                    if (hide)
                    {
                        // Started by name, so the string has to match the end method.
                        StartCoroutine("end");
                    }
		}
	}

       IEnumerator end()
       {
           yield return new WaitForSeconds(hideAfter);
		    SL_slender.instance.forceHaunt("HIDE");
       }
	void saveGame() {
		if (picked) {
			// Writes 1 once the trigger has fired and 0 otherwise.
			PlayerPrefs.SetInt(PlayerPrefs.GetString("DFCT") + gameObject.name, 1);
		}else {
			PlayerPrefs.SetInt(PlayerPrefs.GetString("DFCT") + gameObject.name, 0);
		}
	}


      void OnDrawGizmos()
       {
        }
}
