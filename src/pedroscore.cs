using UnityEngine;
using UnityEngine.UI;

public class pedroscore : MonoBehaviour {

	// Main camera that contains the bunny manager script
	protected BunnyManager bunnyManager;
	private int score;

	// Use this for initialization
	void Start () {

		bunnyManager = GameObject.Find ("Main Camera").GetComponent<BunnyManager>();

	}

	// Update is called once per frame
	void Update () {
		// Throws every frame if Start found no BunnyManager on Main Camera.
		score = bunnyManager.Pscore;

		// Update the text
		GetComponent<Text> ().text = score.ToString ();
	}
}
