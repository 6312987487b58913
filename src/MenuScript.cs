/*
 * Draws two centred 84 by 60 buttons in the lower third of the screen that load the Stage1 and
 * Instructions scenes.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	
	void OnGUI () {
		Rect playButton = new Rect (Screen.width / 2 - 42, 2 * Screen.height / 3 - 30, 84, 60);
		Rect creditButton = new Rect (Screen.width / 2 - 42, 2 *Screen.height / 3 - 30 + 120, 84, 60);
		
		if (GUI.Button (playButton, "Start!"))
			Application.LoadLevel ("Stage1");
		
		if (GUI.Button (creditButton, "Instructions"))
			Application.LoadLevel ("Instructions");
	}

}
