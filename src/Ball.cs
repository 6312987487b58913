/*
 * Drives a bouncing ball between two rackets: every collision speeds it up, rackets redirect it by
 * where it struck, side walls add to the opposite score, and at five points the shared current
 * player in BunnyManager is changed and the rally speed reset.
 */
using UnityEngine;

public class Ball : MonoBehaviour {

	float speed = 5.0f;
	float default_speed = 5.0f;

	public AudioClip leftSound;
	public AudioClip rightSound;

	private AudioSource audio;

	public Vector3 starter;

	protected BunnyManager bunnyManager;

	public int Rscore;
	public int Lscore;

	// Use this for initialization
	void Start () {
		starter = transform.position;
		rigidbody2D.velocity = Vector2.one.normalized * speed;
		audio = GetComponent<AudioSource> ();
		bunnyManager = GameObject.Find("Main Camera").GetComponent<BunnyManager>();
	}
	
	void OnCollisionEnter2D(Collision2D col) {
		// Speed grows by 0.3 on every contact, walls included, so the rally quickens until Update
		// resets it.
		speed += 0.3f;

		if (col.gameObject.name == "WallLeft") {
			Rscore++;
			Debug.Log("right won");
		}

		if (col.gameObject.name == "WallRight") {
			Lscore++;
			Debug.Log("left won");
		}


		if (col.gameObject.name == "RacketLeft") {
			// A ball 0.5 above the centre of a racket of height 2 gives 0.25, so it leaves along
			// (1, 0.25) normalized; a hit on the centre sends it level.
			float y = hitFactor(transform.position, col.transform.position, col.collider.bounds.size.y);

			Vector2 dir = new Vector2(1, y).normalized;

			rigidbody2D.velocity = dir * speed;
			audio.PlayOneShot (leftSound);
		}

		if (col.gameObject.name == "RacketRight") {
			float y = hitFactor(transform.position, col.transform.position, col.collider.bounds.size.y);
			
			Vector2 dir = new Vector2(-1, y).normalized;
		
			rigidbody2D.velocity = dir * speed;
			audio.PlayOneShot (rightSound);
		}


	}

	float hitFactor (Vector2 ballPos, Vector2 racketPos, float racketHeight) {
		return (ballPos.y - racketPos.y) / racketHeight;
	}

	void Update() {
		if (Rscore >= 5) {
			bunnyManager.curr_player = bunnyManager.curr_player == 1 ? 2 : 1;
			Rscore = 0;
			Lscore = 0;
			speed = default_speed;
		}
		else if (Lscore >= 5) {
			bunnyManager.curr_player = bunnyManager.curr_player == 3 ? 2 : 3;
			Rscore = 0;
			Lscore = 0;
			speed = default_speed;
		}
	}
}
