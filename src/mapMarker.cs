/*
 * Start destroys the object based on its flags and the stored "DFCT" string.
 */
using UnityEngine;

public class mapMarker : MonoBehaviour {

	public bool isRealMapMarker = false;
	public bool forEasy = true;

	void Start () {
		// Non-real easy markers go on "normal" or "hard", other non-real ones go on "easy", and
		// real markers go only on "hard".
		if(isRealMapMarker==false)
		{
			if(forEasy==true)
			{
				if(PlayerPrefs.GetString("DFCT")=="normal"||PlayerPrefs.GetString("DFCT")=="hard")
				{
					Destroy(gameObject);
				}
			}
			else
			{
				if(PlayerPrefs.GetString("DFCT")=="easy")
				{
					Destroy(gameObject);
				}
			}
		}
		else if(isRealMapMarker==true)
		{
			if(PlayerPrefs.GetString("DFCT")=="hard")
			{
				Destroy(gameObject);
			}			
		}
	}

	void OnDrawGizmos () {
		
	}	
}
