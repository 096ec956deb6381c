using UnityEngine;

public class stairPoint : MonoBehaviour {
	// The point the spring goes to after this one.
	public GameObject nextPoint;
	// The slope at this point, set by the row that lays it.
	public float rotat;
	public bool moving = false;
	public bool canGoFast = false;
	public bool far = false;
	// A moved point starts with its step shifted, until a tap shifts it back.
	public bool moved = false;
}
