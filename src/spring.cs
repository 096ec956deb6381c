using UnityEngine;

public class spring : MonoBehaviour {
	static public bool started = false;
	static public bool die = false;
	public GameObject nowPoint;
	public GameObject nextPoint;
	
	// Update is called once per frame
	void Update () 
	{
		// The game starts on the player's first click.
		if(Input.GetMouseButtonDown(0))
			started = true;
		bird.springPos = transform.position;
	}
}
