/*
 * Each frame, deactivates (with all its children) the continue button of any difficulty whose
 * gameSaved key is missing. Nothing here ever reactivates a button.
 */
using UnityEngine;

public class SL_sontinueButton : MonoBehaviour {
    public GameObject noobConitune, gamerContinue, paranormalContinue;

    // Update is called once per frame
    void Update () {
	if(!PlayerPrefs.HasKey("easy_gameSaved")) noobConitune.SetActiveRecursively(false);
	if(!PlayerPrefs.HasKey("normal_gameSaved")) gamerContinue.SetActiveRecursively(false);
	if(!PlayerPrefs.HasKey("hard_gameSaved")) paranormalContinue.SetActiveRecursively(false);
    }
}
