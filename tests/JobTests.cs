// The jobs of the game, played as the example plays them: the level from its builder, then typed frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Every test shares the static scene, input, time and console, which is why the assembly turns off
/// parallel runs. Begin resets all of them through Host.Begin.
/// </summary>
public class JobTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this writer holds only that test's lines.
	/// </summary>
	StringWriter output = new StringWriter ();

	// The first bunny spawns at frame 150; the next frame puts it in the croc's reach.
	static string[] reach = { "151", "move:bunny(Clone):0,0.5" };

	void Begin (string level) {
		// The console is redirected before the level is built so that lines printed while building
		// are caught, such as the menu music's play line.
		Console.SetOut (output);
		Levels.Begin (level);
	}

	static void Play (params string[] lines) {
		foreach (string line in lines)
			Typed.Line (line);
	}

	/// <summary>
	/// Looked up on each use, because a level load replaces every object in the scene.
	/// </summary>
	static BunnyManager manager { get { return GameObject.Find ("Main Camera").GetComponent<BunnyManager> (); } }

	static Transform Place (string name) {
		return GameObject.Find (name).transform;
	}

	static Vector2 Velocity (string name) {
		return GameObject.Find (name).GetComponent<Rigidbody2D> ().velocity;
	}

	static GameObject[] Bunnies () {
		// Only copies made by Instantiate carry this name; the prefab is not in the scene.
		return GameObject.scene.Where (g => g.name == "bunny(Clone)").ToArray ();
	}

	static string Badge () {
		// Throws if no sprite has been set yet.
		return GameObject.Find ("Badge").GetComponent<Image> ().overrideSprite.name;
	}

	[Theory]
	[InlineData ("click:400,400", "Stage1")]
	[InlineData ("click:400,520", "Instructions")]
	[InlineData ("click:400,460", "TitleScreen")]
	public void MenuButtonsLoadTheirLevel (string click, string level) {
		Begin ("TitleScreen");
		Play (click);
		Assert.Equal (level, Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("TransitionToGame", "Croc-o-Mind^3")]
	[InlineData ("TransitionToCredits", "Credits")]
	[InlineData ("TransitionToInstuctions", "Instructions")]
	[InlineData ("TransitionToLobby", "Lobby")]
	[InlineData ("TransitionToTitle", "TitleScreen")]
	public void LevelButtonsLoadTheirLevel (string button, string level) {
		Begin ("Lobby");
		AudioSource music = GameObject.Find ("Music").GetComponent<AudioSource> ();
		// The music's 120 s clip is still running one frame later, so isPlaying turns false only
		// if the music is stopped. That is expected for TransitionToGame alone.
		Play ("send:" + button + ":Transiotion");
		Assert.Contains ("LoadLevel " + level, output.ToString ());
		Assert.Equal (level, Application.loadedLevelName);
		Assert.Equal (button != "TransitionToGame", music.isPlaying);
	}

	[Fact]
	public void SpawnersPauseAtMaxBunniesAndResumeOnARemoval () {
		Begin ("Stage1");
		manager.maxBunnies = 2;
		// With a cap of 2 there is nothing after 150 frames, one bunny after 151 and two after
		// 652. Eating one and stepping 250 more frames brings the count back to two.
		Play ("150");
		Assert.Empty (Bunnies ());
		Play ("1");
		Assert.Single (Bunnies ());
		Play ("250", "251");
		Assert.Equal (2, Bunnies ().Length);
		Play ("move:bunny(Clone):0,0.5", "Keypad0", "send:Croc:onEatRelease", "250");
		Assert.Equal (2, Bunnies ().Length);
	}

	[Fact]
	public void BunnyBurstsFromItsDelayAndFades () {
		Begin ("Stage1");
		Play ("201");
		// The speed is 0 at frame 201 and 40 on the next frame. The frame after that gives 24,
		// which is 0.6 of 40.
		Assert.Equal (0, Velocity ("bunny(Clone)").x);
		Play ("1");
		Assert.Equal (40, Mathf.Abs (Velocity ("bunny(Clone)").x));
		Play ("1");
		Assert.Equal (24, Mathf.Abs (Velocity ("bunny(Clone)").x), 3);
	}

	[Fact]
	public void BunnyTurnsOneTimeInTwo () {
		Begin ("Stage1");
		Play ("152");
		BunnyController bunny = GameObject.Find ("bunny(Clone)").GetComponent<BunnyController> ();
		int turns = 0;
		// Move is called directly 100 times, and a turn is a change of localScale.x. A fair coin
		// gives about 50 turns, so 25 to 75 leaves room for chance.
		for (int i = 0; i < 100; i++) {
			float facing = bunny.transform.localScale.x;
			bunny.Move ();
			turns += bunny.transform.localScale.x == facing ? 0 : 1;
		}
		Assert.InRange (turns, 25, 75);
	}

	[Fact]
	public void CrocRunsWithTheAxisAndJumpsOnlyFromTheGround () {
		Begin ("Stage1");
		Controller croc = GameObject.Find ("Croc").GetComponent<Controller> ();
		// An axis of 1 gives x velocity 10 with localScale.x -1. An axis of -0.5 gives -5 with
		// localScale.x 1.
		Play ("1", "PlayerOneCroc=1");
		Assert.Equal (10, Velocity ("Croc").x);
		Assert.Equal (-1, Place ("Croc").localScale.x);
		Play ("PlayerOneCroc=-0.5");
		Assert.Equal (-5, Velocity ("Croc").x);
		Assert.Equal (1, Place ("Croc").localScale.x);
		Play ("Keypad8");
		Assert.Equal (14, Velocity ("Croc").y, 3);
		Assert.False (croc.body_hit_box.enabled || croc.legs_hit_box.enabled);
		// At (0, 5) the ground check sits at (0, 3.9), clear of the ground and outside the
		// platform's x range of 1.5 to 4.5. The jump key therefore does nothing, and the y
		// velocity stays at the 0 that the move set.
		Play ("move:Croc:0,5", "Keypad8");
		Assert.Equal (0, Velocity ("Croc").y);
		Assert.True (croc.body_hit_box.enabled && croc.legs_hit_box.enabled);
	}

	[Fact]
	public void IvanEatsABunnyInReachAndIsHeldUntilReleased () {
		Begin ("Stage1");
		// At frame 152 the bunny is still near the spawner at x 5, out of reach, so nothing is
		// eaten.
		Play ("151", "Keypad0");
		Assert.Equal (0, manager.Iscore);
		Play ("move:bunny(Clone):0,0.5", "Keypad0");
		Assert.Equal (2, manager.Iscore);
		Assert.Empty (Bunnies ());
		// The croc is now held, and the axis gives no speed until onEatRelease is sent.
		Play ("PlayerOneCroc=1");
		Assert.Equal (0, Velocity ("Croc").x);
		Play ("send:Croc:onEatRelease PlayerOneCroc=1");
		Assert.Equal (10, Velocity ("Croc").x);
	}

	[Fact]
	public void PedroCarriesABunnyToTheSafeZone () {
		Begin ("Stage1");
		// Alpha2 picks Pedro. The pickup scores 1 and removes the bunny, and reaching the safe
		// zone adds 5.
		Play ("Alpha2");
		Play (reach);
		Play ("Space");
		Assert.Equal (1, manager.Pscore);
		Assert.Empty (Bunnies ());
		Play ("move:Croc:-10,0.5");
		Assert.Equal (6, manager.Pscore);
	}

	[Fact]
	public void PedroIgnoresASecondBunnyWhileCarryingAndDropsHisOnASwitch () {
		Begin ("Stage1");
		Play ("Alpha2");
		Play (reach);
		// A second bunny, 250 frames later, is not taken while one is carried. Switching to Ivan
		// and back loses the carried bunny, so the safe zone adds nothing.
		Play ("Space", "250", "move:bunny(Clone):0,0.5", "Space");
		Assert.Equal (1, manager.Pscore);
		Assert.Single (Bunnies ());
		Play ("Alpha1", "Alpha2", "move:Croc:-10,0.5");
		Assert.Equal (1, manager.Pscore);
	}

	[Fact]
	public void PedroDropsHisBunnyOnASwitchWhileTheCrocIsHeld () {
		Begin ("Stage1");
		Play (reach);
		// Ivan's eat leaves the croc held, yet Pedro still picks up the second bunny.
		Play ("Keypad0", "250", "move:bunny(Clone):0,0.5", "Alpha2", "1", "Space");
		Assert.Equal (1, manager.Pscore);
		Play ("Alpha1", "Alpha2", "1", "send:Croc:onEatRelease", "move:Croc:-10,0.5");
		Assert.Equal (1, manager.Pscore);
	}

	[Theory]
	[InlineData ("Alpha1", "Keypad0")]
	[InlineData ("Alpha2", "Space")]
	public void BuddTrapsABunnyThatBlowsUpUnderIvanOrPedro (string player, string action) {
		Begin ("Stage1");
		Play ("Alpha3");
		Play (reach);
		// Budd's trap scores 1. After 200 frames the pushed axis still moves neither the croc nor
		// the trapped bunny.
		Play ("Tab", "200", "Horizontal3=1");
		Assert.Equal (1, manager.Bscore);
		Assert.Equal (0, Velocity ("Croc").x);
		Assert.Equal (0, Velocity ("bunny(Clone)").x);
		// Moving the bunny to x 5, clear of the croc's box that ends at x 1, and back gives a
		// fresh trigger enter. A second Tab on it then scores nothing.
		Play ("send:Croc:onTrapRelease", "move:bunny(Clone):5,0.5", "move:bunny(Clone):0,0.5", "Tab");
		Assert.Equal (1, manager.Bscore);
		// Ivan's or Pedro's action on the trapped bunny adds 10 and plays the boom.
		Play (player, "1", action);
		Assert.Equal (11, manager.Bscore);
		Assert.Contains ("Croc plays boom", output.ToString ());
		Play ("send:bunny(Clone):onBoom");
		Assert.Empty (Bunnies ());
	}

	[Theory]
	[InlineData ("Alpha1", "Alpha2", "pedro")]
	[InlineData ("Alpha1", "Alpha3", "budd")]
	[InlineData ("Alpha3", "Alpha1", "ivan")]
	public void KeysSwitchThePlayerBadgeAndMusic (string from, string key, string name) {
		Begin ("Stage1");
		Play ("1", from, "1");
		// Clearing here leaves only the second switch's theme in the output.
		output.GetStringBuilder ().Clear ();
		Play (key, "1");
		Assert.Equal (name, Badge ());
		Assert.Contains ("Main Camera plays " + name + " theme", output.ToString ());
	}

	[Fact]
	public void BallStartsDiagonallyAndRacketsSendItOffFaster () {
		Begin ("Stage1");
		Play ("1");
		// The ball starts at speed 5 along the diagonal, so each component is 5/√2, about 3.536.
		Assert.Equal (5 / Math.Sqrt (2), Velocity ("Ball").x, 3);
		Assert.Equal (5 / Math.Sqrt (2), Velocity ("Ball").y, 3);
		// A hit 0.5 above the left racket's centre gives direction (4, 1)/√17 at speed 5.3.
		Play ("move:Ball:96.2,0.5");
		Assert.Equal (5.3 * 4 / Math.Sqrt (17), Velocity ("Ball").x, 3);
		Assert.Equal (5.3 / Math.Sqrt (17), Velocity ("Ball").y, 3);
		// The right racket, hit 0.5 below its centre, sends the ball along (-4, -1)/√17 at speed
		// 5.6.
		Play ("move:Ball:103.8,-0.5");
		Assert.Equal (-5.6 * 4 / Math.Sqrt (17), Velocity ("Ball").x, 3);
		Assert.Equal (-5.6 / Math.Sqrt (17), Velocity ("Ball").y, 3);
	}

	[Theory]
	[InlineData ("Alpha1", "95.3", 2, "pedro")]
	[InlineData ("Alpha2", "95.3", 1, "ivan")]
	[InlineData ("Alpha3", "104.7", 2, "pedro")]
	[InlineData ("Alpha1", "104.7", 3, "budd")]
	public void FirstSideToFiveWallsSwitchesThePlayer (string key, string wall, int player, string badge) {
		Begin ("Stage1");
		Play (key);
		for (int i = 0; i < 4; i++)
			Play ("move:Ball:" + wall + ",0", "move:Ball:100,0");
		// key[5] is the digit of AlphaN, so four wall hits leave the chosen player in place; the
		// fifth hit switches it.
		Assert.Equal (key[5] - '0', manager.curr_player);
		Play ("move:Ball:" + wall + ",0", "1");
		Assert.Equal (player, manager.curr_player);
		Assert.Equal (badge, Badge ());
		Play ("move:Ball:96.2,0");
		// A hit at the racket's centre gives a straight x velocity of 5.3.
		Assert.Equal (5.3, Velocity ("Ball").x, 3);
	}

	[Fact]
	public void RacketsMoveByTheirKeysUntilTheirWall () {
		Begin ("Stage1");
		Play ("O", "O", "O");
		// Each of the three O frames lifts the right racket 0.1, to 0.3 in all.
		Assert.Equal (0.3, Place ("RacketRight").position.y, 3);
		Assert.Equal (0, Place ("RacketLeft").position.y);
		// While Ivan plays the two images show pedro and budd; once Budd plays they show ivan and
		// pedro.
		Assert.EndsWith ("lblblb: pedro | blblbl: budd", Typed.Screen ());
		for (int i = 0; i < 50; i++)
			Play ("O");
		Assert.InRange (Place ("RacketRight").position.y, 3.3, 3.5);
		Play ("Alpha3", "O", "Keypad5");
		Assert.Equal (0.1, Place ("RacketLeft").position.y, 3);
		Assert.InRange (Place ("RacketRight").position.y, 3.2, 3.4);
		Assert.EndsWith ("lblblb: ivan | blblbl: pedro", Typed.Screen ());
	}

	[Fact]
	public void CrocVoicesStartAndAction () {
		Begin ("Stage1");
		Play ("1");
		Assert.Contains ("Croc plays ivan start", output.ToString ());
		Play (reach);
		Play ("Keypad0");
		Assert.Contains ("Croc plays ivan action", output.ToString ());
	}

	[Fact]
	public void AVoiceLineIsDroppedWhileTheSourcePlaysButAJumpIsNot () {
		Begin ("Stage1");
		Play ("Alpha2");
		Play (reach);
		Play ("Space", "move:Croc:-10,0.5", "O");
		Assert.Equal (6, manager.Pscore);
		// The drop comes two frames after the pickup, inside the 1.5 s action clip, so the second
		// action line is dropped.
		Assert.Single (output.ToString ().Split ('\n'), l => l == "Croc plays pedro action");
		Assert.Contains ("Croc plays jump", output.ToString ());
	}

	[Fact]
	public void StageMusicStartsOnIvansTrack () {
		Begin ("Stage1");
		Play ("1");
		Assert.Contains ("Main Camera plays ivan theme", output.ToString ());
		Assert.True (GameObject.Find ("Main Camera").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void PlatformIsOffWhileSomethingIsInItsTrigger () {
		Begin ("Stage1");
		BoxCollider2D platform = GameObject.Find ("Platform").GetComponent<PlatformTrigger> ().platform;
		// At (3, 2.5) the croc's body box lies inside the platform's trigger, so the solid top
		// goes off. Leaving the trigger turns it back on.
		Play ("move:Croc:3,2.5");
		Assert.False (platform.enabled);
		Play ("move:Croc:0,0.5");
		Assert.True (platform.enabled);
	}

	[Fact]
	public void CameraFollowsPastTheMarginsSmoothedAndClamped () {
		Begin ("Stage1");
		Play ("move:Croc:0.9,0.5");
		Assert.Equal (0, Place ("Main Camera").position.x);
		Play ("move:Croc:10,0.5");
		// At x 0.9 the camera stays put. At x 10 it moves 1.6 in one frame, 16% of the gap. After
		// 500 frames with the croc at 50, it stops at the clamp of 20.
		Assert.Equal (1.6, Place ("Main Camera").position.x, 3);
		Play ("move:Croc:50,0.5", "500");
		Assert.Equal (20, Place ("Main Camera").position.x);
	}

	[Fact]
	public void ScoreLabelsShowTheScores () {
		Begin ("Stage1");
		Play ("1");
		manager.Iscore = 2;
		manager.Pscore = 6;
		manager.Bscore = 11;
		// Scores set between frames show on the labels after the next frame.
		Play ("1");
		Assert.Contains ("IvanScore: 2 | PedroScore: 6 | BuddScore: 11", Typed.Screen ());
	}

	[Fact]
	public void MinigameLayerNoLongerCollidesWithPlayerAndGround () {
		Begin ("Stage1");
		int minigame = LayerMask.NameToLayer ("minigame");
		Assert.False (Physics2D.GetIgnoreLayerCollision (minigame, LayerMask.NameToLayer ("Player")));
		Play ("1");
		// The layers are not ignored at load but are ignored after the first frame.
		Assert.True (Physics2D.GetIgnoreLayerCollision (minigame, LayerMask.NameToLayer ("Player")));
		Assert.True (Physics2D.GetIgnoreLayerCollision (minigame, LayerMask.NameToLayer ("Ground")));
	}
}
