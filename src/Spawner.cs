/*
 * Spawns a random prefab from spawnee at this position every spawnInterval seconds after
 * spawnDelay, skipping ticks while BunnyManager has it paused.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

	private bool isStopped = false;
	public GameObject[] spawnee;
	public float spawnInterval = 5f;
	public float spawnDelay = 3f;
	// Use this for initialization
	void Start () {
		InvokeRepeating ("Spawn", spawnDelay, spawnInterval);
	}
	
	void Spawn () {
		// The repeating timer keeps running while stopped, so spawning resumes on the next tick
		// after resumeSpawns.
		if (!isStopped) {
			int i = Random.Range(0, spawnee.Length);
			GameObject bunny = (GameObject) Instantiate(spawnee[i], transform.position, transform.rotation);
			bunny.GetComponent<BunnyController>().hasBomb = false;
		}
	}

	public void pauseSpawns() {
		isStopped = true;
	}

	public void resumeSpawns() {
		isStopped = false;
	}
}
