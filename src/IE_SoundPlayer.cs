using UnityEngine;

public class IE_SoundPlayer : MonoBehaviour {
	public static IE_SoundPlayer instance;

	void Awake () {
		instance = this;
	}
	/// <summary>
	/// Plays clip at where's position. loop repeats it, follow moves it along with where, and keep
	/// leaves its object in place once a single play ends.
	/// </summary>
	public void playSound (AudioClip clip, float volume, Transform where, bool loop, bool follow, bool keep) {
		GameObject sound = new GameObject("sound_" + clip.name);
		sound.transform.position = where.position;
		if (follow) {
			sound.transform.parent = where;
		}
		AudioSource source = sound.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.loop = loop;
		source.Play();
		if (!loop && !keep) {
			Destroy(sound, clip.length);
		}
	}
}
