/*
 * Wanders a bunny left and right at a randomly drifting speed, registers it with BunnyManager on
 * start, and reports player overlap to the Controller so it can act on the bunny; movement stops
 * while the Animator's BeingTrapped flag is set.
 */
using UnityEngine;

public class BunnyController : MonoBehaviour {
	public int timeRandMove;
	public int delay;


	private int picker;
	private float velocity = 40.0f;
	private bool right = true;

	public Animator anim;
	public bool hasBomb;

	private BunnyManager bunnyManager;

	// Use this for initialization
	void Start () {
		picker = 0;
		hasBomb = false;
		// The repeat interval is picked once here, as an integer from timeRandMove-1 up to
		// timeRandMove+2.
		InvokeRepeating ("Move", delay, Random.Range(timeRandMove-1, timeRandMove+3));
		bunnyManager = GameObject.Find ("Main Camera").GetComponent<BunnyManager> ();
		bunnyManager.spawnBunny (this.gameObject);
		anim = GetComponent<Animator> ();
		anim.SetBool ("BeingTrapped", false);
	}

	void Update(){
		if (!anim.GetBool("BeingTrapped")){
			// Damps horizontal speed by 0.6 each frame, so each push from Move fades out quickly.
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x * 0.6f, rigidbody2D.velocity.y);
			anim.SetFloat("Speed",Mathf.Abs(rigidbody2D.velocity.x));
		}
	}

	public void Move(){
		if (!anim.GetBool ("BeingTrapped")) {
			if (Random.Range (0, 2) >= 1) {
				flip ();
				right = !right;
			}

			int dir;

			if (right) {
				dir = 1;
			} else {
				dir = -1;
			}
			rigidbody2D.velocity = new Vector2 (dir * velocity, rigidbody2D.velocity.y);
	
			// Speed drifts within 15 of its last value, e.g. 40 becomes something from 25 to 55;
			// Abs keeps it non-negative because dir carries the sign.
			velocity = Mathf.Abs (Random.Range (velocity - 15, velocity + 15));
		}

	}

	private void flip(){
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.gameObject.CompareTag("Player")) {
			Controller c = other.gameObject.GetComponent<Controller>();
			c.enterBunny(this);
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject.CompareTag("Player")) {
			Controller c = other.gameObject.GetComponent<Controller>();
			c.leaveBunny(this);
		}
	}

	public void onBoom() {
		bunnyManager.removeBunny(gameObject);
	}


}
