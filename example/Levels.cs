// The host's part, which Unity does for the game: Unity loads each level from its scene; here the level is built
// in code, with the objects and values that its scripts look up. Art and sound are blank named placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Levels {
	/// <summary>
	/// Sets the builder before starting, because Host.Begin ends in Load, which calls build
	/// (level). Every later Application.LoadLevel goes through the same Load, so it also uses this
	/// builder.
	/// </summary>
	public static void Begin (string level) {
		Host.build = Build;
		Host.Begin (level);
	}

	/// <summary>
	/// The four menu names share one menu scene. Any other name, such as "Stage1" or
	/// "Croc-o-Mind^3", builds the stage.
	/// </summary>
	static void Build (string level) {
		if (level == "TitleScreen" || level == "Lobby" || level == "Credits" || level == "Instructions")
			Menu ();
		else
			Stage ();
	}

	static void Menu () {
		new GameObject ("Menu").AddComponent<MenuScript> ();
		AudioSource music = new GameObject ("Music") { tag = "startaudio" }.AddComponent<AudioSource> ();
		// The clip lasts 120 s, which is 6000 frames of 0.02 s. The source therefore still reports
		// isPlaying after a level change unless something stops it.
		music.clip = new AudioClip ("title theme", 120);
		music.Play ();
		new GameObject ("TransitionToGame").AddComponent<TransitionToGame> ();
		new GameObject ("TransitionToCredits").AddComponent<TransitionToCredits> ();
		new GameObject ("TransitionToInstuctions").AddComponent<TransitionToInstuctions> ();
		new GameObject ("TransitionToLobby").AddComponent<TransitionToLobby> ();
		new GameObject ("TransitionToTitle").AddComponent<TransitionToTitle> ();
	}

	/// <summary>
	/// Puts an object in the z = 0 plane on a named layer. A name missing from LayerMask's list
	/// gives -1 as the layer.
	/// </summary>
	static GameObject Place (string name, string layer, float x, float y) {
		GameObject g = new GameObject (name) { layer = LayerMask.NameToLayer (layer) };
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	/// <summary>
	/// Returns the collider itself so that a caller can hand it to a script. The box is solid
	/// unless trigger is passed.
	/// </summary>
	static BoxCollider2D Box (GameObject g, float width, float height, bool trigger = false) {
		BoxCollider2D box = g.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Each voice line is a single clip of 1.5 s, so one voice keeps the croc's source busy for 75
	/// frames.
	/// </summary>
	static AudioClip[] Voice (string name) {
		return new[] { new AudioClip (name, 1.5f) };
	}

	static void Stage () {
		Sprite ivan = new Sprite ("ivan"), pedro = new Sprite ("pedro"), budd = new Sprite ("budd");

		// The second argument makes this a prefab, kept out of the scene and so never stepped or
		// found. Instantiate copies its components field by field, so each bunny(Clone) starts
		// with timeRandMove 2, delay 1 and its own 1x1 trigger box.
		GameObject bunny = new GameObject ("bunny", true);
		BunnyController bunnyController = bunny.AddComponent<BunnyController> ();
		bunnyController.timeRandMove = 2;
		bunnyController.delay = 1;
		bunny.AddComponent<Animator> ();
		bunny.AddComponent<Rigidbody2D> ();
		Box (bunny, 1, 1, true);
		GameObject spawner = Place ("Spawner", "Default", 5, 0.5f);
		spawner.AddComponent<Spawner> ().spawnee = new[] { bunny };

		GameObject croc = Place ("Croc", "Player", 0, 0.5f);
		croc.tag = "Player";
		// It is placed at y -0.6 before the parent is set, so it sits 1.1 below the croc. That is
		// inside the ground box, which spans y -1.5 to -0.5, so the croc starts grounded. Setting
		// the croc's position later moves this check by the same offset.
		Place ("GroundCheck", "Player", 0, -0.6f).transform.parent = croc.transform;
		croc.AddComponent<Animator> ();
		croc.AddComponent<Rigidbody2D> ();
		croc.AddComponent<AudioSource> ();
		CrocSounds sounds = croc.AddComponent<CrocSounds> ();
		sounds.ivanStartClips = Voice ("ivan start");
		sounds.ivanActionClips = Voice ("ivan action");
		sounds.ivanFinishClips = Voice ("ivan finish");
		sounds.pedroStartClips = Voice ("pedro start");
		sounds.pedroActionClips = Voice ("pedro action");
		sounds.pedroFinishClips = Voice ("pedro finish");
		sounds.buddStartClips = Voice ("budd start");
		sounds.buddActionClips = Voice ("budd action");
		sounds.buddFinishClips = Voice ("budd finish");
		sounds.boom = new AudioClip ("boom", 1);
		sounds.jump = new AudioClip ("jump", 0.5f);
		Controller controller = croc.AddComponent<Controller> ();
		controller.ground_check = GameObject.Find ("GroundCheck").transform;
		// "Ground" is index 9 in LayerMask's list, so the mask is 1 << 9 = 512. The ground and the
		// platform are both on that layer.
		controller.what_is_ground = 1 << LayerMask.NameToLayer ("Ground");
		controller.body_hit_box = Box (croc, 2, 1);
		controller.legs_hit_box = croc.AddComponent<CircleCollider2D> ();
		controller.ivansprite = ivan;
		controller.pedrosprite = pedro;
		controller.buddsprite = budd;

		// Built after the croc, so that a key switch (BunnyManager.Update) is seen by the croc's next physics step.
		GameObject camera = new GameObject ("Main Camera");
		camera.transform.position = new Vector3 (0, 0, -10);
		BunnyManager manager = camera.AddComponent<BunnyManager> ();
		manager.spawners = new[] { spawner };
		manager.maxBunnies = 5;
		CameraFollow follow = camera.AddComponent<CameraFollow> ();
		follow.minXAndY = new Vector2 (-20, -5);
		follow.maxXAndY = new Vector2 (20, 5);
		camera.AddComponent<AudioSource> ();
		// The order is budd, ivan, pedro. The first track heard on the stage is the ivan theme,
		// the second entry.
		camera.AddComponent<PlatformMusic> ().music = new[] { new AudioClip ("budd theme", 60), new AudioClip ("ivan theme", 60), new AudioClip ("pedro theme", 60) };

		// The ground is 60 wide, from x -30 to 30, and its top is at y -0.5.
		Box (Place ("Ground", "Ground", 0, -1), 60, 1);
		GameObject platform = Place ("Platform", "Ground", 3, 2.5f);
		// The platform gets two boxes. The solid 3x0.3 box, added first, goes to PlatformTrigger;
		// around it sits a 3x2 trigger from y 1.5 to 3.5. The platform has no body, so it pairs
		// only with colliders on bodies.
		platform.AddComponent<PlatformTrigger> ().platform = Box (platform, 3, 0.3f);
		Box (platform, 3, 2, true);
		// The croc's 2x1 body box at (-10, 0.5) overlaps this 2x2 trigger.
		Box (Place ("SafeZone", "Default", -10, 0.5f), 2, 2, true).gameObject.tag = "SafeZone";

		new GameObject ("Badge") { tag = "badge" }.AddComponent<Image> ();
		// The labels are made in Ivan, Pedro, Budd order, and the screen line lists Text labels in
		// that order.
		GameObject label = new GameObject ("IvanScore");
		label.AddComponent<Text> ();
		label.AddComponent<ivanscore> ();
		label = new GameObject ("PedroScore");
		label.AddComponent<Text> ();
		label.AddComponent<pedroscore> ();
		label = new GameObject ("BuddScore");
		label.AddComponent<Text> ();
		label.AddComponent<buddscore> ();

		// At x 100 the minigame lies past the ground's end at 30 and the camera's clamp at 20.
		Place ("minigame", "minigame", 100, 0).AddComponent<minigames_script> ();
		GameObject ball = Place ("Ball", "minigame", 100, 0);
		ball.AddComponent<Rigidbody2D> ();
		ball.AddComponent<CircleCollider2D> ().radius = 0.25f;
		ball.AddComponent<AudioSource> ();
		Ball ballScript = ball.AddComponent<Ball> ();
		ballScript.leftSound = new AudioClip ("left hit", 0.2f);
		ballScript.rightSound = new AudioClip ("right hit", 0.2f);
		// Walls at x 95 and 105 and the top and floor at y ±4.5 enclose the ball. None of them has
		// a body, so only the ball makes contacts with them.
		Box (Place ("WallLeft", "minigame", 95, 0), 0.5f, 10);
		Box (Place ("WallRight", "minigame", 105, 0), 0.5f, 10);
		GameObject top = Place ("Top", "minigame", 100, 4.5f);
		Box (top, 10, 0.5f);
		GameObject floor = Place ("Floor", "minigame", 100, -4.5f);
		Box (floor, 10, 0.5f);
		// The false case runs first, giving RacketLeft at x 96, then RacketRight at 104. Each
		// racket is 0.3x2 with a renderer of the same size.
		foreach (bool right in new[] { false, true }) {
			GameObject racket = Place (right ? "RacketRight" : "RacketLeft", "minigame", right ? 104 : 96, 0);
			Box (racket, 0.3f, 2);
			racket.AddComponent<Renderer> ().size = new Vector2 (0.3f, 2);
			MoveRacket move = racket.AddComponent<MoveRacket> ();
			move.right = right;
			move.ivan = ivan;
			move.pedro = pedro;
			move.budd = budd;
			move.wtop = top;
			move.wfloor = floor;
		}
		// These two are made after the badge, so they end the screen line.
		new GameObject ("lblblb") { tag = "lblblb" }.AddComponent<Image> ();
		new GameObject ("blblbl") { tag = "blblbl" }.AddComponent<Image> ();
	}
}
