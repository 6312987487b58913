using UnityEngine;
using UnityEngine.UI;

public class ivanscore : MonoBehaviour {


	// Main camera that contains the bunny manager script
	protected BunnyManager bunnyManager;
	private int score;

	// Use this for initialization
	void Start () {

		bunnyManager = GameObject.Find ("Main Camera").GetComponent<BunnyManager>();


	}
		
	// Update is called once per frame
	void Update () {
		// Read every frame so the label always matches the manager's current value.
		score = bunnyManager.Iscore;

		// Update the text
		GetComponent<Text> ().text = score.ToString ();
	}
}
