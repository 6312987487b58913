/*
 * Its public method loads the TitleScreen scene by name when called.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransitionToTitle : MonoBehaviour {
	
	public void Transiotion ()
	{
		Application.LoadLevel ("TitleScreen");
	
	}

}
