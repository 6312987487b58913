/*
 * Plays a crocodile's voice lines chosen at random per character and event, plus boom and jump
 * effects, all through one AudioSource.
 */
using UnityEngine;

public class CrocSounds : MonoBehaviour {
	public static int ACTION = 0;
	public static int START = 1;
	public static int FINISH = 2;

	/// <summary>
	/// Character ids are the first index into sounds and match the music indices Controller passes
	/// to PlatformMusic.
	/// </summary>
	public static int IVAN = 1;
	public static int PEDRO = 2;
	public static int BUDD = 0;

	public AudioClip[] buddActionClips;
	public AudioClip[] buddStartClips;
	public AudioClip[] buddFinishClips;
	public AudioClip[] ivanActionClips;
	public AudioClip[] ivanStartClips;
	public AudioClip[] ivanFinishClips;
	public AudioClip[] pedroActionClips;
	public AudioClip[] pedroStartClips;
	public AudioClip[] pedroFinishClips;

	public AudioClip boom;
	public AudioClip jump;

	private AudioClip[][][] sounds;
	private AudioSource source;

	private void Start() {
		source = gameObject.GetComponent<AudioSource> ();
		// sounds is indexed [character][event], e.g. sounds[IVAN][START] is ivanStartClips; Start
		// must run before doSound.
		sounds = new AudioClip[3][][];
		sounds [BUDD] = new AudioClip[3][];
		sounds [BUDD] [ACTION] = buddActionClips;
		sounds [BUDD] [START] = buddStartClips;
		sounds [BUDD] [FINISH] = buddFinishClips;
		sounds [IVAN] = new AudioClip[3][];
		sounds [IVAN] [ACTION] = ivanActionClips;
		sounds [IVAN] [START] = ivanStartClips;
		sounds [IVAN] [FINISH] = ivanFinishClips;
		sounds [PEDRO] = new AudioClip[3][];
		sounds [PEDRO] [ACTION] = pedroActionClips;
		sounds [PEDRO] [START] = pedroStartClips;
		sounds [PEDRO] [FINISH] = pedroFinishClips;
	}

	public void doSound(int character, int action) {
		// Voice lines are skipped while anything plays on the source, so they never overlap; the
		// integer Random.Range excludes the length, giving a valid index.
		if (!source.isPlaying) {
			int i = Random.Range(0, sounds [character] [action].Length);
			source.PlayOneShot (sounds [character] [action] [i]);
		}
	}

	/// <summary>
	/// Boom and jump play even over a voice line.
	/// </summary>
	public void doBoom() {
		source.PlayOneShot (boom);
	}

	public void doJump() {
		source.PlayOneShot (jump);
	}

}
