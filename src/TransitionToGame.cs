/*
 * Loads a scene by name, then stops audio on the startaudio-tagged object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransitionToGame : MonoBehaviour {
	
	public void Transiotion ()
	{
		Application.LoadLevel ("Croc-o-Mind^3");
		GameObject.FindGameObjectWithTag("startaudio").GetComponent<AudioSource>().Stop();
	}
}
