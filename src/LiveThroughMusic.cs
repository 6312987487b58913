/*
 * Empty behaviour with no code of its own.
 */
using UnityEngine;

public class LiveThroughMusic : MonoBehaviour {
}
