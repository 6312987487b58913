using UnityEngine;
using UnityEngine.UI;

public class buddscore : MonoBehaviour {

	
	// Main camera that contains the bunny manager script
	protected BunnyManager bunnyManager;
	private int score;

	// Use this for initialization
	void Start () {
	
		// Needs an object named exactly Main Camera holding a BunnyManager, otherwise Update
		// throws.
		bunnyManager = GameObject.Find ("Main Camera").GetComponent<BunnyManager>();
	
	}
	
	// Update is called once per frame
	void Update () {
		score = bunnyManager.Bscore;

		// Update the text
		GetComponent<Text>().text = score.ToString();
	}
}
