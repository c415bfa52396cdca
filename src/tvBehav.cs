/*
 * Flickers a screen object with sound until the terminal is picked, then plays the movie texture
 * and its clip once.
 */
using UnityEngine;
using System.Collections;

public class tvBehav : MonoBehaviour {
	public collectableGoal_terminal terminal;
	public GameObject triggeringObject;
	public MovieTexture movieToPlay;
	public AudioClip movieSound;
	private bool played = false;
	void Update () {
		if(terminal.picked == false)
		{
			// On average one frame in ten starts a blink.
			int i = Random.Range(0, 10);
			if(i == 5)
			{
				StartCoroutine("blink");
			}
		}
		else if(played == false)
		{
			// Stops pending blinks so none can hide the screen after playback starts.
			StopAllCoroutines();
			triggeringObject.SetActiveRecursively(true);
			triggeringObject.renderer.material.mainTexture = movieToPlay;
			movieToPlay.Play();
			audio.clip = movieSound;
			audio.Play();
			played = true;
		}
	}
	public IEnumerator blink() {
		triggeringObject.SetActiveRecursively(true);
		audio.Play();
		yield return new WaitForSeconds(Random.value);
		audio.Stop();
		triggeringObject.SetActiveRecursively(false);
	}
}
