/*
 * Tracks live bunnies and holds the shared scores and current player index; reaching maxBunnies
 * pauses every spawner, and the next removal resumes them.
 */
using System.Collections.Generic;
using UnityEngine;

public class BunnyManager : MonoBehaviour {

	public GameObject[] spawners;
	private List<GameObject> bunnies = new List<GameObject>();

	public int maxBunnies;

	public int Iscore;
	public int Pscore;
	public int Bscore;

	public int curr_player = 1;

	private bool paused;

	public void spawnBunny(GameObject bunny) {

		bunnies.Add (bunny);

		if (numBunnies () >= maxBunnies) {
			paused = true;
			foreach (GameObject s in spawners) {
				Spawner spawner = s.GetComponent<Spawner>();
				spawner.pauseSpawns();
			}
		}

	}
	
	public void removeBunny(GameObject bunny) {
		
		bunnies.Remove (bunny);

		Destroy (bunny);

		// Any removal while paused resumes all spawners, so the count can climb back to
		// maxBunnies.
		if (paused) {
			paused = false;
			foreach (GameObject s in spawners) {
				Spawner spawner = s.GetComponent<Spawner>();
				spawner.resumeSpawns();
			}
		}
	}

	public int numBunnies() {
		return bunnies.Count;
	}

	public void Update() {
		// Keys 1, 2 and 3 select the current player that other components read and act on.
		if (Input.GetKeyDown (KeyCode.Alpha1)) {
			this.curr_player = 1;
		} else if (Input.GetKeyDown (KeyCode.Alpha2)) {
			this.curr_player = 2;
		} else if (Input.GetKeyDown (KeyCode.Alpha3)) {
			this.curr_player = 3;
		} 
	}

	
}
