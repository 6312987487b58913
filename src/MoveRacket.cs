/*
 * Moves a racket up and down between two wall objects, choosing its keys from the racket side and
 * BunnyManager.curr_player, and sets the two tagged badge images to the sprites of the characters
 * not currently playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveRacket : MonoBehaviour {
	
	protected BunnyManager bunnyManager;


	public bool right;
	public Sprite ivan,budd,pedro;
	public KeyCode up; 
	public KeyCode down;

	public GameObject wtop;
	public GameObject wfloor;

	// Use this for initialization
	void Start () {
		bunnyManager = GameObject.Find("Main Camera").GetComponent<BunnyManager>();	
	}
	
	/// <summary>
	/// Keys and badges are reassigned every physics step, so a curr_player change takes effect at
	/// once; the right racket uses O and L for player 1 and the keypad otherwise, the left uses W
	/// and S for players 1 and 2 and O and L for player 3.
	/// </summary>
	void FixedUpdate () {
		if (right && bunnyManager.curr_player == 1) {
			up = KeyCode.O;
			down = KeyCode.L;
			GameObject image = GameObject.FindGameObjectWithTag("lblblb");
			image.GetComponent<Image>().overrideSprite = pedro;
			GameObject image2 = GameObject.FindGameObjectWithTag("blblbl");
			image2.GetComponent<Image>().overrideSprite = budd;

		}
		
		if (right && bunnyManager.curr_player == 2) {
			up = KeyCode.Keypad8;
			down = KeyCode.Keypad5;
			GameObject image = GameObject.FindGameObjectWithTag("lblblb");
			image.GetComponent<Image>().overrideSprite = ivan;
			GameObject image2 = GameObject.FindGameObjectWithTag("blblbl");
			image2.GetComponent<Image>().overrideSprite = budd;
		}
		
		if (right && bunnyManager.curr_player == 3) {
			up = KeyCode.Keypad8;
			down = KeyCode.Keypad5;
			GameObject image = GameObject.FindGameObjectWithTag("lblblb");
			image.GetComponent<Image>().overrideSprite = ivan;
			GameObject image2 = GameObject.FindGameObjectWithTag("blblbl");
			image2.GetComponent<Image>().overrideSprite = pedro;
		}
		
		
		
		if (!right && bunnyManager.curr_player == 1) {
			up = KeyCode.W;
			down = KeyCode.S;	
			GameObject image = GameObject.FindGameObjectWithTag("lblblb");
			image.GetComponent<Image>().overrideSprite = pedro;
			GameObject image2 = GameObject.FindGameObjectWithTag("blblbl");
			image2.GetComponent<Image>().overrideSprite = budd;
		}
		
		if (!right && bunnyManager.curr_player == 2) {
			up = KeyCode.W;
			down = KeyCode.S;	
			GameObject image = GameObject.FindGameObjectWithTag("lblblb");
			image.GetComponent<Image>().overrideSprite = ivan;
			GameObject image2 = GameObject.FindGameObjectWithTag("blblbl");
			image2.GetComponent<Image>().overrideSprite = budd;
		}
		
		if (!right && bunnyManager.curr_player == 3) {
			up = KeyCode.O;
			down = KeyCode.L;
			GameObject image = GameObject.FindGameObjectWithTag("lblblb");
			image.GetComponent<Image>().overrideSprite = ivan;
			GameObject image2 = GameObject.FindGameObjectWithTag("blblbl");
			image2.GetComponent<Image>().overrideSprite = pedro;
		}

		// extents.y is half the racket height; a 0.1 step up is taken only if the racket edge
		// stays below wtop, e.g. centre 3 and half height 1 moves while wtop is above 4.1.
		float paddlesize = renderer.bounds.extents.y;
		if (Input.GetKey(up)) {
			if (transform.position.y + paddlesize + 0.1f < wtop.transform.position.y)
			transform.Translate(new Vector2(0, 0.1f));
		}
		// Holding both keys moves up and back down in the same step.
		if (Input.GetKey(down)) {
			if (transform.position.y - paddlesize - 0.1f > wfloor.transform.position.y)
			transform.Translate(new Vector2(0, -0.1f));
		}
	}

}
