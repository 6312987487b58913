/*
 * Loads the Lobby scene when Transiotion is called.
 */
using UnityEngine;

public class TransitionToLobby : MonoBehaviour {

	public void Transiotion ()
	{
		Application.LoadLevel ("Lobby");
	}
}
