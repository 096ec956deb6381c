using UnityEngine;

public class cam : MonoBehaviour {
	/// <summary>
	/// The world point under the mouse, shared by every script that tests a click.
	/// </summary>
	static public float mX;
	static public float mY;
	public GameObject sound;
	
	void Start () 
	{
		bird.camobj = gameObject;
		bird.sound = sound;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mX = point.x;
		mY = point.y;
	}
}
