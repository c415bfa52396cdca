/*
 * One-shot trigger: the first entry by an object named "PLAYER" prints txtToPrint for seconds as a
 * title or a character line.
 */
using UnityEngine;

public class printText : MonoBehaviour {
	public string txtToPrint;
	public bool title = false;
	public int seconds = 4;
	private bool used = false;
	// Use this for initialization
	void Start () {
		// Used state is stored under the "DFCT" string plus the object name; a loaded game drops
		// triggers already used, and a new game clears the key.
		if(SL_saveStateManager.instance.loadedGame==true)
		{
			if(PlayerPrefs.GetInt(PlayerPrefs.GetString("DFCT") + gameObject.name) == 1)
			{
				Destroy(gameObject);
			}
		}
		else
		{
			PlayerPrefs.DeleteKey(PlayerPrefs.GetString("DFCT") + gameObject.name);
		}
	}
	void OnTriggerEnter (Collider other) {
		if(other.name == "PLAYER" && used == false)
		{
			if(title==true)
			{	
				SL_GUI.instance.printTitle(txtToPrint, seconds);
			}
			else
			{
				SL_GUI.instance.printCharacter(txtToPrint,seconds);
			}
			used = true;
		}	
	}
	void saveGame()
	{
		if(used == true)
		{
			PlayerPrefs.SetInt(PlayerPrefs.GetString("DFCT") + gameObject.name, 1);
		}
		else
		{
			PlayerPrefs.SetInt(PlayerPrefs.GetString("DFCT") + gameObject.name, 0);
		}
	}
}
