/*
 * Sits as a child of a stair point and starts shifted by move in x while the parent's moved flag
 * is set. A click inside its box shifts it back and clears the flag.
 */
using UnityEngine;

public class StepShifterX : MonoBehaviour {
	
	public float move = -1;
	
	
	void Start () {
		GameObject point = this.transform.parent.gameObject;
		stairPoint s = point.GetComponent(typeof(stairPoint)) as stairPoint;
		if(s.moved == true)
		{
			transform.position = new Vector3(transform.position.x + move, transform.position.y, transform.position.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The hit box is centered on the position and uses localScale as its full width and
		// height.
		if(Input.GetMouseButtonDown(0))
			if(cam.mX > transform.position.x - transform.localScale.x/2)
				if(cam.mX < transform.position.x + transform.localScale.x/2)
			 		if(cam.mY > transform.position.y - transform.localScale.y/2)
						if(cam.mY < transform.position.y + transform.localScale.y/2)
							MyOnMouseDown();	
	}
	
	public void MyOnMouseDown()
	{
		GameObject point = this.transform.parent.gameObject;
		stairPoint s = point.GetComponent(typeof(stairPoint)) as stairPoint;
	
		// Clearing moved makes later clicks do nothing.
		if(s.moved == true)
		{
			transform.position = new Vector3(transform.position.x - move, transform.position.y, transform.position.z);
			s.moved = false;
		}
	}
}
