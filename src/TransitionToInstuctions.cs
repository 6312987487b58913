/*
 * Loads the Instructions scene when Transiotion is called.
 */
using UnityEngine;

public class TransitionToInstuctions : MonoBehaviour {
	
	public void Transiotion ()
	{
		Application.LoadLevel ("Instructions");
	}
}
