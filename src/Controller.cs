/*
 * Moves one crocodile whose behaviour depends on BunnyManager.curr_player: 1 selects Ivan, 2
 * Pedro, anything else Budd, each with its own input axis, jump key and action key. Personality
 * subclasses decide what the action does to the bunny registered through enterBunny and
 * leaveBunny, and update the shared scores. When curr_player changes, FixedUpdate and Update swap
 * music, badge sprite and personality, and drop any bunny Pedro carries. Eating and trapping
 * freeze movement until onEatRelease or onTrapRelease runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controller : MonoBehaviour {
	public float max_speed = 10f;
	private float ground_radius = 0.2f;

	private bool facing_right = false;
	public bool grounded = true;
	public Transform ground_check;
	public float jump = 700f;
	public LayerMask what_is_ground;

	/// <summary>
	/// True while rising fast; it disables both hit boxes so the croc passes up through platforms.
	/// </summary>
	public bool oneWay = false;
	public BoxCollider2D body_hit_box;
	public CircleCollider2D legs_hit_box;

	private Personality ivan;
	private Personality pedro;
	private Personality budd;

	private GameObject badge;
	public Sprite buddsprite;
	public Sprite ivansprite;
	public Sprite pedrosprite;
	private Personality personality;
	private BunnyManager bunnyManager;



	/// <summary>
	/// Bunny the croc can act on; set by the first overlapping bunny and kept until it leaves, is
	/// consumed, or a release handler clears it.
	/// </summary>
	private BunnyController currentBunny;
	
	private Animator anim;
	private CrocSounds sounds;
	private PlatformMusic music;
	private bool canMove = true;

	private bool firstFrame = true;
	
	void Start() {
		music = GameObject.Find ("Main Camera").GetComponentInChildren<PlatformMusic> ();
		bunnyManager = GameObject.Find ("Main Camera").GetComponent<BunnyManager> ();
		anim = GetComponent<Animator> ();
		sounds = GetComponent<CrocSounds>();

		// Personalities are built after anim, sounds and bunnyManager are fetched, because
		// setPlayer copies those references at call time.
		ivan = new Ivan ();
		ivan.setPlayer (this);
		budd = new Budd ();
		budd.setPlayer (this);
		pedro = new Pedro ();
		pedro.setPlayer (this);

		badge = GameObject.FindGameObjectWithTag ("badge"); 
		if (bunnyManager.curr_player == 1) {
			personality = ivan;
			badge.GetComponent<Image>().overrideSprite = ivansprite;

		} else if (bunnyManager.curr_player == 2) {
			personality = pedro;
			badge.GetComponent<Image>().overrideSprite = pedrosprite;

		} else {
			personality = budd;
			badge.GetComponent<Image>().overrideSprite = buddsprite;
		}
		personality.setPlayer (this);
		
		
	}
	
	void FixedUpdate () {
		
		if (firstFrame) {
			firstFrame = false;
			sounds.doSound(personality.getPersonalityId(), CrocSounds.START);
		}
		
		// While eating or trapping, velocity is zeroed every physics step so gravity and input
		// cannot move the croc.
		if (!canMove) {
			rigidbody2D.velocity = new Vector2(0f, 0f);
			return;
		}
			

		

		
		// Grounded when any collider on the what_is_ground layers lies within 0.2 of ground_check.
		grounded = Physics2D.OverlapCircle (ground_check.position, ground_radius, what_is_ground);
		anim.SetBool ("Grounded", grounded);
		
		float move;
		bool switched = false;
		// switched marks that curr_player changed since the personality was last set. Switching away
		// drops a carried bunny without the safe-zone bonus.
		if (
			(personality == ivan && bunnyManager.curr_player != 1)
			|| (personality == pedro && bunnyManager.curr_player != 2)
			|| (personality == budd && bunnyManager.curr_player != 3)
			) {
			switched = true;
			((Pedro)pedro).carrying = false;
			anim.SetBool ("carrying", false);
		}
		
		if (!grounded) {
			anim.SetFloat ("vSpeed", rigidbody2D.velocity.y);
		}
		// Horizontal speed is set directly from the axis, so releasing input stops the croc at
		// once; full input with max_speed 10 gives 10.
		if (bunnyManager.curr_player == 1) {
			move = Input.GetAxis ("PlayerOneCroc");
			rigidbody2D.velocity = new Vector2 (move * max_speed, rigidbody2D.velocity.y);
			if (switched) {
				// Music indices follow CrocSounds ids: 1 Ivan, 2 Pedro, 0 Budd.
				music.switchTo (1);
				badge.GetComponent<Image>().overrideSprite = ivansprite;
			}
			personality = ivan;
			
		} else if (bunnyManager.curr_player == 2) {
			move = Input.GetAxis ("Horizontal2");
			rigidbody2D.velocity = new Vector2 (move * max_speed, rigidbody2D.velocity.y);
			
			personality = pedro;
			
			if (switched){
				music.switchTo(2);
				badge.GetComponent<Image>().overrideSprite = pedrosprite;
			}
		} else { 
			move = Input.GetAxis ("Horizontal3");
			rigidbody2D.velocity = new Vector2 (move * max_speed, rigidbody2D.velocity.y);
			personality = budd;
			
			if (switched){
				music.switchTo(0);
				badge.GetComponent<Image>().overrideSprite = buddsprite;
			}
		}
		
		anim.SetFloat ("Speed", Mathf.Abs (move));
		
		// Flip only when input points against the current facing; zero input keeps the facing.
		if (move > 0 && !facing_right)
			flip ();
		else if (move < 0 && facing_right)
			flip ();
	}

	
	/// <summary>
	/// Jump and action keys are read here rather than in FixedUpdate because GetKeyDown is true
	/// only during the frame the key goes down.
	/// </summary>
	void Update() {
		bool switched = false;
		if (
			(personality == ivan && bunnyManager.curr_player != 1)
			|| (personality == pedro && bunnyManager.curr_player != 2)
			|| (personality == budd && bunnyManager.curr_player != 3)
				) {
			switched = true;
			((Pedro)pedro).carrying = false;
			anim.SetBool ("carrying", false);
		}
		if (bunnyManager.curr_player == 1) {
			// Jumping uses grounded from the last physics step; Grounded is cleared at once so the
			// animation leaves the ground state.
			if (grounded && Input.GetKeyDown (KeyCode.Keypad8)) {
				anim.SetBool("Grounded", false);
				rigidbody2D.AddForce (new Vector2 (0, jump));
				sounds.doJump();
			}
			if (Input.GetKeyDown (KeyCode.Keypad0) && currentBunny) {
				personality.handleBunny(currentBunny);
			}
			personality = ivan;
			if (switched){
				music.switchTo(1);
				badge.GetComponent<Image>().overrideSprite = ivansprite;
			}
		} else if (bunnyManager.curr_player == 2) {
			if (grounded && Input.GetKeyDown (KeyCode.O)) {
				anim.SetBool("Grounded", false);
				rigidbody2D.AddForce (new Vector2 (0, jump));
				sounds.doJump();
			}
			if (Input.GetKeyDown (KeyCode.Space) && currentBunny) {
				personality.handleBunny(currentBunny);
			}
			if (switched){
				music.switchTo(2);
				badge.GetComponent<Image>().overrideSprite = pedrosprite;			}
			personality = pedro;
		} else {
			if (grounded && Input.GetKeyDown (KeyCode.W)) {
				anim.SetBool("Grounded", false);
				rigidbody2D.AddForce (new Vector2 (0, jump));
				sounds.doJump();
			}
			if (Input.GetKeyDown (KeyCode.Tab) && currentBunny) {
				personality.handleBunny(currentBunny);
			}
			personality = budd;
			if (switched){
				music.switchTo(0);
				badge.GetComponent<Image>().overrideSprite = buddsprite;
			}
		}

		// Above 3 units per second upward the hit boxes switch off, and they return once the rise
		// slows, letting the croc land on top.
		if (rigidbody2D.velocity.y > 3f) {
			oneWay = true;
		} else {
			oneWay = false;
		}
		body_hit_box.enabled = !oneWay;
		legs_hit_box.enabled = !oneWay;

	}
	private void flip() {
		facing_right = !facing_right;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	public void enterBunny(BunnyController bunny) {
		// Only the first overlapping bunny is kept; others are ignored until it is cleared.
		if (!currentBunny) { //If we don't have an enemy
			Debug.Log ("enter");
			Debug.Log(bunny);
			currentBunny = bunny;
		}
	}

	public void leaveBunny(BunnyController bunny) {
		if (currentBunny == bunny && !anim.GetBool("trapping")) { //If the enemy we believe we have is the one backing off, and there isn't a trap willingly going on...
			Debug.Log ("leave");
			currentBunny = null;
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.CompareTag("SafeZone")) {
			personality.handleSafeZone();
			return;
		}
	}

	/// <summary>
	/// Ends a trap: frees movement and the bunny, which keeps the hasBomb flag Budd set, and
	/// forgets it so a new bunny can register.
	/// </summary>
	public void onTrapRelease() {
		canMove = true;
		currentBunny.anim.SetBool("BeingTrapped", false);
		currentBunny = null;
		anim.SetBool ("trapping", false);
	}

	/// <summary>
	/// Ends eating; the eaten bunny was already removed, so only the reference is dropped.
	/// </summary>
	public void onEatRelease() {
		Debug.Log ("FINISHEAT");
		anim.SetBool ("eating", false);
		canMove = true;
		currentBunny = null;

	}

	/// <summary>
	/// Strategy for the action key and safe zones; setPlayer must run before either handler since
	/// it copies the controller's animator, manager and sounds.
	/// </summary>
	private abstract class Personality {
		protected Animator anim;
		protected BunnyManager bunnyManager;
		protected CrocSounds sounds;
		protected Controller player;
	
		public abstract void handleBunny(BunnyController bunny);
		public virtual void handleSafeZone() {}
		public void setPlayer(Controller player) {
			this.anim = player.anim;
			this.bunnyManager = player.bunnyManager;
			this.sounds = player.sounds;
			this.player = player;
		}
		public abstract int getPersonalityId();
		
	}

	private class Ivan : Personality {
		public override void handleBunny(BunnyController bunny) {
			// A bunny Budd has trapped carries a bomb: acting on it plays the boom, starts its
			// GoBoom animation and adds 10 to Bscore instead of eating.
			if (bunny.hasBomb) {
				Debug.Log ("Boom!");
				sounds.doBoom ();
				bunny.anim.SetBool("GoBoom", true);
				bunnyManager.Bscore+=10;
			} else {
				sounds.doSound(CrocSounds.IVAN, CrocSounds.ACTION);
				bunnyManager.removeBunny(bunny.gameObject);
				// Eating removes the bunny at once and freezes the croc until onEatRelease.
				anim.SetBool("eating", true); 
				player.canMove = false;
				bunnyManager.Iscore+=2;
			}
		}
		public override int getPersonalityId() {
			return CrocSounds.IVAN;
		}
	}

	private class Pedro : Personality {
		public bool carrying;
		public override void handleBunny(BunnyController bunny) {
			// Pedro carries at most one bunny; the action is ignored while carrying.
			if (!carrying) {
				if (bunny.hasBomb) {
					Debug.Log ("Boom!");
					sounds.doBoom ();
					bunny.anim.SetBool("GoBoom", true);
					bunnyManager.Bscore+=10;
				} else {
					sounds.doSound(CrocSounds.PEDRO, CrocSounds.ACTION);
					carrying = true;
					anim.SetTrigger("lifting");
					anim.SetBool("carrying", true);
					bunnyManager.removeBunny (bunny.gameObject);
					bunnyManager.Pscore++;
				}
			}
		}
		/// <summary>
		/// Dropping a carried bunny in a safe zone adds 5 more, 6 in total per rescued bunny.
		/// </summary>
		public override void handleSafeZone() {
			if (carrying) {
				sounds.doSound(CrocSounds.PEDRO, CrocSounds.ACTION);
				carrying = false;
				anim.SetBool("carrying", false);
				bunnyManager.Pscore+=5;
			}
		}
		public override int getPersonalityId() {
			return CrocSounds.PEDRO;
		}
	}

	private class Budd : Personality {
		public override void handleBunny(BunnyController bunny) {
			Debug.Log ("Trapping:");

			Debug.Log (bunny.hasBomb);
			// Only bomb-free bunnies are trapped, and trapping arms the bomb, so a bunny is
			// trapped at most once.
			if (!bunny.hasBomb) {
				sounds.doSound(CrocSounds.BUDD, CrocSounds.ACTION);
				anim.SetBool ("trapping", true);
				bunny.anim.SetBool ("BeingTrapped", true);
				bunny.hasBomb = true;
				player.canMove = false;
				bunnyManager.Bscore++;
			}
		}
		public override int getPersonalityId() {
			return CrocSounds.BUDD;
		}
	}
}
