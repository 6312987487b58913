/*
 * Loads the Credits scene when Transiotion is called.
 */
using UnityEngine;

public class TransitionToCredits : MonoBehaviour {
	
	public void Transiotion ()
	{
		Application.LoadLevel ("Credits");
	}
}
