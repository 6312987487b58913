using UnityEngine;

public class minigames_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// NameToLayer gives -1 for an unknown name, so these layers must exist.
		int CrocLayer = LayerMask.NameToLayer ("Player");
		int MinigameLayer = LayerMask.NameToLayer ("minigame");
		int GroundLayer = LayerMask.NameToLayer ("Ground");

		// minigame and croc layers are ignored
		Physics2D.IgnoreLayerCollision (MinigameLayer, CrocLayer);
		// Layer collision settings are global, affecting every minigame-layer object.
		Physics2D.IgnoreLayerCollision (MinigameLayer, GroundLayer);
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
