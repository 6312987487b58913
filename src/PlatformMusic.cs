using UnityEngine;

public class PlatformMusic : MonoBehaviour {
	public AudioClip[] music; //Index 0 = budd, 1 = ivan, 2 = pedro

	private AudioSource source;
	

	// Use this for initialization
	void Awake () {
		source = GetComponent<AudioSource> ();
		// Playback starts on Ivan's track, matching player 1 as the default.
		source.clip = music [1];
		source.Play ();
	}

	public void switchTo(int i) {
		// Stopping first means even the same clip restarts from the beginning.
		source.Stop ();
		source.clip = music [i];
		source.Play ();
	}
}
