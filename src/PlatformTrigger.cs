using UnityEngine;

public class PlatformTrigger : MonoBehaviour {

	public BoxCollider2D platform;
	public bool oneWay = false;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// The platform collider is off while something is inside the trigger, letting it pass
		// through. The state is applied once per frame.
		platform.enabled = !oneWay;
	}

	void OnTriggerEnter2D(Collider2D other) {
		oneWay = true;
	}

	void OnTriggerStay2D(Collider2D other) {
		oneWay = true;
	}

	void OnTriggerExit2D(Collider2D other) {
		oneWay = false;
	}
}
