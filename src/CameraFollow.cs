using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public Vector2 maxXAndY;
	public Vector2 minXAndY;

	public Vector2 followOffset;

	public float xMargin = 1f;		// Distance in the x axis the player can move before the camera follows.
	public float yMargin = 1f;		// Distance in the y axis the player can move before the camera follows.
	public float xSmooth = 8f;		// How smoothly the camera catches up with it's target movement in the x axis.
	public float ySmooth = 8f;		// How smoothly the camera catches up with it's target movement in the y axis.

	private Transform player;




	/// <summary>
	/// The camera follows the first object tagged Player found here. The count log below is only
	/// diagnostic.
	/// </summary>
	void Awake () {
		// Setting up the reference.
		player = GameObject.FindGameObjectWithTag("Player").transform;
		Debug.Log ("Found player: " + player);

		GameObject[] ps = GameObject.FindGameObjectsWithTag("Player");
		
		Debug.Log (ps.Length);
		
	}


	bool CheckXMargin () {
		// Returns true if the distance between the camera and the player in the x axis is greater than the x margin.
		return Mathf.Abs(transform.position.x - player.position.x + followOffset.x) > xMargin;
	}


	bool CheckYMargin () {
		// Returns true if the distance between the camera and the player in the y axis is greater than the y margin.
		return Mathf.Abs(transform.position.y - player.position.y + followOffset.y) > yMargin;
	}


	void FixedUpdate () {
		// By default the target x and y coordinates of the camera are it's current x and y coordinates.
  		TrackPlayer ();
	}

	void TrackPlayer () {

		float targetX = transform.position.x;
		float targetY = transform.position.y;

		if(CheckXMargin ())
			// ... the target x coordinate should be a Lerp between the camera's current x position and the player's current x position.
			targetX = Mathf.Lerp(transform.position.x, player.position.x - followOffset.x, xSmooth * Time.deltaTime);

		// If the player has moved beyond the y margin...
		if(CheckYMargin ())
			// ... the target y coordinate should be a Lerp between the camera's current y position and the player's current y position.
			targetY = Mathf.Lerp(transform.position.y, player.position.y - followOffset.y, ySmooth * Time.deltaTime);

		// Clamping applies even when neither margin was crossed, so the camera always stays within
		// minXAndY and maxXAndY.
		targetX = Mathf.Clamp (targetX, minXAndY.x, maxXAndY.x);
		targetY = Mathf.Clamp (targetY, minXAndY.y, maxXAndY.y);

		transform.position = new Vector3(targetX, targetY, transform.position.z);
	}
}
